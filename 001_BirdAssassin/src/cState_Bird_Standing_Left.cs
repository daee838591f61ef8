/*
 * Idle state for a bird facing left. Each update it first checks whether the active player is
 * within AttackRangeToCauseDamage and, if so, attacks toward the side the player is on. When its
 * time in state runs out, it picks at random between standing right and walking either way.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Standing_Left : cState_Bird
    {
        public cState_Bird_Standing_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.StandingLeft;
            mBird = Bird;
        }

        public override void Update()
        {
            base.Update();
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // A player exactly level with the bird, with PositionCenterX equal to Position.X,
                // counts as being on the right.
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                else
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
            }
            #region Change state
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                // Roll values 0, 1 and 2 map to standing right, walking left and walking right;
                // any other value leaves the state as it is.
                switch (cGameEngine.RandomNum(0, 2))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                }
            }
            #endregion
        }
        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
