/*
 * The ostrich boss holds its whole static graphic in place while a countdown runs. When the
 * countdown reaches zero, the bird goes to ChargingRightOffScreen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// The bird stands for three seconds, then runs off the screen to the right.
    /// </summary>
    class cState_Ostrich_Boss_Chicken_StandingLeft : cState_Bird
    {
        public cState_Ostrich_Boss_Chicken_StandingLeft(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.OstrichBossStandingLeftWithChickenBoss;
            mBird = Bird;

        }

        public override void OnEnter()
        {
            // The countdown is 3000 milliseconds. A TotalMilliseconds of zero or below triggers
            // the change.
            mTimeInState = new TimeSpan(0, 0 , 0, 0, 3000);
        }

        public override void Update()
        {
            base.Update();

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingRightOffScreen);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The whole texture is drawn, with no frame rectangle.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
