/*
 * Flies a suicide-bomber pigeon to the left at Speed, slowed to 0.8 of Speed while the player's
 * SonicEmiter is on, cycling through its MoveLeft frames. After 500 milliseconds in the state it
 * may switch to AttackingLeft once the player is within AttackRangeToStartAttack. Contact with the
 * player's collision box switches it to ExplodeInAir.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
	class cState_Pidgeon_SuicideBomber_Flying_Left : cState_Bird
	{
        private const float mFrameSpeed = 0.1f;
        private float mFrameIndex;
        private int mFrameCount = 4;

        /// <summary>
        /// The array is sized for five frames, but only four are filled unless the bird is exactly
        /// a cBird_Pidgeon.
        /// </summary>
        private Rectangle[] mFlyingFrames = new Rectangle[5];
        
        public cState_Pidgeon_SuicideBomber_Flying_Left(cBird Bird)
        {
            mFlyingFrames[0] = Bird.MoveLeft.GetFrameRectangle(0);
            mFlyingFrames[1] = Bird.MoveLeft.GetFrameRectangle(1);
            mFlyingFrames[2] = Bird.MoveLeft.GetFrameRectangle(2);
            mFlyingFrames[3] = Bird.MoveLeft.GetFrameRectangle(3);

            // This is an exact type test, so subclasses of cBird_Pidgeon keep the four-frame
            // cycle.
            if (typeof(cBird_Pidgeon) == Bird.GetType())
            {
                mFlyingFrames[4] = Bird.MoveLeft.GetFrameRectangle(4);
                mFrameCount = 5;
            }
                        	
			mStateId = (int)BIRD_STATES.FlyingLeft; 
			
			mBird = Bird;
        }
        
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
                mBird.Position.X -= (mBird.Speed * .8f);
            }
			

            // At 0.1 per update each frame shows for 10 updates. With 4 frames the index runs from
            // 0 to 3.9 and wraps after 40 updates.
            mFrameIndex += mFrameSpeed;
            
            if (mFrameIndex >= mFrameCount)
            {
                mFrameIndex = 0;
            }

            if (mBird.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.ExplodeInAir);
            }

            // The attack check waits until the 500 millisecond timer set in OnEnter has dropped
            // below zero, so a freshly entered flight always covers some distance first.
            if (mTimeInState.TotalMilliseconds < 0)
            {
                float Distance = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);

                if (Distance < mBird.AttackRangeToStartAttack && Distance >= Global.ActivePlayer.PositionCenterY - mBird.Position.Y)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }
		}
		
		public override void Draw2D()
		{
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, mFlyingFrames[((int)mFrameIndex)], Color.White);
		}
	}
}
