/*
 * Splash form that opens the storage device selector from its first update. It moves to the Menu
 * form once loading is flagged, more than one second of unpaused time has passed and the selector
 * has finished. When the selector completes, StorageSelected records the device, loads options and
 * applies full screen and vsync. While shown, the form keeps the bird manager and blood animation
 * running, with a menu chicken shot on activation.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System;

namespace Bird_Assassin
{
    internal class cForm_Splash : cForm
    {
        private int mFrame = 0;
        private bool mShownStorageSelector = false;
        private IAsyncResult IAR;
        private TimeSpan mFirstDrawn = TimeSpan.Zero;

        public cForm_Splash( string BackgroundName )
            : base(BackgroundName)
        {
        }

        public cForm_Splash( string BackgroundName, string FormName )
            : base(BackgroundName, FormName)
        {
        }

        public override void Activate()
        {
            base.Activate();

            // The chicken goes through cBird.Damage with a 10-damage bullet credited to the active
            // player, so it enters Dead if that takes its Hitpoints to zero or below.
            cBird_Menu_Chicken lChicken = Global.BirdManager.AllocateChickenForMenu();
            cBullet lBullet = new cBullet();
            lBullet.Player = Global.ActivePlayer;
            lBullet.Damage = 10;
            lBullet.MaxBodiesToHit = 10;
            lChicken.Damage(lBullet);
        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        public void StorageSelected( IAsyncResult result )
        {
            Global.StorageDev = StorageDevice.EndShowSelector(result);
            // Options are loaded before the graphics settings because VSync is read from them.
            Global.OptionsLoad();

            cGameEngine.Graphics.IsFullScreen = true;
            cGameEngine.Graphics.SynchronizeWithVerticalRetrace = Global.Options.VSync;
            cGameEngine.Graphics.ApplyChanges();
        }

        public override void Update( GameTime gameTime )
        {
            base.Update(gameTime);
            Global.BirdManager.Update(Global.CurrentRound);
            Global.BloodAnimation.Update(Vector2.Zero);

            mFrame++;
            // mFrame is already 1 on the first update, so the selector is tried from the first
            // frame.
            if (mFrame >= 1)
            {
                if (!mShownStorageSelector)
                {
                    if (Global.StorageDev == null || !Global.StorageDev.IsConnected)
                    {
                        try
                        {
                            IAR = StorageDevice.BeginShowSelector(new AsyncCallback(StorageSelected), null);
                            // The flag is set only after BeginShowSelector returns, so an
                            // exception leaves it false and the selector is tried again next
                            // frame.
                            mShownStorageSelector = true;
                        }
                        catch
                        {
                            /*** Couldnt connect to the Storage***/
                        }
                    }
                }
            }

            if (Global.DoneLoadingStuff >= 0)
            {
                // mFirstDrawn stays Zero in this class, so this measures total unpaused game time.
                // IAR must be non-null and completed, meaning the selector was opened and has
                // finished.
                if (((cGameEngine.CurrentGameTimeUnPaused - mFirstDrawn).TotalSeconds > 1) && (IAR != null && IAR.IsCompleted))
                {
                    cGameEngine.FormManager.TransitionToNewForm("Menu", cFormManager.FORM_TRANSITIONS.ftNone);
                }
            }
        }

        public override void Draw( GameTime gameTime )
        {
            base.Draw(gameTime);
        }
    }
}
