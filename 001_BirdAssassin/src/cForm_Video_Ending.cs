/*
 * Plays the game-ending video as a full-width band and then fades to the "Map" form. Initialize
 * creates the player and loads the video, so it must run before Activate starts playback. Draw
 * does more than draw: each frame it follows the engine's pause flag, takes the current video
 * frame, and leaves the form when the video stops or the user skips. While the engine is paused,
 * the last frame taken stays on screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    class cForm_Video_Ending : cForm
    {
        private Video mVideo;
        private VideoPlayer mVideoPlayer;
        private Texture2D mTex;
        private Vector2 mPos = Vector2.Zero;
        /// <summary>
        /// Every video frame is stretched into this band: full screen width, 300 pixels tall, with
        /// its top edge at y 210.
        /// </summary>
        private Rectangle mRect = new Rectangle(0,210,cGameEngine.SCREEN_W,300);

        /// <summary>
        /// Set when Draw pauses the player, so that Resume is called only once after the engine
        /// unpauses, not on every frame.
        /// </summary>
        private bool mWasPaused;

        public cForm_Video_Ending(string BackgroundName, string FormName):base(BackgroundName, FormName)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            mVideoPlayer = new VideoPlayer();
            mVideo = cGameEngine.Content.Load<Video>("Movies/GameEnding");
            mPos.Y = (cGameEngine.SCREEN_H - mVideo.Height) / 2; 
        }

        public override void Activate()
        {
            base.Activate();
            mVideoPlayer.Play(mVideo);
            mWasPaused = false;
            // The custom cursor texture and its hot spot are cleared while the ending plays.
            cMouse.CursorTextureHotSpot = Vector2.Zero;
            cMouse.CursorTexture = null;
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            if (cGameEngine.IsPaused)
            {
                mVideoPlayer.Pause();
                mWasPaused = true;                
            }
            else if (!cGameEngine.IsPaused && mWasPaused)
            {
                mWasPaused = false;
                mVideoPlayer.Resume();                
            }

            // A new texture is taken only while the video is Playing. In any other state, the last
            // texture taken is drawn again.
            if (mVideoPlayer.State == MediaState.Playing)
            {
                mTex = mVideoPlayer.GetTexture();
            }
            else if (mVideoPlayer.State == MediaState.Stopped)
            {                    
                // When the video ends on its own, the form fades out to the map.
                cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);                
            }

            if (mTex != null)
            {
                cGameEngine.SpriteBatch.Draw(mTex, mRect, Color.White);
            }
            
            // A null texture means no frame has been taken yet, and that also ends the form. The A
            // button or a mouse click skips the video, but none of these act while the engine is
            // paused.
            if ((mTex == null) || cGameEngine.InputManager.MenuJustPressedA || 
                cMouse.ButtonLeftJustClicked || cMouse.ButtonRightJustClicked)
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
