using Microsoft.Xna.Framework;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Truck slides in from the right edge at 10 px per update, then waits before state ShowStats.
    /// </summary>
    class cState_Statistics_Truck_Enter : cState
    {
        cForm_RoundReview mForm;
        int mDelay;
        public cState_Statistics_Truck_Enter(cForm_RoundReview Form)
        {
            this.mStateId = (int)cForm_RoundReview.STATES_STATS_SCREEN.TruckEnter;
            this.mForm = Form;
        }
        public override void OnEnter()
        {
            base.OnEnter();
            mForm.TruckPos.X = cGameEngine.SCREEN_W;
            mForm.TruckPos.Y = 279;

            mForm.TruckVelocity = new Vector2(-10, 0);

            mDelay = 0;

            cGameEngine.AudioManager.PlayQuick("fx_Tire_Skid");
            cGameEngine.AudioManager.PlayQuick("wife_PlayerReturn");
        }
        public override void OnExit()
        {
            base.OnExit();
        }
        public override void Update() 
        {
            base.Update();

            mForm.TruckPos += mForm.TruckVelocity;

            // It passes 615 after 67 steps from 1280 and is clamped there.
            if (mForm.TruckPos.X < 615)
            {
                // The wait counts only once the truck is parked: 60 updates, then state ShowStats.
                mDelay++;
                mForm.TruckPos.X = 615;
                if (mDelay == 60)
                {
                    mParentStateMachine.SetStateById((int)cForm_RoundReview.STATES_STATS_SCREEN.ShowStats);
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
