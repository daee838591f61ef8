/*
 * Ends a bird's attack to the right. Each update the bird climbs diagonally up and to the right,
 * and once it is back at its original altitude the state changes to FlyingRight. The frames are
 * square cells cut from a horizontal strip, with each side equal to the texture's height. They are
 * drawn flipped horizontally. Pigeons use five frames; every other bird uses four.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Flying_Attack_Right_End : cState_Bird
    {
        /// <summary>
        /// There are five slots, but the fifth is only filled for a pigeon.
        /// </summary>
        private Rectangle[] mWalkingFrames = new Rectangle[5];

        float mFrameIndex;
        int mFrameCount = 4;      
        const float mFrameSpeed = 0.4f;

        public cState_Bird_Flying_Attack_Right_End(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingRightEnd;
            mBird = Bird;

            int w = 0;

            // Cells sit side by side. With a 100-pixel-high strip they start at x 0, 100, 200 and
            // 300, and a pigeon's fifth starts at 400.
            Rectangle RectStart = new Rectangle(0, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mWalkingFrames[0] = RectStart;

            w = w + Bird.BirdGraphic.Height;
            RectStart = new Rectangle(w, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mWalkingFrames[1] = RectStart;

            w = w + Bird.BirdGraphic.Height;
            RectStart = new Rectangle(w, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mWalkingFrames[2] = RectStart;

            w = w + Bird.BirdGraphic.Height;
            RectStart = new Rectangle(w, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mWalkingFrames[3] = RectStart;

            //For the pidgeon only
            if (typeof(cBird_Pidgeon) == mBird.GetType())
            {
                w = w + Bird.BirdGraphic.Height;
                RectStart = new Rectangle(w, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
                mWalkingFrames[4] = RectStart;

                //Phew, one extra step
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

            // Screen Y grows downward, so a Y above OriginalAltitude means the bird is still below
            // its cruising height. It moves by the same amount on both axes, which is a 45-degree
            // climb. With a speed of 5 it moves 5 pixels, or 4 when SonicEmiter is on (0.8 times).
            if (mBird.Position.Y > mBird.OriginalAltitude)
            {
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X += mBird.Speed;
                    mBird.Position.Y -= mBird.Speed;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X += (mBird.Speed * 0.8f);
                    mBird.Position.Y -= (mBird.Speed * 0.8f);
                }
            }
            else
            {
                // Snapping to the altitude removes any overshoot from the last diagonal step.
                mBird.Position.Y = mBird.OriginalAltitude;
                mParentStateMachine.SetStateById((int)BIRD_STATES.FlyingRight);
            }
            
            // The index gains 0.4 per update, so a four-frame cycle takes 10 updates (4 / 0.4).
            // Draw2D truncates the index to choose a cell.
            mFrameIndex += mFrameSpeed;
            if (mFrameIndex >= mFrameCount)
            {
                mFrameIndex = 0;
            }
        }


        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
        }

    }
}
