/*
 * The turkey's first walk to the left. Each update it calls Bounce, moves left only while
 * mid-bounce, and applies the bounce vertically. Once a random 2000–3000 ms has run out and the
 * turkey is back on the ground, it chooses what to do next. It stands if it is within damage range
 * of the player; otherwise it picks at random among walking back right, charging left, or walking
 * left.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Turkey_Initial_Walking_Left : cState_Bird
    {

        public cState_Turkey_Initial_Walking_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.TurkeyInitialWalkingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // A new random duration is drawn on every entry.
            int TimeInterval = cGameEngine.RandomNum(2000,3000);
            mTimeInState = new TimeSpan(0, 0, 0, 0, TimeInterval);
        }

        public override void Update()
        {

            base.Update();
            Bounce();
            // Horizontal movement happens only while mBounceDirection is non-zero, so the turkey
            // advances in hops.
            if (mBounceDirection != 0)
            {
                mBird.Position.X -= mBird.Speed;
            }
            mBird.Position.Y += mBounceDirection;

            // Requiring a zero bounce keeps the state from changing mid-hop.
            if ((mTimeInState.TotalMilliseconds <= 0) && (mBounceDirection == 0))
            {
                //Check to see if the bird if close enough to the player to start stomping and attacking the base.
                if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage) 
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                }
                else
                {
                    // A value that matches no case changes nothing, so the check runs again on the
                    // next update.
                    switch (cGameEngine.RandomNum(0, 2))
                    {
                        case 0:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.TurkeyInitialWalkingRight);
                            break;
                        case 1:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingLeft);
                            break;
                        case 2:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                            break;
                    }
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
