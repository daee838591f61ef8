using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Large spinning coin that plays a sound and sends the player into one of three coin bonus
    /// rounds when touched.
    /// </summary>
    class cObstacle_Coin_BonusRound : cObstacle
    {
        /// <summary>
        /// Number of frames to wait betwen displaying next frame (animation speed)
        /// </summary>
        private const int mDelayMax = 3;

        /// <summary>
        /// Number of frames in this animation
        /// </summary>
        private int mFrames = 0;

        /// <summary>
        /// Current frame
        /// </summary>
        private int mFrame = 0;

        /// <summary>
        /// Delay before displaying next frame
        /// </summary>
        private int mDelay = 0;

        /// <summary>
        /// Area on image that is a specific single frame
        /// </summary>
        private Rectangle[] mFramesRect = new Rectangle[20];

        /// <summary>
        /// This is the animation object to be displayed
        /// </summary>
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        /// <summary>
        /// Type of coin bonus round this is (Normal, Double, Huge)
        /// </summary>
        public cObstacleManager.BONUS_ROUND_COINS CoinRound;

        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/CoinBig"); // load the texture
            // Sheet is cut into 20 frames of 150 by 150 pixels, which must agree with the 20-slot
            // frame array and the 150 sizes used for collision and drawing.
            mAni.AddAnimationSpriteSheet(Graphic, 20, 150, 150, false);

            // Cache off the number of frames
            mFrames = mAni.FrameCount;

            // Defines the center of this object ( its center of rotation and center position )
            CenterOffset.X = 75;
            // Half of the 150 pixel frame, so the position marks the middle of the coin.
            CenterOffset.Y = 75;

            // Calculate the collision rect        
            // Up to the graphics programmer to make sure sprite is center on the image since collision uses it
            CollisionRect.Width = 150;
            CollisionRect.Height = 150;

            for (int i = 0; i < 20; i++)
            {
                mFramesRect[i] = mAni.GetFrameRectangle(i);
            }

        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            // Only the first contact counts; once PreviousCollision is set, touching the coin
            // again will not start a second transition.
            if (PreviousCollision)
                return;

            // Check if player collided with a coin
            if (Unit.GetType() == typeof(cPlayer))
            {
                Visible = false;
                cGameEngine.AudioManager.PlayQuick("fx_coin_drop");
                // Since this is a bonus round, we need to save certain information about our player so he/she plays the same around
                // after player returns from bonus round. Such as speed of his jump, and duration of jump.
                // Save current player position
                 Global.ActivePlayer.PreviousPosition = Global.ActivePlayer.PositionCenter;
                 // Position and jump drop-off rate are stored before the bonus round is created,
                 // since that round overwrites the player's jump value and the saved copy lets
                 // play resume unchanged.
                 Global.ActivePlayer.PreviousJumpDropRate = Global.ActivePlayer.mJumpForceDropOffRate;

                // The Above line will be overwritn by bonus round, so we will reset that value in the Bonus_Round class.

                // Do the transition 
                // Load our bonus round once were transitioning
                if( CoinRound == cObstacleManager.BONUS_ROUND_COINS.Coins1)
                    Global.BonusRound = new cRoundBonus_Coins1();

                else if( CoinRound == cObstacleManager.BONUS_ROUND_COINS.Coins2)
                    Global.BonusRound = new cRoundBonus_Coins2();

                else if( CoinRound == cObstacleManager.BONUS_ROUND_COINS.Coins3)
                    Global.BonusRound = new cRoundBonus_Coins3();
                
                // If CoinRound matches none of the three values, Global.BonusRound keeps whatever
                // it held before and the transition still runs.
                cGameEngine.FormManager.TransitionToNewForm("BonusRound", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
        }

        public override void Update(cRound Round)
        {
                // Collision box is kept in screen space: world X plus the round scroll, shifted
                // left and up by the 75 pixel center offset.
                CollisionRect.X = (int)Position.X - CenterOffset.X + (int)( Round.PositionInRound.X);
                CollisionRect.Y = (int)Position.Y - CenterOffset.Y;

                mDelay--;
                // With mDelayMax at 3 each frame shows for 3 updates, so a 20 frame spin repeats
                // every 60 updates.
                if (mDelay <= 0)
                {
                    mFrame++;

                    // Wraps back to frame 0 so mFramesRect is never indexed past the last frame.
                    if (mFrame >= mFrames)
                        mFrame = 0;

                    mDelay = mDelayMax; // Number of frames to wait betwen displaying next frame (animation speed)
                }
        }

        public override void Draw(cRound Round)
        {
            if (Graphic == null)
            {
                VisibleOnScreen = false;
                return;
            }

            Rectangle DestinationRectangle = new Rectangle((int)Position.X, (int)Position.Y, 150, 150);// = normal asset width and height
          
            // Adjust X so that picture relative to player and world map
            DestinationRectangle.X = DestinationRectangle.X + (int)(Round.PositionInRound.X);

            // See if this object is visible on screen, then draw it
            if (DestinationRectangle.X >= -Graphic.Width / 2 && DestinationRectangle.X < cGameEngine.SCREEN_W + Graphic.Width / 2)
            {
                DestinationRectangle.X = DestinationRectangle.X - (int)(CenterOffset.X); // Adjust picture to match with collision box position
                DestinationRectangle.Y = DestinationRectangle.Y - (int)(CenterOffset.Y); // Adjust picture to match with collision box position

                cGameEngine.SpriteBatch.Draw(Graphic, DestinationRectangle, mFramesRect[mFrame], Color.White);

                VisibleOnScreen = true;

            }
            else
                VisibleOnScreen = false;
        }


    }// end class
}
