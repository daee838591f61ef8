using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    internal class cState_Bird_Standing_Right : cState_Bird
    {
        public cState_Bird_Standing_Right(cBird Bird)
        {
            mStateId = (int)Chicken_StateID.Idle;
            mBird = Bird;
        }

        public override void Update()
        {
            base.Update();

            // Being close enough to cause damage starts an attack toward the player's side; equal
            // X counts as right.
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)Chicken_StateID.AttackRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)Chicken_StateID.AttackLeft);
                }
            }

            // When the idle time is up, a random move is chosen. The timer check runs after the
            // attack check, so in one frame it can override an attack switch.
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                switch (cGameEngine.RandomNum(0, 2))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)StateIDs.WalkLeft);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)StateIDs.WalkRight);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)Chicken_StateID.Flapping);
                        break;
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset - mBird.PowerOf2Offset, null, Color.White,
                                 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
