/*
 * Moves a chicken left in small hops. Bounce sets mBounceDirection, and the chicken moves sideways
 * only while it is off the ground. When the player's center comes within AttackRangeToCauseDamage,
 * it stops bouncing and attacks toward the player. When mTimeInState runs out on the ground, a
 * random pick turns it right or restarts WalkingLeft.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Walking_Left : cState_Bird
    {

        public cState_Chicken_Walking_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.WalkingLeft;
            mBird = Bird;
        }

        public override void Update()
        {
            base.Update();

            // Bounce sets mBounceDirection for this update, so the move and height change below
            // use the new value.
            Bounce();

            //Move bird left
            if (mBounceDirection != 0f)
            {
                mBird.Position.X -= mBird.Speed;
            }

            mBird.Position.Y += mBounceDirection;

            //Check if player is close
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // Zeroing the bounce here means the chicken is treated as grounded for the turn
                // check below in this same update.
                mBounceDirection = 0;
                // A player to the right or level with the chicken leads to AttackingRight.
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }

            //Randomly turn around
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                {
                    // Case 0 turns the chicken right. Cases 1 and 2 both re-enter WalkingLeft,
                    // which is why walking left is the likelier result.
                    switch (cGameEngine.RandomNum(0, 2))
                    {
                        case 0: mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                            break;
                        case 1: mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                            break;
                        case 2: mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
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
