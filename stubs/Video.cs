// Stand-in for Microsoft.Xna.Framework.Media.Video and VideoPlayer, which MonoGame has but does
// not implement on DesktopGL. It is not a video decoder: it plays nothing, showing a blank frame
// for the movie's duration, then reports Stopped. A placeholder movie is an .xnb that names
// VideoReader below and holds the movie's width, height and duration. Compiled into the game
// project only, where it shadows MonoGame's types (warning CS0436). Only the members the game
// calls are here.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public TimeSpan Duration { get; internal set; }
        internal Texture2D Frame;
    }

    public sealed class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader Input, Video ExistingInstance)
        {
            Video Movie = new Video();
            Movie.Width = Input.ReadInt32();
            Movie.Height = Input.ReadInt32();
            Movie.Duration = TimeSpan.FromMilliseconds(Input.ReadInt32());
            Movie.Frame = new Texture2D(Input.GetGraphicsDevice(), Movie.Width, Movie.Height);
            return Movie;
        }
    }

    public sealed class VideoPlayer
    {
        private readonly Stopwatch mClock = new Stopwatch();
        private Video mVideo;
        private MediaState mState = MediaState.Stopped;

        public MediaState State
        {
            get
            {
                if (mState != MediaState.Stopped && mClock.Elapsed >= mVideo.Duration)
                    Stop();
                return mState;
            }
        }

        public void Play(Video Movie)
        {
            mVideo = Movie;
            mClock.Restart();
            mState = MediaState.Playing;
        }

        public void Pause()
        {
            if (mState == MediaState.Playing)
            {
                mClock.Stop();
                mState = MediaState.Paused;
            }
        }

        public void Resume()
        {
            if (mState == MediaState.Paused)
            {
                mClock.Start();
                mState = MediaState.Playing;
            }
        }

        public void Stop()
        {
            mClock.Reset();
            mState = MediaState.Stopped;
        }

        public Texture2D GetTexture()
        {
            return mVideo == null ? null : mVideo.Frame;
        }
    }
}
