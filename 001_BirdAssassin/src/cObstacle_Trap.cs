/*
 * A bear trap that damages the player once and then plays its closing animation. ProcessCollision
 * moves it from Untripped to Tripping on the first touch by a cPlayer. Update keeps the collision
 * box in place and steps the animation, and Draw shows the cached frame for mFrame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_Trap : cObstacle
    {
        /// <summary>
        /// Source rectangles for the eight sprite-sheet frames, read once in Initialize so Draw can
        /// index them by mFrame.
        /// </summary>
        Rectangle[] mRects = new Rectangle[8];
        enum STATE_TRAP
        {
            Untripped,
            Tripping,
            Tripped
        };
        //____________________________________
        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        STATE_TRAP mState;
        //-----------------------

        int mDelay;
        int mFrame;
        //-----------------------
        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/BearTrap");

            // In this class mAni is used only to cut the 200 by 200 frames; it is not updated or
            // drawn.
            mAni.AddAnimationSpriteSheet(Graphic, 8, 200, 200, true);

            mRects[0] = mAni.GetFrameRectangle(0);
            mRects[1] = mAni.GetFrameRectangle(1);
            mRects[2] = mAni.GetFrameRectangle(2);
            mRects[3] = mAni.GetFrameRectangle(3);
            mRects[4] = mAni.GetFrameRectangle(4);
            mRects[5] = mAni.GetFrameRectangle(5);
            mRects[6] = mAni.GetFrameRectangle(6);
            mRects[7] = mAni.GetFrameRectangle(7);

            CenterOffset.X = 100;
            CenterOffset.Y = 100;
            CenterOffset.Y += 25;

            mFrame = 0;
            mDelay = 0;
        }
        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (Unit.GetType() == typeof(cPlayer))
            {
                // Only an untripped trap does damage, so staying on it does no further damage.
                if (mState == STATE_TRAP.Untripped)
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Bear_Trap_Trip");
                    mState = STATE_TRAP.Tripping;
                    mDelay = 0;
                    mFrame = 0;

                    cPlayer p = (cPlayer)Unit;
                    // Damage grows with the Difficulty enum's integer value: 0 gives 10, 2 gives
                    // 30.
                    p.Damage(this, (10 * ((int)Global.Options.Difficulty + 1)));
                }
            }
        }
        public override void Update(cRound Round)
        {
            // With CenterOffset at (100, 125) the box starts 70 pixels left of Position.X, plus
            // the round scroll, and 30 pixels above Position.Y.
            CollisionRect.X = (int)(Position.X + 30 - CenterOffset.X + Round.PositionInRound.X);
            CollisionRect.Y = (int)(Position.Y) - (int)CenterOffset.Y + 95;
            CollisionRect.Width = 140;
            CollisionRect.Height = 20;

            if (mState == STATE_TRAP.Tripping)
            {
                mDelay += 1;
                // The frame advances every second update; when it would reach 8 it is held at 7,
                // the last frame, and the trap becomes Tripped, so tripping lasts 16 updates.
                if (mDelay == 2)
                {
                    mFrame++;
                    mDelay = 0;
                    if(mFrame == 8)
                    {
                        mState = STATE_TRAP.Tripped;
                        mFrame = 7;
                    }
                }
            }
        }
        public override void Draw(cRound Round)
        {
            cGameEngine.SpriteBatch.Draw(Graphic, Position + Round.PositionInRound - CenterOffset, mRects[mFrame], Color.White);
        }
    }
}
