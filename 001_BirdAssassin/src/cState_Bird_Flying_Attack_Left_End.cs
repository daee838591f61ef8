/*
 * Runs the pull-up after a bird's left dive attack. Each update moves the bird up and to the left
 * until it reaches OriginalAltitude, then snaps it there and switches to FlyingLeft. If the player
 * has SonicEmiter, the climb runs at 0.8 times Speed. Meanwhile it loops through the left flying
 * frames and draws the current one.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Bird_Flying_Attack_Left_End : cState_Bird
    {
        /// <summary>
        /// At 0.4 per update, each frame shows for 2.5 updates. Four frames loop every 10 updates
        /// and five every 12.5.
        /// </summary>
        const float mFrameSpeed = 0.4f;
        float mFrameIndex = 0;

        Rectangle[] mWalkingFrames = new Rectangle[5];

        int mFrameCount = 4;

        public cState_Bird_Flying_Attack_Left_End(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingLeftEnd;
            mBird = Bird;

            // Frames are copied from MoveLeft once, at construction, so the sheet must already be
            // loaded.
            mWalkingFrames[0] = Bird.MoveLeft.GetFrameRectangle(0);
            mWalkingFrames[1] = Bird.MoveLeft.GetFrameRectangle(1);
            mWalkingFrames[2] = Bird.MoveLeft.GetFrameRectangle(2);
            mWalkingFrames[3] = Bird.MoveLeft.GetFrameRectangle(3);

            // Matches the exact runtime type, so a subclass of cBird_Pidgeon would get only four
            // frames.
            if (typeof(cBird_Pidgeon) == Bird.GetType())
            {
                mWalkingFrames[4] = Bird.MoveLeft.GetFrameRectangle(4);
                mFrameCount = 5;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void Update()
        {
            base.Update();

            // Position.Y larger than OriginalAltitude means the bird is still below its cruising
            // height. It climbs by Speed on both axes, at 45 degrees.
            if (mBird.Position.Y > mBird.OriginalAltitude)
            {
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X -= mBird.Speed;
                    mBird.Position.Y -= mBird.Speed;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X -= mBird.Speed * .8f;
                    mBird.Position.Y -= mBird.Speed * .8f;
                }

            }
            else
            {
                // The snap removes any overshoot from the last step before flying resumes.
                mBird.Position.Y = mBird.OriginalAltitude;
                mParentStateMachine.SetStateById((int)BIRD_STATES.FlyingLeft);
            }

            // mFrameIndex is not reset in OnEnter, so the loop continues from wherever it last
            // stopped.
            mFrameIndex += mFrameSpeed;
            if (mFrameIndex >= mFrameCount)
            {
                mFrameIndex = 0;
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White);
        }
    }
}
