/*
 * Small bush obstacle that hurts the player on contact and plays a one-shot wiggle animation from
 * a sprite sheet. Initialize loads the sheet and caches one source rectangle per frame.
 * ProcessCollision damages a cPlayer and starts the animation, Update rebuilds a narrow collision
 * box and steps the frames, and Draw picks the cached rectangle for the current frame, so
 * Initialize must run before Draw.
 */
using GameEngine;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_BushSmall : cObstacle
    {
        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        Rectangle[] mRects;

        private int mFrame;
        private int mFrameMax = 16;
        private int mDelay = 6;
        private bool mShowAnimation = false;

        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/BriarBush_02_Wiggle");
            mAni.AddAnimationSpriteSheet(Graphic, 16, 220, 220, true);

            CenterOffset.X = 110;
            CenterOffset.Y = 110;

            // The net offset is (110, 175), which puts Position 65 pixels below the centre of the
            // drawn frame.
            CenterOffset.Y += 65;

            // The sheet's own frame count replaces the default of 16 and sizes the rectangle cache
            // that Draw indexes.
            mFrameMax = mAni.FrameCount;
            mRects = new Rectangle[mFrameMax];

            for(int i=0;i<mFrameMax;i++)
            {
                mRects[i] = mAni.GetFrameRectangle(i);
            }
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (this.PreviousCollision == true)
            {
                return;
            }

            // Returning inside the base call does not end this override, which is why the bird and
            // PreviousCollision checks appear here as well.
            base.ProcessCollision(Unit);

            if(Unit.GetType() == typeof(cBird))
            {
                return;
            }

            if(Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;

                cGameEngine.AudioManager.PlayQuick("fx_bush_shaking");

                // Damage grows with difficulty as 5 × (Difficulty + 1), so a difficulty value of 2
                // gives 15. The sound and the damage happen on every call that gets past
                // PreviousCollision.
                int DamageAmount = 5 * (int)(Global.Options.Difficulty + 1);
                Player.Damage(this, DamageAmount);

                // Contact during a running wiggle does not restart it, because mShowAnimation
                // stays true until the last frame.
                if(!mShowAnimation)
                {
                    mShowAnimation = true;
                    mFrame = 0;
                    mDelay = 2;
                }
            }
          
        }

        public override void Update(cRound Round)
        {
            // The box is 30 wide, centred on Position.X after scrolling, and spans from Position.Y
            // - 80 to Position.Y + 20.
            this.CollisionRect.X = (int)Position.X - 15 + (int)Round.PositionInRound.X;
            this.CollisionRect.Y = (int)Position.Y - 80;
            this.CollisionRect.Width = 30;
            this.CollisionRect.Height = 100;

            if (mShowAnimation)
            {
                // The animation advances one frame every 2 updates. With 16 frames, the wiggle
                // lasts 32 updates, then returns to frame 0 and stops.
                mDelay--;
                if (mDelay == 0)
                {
                    mDelay = 2;
                    mFrame++;
                    if (mFrame == mFrameMax)
                    {
                        mFrame = 0;
                        mShowAnimation = false;
                    }
                }
            }
            else
            {
                mFrame = 0;
            }
        }

        public override void Draw(cRound Round)
        {
            if (Graphic != null)
            {
                Vector2 OffsetPosition = Position;
                OffsetPosition += Round.PositionInRound;

                if (OffsetPosition.X >= (0 - (Graphic.Height / 2)) && OffsetPosition.X < (cGameEngine.SCREEN_W + (Graphic.Height / 2)))
                {
                    // mRects[mFrame] selects the source rectangle. mFrame stays below mFrameMax
                    // because Update wraps it to 0 on reaching mFrameMax.
                    cGameEngine.SpriteBatch.Draw(Graphic, Position + Round.PositionInRound-CenterOffset, mRects[mFrame], Color.White);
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
