/*
 * A level obstacle that loops a sprite-sheet animation. When the player touches it, it hides
 * itself, stores the player's position and jump drop-off rate, creates a minigun bonus round and
 * fades to the "BonusRound" form. Initialize loads the texture and caches one source rectangle per
 * animation frame. Update moves the collision box with the round's scroll and advances the frame
 * counter. Draw picks the cached frame and draws it only near the visible screen. Initialize must
 * run before Update or Draw, because mFramesRect is created there.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_MiniGun_BonusRound : cObstacle
    {
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        /// <summary>
        /// Number of updates each frame stays on screen while the animation cycle is running.
        /// </summary>
        private const int mDelayMax = 2;
        private int mFrames;
        private int mFrame;
        /// <summary>
        /// Countdown in Update calls until the next frame; it starts at 0, so the first Update
        /// advances at once.
        /// </summary>
        private int mDelay;

        private Rectangle[] mFramesRect;

        public cObstacle_MiniGun_BonusRound()
        {
        }



        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/MiniGun_BR");
            mAni.AddAnimationSpriteSheet( this.Graphic, 29, 150, 150, false);
            mFrames = mAni.FrameCount;
            CenterOffset.X = 150f/ 2f;
            CenterOffset.Y = 150f / 2f;
            CollisionRect.Width = 150;
            CollisionRect.Height = 150;

            // Rectangles are cached here so Draw can index them directly by mFrame.
            mFramesRect = new Rectangle[ mFrames ];

            for (int i = 0; i < mFrames; i++) 
            {
                mFramesRect[ i ] = mAni.GetFrameRectangle( i );
            }
        }
        public override void ProcessCollision(cBaseUnit Unit)
        {
            // If a collision was already recorded, return so the bonus-round transition is not
            // started twice.
            if (PreviousCollision == true)
                return;
            
            // This is an exact type comparison, so a class derived from cPlayer would not trigger
            // the bonus round.
            if (Unit.GetType() == typeof(cPlayer))
            {
                this.Visible = false;
                Global.ActivePlayer.BonusRoundGoingTo = true;
                Global.ActivePlayer.PreviousPosition = Global.ActivePlayer.PositionCenter;
                Global.ActivePlayer.PreviousJumpDropRate = Global.ActivePlayer.mJumpForceDropOffRate;
                Global.BonusRound = new cRoundBonus_Minigun();
                cGameEngine.FormManager.TransitionToNewForm("BonusRound", cFormManager.FORM_TRANSITIONS.ftFadeOut);

            }
        }

        public override void Update(cRound Round)
        {
            // Converts the centered round position to a screen-space top-left corner. For example,
            // Position.X 1000, CenterOffset.X 75 and PositionInRound.X -800 give 125.
            this.CollisionRect.X = (int)this.Position.X - (int)this.CenterOffset.X + (int)Round.PositionInRound.X;
            this.CollisionRect.Y = (int)this.Position.Y - (int)this.CenterOffset.Y;
            mDelay--;

            if ( mDelay <= 0 )
            {
                mFrame++;
                // After the last frame the animation wraps to frame 0 and holds there for 120
                // updates before the next cycle. Every other step waits mDelayMax.
                if (mFrame >= mFrames)
                {
                    mFrame = 0;
                    mDelay = 120;
                }
                else 
                {
                    mDelay = mDelayMax;
                }

            }


        }
        public override void Draw( cRound Round )
        {
            if (this.Graphic != null)
            {
                
                Rectangle Rect = new Rectangle( (int)this.Position.X, (int)this.Position.Y, 150, 150 );
                Rect.X += (int)Round.PositionInRound.X;
                // Culling uses the un-offset X, so the sprite is drawn while that point is within
                // half the texture width beyond either screen edge.
                if ((Rect.X >= (float)(-Graphic.Width / 2))
                    &&
                    (Rect.X < cGameEngine.SCREEN_W + (float)(Graphic.Width / 2)))
                {
                    // The center offset is applied only after the visibility test, so the drawn
                    // box matches CollisionRect.
                    Rect.X -= (int)this.CenterOffset.X;
                    Rect.Y -= (int)this.CenterOffset.Y;
                    cGameEngine.SpriteBatch.Draw(Graphic, Rect, mFramesRect[mFrame], Color.White);
                    this.VisibleOnScreen = true;
                }
                else
                    this.VisibleOnScreen = false;
            }
            else
                this.VisibleOnScreen = false;
        }
    }
}
