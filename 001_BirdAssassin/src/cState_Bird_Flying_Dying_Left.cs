/*
 * Dying animation for a bird that was flying left. It slows horizontally by 0.01 per update down
 * to zero, falls with growing speed and plays three frames once, holding on the last. When its Y
 * reaches the ground it switches to the Dead state, and leaving this state plays the body-hit
 * sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Flying_Dying_Left : cState_Bird
    {
        /// <summary>
        /// Used both as the frame advance per update and as the gravity added to FallSpeed per
        /// update.
        /// </summary>
        private const float mFrameSpeed = 0.1f;

        float mFrameIndex;

        float FallSpeed;

        Rectangle[] mFrames = new Rectangle[3];

        public cState_Bird_Flying_Dying_Left(cBird Bird):base()
        {
            mStateId = (int)BIRD_STATES.FlyingDyingLeft;

            mBird = Bird;

            // The three frame rectangles are cached from the bird's DyingLeft sheet once, when the
            // state is built.
            mFrames[0] = mBird.DyingLeft.GetFrameRectangle(0);
            mFrames[1] = mBird.DyingLeft.GetFrameRectangle(1);
            mFrames[2] = mBird.DyingLeft.GetFrameRectangle(2);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mFrameIndex = 0;
            FallSpeed = 0;
        }

        public override void OnExit()
        {
            base.OnExit();

            cGameEngine.AudioManager.PlayQuick("Body_Hit");
        }

        public override void Update()
        {
            base.Update();
            mBird.Speed -= 0.01f;

            if (mBird.Speed < 0)
            {
                mBird.Speed = 0;
            }

            // With the player's SonicEmiter active, horizontal drift is reduced to 80 percent.
            if (!Global.ActivePlayer.MP.SonicEmiter)
            {
                mBird.Position.X -= mBird.Speed;
            }
            else if (Global.ActivePlayer.MP.SonicEmiter)
            {
                mBird.Position.X -= mBird.Speed * 0.8f;
            }

            // Fall speed grows by 0.1 each update, so after n updates the bird has dropped
            // 0.1·n(n+1)/2 pixels. Example: 10 updates give 5.5 pixels.
            FallSpeed += mFrameSpeed;
            mBird.Position.Y += FallSpeed;

            mFrameIndex += mFrameSpeed;

            // Frames advance 0.1 per update, so the last frame is reached after 20 updates and
            // then held rather than looping.
            if (mFrameIndex >= mFrames.Count())
            {
                mFrameIndex = mFrames.Count() - 1;
            }

            // The y value 657 is the ground height where the bird switches to state Dead.
            if (mBird.Position.Y >= Global.GROUND_Y)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdDyingGraphic,
                                            mBird.Position - mBird.CenterOffset,
                                            mFrames[(int)mFrameIndex],
                                            Color.White);
        }
    }
}
