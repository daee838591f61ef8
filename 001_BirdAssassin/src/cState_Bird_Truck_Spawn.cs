/*
 * Spawn state that parks the bird off-screen at x -500, y 618, gives it a speed one below the
 * player's and 1,000,000,000 hit points, stops the Texas music and marks the player as animating,
 * then hands over to WalkingRight after 90 updates.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Bird_Truck_Spawn : cState_Bird
    {
        int mDelay;
        
        public cState_Bird_Truck_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
		}

        public override void OnEnter()
        {
            base.OnEnter();

            mBird.Speed = Global.ActivePlayer.Speed - 1;
            mBird.DamageAmount = 1;
            mBird.Position.Y = 618;
            mBird.Position.X = -500;
            mBird.Hitpoints = 1000000000;

            mDelay = 90;
            cGameEngine.AudioManager.Stop("Music_Texas", AudioStopOptions.AsAuthored);


            Global.ActivePlayer.Animating = true;


        }

        public override void Update()
        {
            base.Update();

            mDelay = mDelay - 1;
            // Counts down from the 90 set in OnEnter, so the switch happens on the 90th Update
            // after entering.
            if (mDelay == 0)
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
        }

        public override void Draw2D()
        {
            base.Draw2D();

        }


    } // end class
}
