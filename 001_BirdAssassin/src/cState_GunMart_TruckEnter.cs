/*
 * Slides the market car onto the GunMart screen as that form's first state. OnEnter resets the
 * car's position and a start delay, plays a skid sound and hides every button on the current form.
 * After the delay, Update moves the car right by a fixed step until it reaches its rest spot, then
 * switches to TruckComeToRest. OnExit plays a sound as the state ends.
 */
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
    class cState_GunMart_TruckEnter : cState
    {
        public cState_GunMart_TruckEnter()
        {
            mStateId = (int)cForm_GunMart.STATE_GUNMART.TruckEnter;

            mTruck = cGameEngine.Content.Load<Texture2D>("Marketplace/Marketplace_Car");
        }

        Texture2D mTruck;

        Vector2 mPos;
        Vector2 mStartingPos = new Vector2(-914f, 371f);
        /// <summary>
        /// The horizontal step added on each update once the delay has passed.
        /// </summary>
        Vector2 mSpeed = new Vector2(13f, 0f);
        Vector2 mCenterPos = new Vector2(0f, 0f);
        float Angle = 0f;
        int Delay = 120;

        public override void OnEnter()
        {
            base.OnEnter();

            mPos = mStartingPos;
            // Every entry waits 60 updates, replacing the field's initial 120.
            Delay = 60;

            cGameEngine.AudioManager.PlayQuick("fx_Tire_Skid");

            // Hides every button on the current form while the car drives in.
            foreach (cButton Button in cGameEngine.FormManager.CurrentForm.Buttons)
            {
                Button.Visible = false;
            }
        }
        public override void OnExit()
        {
            base.OnExit();

            cGameEngine.AudioManager.PlayQuick("player_Game_GunMart");
        }

        public override void Update()
        {
            base.Update();

            if (Delay > 0)
            {
                Delay--;
                return;
            }

            // Starting at -914 with a step of 13, sixty steps reach -134 and the 61st overshoots
            // to -121, so the position is clamped to -131 before the state switch.
            mPos += mSpeed;

            if (mPos.X > -131f)
            {
                mPos.X = -131f;
                mParentStateMachine.SetStateById((int)cForm_GunMart.STATE_GUNMART.TruckComeToRest);
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mTruck, mPos, null, Color.White, Angle, mCenterPos, 1f, SpriteEffects.None, 0f);
        }
    }
}
