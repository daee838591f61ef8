using System;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    /// <summary>
    /// Boss runs right at three times its normal speed with a bouncing walk cycle.
    /// </summary>
    class cState_Ostrich_Boss_Chicken_Run_Off_Screen_Right : cState_Bird_Boss
    {
        const float mFrameSpeed = 0.1f;
        Texture2D mWalking; //walking sprite sheet
        float mFrameIndex; //current frame in player spriteshet to draw to screen
        Rectangle[] mWalkingFrames = new Rectangle[6]; //number of frames in the walking animation

        public cState_Ostrich_Boss_Chicken_Run_Off_Screen_Right(cBird_Boss Bird)
        {

            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Charge"); //Texture to load for this state

            // Six 390 wide frames laid out in one row; x is the frame number times 390.
            mWalkingFrames[0] = new Rectangle(0, 0, 390, 390);
            mWalkingFrames[1] = new Rectangle(390, 0, 390, 390);
            mWalkingFrames[2] = new Rectangle(780, 0, 390, 390);
            mWalkingFrames[3] = new Rectangle(1170, 0, 390, 390);
            mWalkingFrames[4] = new Rectangle(1560, 0, 390, 390);
            mWalkingFrames[5] = new Rectangle(1950, 0, 390, 390);

            
            mStateId = (int)BIRD_STATES.ChargingRightOffScreen; //ID for this state
            mBird = Bird; //Pointer in this instance to the bird object
        }

        override public void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0; //set to first frame in animation
            mBird.Facing = cPlayer.PLAYER_FACING.Right;

        }

        
        //Update

        override public void Update()
        {
            base.Update();
            // Speed is tripled for the charge.
            mBird.Position.X += mBird.Speed*3;
            // The frame index counts down by 0.3 each update, so the cycle plays in reverse and
            // wraps back to the last frame (5) once it falls below zero.
            mFrameIndex -= 0.3f;
            //Wrap Animation
            if (mFrameIndex < 0)
            {
                mFrameIndex = mWalkingFrames.Count() - 1;
            }
            BounceOstrich();
            // Applies the vertical bounce offset worked out by BounceOstrich just above.
            mBird.Position.Y += mBounceDirectionOstrich;
        }
        //Draw

        override public void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset,
                               mWalkingFrames[(int)mFrameIndex], Color.White, 0f, Vector2.Zero, 1f,
                               SpriteEffects.FlipHorizontally, 0f);

        }
        
    }
}
