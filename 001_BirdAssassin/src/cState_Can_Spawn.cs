/*
 * The can's spawn state resets the can's motion and reward on entry: angle speed 0.1, and angle,
 * speed and money 0.
 */
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Can_Spawn : cState_Bird 
    {
        private cBird_Can mCan;
        #region "Creation"
        public cState_Can_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            // This cast throws an InvalidCastException if the state is built for a bird that is
            // not a cBird_Can.
            mCan = (cBird_Can)Bird;
        }
        #endregion
        #region "State Methods"
        public override void OnEnter()
        {
            base.OnEnter();
            mCan.AngleSpeed  = 0.1f;
            mCan.Angle  = 0;
            mCan.Speed = 0;
            mCan.Money = 0;
        }
        #endregion
    }
}
