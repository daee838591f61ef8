/*
 * Plays music by alternating two cues, "smooth" and "smooth_fill". PlayMusic starts the first one,
 * and each Update checks whether the current cue has stopped and, if so, starts the other.
 * mPlaying gates that loop, so StopMusic ends the loop as well as stopping the cue. Pause and
 * resume act only on the current cue, and a paused cue is not stopped, so Update does not move
 * past it.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Audio;

namespace GameEngine
{
    public class cMusicPlayer
    {
        /// <summary>
        /// The current cue. It is null before the first PlayMusic and after StopMusic.
        /// </summary>
        private Cue mSound;
        private bool mPlaying;
        private Dictionary<string, List<string>> mMusic =
            new Dictionary<string, List<string>>();

        public cMusicPlayer() 
        {
        }

        public void StopMusic()
        {
            if (mSound != null)
            {
                // AsAuthored lets the cue stop in the way its audio project defines, rather than
                // cutting off at once.
                mSound.Stop(AudioStopOptions.AsAuthored);
                mSound = null;
            }

            mPlaying = false;
        }

        /// <summary>
        /// Starts the music loop.
        /// </summary>
        /// <param name="MusicGroup">Music Group name to choose from</param>
        /// <returns>Always false</returns>
        public bool PlayMusic(string MusicGroup)
        {
            bool ret = false;
            StopMusic();
            mSound = cGameEngine.AudioManager.GetCue("smooth");
            mSound.Play();
            mPlaying = true;

            return ret;
        }

        /// <summary>
        /// Call every update.  It keeps track of if our sound is done.
        /// If it is done it switches between the main piece and its fill.
        /// </summary>
        public void Update()
        {
            if (mPlaying)
            {
                // Example: when "smooth" ends, "smooth_fill" starts, and when that one ends,
                // "smooth" starts again.
                if (mSound.IsStopped)
                {
                    if (mSound.Name == "smooth")
                    {
                        mSound = cGameEngine.AudioManager.GetCue("smooth_fill");
                        mSound.Play();
                    }
                    else
                    {
                        mSound = cGameEngine.AudioManager.GetCue("smooth");
                        mSound.Play();
                    }
                }
            }
            else
            {
                if (mSound != null)
                {
                    mSound.Stop(AudioStopOptions.AsAuthored);
                }
            }
        }

        public bool PlayingMusic()
        {
            
            bool ret = false;
            // Reports the cue's own state, so this is false while the cue is paused even though
            // the loop is still active.
            if (mSound != null && mSound.IsPlaying)
            {
                ret = true;
            }
            return ret;
        }

        public void PauseMusic()
        {
            if (mSound != null)
            {
                mSound.Pause();
            }
        }

        public void ResumeMusic()
        {
            if (mSound != null)
            {
                mSound.Resume();
            }
        }
    }
}
