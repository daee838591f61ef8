using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Boss charge (ChargingLeft): the bird runs left at 3 times its speed. It drops to AttackingLeft
    /// when the player is near, or goes to WalkingRight past MaxLeft or when the timer ends, but only while
    /// mBounceDirection is 0.
    /// </summary>
    class cState_Ostrich_Boss_Charge_Left : cState_Bird_Boss
    {
        private const float mFrameSpeed = 0.1f;

        private Texture2D mWalking;
        private float mFrameIndex = 0.0f;
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Boss_Charge_Left(cBird_Boss Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Charge");
            mAni.AddAnimationSpriteSheet(mWalking, 6, 390, 390, true);


            mStateId = (int)BIRD_STATES.ChargingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0.0f;
            mBird.Facing = cPlayer.PLAYER_FACING.Left;
        }

        public override void Update()
        {
            base.Update();

            // The sprite animation advances 3 times faster to match the speed: 0.3 frames per
            // update, looping through 6 frames in 20 updates.
            mBird.Position.X -= mBird.Speed * 3;

            mFrameIndex += 3.0f * mFrameSpeed;
            if (mFrameIndex >= 6.0f)
            {
                mFrameIndex = 0.0f;
            }

            //Bounce
            BounceOstrich();
            mBird.Position.Y += mBounceDirectionOstrich;

            //Update the RealHitBoxes
            mBird.HitBox.X = mBird.Position.X - 163;
            mBird.HitBox.Y = mBird.Position.Y - 78;

            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            //If player gets too close - then lose load charging
            if ((mBounceDirection == 0) && (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < 150))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                return;
            }

            //Run off
            if ((mBird.Position.X < mBird.MaxLeft) && (mBounceDirection == 0))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                return;
            }

            //Random Run off
            if ((mTimeInState.TotalMilliseconds <= 0) && (mBounceDirection == 0))
            {
                // RandomNum(0, 0) always gives 0, so this branch is always taken.
                int Num = cGameEngine.RandomNum(0, 0);
                if (Num == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                }
                
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The frame index is cut down to a whole number to pick a cell from the 6-frame sheet.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, mAni.GetFrameRectangle((int)mFrameIndex), Color.White);
        }
    }
}
