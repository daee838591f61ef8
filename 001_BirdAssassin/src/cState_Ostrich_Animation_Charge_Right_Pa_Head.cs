using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Ostrich charging right while carrying a head (ChargingRightWithPaHead). It runs at triple
    /// speed for 2000 ms, then picks a random follow-up animation.
    /// </summary>
    class cState_Ostrich_Animation_Charge_Right_Pa_Head : cState_Bird
    {
        Texture2D mWalking;
        float mFrameIndex;
        const float mFrameSpeed = .1f;

        Rectangle[] mWalkingFrames = new Rectangle[6];

        public cState_Ostrich_Animation_Charge_Right_Pa_Head(cBird Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_GrandpaHead_Carry");

            mWalkingFrames[0] = new Rectangle(0, 0, 200, 200);
            mWalkingFrames[1] = new Rectangle(200, 0, 200, 200);
            mWalkingFrames[2] = new Rectangle(400, 0, 200, 200);
            mWalkingFrames[3] = new Rectangle(600, 0, 200, 200);
            mWalkingFrames[4] = new Rectangle(800, 0, 200, 200);
            mWalkingFrames[5] = new Rectangle(1000, 0, 200, 200);

            //X-Position = Width / Frame

            mStateId = (int)BIRD_STATES.ChargingRightWithPaHead;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0f;
            mTimeInState = new TimeSpan(0, 0, 0, 0, 2000);
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X += mBird.Speed * 3; //NO TIMESPAN FOR THIS SO WILL APPEAR AS FAST OR SLOW AS GAME INTERPRIT TIME

            // Frames run backwards, 0.3 per update, wrapping to the last frame (5) once below 0.
            // Together with the horizontal flip, this plays the sheet for a rightward charge.
            mFrameIndex -= 0.3f;
            if (mFrameIndex < 0) //RESET FRAMES AFTER MAX FRAMES
                mFrameIndex = mWalkingFrames.Count() - 1;
            // Adds a vertical bounce offset to Y on every update while the ostrich charges.
            BounceOstrich();
            mBird.Position.Y += mBounceDirectionOstrich;


            if (mTimeInState.TotalMilliseconds <= 0)//WHEN WALKING TIMER EXPIRES THIS OSTRICH IS DONE WALKING, SO CHANGE STATE TO PLAYING RANDOM ANIMATION
            {
                // After the timer expires, the state change waits until mBounceDirection is 0.
                // Until then the ostrich keeps charging and this check repeats on each update.
                if (mBounceDirection == 0)
                {
                    switch(cGameEngine.RandomNum(0, 2))
                    {
                        case 0:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                            return;
                        
                        case 1:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                            return;
                        
                        case 2:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                            return;
                        
                    }        
                            
                }
                
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The sheet is drawn flipped horizontally with scale 1 and origin zero, so each frame
            // is placed by its top-left corner at Position minus CenterOffset.
            cGameEngine.SpriteBatch.Draw(mWalking,
                mBird.Position - mBird.CenterOffset,
                mWalkingFrames[(int)mFrameIndex],
                Color.White,
                0,
                Vector2.Zero,
                1,
                SpriteEffects.FlipHorizontally,
                0);
        }
    }
}
