/*
 * Shakes and flashes the player's money display once, as one state of the gun-mart money state
 * machine. OnEnter turns the text red and plays the error sound. Each Update counts down
 * FLASH_TIME updates before toggling the colour, jitters the draw position, and after FLASH_COUNT
 * toggles asks the parent state machine for the Normal state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

using Bird_Assassin;

namespace Bird_Assassin
{
    /// <summary>
    /// Shown while the player lacks money: the amount shakes and alternates between red and white,
    /// then hands back to STATE_MONEY.Normal.
    /// </summary>
    class cState_MoneyFlashingRed : cState
    {
        /// <summary>
        /// With 10 updates per toggle and 8 toggles, the flash lasts 80 updates.
        /// </summary>
        private const int FLASH_TIME = 10;
        private const int FLASH_COUNT = 8;

        SpriteFont mFont;
        int mDelay;
        int mFlashCount;
        Vector2 mPos;
        Vector2 mOrigPos;
        Color mColor;

        public cState_MoneyFlashingRed()
        {
            // The parent state machine selects this state by this id.
            mStateId = (int)cForm_GunMart.STATE_MONEY.FlashingRed;

            mFont = cGameEngine.Content.Load <SpriteFont>("Kristen ITC");
            mOrigPos = new Vector2(1071, 558);
            mPos = mOrigPos;
            mColor = Color.White;
        }

        override public void OnEnter()
        {
            base.OnEnter();

            mDelay = FLASH_TIME;
            mFlashCount = 0;
            mColor = Color.Red;

            cGameEngine.AudioManager.PlayQuick("fx_Error");
        }

        override public void Update()
        {
            base.Update();

            mDelay -= 1;
            if (mDelay <= 0)
            {

                mDelay = FLASH_TIME;

                // Toggling green and blue between 0 and 255 alternates Color.Red with white; after
                // eight toggles the colour is red again.
                if (mColor.B == 0)
                {
                    mColor.B = 255;
                    mColor.G = 255;
                }
                else
                {
                    mColor.B = 0;
                    mColor.G = 0;
                }

                mFlashCount++;

                if (mFlashCount == FLASH_COUNT)
                    mParentStateMachine.SetStateById((int)cForm_GunMart.STATE_MONEY.Normal);
            }

            // The offset is taken from mOrigPos on every update, so the shake never drifts away
            // from the original spot.
            mPos = mOrigPos;

            mPos.X += cGameEngine.RandomNum(-2, 2);
            mPos.Y += cGameEngine.RandomNum(-2, 2);
        }

        override public void Draw2D()
        {
            base.Draw2D();

            cGameEngine.DrawInt32(mFont, Global.ActivePlayer.Money, mPos, mColor, cGameEngine.NUMBER_JUSTIFICATION.Right);
        }
    }
}
