/*
 * A duck's spawn state. On entry it sets a randomized speed, height and off-screen X, and takes
 * damage and hit points from the difficulty settings. On its first Update it switches to flying
 * left or right, based on whether X is past 1200.
 */
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Duck_Spawn : cState_Bird 
    {
        #region "Declarations"
 
        #endregion
        #region "Creation"
        public cState_Duck_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird; 
        }
        #endregion
        #region "State Methods"
        public override void OnEnter()
        {
            base.OnEnter();
            // RandomNum(1,10)/10f adds 0.1 to 1.0 to the base duck speed; for example, 5 adds 0.5.
            mBird.Speed  = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Speed + cGameEngine.RandomNum(1,10)/10f;
            mBird.Position.Y  = cGameEngine.RandomNum(50, 400);
            // X lies between 1380 and 2560, right of the 1200 threshold. Unless base.Update moves
            // the duck first, Update therefore chooses FlyingLeft.
            mBird.Position.X = 1380 + cGameEngine.RandomNum(0, 1180);
            mBird.DamageAmount  = Global.Birds[(int)Global.Options.Difficulty].BirdDuck .Damage; 
            mBird.Hitpoints  = Global.Birds[(int)Global.Options.Difficulty].BirdDuck  .Hitpoints ;
        }
        #endregion
        #region "Update / Draw"
        public override void Update()
        {
            base.Update();
            if (mBird.Position.X > 1200)
            {
                mBird.SM.SetStateById((int)BIRD_STATES.FlyingLeft);
            }
            else
            {

                mBird.SM.SetStateById((int)BIRD_STATES.FlyingRight);
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            
        }
        #endregion
    }
}
