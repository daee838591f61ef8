/*
 * Draws the player's HUD: a background, a health bar split into a filled light part and an empty
 * dark part, a health-jug icon, the round's money, and a fading "+amount" for the last money
 * pickup. Update resizes both bar source rectangles from the ratio of HitPoints to
 * PlayerHitPointsMax and fades the pickup text. Draw reads those values and skips everything when
 * HudShow is false.
 */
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
    class cHud
    {
        /// <summary>
        /// Setting an amount restarts its fade at fully opaque white. Update lowers alpha by 3 per
        /// call; 255 is a multiple of 3, so alpha reaches exactly 0 after 85 updates and never
        /// wraps.
        /// </summary>
        public int LastPickupMoney
        {
            set 
            { 
                mLastPickupMoney = value;
                mLastPickupMoneyColor = Color.White;
                mLastPickupMoneyColor.A = 255;
            }
        }

        // SpriteFont
        private SpriteFont mFont;

        // HUD pieces
        Texture2D mHealthPowerUpGraphic;
        Texture2D mHealthBarDark;
        Texture2D mHealthBarLight;
        Texture2D mPlayerIcon;

        // Health Power Up
        Vector2 mHealthPowerUpPos = new Vector2(380, 60);

        // Player Icon
        Vector2 mHealthBarPos = new Vector2(130, 70);
        Vector2 mPlayerIconPos = new Vector2(29, 13);

        Vector2 mMoneyPos = new Vector2(170, 90);
        /// <summary>
        /// These are source rectangles into the 250x50 bar textures, and Update recomputes them
        /// every call.
        /// </summary>
        Rectangle mHealthBarDarkRect = new Rectangle(0, 0, 250, 50);
        Rectangle mHealthBarLightRect = new Rectangle(0, 0, 250, 50);

        private int mLastPickupMoney;
        Vector2 mLastPickupMoneyPos = new Vector2(200, 90);
        Vector2 mLastPickUpMoneyPlusPos = new Vector2(170, 90);
        Color mLastPickupMoneyColor = Color.Transparent;

        public void Initialize()
        {
            mHealthPowerUpGraphic = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/BoozeBottle_Health");
            mHealthBarDark = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/HealthBar_Dark");
            mHealthBarLight = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/HealthBar_Light");
            mPlayerIcon = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/HUD_Background");
            mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");
        }

        public void Update()
        {
            // Update HealthBar width..
            mHealthBarDarkRect.Y = 0;
            mHealthBarDarkRect.Height = 50;
            // Example: at 40% health the light part is 100 wide from source X 0, and the dark part
            // is 150 wide from source X 100, so the two drawn side by side fill the full 250
            // pixels.
            mHealthBarDarkRect.Width = (int)((float)250 * (1f-(Global.ActivePlayer.HitPoints / Global.PlayerHitPointsMax)));
            mHealthBarDarkRect.X = 250 - mHealthBarDarkRect.Width;

            mHealthBarLightRect.X = 0;
            mHealthBarLightRect.Y = 0;
            mHealthBarLightRect.Height = 50;
            mHealthBarLightRect.Width = (int)((float)250 * (Global.ActivePlayer.HitPoints / Global.PlayerHitPointsMax));

            // Fade out money last pickup
            if (mLastPickupMoneyColor.A > 0)
            {
                mLastPickupMoneyColor.A -= 3;
            }
        }

        public void Draw()
        {
            if (Global.ActivePlayer.HudShow == false)
                return;
            
            // Background
            cGameEngine.SpriteBatch.Draw(mPlayerIcon, mPlayerIconPos, Color.White);
            // Health Bar
            cGameEngine.SpriteBatch.Draw(mHealthBarLight, mHealthBarPos, mHealthBarLightRect, Color.White);
            // Health Power Up
            if (Global.ActivePlayer.MP.HealthJug)
            {
                cGameEngine.SpriteBatch.Draw(mHealthPowerUpGraphic, mHealthPowerUpPos, Color.White);
            }
            // Health Bar
            if (Global.ActivePlayer.HitPoints < Global.PlayerHitPointsMax)
            {
                // Drawn starting where the light part ends, offset by its width, and skipped at
                // full health.
                cGameEngine.SpriteBatch.Draw(mHealthBarDark,  mHealthBarPos + new Vector2(mHealthBarLightRect.Width,0), mHealthBarDarkRect, Color.White);
            }

            // Draw Money
            float MoneyWidth = cGameEngine.DrawInt32(mFont, Global.CurrentRound.Money, mMoneyPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);

            if (mLastPickupMoneyColor.A > 0)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, "+", mLastPickUpMoneyPlusPos + new Vector2(MoneyWidth, 0), mLastPickupMoneyColor);
                cGameEngine.DrawInt32(mFont, mLastPickupMoney, mLastPickupMoneyPos + new Vector2(MoneyWidth, 0), mLastPickupMoneyColor, cGameEngine.NUMBER_JUSTIFICATION.Left);
            }
        }
    }
}
