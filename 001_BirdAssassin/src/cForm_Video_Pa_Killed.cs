/*
 * Plays the PaKilled cutscene video in a 300-pixel-high band across the screen, then fades to the
 * "Map" form. Initialize loads the video once, and each Activate restarts playback and clears the
 * mouse cursor. Draw runs every frame and does several jobs. It mirrors the engine's pause flag
 * onto the player, copies the current video frame into mTex and draws it. It also leaves for "Map"
 * when the video stops or the player skips it. Deactivate stops the player so a later Activate
 * starts from the beginning.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Media;

namespace Bird_Assassin
{
    class cForm_Video_Pa_Killed : cForm
    {
        private Video mVideo;
        private VideoPlayer mVideoPlayer;
        private Texture2D mTex = null;
        private Vector2 mPos = Vector2.Zero;
        /// <summary>
        /// Destination band: starts at y = 210, is 300 pixels tall and spans the full screen width,
        /// so every video frame is stretched into it whatever the video's own size.
        /// </summary>
        private Rectangle mRect = new Rectangle(0, 210, cGameEngine.SCREEN_W, 300);
        /// <summary>
        /// Records that this form paused the player, so Resume is called once on unpause rather
        /// than on every unpaused frame.
        /// </summary>
        private bool mWasPaused = false;
        public cForm_Video_Pa_Killed(String BackgroundName, String FormName)
            : base(BackgroundName, FormName)
        {
        }

        override public void Initialize()
        {
            base.Initialize();

            mVideoPlayer = new VideoPlayer();
            mVideo = cGameEngine.Content.Load<Video>(@"Movies/PaKilled");
            mPos.Y = (cGameEngine.SCREEN_H - mVideo.Height) / 2;
        }

        override public void Activate()
        {
            base.Activate();

            mVideoPlayer.Play(mVideo);
            mWasPaused = false;
            cMouse.CursorTextureHotSpot = Vector2.Zero;
            cMouse.CursorTexture = null;
        }

        override public void Deactivate()
        {
            base.Deactivate();

            mVideoPlayer.Stop();
        }

        override public void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // While paused, Pause is called again each frame; only the first pause/unpause
            // transition changes the player's state.
            if (cGameEngine.IsPaused == true)
            {
                mVideoPlayer.Pause();
                mWasPaused = true;
            }
            else if (cGameEngine.IsPaused == false && mWasPaused == true)
            {
                mWasPaused = false;
                mVideoPlayer.Resume();
            }

            // GetTexture is only read while Playing, so when paused the last fetched frame stays
            // in mTex and keeps being drawn.
            if (mVideoPlayer.State == MediaState.Playing)
            {
                mTex = mVideoPlayer.GetTexture();
            }
            else if (mVideoPlayer.State == MediaState.Stopped)
            {
                cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }

            if (mTex != null)
            {
                cGameEngine.SpriteBatch.Draw(mTex, mRect, Color.White);
            }

            // A null mTex is treated like a skip press. Skipping and transitioning are suppressed
            // while the engine is paused, so a click during pause does nothing.
            if (mTex == null || cGameEngine.InputManager.MenuJustPressedA || cMouse.ButtonLeftJustClicked || cMouse.ButtonRightJustClicked)
            {
                if (!cGameEngine.IsPaused)
                {
                    mVideoPlayer.Stop();
                    cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                }
            }
        }
    }
}
