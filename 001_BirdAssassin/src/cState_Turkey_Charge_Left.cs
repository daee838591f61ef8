/*
 * Runs a turkey's leftward charge as one bird state. On entry it sets a random time in state of
 * 2000 to 3000 ms, and each update bounces the bird, moving it left only during a bounce. Once
 * grounded within damage range of the active player it switches to AttackingLeft. Once grounded
 * with the time used up, it picks walking right or standing by a random number.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Turkey_Charge_Left :  cState_Bird
    {
        public cState_Turkey_Charge_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.ChargingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            int Duration = cGameEngine.RandomNum( 2000, 3000);

            mTimeInState = new TimeSpan(0, 0, 0, 0, Duration);
        }
        public override void Update()
        {
            base.Update();
            // Horizontal movement only happens while mBounceDirection is nonzero, at 1.5 times
            // Speed. For example, a Speed of 2 moves the turkey 3 units left per update.
            Bounce(10);
            if(mBounceDirection != 0)
                mBird.Position.X -= mBird.Speed * 1.5f;

            mBird.Position.Y += mBounceDirection;

            // Let turkey hit player without returning to a state where he does the ground scratching
            if (mBounceDirection == 0 && Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                // Returning here stops the time-out check below from replacing the attack state in
                // the same update.
                return;
            }


            // Also requiring a zero bounce direction lets the turkey finish its current bounce
            // before it leaves the charge.
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {


                switch (cGameEngine.RandomNum(0, 2))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                        break;

                    default:
                        break;
                }


            }


        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position -  mBird.CenterOffset, Color.White);
        }
    }
}
