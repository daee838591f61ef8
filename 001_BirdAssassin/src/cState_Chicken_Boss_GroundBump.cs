/*
 * While the boss is grounded, this state sends a row of shockwaves marching left. Starting at the
 * boss's X, it launches one bump every 10 updates, each 100 units further left. Once the next
 * position would be below -200, it moves to BossIdleBeforeFly. The state also drives cGroundBump's
 * update and draw while it is active, and it stops every bump on exit. Controller vibration
 * happens only when cMouse.Sleeping is true.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameEngine;


namespace Bird_Assassin
{
    class cState_Chicken_Boss_GroundBump :cState_Bird 
    {
        #region "Declarations"
        private int mDelay;
        private float mXPos =1000;
        #endregion
        #region "Creation"
        public cState_Chicken_Boss_GroundBump(cBird Bird)
        {
           mStateId = (int)BIRD_STATES.BossGroundBump;
            mBird = Bird;
        }
        #endregion
        #region "State Methods"
        public override void OnEnter()
        {
            base.OnEnter();
            // Worked example: with the boss at X 600, bumps start at 600, 500 and so on down to
            // -200. That is nine bumps over 90 updates; after the last one mXPos becomes -300 and
            // the state changes.
            mDelay = 10;
            mXPos  = mBird.Position.X ;
            if(cMouse.Sleeping)
            { cGameEngine.InputManager.StartVibration(Global.ActivePlayer.ActiveController,new TimeSpan (0,0,0,0,100),1,1); }
        }
        #endregion
        #region "Update / Draw"
        public override void Update()
        {
            base.Update();
            // Bump damage checks run only from here, so they stop when this state is left.
            cGroundBump.Update();
            mDelay-=1;
            if (mDelay == 0)
            {
                mDelay = 10;
                cGroundBump.Start(mXPos);
                if (cMouse.Sleeping)
                { cGameEngine.InputManager.StartVibration(Global.ActivePlayer.ActiveController,new TimeSpan (0,0,0,0,50),0.5f,0.5f); }
                mXPos-=100;   
                if (mXPos < -200 )
                {
                    // All three random outcomes pick the same next state.
                    int Ran = cGameEngine.RandomNum(0,2);
                    if(Ran == 0)
                    { mParentStateMachine.SetStateById ((int)BIRD_STATES.BossIdleBeforeFly); return;}
                    else if (Ran == 1)
                    { mParentStateMachine.SetStateById((int)BIRD_STATES.BossIdleBeforeFly); return;}
                    else
                    { mParentStateMachine.SetStateById ((int)BIRD_STATES.BossIdleBeforeFly); return;}
                }
                
            }

        }
        public override void OnExit()
        {
            base.OnExit();
            // This clears any shockwaves still playing, so none outlive the state.
            cGroundBump.StopAll();
        }
        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
            cGroundBump.Draw();
        }
        #endregion
    }
}
