/*
 * A briar bush obstacle: it hurts the player on contact and plays a wiggle animation once.
 * Initialize loads the sprite sheet and caches one source rectangle per frame. ProcessCollision
 * starts the animation on a player hit. Update moves the collision box to follow the round's
 * horizontal scroll and steps the frames. Draw culls the bush when it is off screen and draws the
 * current cached frame. Initialize must run before Update and Draw, because both index mRects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_Bush : cObstacle
    {
        /// <summary>
        /// Initialize replaces this starting 16 with the frame count the sheet reports.
        /// </summary>
        int mFrameMax = 16;
        /// <summary>
        /// Updates left before the next frame. It is reset to 2 when an animation starts and after
        /// each step.
        /// </summary>
        int mDelay = 6;
        Rectangle[] mRects;
        int mFrame;
        bool mShowAnimation;

        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        
        public override void Initialize()
        {
            base.Initialize();

            this.Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/BriarBush_Wiggle");
            mAni.AddAnimationSpriteSheet(Graphic, 16, 220, 220, true);

            // The draw origin is the centre of a 220-pixel frame, (110, 110), moved 65 down.
            // Position therefore sits 65 pixels below the frame's centre.
            CenterOffset.X = 110;
            CenterOffset.Y = 110;
            CenterOffset.Y += 65;

            mFrameMax = mAni.FrameCount;
            mRects = new Rectangle[mFrameMax];

            for (int i = 0; i < mFrameMax; i++)
            {
                mRects[i] = mAni.GetFrameRectangle(i);
            }
            return;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            //No repeat.
            if (PreviousCollision)
                return;

            //Get parent.
            base.ProcessCollision(Unit);

            //Kinda pointless to check for birds.
            if (Unit.GetType() == typeof(cBird))
                return;

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = Unit as cPlayer;
                cGameEngine.AudioManager.PlayQuick("fx_bush_shaking");
                // Damage grows with the difficulty's numeric value: 0 gives 7, 1 gives 14, 2 gives
                // 21.
                Player.Damage(this, 7 * ((int)Global.Options.Difficulty + 1));
                // A hit while the wiggle is already running does not restart it.
                if (!mShowAnimation)
                {
                    mShowAnimation = true;
                    mFrame = 0;
                    mDelay = 2;
                }
            }

        }

        public override void Update(cRound Round)
        {
            // The box is 40 wide, centred on Position.X plus the round scroll. It runs from 105
            // above Position.Y to 45 below it.
            CollisionRect.X = (int)this.Position.X - 20 + (int)(Round.PositionInRound.X);
            CollisionRect.Y = (int)this.Position.Y - 105;
            CollisionRect.Width = 40;
            CollisionRect.Height = 150;

            if (mShowAnimation)
            {
                mDelay--;
                if (mDelay == 0)
                {
                    mDelay = 2;
                    mFrame++;
                    // Each frame shows for 2 updates, so a 16-frame sheet wiggles for 32 updates.
                    // It then rests on frame 0.
                    if (mFrame == mFrameMax)
                    {
                        mFrame = 0;
                        mShowAnimation = false;
                        return;
                    }
                }

            }
            else
            {
                // While idle the bush always shows frame 0.
                mFrame = 0;
            }
            return;                  
        }

        public override void Draw(cRound Round)
        {
            if(Graphic != null)
            {       
                Vector2 vec = this.Position;
                vec += Round.PositionInRound;

                // Culling uses half the texture's height as the horizontal margin on both screen
                // edges.
                if (vec.X >= -(Graphic.Height / 2) && vec.X < cGameEngine.SCREEN_W + (Graphic.Height / 2))
                {
                    cGameEngine.SpriteBatch.Draw(Graphic, this.Position + Round.PositionInRound - CenterOffset, mRects[mFrame], Color.White);
                    VisibleOnScreen = true;
                }
                else
                {
                    VisibleOnScreen = false;
                }                
            }
            else
            {
                VisibleOnScreen = false;
            }
        }
    }
}
