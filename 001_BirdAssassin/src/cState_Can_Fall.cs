/*
 * Moves the can in an arc. OnEnter gives it an upward speed and a spin, and each Update adds
 * gravity and moves it right. Near the ground it snaps to ground level and clears InUse.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Can_Fall : cState_Bird
    {
        cBird_Can mCan;

        public cState_Can_Fall(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.CanFall;

            mCan = (cBird_Can)Bird;

        }

        public override void OnEnter()
        {
            base.OnEnter();

            mCan.AngleSpeed = 0.1f;
            mCan.Speed = -3;
        }

        public override void Update()
        {
            base.Update();

            if (mCan.Position.Y < Global.GROUND_Y)
            {
                // Speed grows by 0.2 before each move, so the first step is -2.8 and the can stops
                // rising after about 15 updates; it also moves 4 pixels right on each update while
                // above ground.
                mCan.AngleSpeed -= 0.001f;
                mCan.Speed += 0.2f;
                mCan.Position.Y += mCan.Speed;
                mCan.Position.X += 4;
                mCan.Angle += mCan.AngleSpeed;
            }

            // Landing is detected 20 pixels above the ground, and the can is then snapped to
            // GROUND_Y.
            if (mCan.Position.Y >= (Global.GROUND_Y - 20))
            {
                mCan.Position.Y = Global.GROUND_Y; // Ground level
                mCan.InUse = false;
            }
        }
    }
}
