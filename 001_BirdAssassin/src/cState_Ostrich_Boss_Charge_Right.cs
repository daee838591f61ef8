/*
 * Drives the ostrich boss's charge to the right. Each update moves it at three times its Speed,
 * steps a 6-frame 390 by 390 charge animation backwards, applies the shared bounce to Y, and
 * repositions the head and body hitboxes. The state can exit only while mBounceDirection is 0. It
 * checks in priority order: the player within 150 pixels, then the boss past MaxRight, then the
 * timer running out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Charge_Right : cState_Bird_Boss
    {
        private const float mFrameSpeed = 0.1f;
        private float mFrameIndex;

        private Texture2D mWalking;

        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Boss_Charge_Right(cBird_Boss Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Charge");
            mAni.AddAnimationSpriteSheet(mWalking, 6, 390, 390, true);

            mStateId = (int)BIRD_STATES.ChargingRight;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mFrameIndex = 0;

            mBird.Facing = cPlayer.PLAYER_FACING.Right;
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X += mBird.Speed * 3f;

            // Frames run backwards at 0.3 per update. Starting from 0, the index drops below zero
            // and wraps to 5, then goes 4.7, 4.4, 4.1, 3.8, and Draw truncates each value to a
            // whole frame.
            mFrameIndex -= 0.3f;

            if (mFrameIndex < 0)
            {
                mFrameIndex = mAni.FrameCount - 1;
            }

            BounceOstrich();
         
            mBird.Position.Y += mBounceDirectionOstrich;

            // The hitbox offsets are relative to Position, so they are set after the move and the
            // bounce above.
            mBird.HitBox.X = mBird.Position.X + 121;
            mBird.HitBox.Y = mBird.Position.Y + -78;
            
            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            if (mBounceDirection == 0 && Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < 150)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
            }
            else if (mBird.Position.X > mBird.MaxRight && mBounceDirection == 0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
            }
            else if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection==0)
            {
                // A range of 0 to 0 always gives 0, so running out of time always ends the charge
                // in state WalkingLeft.
                int r = cGameEngine.RandomNum( 0, 0);
                if (r == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The sprite is drawn flipped horizontally so the charge sheet faces right.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, mAni.GetFrameRectangle((int)mFrameIndex), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
