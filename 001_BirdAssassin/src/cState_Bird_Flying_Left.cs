/*
 * Bird state for flying left. The constructor copies the bird's left-moving frame rectangles, and
 * OnEnter resets the animation and starts a 500 ms timer. Each Update moves the bird left and
 * steps the animation; once the timer is below zero it may hand control to AttackingLeft. Draw2D
 * renders the current frame at the bird's position less its CenterOffset.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Moves the bird left each update and loops through its flying frames. After 500 ms it may
    /// switch to the left attack (state AttackingLeft).
    /// </summary>
    class cState_Bird_Flying_Left : cState_Bird
    {
        #region Class Variables

        /// <summary>
        /// The index grows by 0.1 per update, so each frame shows for 10 updates and a 4-frame loop
        /// takes 40.
        /// </summary>
        private const float mFrameSpeed = 0.1f;

        private float mFrameIndex;
        private int mFrameCount = 4;
        private Rectangle[] mWalkingFrames = new Rectangle[5];
        #endregion

        public cState_Bird_Flying_Left(cBird Bird)
            : base()
        {
            mWalkingFrames[0] = Bird.MoveLeft.GetFrameRectangle(0);
            mWalkingFrames[1] = Bird.MoveLeft.GetFrameRectangle(1);
            mWalkingFrames[2] = Bird.MoveLeft.GetFrameRectangle(2);
            mWalkingFrames[3] = Bird.MoveLeft.GetFrameRectangle(3);
            // Only an exact cBird_Pidgeon type gets the fifth frame and a count of 5. Subclasses
            // fail this equality test and keep 4, leaving slot 4 unused.
            if (Bird.GetType() == typeof(cBird_Pidgeon))
            {
                mWalkingFrames[4] = Bird.MoveLeft.GetFrameRectangle(4);
                mFrameCount = 5;
            }

            mStateId = (int)BIRD_STATES.FlyingLeft; //flying left
            mBird = Bird;
        }

        //onenter
        public override void OnEnter()
        {
            base.OnEnter();

            mFrameIndex = 0;
            mTimeInState = new TimeSpan(0, 0, 0, 0, 500);
        }

        public override void Update()
        {
            base.Update();

            if (!Global.ActivePlayer.MP.SonicEmiter)
            {
                mBird.Position.X -= mBird.Speed;
            }
            else if (Global.ActivePlayer.MP.SonicEmiter)
            {
                // With SonicEmiter set, the bird moves at 80% of its speed; a speed of 5 moves it
                // 4 units per update.
                mBird.Position.X -= mBird.Speed * .8f;
            }

            mFrameIndex += mFrameSpeed;

            if (mFrameIndex >= mFrameCount)
            {
                mFrameIndex = 0;
            }

            // An attack is considered only after mTimeInState drops below zero, and never for
            // cBird_Goose_Gold. The bird must also be above the player's center (smaller Y), to
            // its right, and closer than AttackRangeToStartAttack.
            if (mTimeInState.TotalMilliseconds < 0 && mBird.GetType() != typeof(cBird_Goose_Gold))
            {
                if (mBird.Position.Y < Global.ActivePlayer.PositionCenterY && mBird.Position.X > Global.ActivePlayer.PositionCenterX)
                {
                    float distance = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);

                    if (distance < mBird.AttackRangeToStartAttack)
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft); //attack left
                    }
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White);
        }
    }
}
