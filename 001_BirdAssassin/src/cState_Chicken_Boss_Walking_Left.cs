/*
 * Moves the chicken boss left in hops for a set time. BounceBoss sets mBounceDirection. The boss
 * moves sideways only while it is in the air, and a sound plays on each landing. Once the 3000 ms
 * timer has run out and the boss is on the ground, it switches to BossWalkingRight.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Walking_Left : cState_Bird
    {
        private float mPreviousBounceDirection = 0;

        public cState_Chicken_Boss_Walking_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.BossWalkingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Set after base.OnEnter, so this 3000 ms is the value the turn check reads.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 3000);
        }
        public override void Update()
        {
            base.Update();

            // Called first, so the sideways step, the height change and the landing test all use
            // this update's mBounceDirection.
            BounceBoss();

            //Move bird left
            if (mBounceDirection != 0f)
            {
                mBird.Position.X -= mBird.Speed;
            }

            mBird.Position.Y += mBounceDirection;

            // A change from non-zero to zero marks a landing, so the hop sound plays once per hop.
            if (mPreviousBounceDirection != 0f && mBounceDirection == 0f)
            {
                cGameEngine.AudioManager.PlayQuick("fx_BossChickenHop_01");
            }

            mPreviousBounceDirection = mBounceDirection;

            //Turn around when time is up
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingRight);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
