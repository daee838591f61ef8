/*
 * Idle pause for the chicken boss. On entry it sets a two-second timer. Once the timer is used up,
 * Update picks the next attack at random from fly, walk left or charge. On leaving, it hands
 * control back by ending the player's animation lock and setting the ostrich boss to its
 * standing-with-chicken state and not in use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Idle : cState_Bird
    {
        cBird_Chicken_Boss CB;

        public cState_Chicken_Boss_Idle(cBird Bird) : base()
        {
            mStateId = (int)BIRD_STATES.BossIdle;
            mBird = Bird;

            // Cached typed reference, needed in OnExit to reach the ostrich boss linked to this
            // chicken.
            CB = mBird as cBird_Chicken_Boss;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Remaining idle time of 2000 ms; Update acts once it reaches zero or below.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 2000);
        }

        public override void OnExit()
        {
            base.OnExit();

            // All three steps run on every exit, whichever attack follows.
            Global.ActivePlayer.Animating = false;
            CB.OstrichBoss.SM.SetStateById((int)BIRD_STATES.OstrichBossStandingLeftWithChickenBoss);
            CB.OstrichBoss.InUse = false;
        }

        public override void Update()
        {
            base.Update();

            if(mTimeInState.TotalMilliseconds <= 0)
            {
                // BossFly and BossWalkingLeft are chosen only on 0 and 1. Any other value goes to
                // BossChickenCharge, whatever the upper bound of RandomNum.
                int val = cGameEngine.RandomNum(0, 2);

                if (val == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossFly);
                }
                else if (val == 1)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingLeft);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossChickenCharge);
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // Single static image, no animation.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
