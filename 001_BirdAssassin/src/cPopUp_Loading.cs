/*
 * Shows a loading pop-up that spreads the start of a game over frames counted by Update. Frame 0
 * resets the current round, frame 1 resets the player, and from frame 10 a single save to
 * Game1.dat runs once storage selection counts as attempted. Once at least frame 30 is reached and
 * more than 120 frames have passed since the save, it moves to the Game form. StorageSelected is
 * the callback that records the chosen storage device.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using GameEngine;

namespace Bird_Assassin
{
    class cPopUp_Loading : cPopUp
    {
        public cPopUp_Loading(string Background)
            : base(Background)
        {
        }

        /// <summary>
        /// mFrame counts updates since Activate; mSaveFrame holds the frame on which the save ran
        /// and is int.MaxValue before that.
        /// </summary>
        int mFrame;
        int mSaveFrame;
        bool AttemptedStorageSelection;
        /// <summary>
        /// Null means no save has run yet; afterwards it holds the result of Save.
        /// </summary>
        bool? AttemptedToSave = null;

        public override void Activate()
        {
            base.Activate();

            cGameEngine.AudioManager.Stop("fx_Auto_DirtRoad", AudioStopOptions.AsAuthored);

            mFrame = 0;
            mSaveFrame = int.MaxValue;
            AttemptedStorageSelection = true;
            AttemptedToSave = null;
        }
        /// <summary>
        /// Stores the selected device, drops it if it is not connected, and marks selection as
        /// attempted.
        /// </summary>
        private void StorageSelected(IAsyncResult result)
        {
            Global.StorageDev = StorageDevice.EndShowSelector(result);
            if (Global.StorageDev != null)
            {
                if (Global.StorageDev.IsConnected == false)
                {
                    Global.StorageDev = null;
                }
            }

            AttemptedStorageSelection = true;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (mFrame == 0)
            {
                Global.CurrentRound.Reset();
            }
            if (mFrame == 1)
            {
                Global.ActivePlayer.Reset();
            }
            if (mFrame == 2)
            {
                // Runs only if no storage selection has been attempted, and passes StorageSelected
                // as the callback.
                if (AttemptedStorageSelection == false)
                {
                    Global.ContainerOpen(StorageSelected);
                    Global.ContainerClose();
                }
            }
            if (mFrame >= 10)
            {
                if (AttemptedStorageSelection == true)
                {
                    // The null check limits the save to one run per activation.
                    if (AttemptedToSave == null)
                    {
                        AttemptedToSave = Global.PopUpSave.Save("Game1.dat");
                        mSaveFrame = mFrame;
                    }
                }
            }
            if (mFrame >= 30)
            {
                if (AttemptedToSave != null)
                {
                    // Waits more than 120 frames after the save: a save on frame 10 sends the
                    // player on at frame 131. Only a null result blocks this, so a false result
                    // also proceeds.
                    if (mFrame - mSaveFrame > 120)
                    {
                        cGameEngine.FormManager.TransitionToNewForm("Game", cFormManager.FORM_TRANSITIONS.ftNone);
                    }
                }
            }

            mFrame++;
        }
    }
}
