/*
 * Chicken boss state that draws the whole bird texture while a difficulty-based timer runs. On the
 * first update with the timer at or below zero, it picks BossFly or BossWalkingLeft from a random
 * draw.
 */
using System;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Chicken boss pause before flight, BossIdleBeforeFly. How long it lasts depends on difficulty,
    /// then it moves at random to BossFly or BossWalkingLeft.
    /// </summary>
    class cState_Chicken_Boss_Idle_Before_Fly : cState_Bird
    {
        public cState_Chicken_Boss_Idle_Before_Fly(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.BossIdleBeforeFly;
            mBird = Bird;
        }

        //OnEnter
        public override void OnEnter()
        {
            base.OnEnter();

            if (Global.Options.Difficulty == Microsoft.Xna.Framework.GamerServices.GameDifficulty.Easy)
            {
                // Easy waits 5000 / 1.25 = 4000 ms, Normal waits 3000 ms, and any other difficulty
                // waits 2000 ms.
                mTimeInState = new TimeSpan(0, 0, 0, 0, (int)(5000 / 1.25f));
            }
            else if (Global.Options.Difficulty == Microsoft.Xna.Framework.GamerServices.GameDifficulty.Normal)
            {
                mTimeInState = new TimeSpan(0, 0, 0, 0, 3000);
            }
            else
            {
                mTimeInState = new TimeSpan(0, 0, 0, 0, 2000);
            }
        }

        //Update
        public override void Update()
        {
            base.Update();

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                // Only results 0 and 1 change state. Any other value leaves this state in place to
                // draw again on a later update.
                switch (cGameEngine.RandomNum(0, 1))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.BossFly);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingLeft);
                        break;
                }
            }
        }

        //Draw2D
        public override void Draw2D()
        {
            base.Draw2D();

            // No source rectangle is passed, so the full BirdGraphic texture is drawn.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Microsoft.Xna.Framework.Color.White);
        }
    }
}
