/*
 * Walks the ostrich boss left for a random 1 to 2 seconds. Each Update moves the boss by Speed,
 * moves its head and body hitboxes with it, and advances a fractional frame counter. It turns to
 * the walking-right state when its time runs out or when it passes MaxLeft.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cState_Ostrich_Boss_WalkLeft : cState_Bird_Boss
    {
        private Texture2D mWalking;
        private float mFrameIndex;
        /// <summary>
        /// The frame index grows by 0.1 per Update, so each of the six frames stays on screen for
        /// ten Updates before the index wraps back at 6.
        /// </summary>
        private const float mFrameSpeed = 0.1f;

        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Boss_WalkLeft(cBird_Boss Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Walk");
            // mAni is used only to work out frame rectangles inside the sprite sheet. Drawing is
            // done directly with SpriteBatch.
            mAni.AddAnimationSpriteSheet(mWalking, 6, 390, 390, true);
            mStateId = (int)BIRD_STATES.WalkingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            mFrameIndex = 0;
            // A new random time between 1000 and 2000 milliseconds is set on every entry, so each
            // walk lasts a different length of time.
            mTimeInState = new TimeSpan(0, 0, 0, 0, cGameEngine.RandomNum(1000, 2000));
            mBird.Facing = cPlayer.PLAYER_FACING.Left;
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X -= mBird.Speed;
            mFrameIndex += mFrameSpeed;

            // The head hitbox sits 84 pixels left of and 159 pixels above the position. The body
            // hitbox sits 75 pixels left and 91 pixels up. WalkRight uses mirrored X offsets.
            mBird.HitBox.X = mBird.Position.X - 84;
            mBird.HitBox.Y = mBird.Position.Y - 159;
            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            if (mFrameIndex >= 6)
            {
                mFrameIndex = 0;
            }

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
            }

            if (mBird.Position.X < mBird.MaxLeft)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The boss is drawn unflipped at its position minus CenterOffset, using the frame
            // whose index is the counter truncated to a whole number.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset,
                                         mAni.GetFrameRectangle((int)mFrameIndex), Color.White);
        }
    }
}
