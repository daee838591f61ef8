/*
 * OnEnter sets a 2500 ms state timer, zeroes the player's aim, turns the player left, saves the
 * current weapon id and hides the RUN effect. Update advances two counters. mJumpDelay times the
 * scripted jump and weapon swap. mDelay advances only after mTimeInState has run out, and times
 * the pause before ChasePlayer. Draw2D draws the bird graphic and then the RUN effect over it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Truck exit state (WalkingRight): the player turns to face left and does a scripted jump, then
    /// the truck drives right for 2.5 s, waits 120 frames and hands over to ChasePlayer.
    /// </summary>
    class cState_Bird_Truck_Drive_Right : cState_Bird
    {
        /// <summary>
        /// The weapon state id saved on entry. It is restored at jump count 130, replacing the
        /// temporary Why weapon set at count 60.
        /// </summary>
        private int mWeapon;
        private int mDelay;
        private int mJumpDelay;
        private cGrowAndShrinkTexture2D mRun;

        #region Constructors
        public cState_Bird_Truck_Drive_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.WalkingRight;
            mBird = Bird;

            mRun = new cGrowAndShrinkTexture2D(cGameEngine.Content.Load<Texture2D>("Effects/RUN"), 3, 0);
            mRun.InflationMax = 12;
            mRun.X = 826;
            mRun.Y = 152;
            mRun.Initialize();
        }
        #endregion


        public override void OnEnter()
        {
            base.OnEnter();
            mTimeInState = new TimeSpan(0, 0, 0, 0, 2500);
            Global.ActivePlayer.mAimAngle[0] = 0.0f;
            Global.ActivePlayer.mAimAngle[1] = 0.0f;


            Global.ActivePlayer.AutomationSetFacing(cPlayer.PLAYER_FACING.Left);
            mWeapon = Global.ActivePlayer.mSMWeapons.CurrentState().StateId;

            cGameEngine.AudioManager.PlayQuick("fx_Auto_Starts");
            mDelay = 0;

            // Both counters are reset on every entry, so the jump script and the final pause
            // replay from the start each time.
            mJumpDelay = 0;

            mRun.Hide = true;
        }


        public override void OnExit()
        {
            base.OnExit();
        }


        public override void Update()
        {
            base.Update();

            mJumpDelay++;
            // The script runs by Update count. At 60 the jump starts with the Why weapon. At 110
            // the jump is released, RUN is shown and the chase music starts. At 130 the original
            // weapon returns.
            if (mJumpDelay == 60)
            {
                cGameEngine.AudioManager.PlayDelayed("player_Game_Phrases_OstrichMenu", 500);
                Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.Why);
                Global.ActivePlayer.AutomationJump(true);
            }
            if (mJumpDelay == 110)
            {
                Global.ActivePlayer.AutomationJump(false);
                mRun.Hide = false;
                cGameEngine.AudioManager.Play("Music_TruckChase");
            }
            if (mJumpDelay == 130)
            {
                Global.ActivePlayer.mSMWeapons.SetStateById(mWeapon);
            }

            if (mTimeInState.TotalMilliseconds > 0)
            {
                Bounce();
                // While time remains, the bird moves right by Speed on each Update and applies the
                // offset that Bounce() leaves in mBounceDirection.
                mBird.Position.X += mBird.Speed;
                mBird.Position.Y += mBounceDirection;
            }
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                mBounceDirection = 0;
                // Once the timer is spent, mDelay counts Updates. At 1 the player turns right and
                // the revs play. At 120 the revs play again and the state switches to ChasePlayer.
                mDelay ++;

                if (mDelay == 1)
                {
                    Global.ActivePlayer.AutomationSetFacing(cPlayer.PLAYER_FACING.Right);
                    Global.ActivePlayer.Animating = false;
                    cGameEngine.AudioManager.PlayQuick("fx_Auto_Revs");
                }
                if (mDelay == 120)
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Auto_Revs");
                    mParentStateMachine.SetStateById((int)BIRD_STATES.ChasePlayer);
                }
            }

            mRun.Update();
        }


        public override void Draw2D()
        {
            base.Draw2D();
            // Drawn at Position minus CenterOffset, with no source rectangle, rotation, flipping
            // or scaling.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, null, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0);

            mRun.Draw();
        }
    }
}
