/*
 * Ostrich state used by the cutscene. Each Update moves the bird left by its Speed and advances a
 * fractional frame index through six 200x200 frames of the walk sheet. OnEnter sets the time in
 * state, and Update switches the parent state machine to WalkingLeft once that time is at or below
 * zero. Draw offsets the sprite by the bird's CenterOffset.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Ostrich_Walk_Left_Kill_Pa : cState_Bird
    {
        Rectangle[] mWalkingFrames = new Rectangle[6];
        Texture2D mWalking;
        /// <summary>
        /// At 0.1 per update, each of the six frames shows for about 10 updates, so one walk cycle
        /// takes about 60.
        /// </summary>
        const float mFrameSpeed = 0.1f;
        float mFrameIndex;

        public cState_Ostrich_Walk_Left_Kill_Pa(cBird Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Walk");

            Rectangle Frame = new Rectangle(0, 0, 200, 200);
            mWalkingFrames[0] = Frame;
            Frame = new Rectangle(200, 0, 200, 200);
            mWalkingFrames[1] = Frame;
            Frame = new Rectangle(400, 0, 200, 200);
            mWalkingFrames[2] = Frame;
            Frame = new Rectangle(600, 0, 200, 200);
            mWalkingFrames[3] = Frame;
            Frame = new Rectangle(800, 0, 200, 200);
            mWalkingFrames[4] = Frame;
            Frame = new Rectangle(1000, 0, 200, 200);
            mWalkingFrames[5] = Frame;

            mStateId = (int)BIRD_STATES.WalkingLeftKillPa;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0;

            // 4750 ms is the time before the switch to WalkingLeft in Update.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 4750);
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X -= mBird.Speed;

            mFrameIndex += mFrameSpeed;
            // Wrapping at 6 and truncating with (int) in Draw keeps the index within 0 to 5.
            if (mFrameIndex >= 6)
                mFrameIndex = 0;

            if (mTimeInState.TotalMilliseconds <= 0)
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // Subtracting CenterOffset makes Position mark the sprite's offset center rather than
            // its top-left corner.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White);
        }
    }
}
