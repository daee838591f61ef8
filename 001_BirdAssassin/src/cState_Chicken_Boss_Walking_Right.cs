/*
 * Moves the chicken boss right in hops for a timed stretch, then hands control on. OnEnter sets a
 * 3000 ms timer. Each Update advances the shared ground bump, bounces the boss, moves it only
 * while airborne and plays a hop sound on landing. Once the timer has run out and the boss is
 * grounded, it picks peck attack or idle at random.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Walking_Right : cState_Bird
    {
        /// <summary>
        /// Bounce value from the previous update; a nonzero value followed by zero marks a landing.
        /// </summary>
        float mPreviousBounceDirection;
        public cState_Chicken_Boss_Walking_Right(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.BossWalkingRight;
            this.mBird = Bird;
        }
        public override void OnEnter()
        {
            mTimeInState = new TimeSpan(0, 0, 0, 0, 3000);
        }
        public override void Update()
        {
            cGroundBump.Update();
            base.Update();
            this.BounceBoss();
            // Horizontal motion happens only while mBounceDirection is nonzero, so the boss does
            // not slide while grounded.
            if (mBounceDirection != 0)
            {
                mBird.Position.X += mBird.Speed;
            }
            mBird.Position.Y += mBounceDirection;
            if (mPreviousBounceDirection != 0 && mBounceDirection == 0)
            {
                cGameEngine.AudioManager.PlayQuick("fx_BossChickenHop_01");
            }

            mPreviousBounceDirection = mBounceDirection;

            // Requiring mBounceDirection to be zero keeps the switch from cutting a hop off
            // mid-air.
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                int Rand = cGameEngine.RandomNum(0, 1);
                if (Rand == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossPeckAttack);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossIdle);
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
                cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
                // The ground bump is drawn after the boss, so it appears over it.
                cGroundBump.Draw();
        }
    }
}
