/*
 * A bird state that moves the ostrich left at three times its speed, cycling six 200x200 charge
 * frames and bouncing vertically. Once its 200 ms timer has run out and mBounceDirection is zero,
 * it switches to the AttackingLeftPa state. The texture and frame rectangles are built once in the
 * constructor. OnEnter resets the frame index and timer on every entry.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Animation_Charge_Left_Attack_Pa : cState_Bird
    {
        private const float mFrameSpeed = 0.1f;
        private Texture2D mWalking;
        private float mFrameIndex;
        private Rectangle[] mWalkingFrames = new Rectangle[6]; 
        public cState_Ostrich_Animation_Charge_Left_Attack_Pa( cBird Bird )
            :base()
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Charge");
            
            Rectangle Temp;
            // The frames sit side by side in one row, each starting 200 pixels to the right of the
            // previous one.
            Temp = new Rectangle( 0,0, 200, 200 );
            mWalkingFrames[0] = Temp;
            Temp = new Rectangle( 200, 0, 200, 200);
            mWalkingFrames[1] = Temp;
            Temp = new Rectangle( 400, 0, 200, 200);
            mWalkingFrames[2] = Temp;
            Temp = new Rectangle(600, 0, 200, 200);
            mWalkingFrames[3] = Temp;
            Temp = new Rectangle(800, 0, 200, 200);
            mWalkingFrames[4] = Temp;
            Temp = new Rectangle(1000, 0, 200, 200);
            mWalkingFrames[5] = Temp;



            mStateId = (int)BIRD_STATES.ChargingLeftToAttackPa;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0;
            // The state lasts at least 200 ms; the check in Update waits until this reaches zero
            // or less.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 200);

        }

        public override void Update()
        {
            base.Update();
            
            mBird.Position.X -= mBird.Speed*3;
            // The index advances by 0.3 per update, so each frame shows for about three to four
            // updates. Resetting at 6 keeps (int)mFrameIndex within 0 to 5.
            mFrameIndex += mFrameSpeed*3;
            if (mFrameIndex >= 6)
            {
                mFrameIndex = 0;
            }
            
            BounceOstrich();
            // The vertical step comes from mBounceDirectionOstrich, set by BounceOstrich.
            mBird.Position.Y += mBounceDirectionOstrich;


             

            // The transition also needs mBounceDirection to be 0, so the state can last longer
            // than 200 ms.
            if (mTimeInState.TotalMilliseconds <= 0f && mBounceDirection==0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeftPa);
            }

        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The sprite's top-left is Position minus CenterOffset, so Position marks its center.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White);
        }
    }
}
