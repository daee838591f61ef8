/*
 * Gun-shop state that shakes the lock graphic and then returns the shop to its Normal money state.
 * OnEnter resets the counters and plays the locked sound. Each Update jitters the form's
 * LockOffset by up to 2 px on each axis, and OnExit sets the offset back to zero. Draw2D shows the
 * player's money right-aligned at a fixed point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_LockShake : cState
    {
        /// <summary>
        /// Updates per flash; with FLASH_COUNT at 8, the shake lasts 10 × 8 = 80 updates.
        /// </summary>
        const int FLASH_TIME = 10;
        const int FLASH_COUNT = 8;
        cForm_GunMart mForm;
        SpriteFont mFont;
        Vector2 mPos = new Vector2(1071, 558);
        int mDelay;
        int mFlashCount;
        public cState_LockShake(cForm_GunMart Form)
        {
            mForm = Form;
            mStateId = (int)cForm_GunMart.STATE_MONEY.ShakeLock;
            mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");
        }
        public override void OnEnter()
        {
            base.OnEnter();
            mDelay = FLASH_TIME;
            mFlashCount = 0;
            cGameEngine.AudioManager.PlayQuick("fx_Item_Locked");
        }
        public override void OnExit()
        {
            base.OnExit();
            // Without this reset the lock would stay at its last random offset.
            mForm.LockOffset = Vector2.Zero;
        }
        public override void Update()
        {
            base.Update();

            // mDelay counts down from FLASH_TIME, and each time it reaches 0 it is refilled and
            // one flash is counted.
            mDelay -= 1;
            if (mDelay <= 0)
            {
                mDelay = FLASH_TIME;
                mFlashCount += 1;
                if (mFlashCount == FLASH_COUNT)
                {
                    mParentStateMachine.SetStateById((int)cForm_GunMart.STATE_MONEY.Normal);
                }
            }
            // A new random offset from -2 to 2 on each axis is chosen every update.
            mForm.LockOffset.X = cGameEngine.RandomNum(-2, 2);
            mForm.LockOffset.Y = cGameEngine.RandomNum(-2, 2);
        }
        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.DrawInt32(mFont, Global.ActivePlayer.Money, mPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right);
        }
    }
}
