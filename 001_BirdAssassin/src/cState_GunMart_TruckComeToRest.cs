/*
 * Draws the gun mart's truck and rotates it back toward an angle of zero, then hands control to
 * the market screen. OnEnter resets the angle to zero. Each Update adds the negative AngleSpeed,
 * and as soon as the angle drops below zero it is clamped and the ShowMarket state is set.
 * Starting from 0, the first Update gives -0.01, so the switch happens on that Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    internal class cState_GunMart_TruckComeToRest : cState
    {
        private Microsoft.Xna.Framework.Graphics.Texture2D mTruck;
        private Vector2 mPos = new Vector2(-131, 371);
        private Vector2 mCenterPos = new Vector2(0, 0);
        private float Angle;
        private float AngleSpeed = -0.01f;

        public cState_GunMart_TruckComeToRest()
        {
            mStateId = (int)cForm_GunMart.STATE_GUNMART.TruckComeToRest;

            mTruck = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Marketplace/Marketplace_Car");
        }

        public override void OnEnter()
        {
            base.OnEnter();
            Angle = 0;
        }

        public override void Update()
        {
            base.Update();

            Angle += AngleSpeed;

            if(Angle < 0)
            {
                Angle = 0;
                mParentStateMachine.SetStateById((int)cForm_GunMart.STATE_GUNMART.ShowMarket);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The origin is (0, 0), so the truck rotates around the top-left corner of its
            // texture, placed at mPos.
            cGameEngine.SpriteBatch.Draw(mTruck, mPos, null, Color.White, Angle, mCenterPos, 1, SpriteEffects.None, 0);
        }
    }
}
