/*
 * Moves the chicken boss left in hops as it enters. Each update calls BounceBoss, moves the boss
 * left only while it is off the ground, adds the bounce to its height and plays a hop sound on
 * landing. After five seconds it hands over to the BossWalkingLeft state, but only on a frame
 * where the boss is on the ground.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Walking_Left_Enter : cState_Bird
    {
        cBird_Chicken_Boss CB;

        public cState_Chicken_Boss_Walking_Left_Enter(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.BossWalkingLeftEnter;

            mBird = Bird;

            CB = mBird as cBird_Chicken_Boss;
        }

        public override void OnEnter()
        {
            // Gives the state five seconds.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 5000);
        }
        float mPreviousBounceDirection;
        public override void Update()
        {
            base.Update();

            BounceBoss();

            // A non-zero bounce direction means the boss is mid-hop, and only then does it move
            // left.
            if (mBounceDirection != 0f)
            {
                mBird.Position.X -= mBird.Speed;
            }

            // A change from a non-zero bounce to zero marks a landing and triggers the hop sound.
            if (mPreviousBounceDirection != 0f)
            {
                if (mBounceDirection == 0f)
                {
                    cGameEngine.AudioManager.PlayQuick("fx_BossChickenHop_01");
                }
            }
            mPreviousBounceDirection = mBounceDirection;

            mBird.Position.Y += mBounceDirection;

            // Requires both the time to be up and the bounce to be zero, so the boss never
            // switches state mid-hop.
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                if (mBounceDirection == 0f)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingLeft);
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
