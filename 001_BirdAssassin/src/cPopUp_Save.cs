/*
 * Shows a save-slot menu over a tiled background. Activate opens the storage container and loads
 * the five slot records. The stick, the D-pad and the invisible slot buttons move mIndex, and
 * pressing A or the Save button writes the player's progress into that slot's file through Save.
 * The device selector calls back into StorageSelected, which closes the popup when no usable
 * device was chosen. Cancel and B close the popup without writing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

using System;
using System.Diagnostics;
using System.IO;

using GameEngine;

namespace Bird_Assassin
{
    class cPopUp_Save : cPopUp
    {
       	/// <summary>
       	/// This is the selected slot's index into mSaveGames; navigation, the slot buttons and
       	/// Activate only ever set it to values from 1 to 4.
       	/// </summary>
       	int mIndex;
        /// <summary>
        /// There is one entry per file, Game1.dat to Game5.dat, refilled on each Activate; a null
        /// entry draws nothing and can't be saved to.
        /// </summary>
        cSaveGame[] mSaveGames = new cSaveGame[5];

        SpriteFont mFont;
        Texture2D mBackgroundOverlay;
        Texture2D BackgroundTile;
        Vector2 BackgroundOverlayPos = new Vector2(368, 104);

        public cPopUp_Save(string Background) : base(Background)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Button navigation is off; Update moves mIndex itself from the stick and D-pad.
            NavigateButtons = false;

            mFont = cGameEngine.Content.Load<SpriteFont>("SpriteFont1");
            mBackgroundOverlay = cGameEngine.Content.Load<Texture2D>("Menu/Menu_SaveGameScreen");
            BackgroundTile = cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");

            PositionX = 128;

            // A 1 by 1 transparent texture gives the four slot buttons clickable regions over the
            // text rows without drawing anything visible.
            Texture2D invisibleImage = new Texture2D(cGameEngine.Graphics.GraphicsDevice, 1, 1);
            invisibleImage.SetData(new[] { Color.Transparent });

            // Each slot button covers a 300 by 75 region with its top at 300, 380, 460 or 540,
            // close to rows 1 to 4, which Draw places at y 315, 390, 465 and 540.
            cButton tempButton = new cButton(404, 300, invisibleImage, invisibleImage);
            tempButton.ClickableRegion = new Rectangle(404, 300, 300, 75);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Save_1;
            ButtonAdd(tempButton);

            tempButton = new cButton(404, 380, invisibleImage, invisibleImage);
            tempButton.ClickableRegion = new Rectangle(404, 380, 300, 75);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Save_2;
            ButtonAdd(tempButton);

            tempButton = new cButton(404, 460, invisibleImage, invisibleImage);
            tempButton.ClickableRegion = new Rectangle(404, 460, 300, 75);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Save_3;
            ButtonAdd(tempButton);

            tempButton = new cButton(404, 540, invisibleImage, invisibleImage);
            tempButton.ClickableRegion = new Rectangle(404, 540, 300, 75);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Save_4;
            ButtonAdd(tempButton);

            tempButton = new cButton(381, 610, cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Save"), cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Save_Active"));
            tempButton.ClickableRegion = new Rectangle(385, 614, 248, 55);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Save;
            ButtonAdd(tempButton);

            tempButton = new cButton(635, 610, cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Cancel"), cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Cancel_Active"));
            tempButton.ClickableRegion = new Rectangle(639, 614, 248, 55);
            tempButton.Visible = true;
            tempButton.ButtonProc = Button_Cancel;
            ButtonAdd(tempButton);

            ButtonsUnSelectAll();
        }

        void Button_Save_1(cButton Button)
        {
            mIndex = 1;
        }

        void Button_Save_2(cButton Button)
        {
            mIndex = 2;
        }

        void Button_Save_3(cButton Button)
        {
            mIndex = 3;
        }

        void Button_Save_4(cButton Button)
        {
            mIndex = 4;
        }

        /// <summary>
        /// Saves into the slot currently held in mIndex, since a slot click only changes mIndex.
        /// Nothing happens when that slot's entry is null, and the popup stays open when Save
        /// returns false.
        /// </summary>
        void Button_Save(cButton Button)
        {
            cSaveGame SaveGame;

            SaveGame = mSaveGames[mIndex];
            if (SaveGame != null)
            {
                // This clears the active controller's A press for this frame before saving, so any
                // later check of that flag in the same frame sees it as not pressed.
                cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                if (Save(SaveGame.FileName))
                {
                    ParentForm.PopUpRemove();
                }
            }
        }

        void Button_Cancel(cButton Button)
        {
            cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            ParentForm.PopUpRemove();
        }

        /// <summary>
        /// Resets the result and reads all five slot records between one open and one close of the
        /// storage container. It then selects slot 1.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            Result = POPUP_RESULT.None;

            // StorageSelected is passed as the callback for device selection and removes the popup
            // if no connected device was chosen.
            Global.ContainerOpen(new System.AsyncCallback(StorageSelected));

            mSaveGames[0] = Global.GameExist("Game1.dat");
            mSaveGames[1] = Global.GameExist("Game2.dat");
            mSaveGames[2] = Global.GameExist("Game3.dat");
            mSaveGames[3] = Global.GameExist("Game4.dat");
            mSaveGames[4] = Global.GameExist("Game5.dat");

            Global.ContainerClose();

            mIndex = 1;
        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        /// <summary>
        /// Stores the device returned by the selector; a null device, or one that isn't connected,
        /// removes this popup from its parent form.
        /// </summary>
        void StorageSelected(IAsyncResult result)
        {
            Global.StorageDev = StorageDevice.EndShowSelector(result);
            if (Global.StorageDev == null && mParentForm != null)
            {
                mParentForm.PopUpRemove();
            }

            if (Global.StorageDev != null && !Global.StorageDev.IsConnected)
            {
                mParentForm.PopUpRemove();
            }
        }

        public override void Update(GameTime gameTime)
        {
            cSaveGame SaveGame;

            base.Update(gameTime);

            // Down moves the selection one row and stops at 4, and up below stops at 1; the sound
            // plays only when the index actually changes.
            if (cGameEngine.InputManager.ThumbstickLeftJustPressedDown[(int)Global.ActivePlayer.ActiveController] ||
               cGameEngine.InputManager.DPadJustPressedDown[(int)Global.ActivePlayer.ActiveController])
            {
                if (mIndex < 4)
                {
                    mIndex += 1;
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_UpDown");
                }
            }

            if (cGameEngine.InputManager.ThumbstickLeftJustPressedUp[(int)Global.ActivePlayer.ActiveController] ||
                cGameEngine.InputManager.DPadJustPressedUp[(int)Global.ActivePlayer.ActiveController])
            {
                if (mIndex > 1)
                {
                    mIndex -= 1;
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_UpDown");
                }
            }

            // B closes the popup, but the A check below still runs in the same update.
            if (cGameEngine.InputManager.ButtonJustPressedB[(int)Global.ActivePlayer.ActiveController])
            {
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                ParentForm.PopUpRemove();
            }

            // A saves to the selected slot using the same steps as Button_Save, and closes the
            // popup only when Save succeeds.
            if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController])
            {
                SaveGame = mSaveGames[mIndex];
                if (SaveGame != null)
                {
                    cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                    if (Save(SaveGame.FileName))
                    {
                        ParentForm.PopUpRemove();
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Tiles the screen in 64 pixel steps from the top left; this is drawn first, so the
            // base popup and the overlay appear over it.
            for (int x = 0; x < cGameEngine.SCREEN_W; x += 64)
            {
                for (int y = 0; y < cGameEngine.SCREEN_H; y += 64)
                {
                    cGameEngine.SpriteBatch.Draw(BackgroundTile, new Vector2(x, y), Color.White);
                }
            }

            base.Draw(gameTime);

            cGameEngine.SpriteBatch.Draw(mBackgroundOverlay, BackgroundOverlayPos, Color.White);

            cSaveGame Save;
            Color TempFontcolor = Color.White;
            
            // Rows are 75 pixels apart: slot i shows its name at y 240 + 75i and its save time 30
            // pixels lower, so slot 2 uses y 390 and 420. The selected row is white and the others
            // are dark gray.
            for (int i = 0; i < 5; i++)
            {
                Save = mSaveGames[i];

                if (i == mIndex)
                {
                    TempFontcolor = Color.White;
                }
                else
                {
                    TempFontcolor = Color.DarkGray;
                }

                if (Save != null)
                {
                    cGameEngine.SpriteBatch.DrawString(mFont, Save.GameName, new Vector2(500, 240 + 75 * i), TempFontcolor);
                    if (Save.LastSaveDateTime.Length > 0)
                    {
                        cGameEngine.SpriteBatch.DrawString(mFont, Save.LastSaveDateTime, new Vector2(500, 270 + 75 * i), TempFontcolor);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the player's progress to FileName and returns true only after every field has
        /// been written; any exception is traced and gives false.
        /// </summary>
        public bool Save(string FileName)
        {
            bool Return = false;

            try
            {
                StorageContainer Container;

                Container = Global.ContainerOpen(new System.AsyncCallback(StorageSelected));
                // A null container skips writing and leaves the result false.
                if (Container != null)
                {
                    // OpenOrCreate with ReadWrite creates the file if it is missing and otherwise
                    // writes from its start.
                    using (Stream stream = Container.OpenFile(FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                    {
                        using (BinaryWriter Writer = new BinaryWriter(stream))
                        {
                            // The record is a fixed sequence: the gamertag or Guest, the current
                            // time as text, the highest round completed, money, the current weapon
                            // state id, then 14 persistent item values. Any reader of these files
                            // must use the same order and types.
                            Global.ActivePlayer.FindSignedInGamer();
                            if (Global.ActivePlayer.SIG != null)
                            {
                                Writer.Write(Global.ActivePlayer.SIG.Gamertag);
                            }
                            else
                            {
                                Writer.Write("Guest");
                            }
                            Writer.Write(DateTime.Now.ToString());
                            Writer.Write(Global.ActivePlayer.RoundHigestCompleted);
                            Writer.Write(Global.ActivePlayer.Money);
                            Writer.Write(Global.ActivePlayer.mSMWeapons.CurrentState().StateId);
                            // Write Persistent items
                            Writer.Write(Global.ActivePlayer.MP.GunMiniGun);
                            Writer.Write(Global.ActivePlayer.MP.GunRifleAssault);
                            Writer.Write(Global.ActivePlayer.MP.GunRifleHeavy);
                            Writer.Write(Global.ActivePlayer.MP.GunShotgunAuto);
                            Writer.Write(Global.ActivePlayer.MP.GunShotgunHeavy);
                            Writer.Write(Global.ActivePlayer.MP.GunShotgunLight);
                            Writer.Write(Global.ActivePlayer.MP.HealthJug);
                            Writer.Write(Global.ActivePlayer.MP.KevlarVestHeavy);
                            Writer.Write(Global.ActivePlayer.MP.KevlarVestLight);
                            Writer.Write(Global.ActivePlayer.MP.ArmorPiercingRounds);
                            Writer.Write(Global.ActivePlayer.MP.LaserSight);
                            Writer.Write(Global.ActivePlayer.MP.SonicEmiter);
                            Writer.Write(Global.ActivePlayer.MP.SpeedLoader);
                            Writer.Write(Global.ActivePlayer.MP.SpeedLoaderUltra);

                            Writer.Close();

                            Return = true;
                        }
                    }

                    Global.ContainerClose();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in Save - " + e.Message);
            }

            return Return;
        }
    }
}
