/*
 * Final phase of the gun-mart screen. It registers under the ShowMarket id that cForm_GunMart
 * checks before allowing buying, starts the shop music and reveals the form's buttons on entry,
 * then draws the parked truck each frame with the menu overlay on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using GameEngine;

namespace Bird_Assassin
{
    class cState_GunMart_ShowMarket : cState
    {
            Texture2D mTruck;
            Texture2D mMarketBackground;
            
            //Truck runs Movement
            Vector2 mPos = new Vector2(-131, 371);
            float Angle = 0.0f;
            /// <summary>
            /// With zero angle and a zero origin, the truck is drawn unrotated from its top-left
            /// corner at mPos.
            /// </summary>
            Vector2 mCenterPos = new Vector2(0, 0);
            
            Vector2 mMarketBackgroundPos = new Vector2(128, 0);
        public cState_GunMart_ShowMarket()
        {
                //positive value, state_gunmart_showmarket
                this.mStateId = (int)cForm_GunMart.STATE_GUNMART.ShowMarket;
                
                mTruck = cGameEngine.Content.Load<Texture2D>("Marketplace/Marketplace_Car");
                mMarketBackground = cGameEngine.Content.Load<Texture2D>("Marketplace/Marketplace_MenuOverlay");
        }
        
        public override void OnEnter()
        {
                base.OnEnter();
                
                cGameEngine.AudioManager.Play("GunMart_Music");
                
                //Turn on all arrow and navigate buttons
               foreach (cButton B in cGameEngine.FormManager.CurrentForm.Buttons)
               {
                       // Includes the Buy and Go Hunting buttons, which the gun mart creates
                       // hidden.
                       B.Visible = true;
               }
        }
        
        public override void Update()
        {
                base.Update();
        }
        
        
        public override void Draw2D()
        {
                base.Draw2D();
                
                cGameEngine.SpriteBatch.Draw(mTruck, mPos, null, Color.White, Angle, mCenterPos, 1.0f, SpriteEffects.None, 0.0f);
                cGameEngine.SpriteBatch.Draw(mMarketBackground, mMarketBackgroundPos, Color.White);
        }
    }
}
