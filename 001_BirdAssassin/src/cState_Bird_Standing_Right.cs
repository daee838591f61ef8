/*
 * Controls a bird standing and facing right. Each Update it may attack a nearby player, and when
 * its time runs out it picks a walking or standing state at random. The draw call mirrors the
 * bird's main graphic horizontally.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    internal class cState_Bird_Standing_Right : cState_Bird
    {
        public cState_Bird_Standing_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.StandingRight;
            mBird = Bird;
        }

        public override void Update()
        {
            base.Update();

            // The trigger distance is AttackRangeToCauseDamage, not AttackRangeToStartAttack. The
            // attack state is chosen by which side of the bird the player's centre is on.
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }

            // This check runs after the range check in the same Update, so when both apply the
            // random pick is requested after the attack.
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                switch (cGameEngine.RandomNum(0, 2))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                        break;
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The draw position subtracts both CenterOffset and PowerOf2Offset from the bird's
            // position. The origin is zero and there is no rotation.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset - mBird.PowerOf2Offset, null, Color.White,
                                 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
