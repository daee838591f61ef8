/*
 * Presents a five-slot load-game pop-up. Activate opens the storage container, asks
 * Global.GameExist about Game1.dat through Game5.dat and fills mSaveGames; Update repeats that
 * query while slot 0 is still null and a connected storage device exists. The chosen slot lives in
 * mIndex, which is set either by clicking an invisible slot button or by up/down input, and Draw
 * shows that slot in white. Confirming with the Load button or the A button runs Load on the
 * chosen file, which writes straight into Global.ActivePlayer and the GunMart form, then removes
 * the pop-up, clears birds and blood animations and switches to the Map form. Cancel or B only
 * closes the pop-up.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using GameEngine;
using Bird_Assassin;

namespace Bird_Assassin
{
    /// <summary>
    /// All assets and buttons are created in Initialize rather than in the constructor, which only
    /// passes the background name to cPopUp.
    /// </summary>
    class cPopUp_Load : cPopUp
    {
        ///////////////////////////////////////////////////////////////////////
        #region Member Variable(s)
        ///////////////////////////////////////////////////////////////////////
        //Slot Position
        private int mIndex;
        private SpriteFont mFont;
        /// <summary>
        /// One entry per save slot, where index n is read from Game(n+1).dat. Entries stay null
        /// until a storage query has run, and Update treats a null entry 0 as the sign that the
        /// query has not happened yet. mIndex, kept within 0..4, picks the entry to load.
        /// </summary>
        private cSaveGame[] mSaveGames = new cSaveGame[5];
        private Texture2D mBackgroundOverlay;
        /// <summary>
        /// Top-left corner of the load-screen overlay, which Draw places after the tiles and the
        /// base pop-up so it sits on top of them.
        /// </summary>
        private Vector2 BackgroundOverlayPos = new Vector2(368, 104);
        private Texture2D BackgroundTile;
        #endregion
        ///////////////////////////////////////////////////////////////////////
        #region Constructor(s)
        ///////////////////////////////////////////////////////////////////////
        public cPopUp_Load(string Background)
            : base(Background)
        {

        }
        #endregion
        ///////////////////////////////////////////////////////////////////////
        #region Methods
        ///////////////////////////////////////////////////////////////////////
        public override void Initialize()
        {
            // Call the base
            base.Initialize();

            // Loaded when called to be viewd
            NavigateButtons = false;
            
            // Load stuff
            mFont = cGameEngine.Content.Load<SpriteFont>("SpriteFont1");
            mBackgroundOverlay = cGameEngine.Content.Load<Texture2D>("Menu/Menu_LoadGameScreen");
            BackgroundTile = cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");

            // Position
            PositionX = 128.0f;

            // The load buttons
            Texture2D button = new Texture2D(cGameEngine.Graphics.GraphicsDevice, 1, 1);
            // One transparent pixel serves as both textures of every slot button, so the buttons
            // draw nothing and act only as click areas over the slot text that Draw writes.
            Color[] data = new Color[1];
            data[0] = Color.Transparent;
            button.SetData<Color>(data);

            // Slot buttons are 80 pixels apart vertically, from y 220 to y 540. Each has a 300 by
            // 75 clickable region whose origin matches the button position, and each handler only
            // records its slot number in mIndex.
            cButton btnSlot1 = new cButton(404.0f, 220.0f, button, button);
            btnSlot1.ClickableRegion = new Rectangle(404, 220, 300, 75);
            btnSlot1.Visible = true;
            btnSlot1.ButtonProc = Button_Load_0;
            this.ButtonAdd(btnSlot1);

            cButton btnSlot2 = new cButton(404.0f, 300.0f, button, button);
            btnSlot2.ClickableRegion = new Rectangle(404, 300, 300, 75);
            btnSlot2.Visible = true;
            btnSlot2.ButtonProc = Button_Load_1;
            this.ButtonAdd(btnSlot2);

            cButton btnSlot3 = new cButton(404.0f, 380.0f, button, button);
            btnSlot3.ClickableRegion = new Rectangle(404, 380, 300, 75);
            btnSlot3.Visible = true;
            btnSlot3.ButtonProc = Button_Load_2;
            this.ButtonAdd(btnSlot3);

            cButton btnSlot4 = new cButton(404.0f, 460.0f, button, button);
            btnSlot4.ClickableRegion = new Rectangle(404, 460, 300, 75);
            btnSlot4.Visible = true;
            btnSlot4.ButtonProc = Button_Load_3;
            this.ButtonAdd(btnSlot4);

            cButton btnSlot5 = new cButton(404.0f, 540.0f, button, button);
            btnSlot5.ClickableRegion = new Rectangle(404, 540, 300, 75);
            btnSlot5.Visible = true;
            btnSlot5.ButtonProc = Button_Load_4;
            this.ButtonAdd(btnSlot5);

            // Load
            cButton btnBufferL = new cButton(381.0f, 610.0f,  cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Load"),
                                            cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Load_Active"));
            // The clickable region is inset 4 pixels from the button position 381,610, which gives
            // 385,614.
            btnBufferL.ClickableRegion = new Rectangle(385, 614, 248, 55);
            btnBufferL.Visible = true;
            btnBufferL.ButtonProc = Button_Load;
            this.ButtonAdd(btnBufferL);

            // Cancel
            cButton btnBufferR = new cButton(635.0f, 610.0f, cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Cancel"),
                                              cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveLoad_Cancel_Active"));
            // Same 4-pixel inset as the Load button: 635,610 becomes 639,614.
            btnBufferR.ClickableRegion = new Rectangle(639, 614, 248, 55);
            btnBufferR.Visible = true;
            btnBufferR.ButtonProc = Button_Cancel;
            this.ButtonAdd(btnBufferR);

            // Clear out the button list
            this.ButtonsUnSelectAll();
        }
        /// <summary>
        /// Clicking a slot only selects it; nothing is read until the Load button or A is pressed.
        /// </summary>
        private void Button_Load_0(cButton Button)
        {
            mIndex = 0;
        }
        private void Button_Load_1(cButton Button)
        {
            mIndex = 1;
        }
        private void Button_Load_2(cButton Button)
        {
            mIndex = 2;
        }
        private void Button_Load_3(cButton Button)
        {
            mIndex = 3;
        }
        private void Button_Load_4(cButton Button)
        {
            mIndex = 4;
        }
        /// <summary>
        /// Loads the slot held in mIndex when that slot has an entry with a non-empty
        /// LastSaveDateTime; otherwise it plays the error sound and leaves the pop-up open. Update
        /// repeats these same steps for the A button, so a change here needs the same change there.
        /// </summary>
        private void Button_Load(cButton Button)
        {
            cSaveGame saveGame = mSaveGames[mIndex];
            if ((saveGame != null) && (saveGame.LastSaveDateTime.Length > 0))
            {
                // Remember who pressed the button
                Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
                // The A press is cleared both for the new active controller and for the menu, so
                // checks made later against these flags do not act on the same press again.
                cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                cGameEngine.InputManager.MenuJustPressedA = false;

                // Load the game
                Load(saveGame.FileName);

                // Remove the pop-up
                this.ParentForm.PopUpRemove();

                // Deallocate all the birds
                Global.BirdManager.DeallocateAll();

                // Stop all the animations
                Global.BloodAnimation.StopAll();
                // Birds and blood effects still present are cleared before the switch to the Map
                // form, so none of them carry over into the loaded game.
                Global.BloodAnimationSmallPlayer.StopAll();

                // Play a sound
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");

                // Go to the map
                cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftNone);
            }

            // There isn't a game to load!
            else
            {
                cGameEngine.AudioManager.PlayQuick("fx_Error");
            }
        }
        /// <summary>
        /// Clears the B flags for the active controller and for the menu, as Update does for B, and
        /// removes the pop-up without changing any player data.
        /// </summary>
        private void Button_Cancel(cButton Button)
        {
            // Close this pop-up
            cGameEngine.InputManager.ButtonJustPressedB[(int)Global.ActivePlayer.ActiveController] = false;
            cGameEngine.InputManager.MenuJustPressedB = false;
            cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            ParentForm.PopUpRemove();
        }
        /// <summary>
        /// Runs each time the pop-up is shown, so the slot list reflects the files present at that
        /// moment. The container is opened with StorageSelected as its callback and closed again
        /// after the five queries.
        /// </summary>
        public override void Activate()
        {
            // Call the base
            base.Activate();

            // Reset the result
            Result = POPUP_RESULT.None;

            // Get info about the containter
            Global.ContainerOpen(StorageSelected);

            // Get the save game info
            mSaveGames[0] = Global.GameExist("Game1.dat");
            mSaveGames[1] = Global.GameExist("Game2.dat");
            mSaveGames[2] = Global.GameExist("Game3.dat");
            mSaveGames[3] = Global.GameExist("Game4.dat");
            mSaveGames[4] = Global.GameExist("Game5.dat");

            // Close the container
            Global.ContainerClose();
        }
        /// <summary>
        /// Closes the storage container again whenever the pop-up is hidden, whichever path hid it.
        /// </summary>
        public override void Deactivate()
        {
            // Call the base
            base.Deactivate();
            Global.ContainerClose();
        }
        public override void Update(GameTime gameTime)
        {
            // Call the base
            base.Update(gameTime);

            // Get the save game info if not already got
            if (mSaveGames[0] == null)
            {
                // Retries the slot query only while a storage device exists and reports itself
                // connected; until then the slots stay null and Draw shows no text for them.
                if ((Global.StorageDev != null) && (Global.StorageDev.IsConnected == true))
                {
                    // Open container
                    Global.ContainerOpen(StorageSelected);

                    // Get the save game info
                    mSaveGames[0] = Global.GameExist("Game1.dat");
                    mSaveGames[1] = Global.GameExist("Game2.dat");
                    mSaveGames[2] = Global.GameExist("Game3.dat");
                    mSaveGames[3] = Global.GameExist("Game4.dat");
                    mSaveGames[4] = Global.GameExist("Game5.dat");

                    // Close the container
                    Global.ContainerClose();
                }
            }

            // Press down
            if (cGameEngine.InputManager.MenuJustPressedDown == true)
            {
                // mIndex is clamped to 0..4 with no wrap-around, and the move sound plays only
                // when the index actually changes, so a down press at slot 4 does nothing.
                if (mIndex < 4)
                {
                    mIndex++;
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_UpDown");
                }
            }

            // Press up
            if (cGameEngine.InputManager.MenuJustPressedUp == true)
            {
                if (mIndex > 0)
                {
                    mIndex--;
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_UpDown");
                }
            }

            // Clicked Back
            if (cGameEngine.InputManager.MenuJustPressedB == true)
            {
                // B behaves like the Cancel button: it clears the B flags, plays the select sound
                // and removes the pop-up.
                cGameEngine.InputManager.ButtonJustPressedB[(int)Global.ActivePlayer.ActiveController] = false;
                cGameEngine.InputManager.MenuJustPressedB = false;
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                this.ParentForm.PopUpRemove();
            }

            // Pressed A
            if (cGameEngine.InputManager.MenuJustPressedA == true)
            {
                // Mirrors Button_Load for the A button, including the error sound when the slot is
                // empty or null.
                cSaveGame saveGame = mSaveGames[mIndex];
                if ((saveGame != null) && (saveGame.LastSaveDateTime.Length > 0))
                {
                    // Remember who pressed the button
                    Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
                    cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                    cGameEngine.InputManager.MenuJustPressedA = false;

                    // Load the game
                    Load(saveGame.FileName);

                    // Remove the pop-up
                    this.ParentForm.PopUpRemove();

                    // Deallocate all the birds
                    Global.BirdManager.DeallocateAll();

                    // Stop all the animations
                    Global.BloodAnimation.StopAll();
                    Global.BloodAnimationSmallPlayer.StopAll();

                    // Play a sound
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");

                    // Go to the map
                    cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftNone);
                }

                // There isn't a game to load!
                else
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Error");
                }
            }
        }
        /// <summary>
        /// Callback given to Global.ContainerOpen. It completes the storage-device selector and
        /// stores the result in Global.StorageDev.
        /// </summary>
        private void StorageSelected(IAsyncResult result)
        {
            Global.StorageDev = StorageDevice.EndShowSelector(result);

            // If the user cancelled the device selection dialog, close this pop-up
            if ((Global.StorageDev == null) && (mParentForm != null))
            {
                // A null device means the selector ended without a device, so the pop-up closes; a
                // device that exists but is not connected closes it as well.
                mParentForm.PopUpRemove();
            }
            if ((Global.StorageDev != null) && (Global.StorageDev.IsConnected == false))
            {
                mParentForm.PopUpRemove();
            }
        }
        /// <summary>
        /// Draws from back to front: a 64-pixel tile grid over the whole screen, then the base
        /// pop-up, then the overlay, then the slot text.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Draw our tiles
            for (int h = 0; h < cGameEngine.SCREEN_W; h += 64)
            {
                // Tiles start at 0 and advance by 64 while the position is below SCREEN_W or
                // SCREEN_H, so when a screen size is not a multiple of 64 the last column or row
                // runs past the edge.
                for (int v = 0; v < cGameEngine.SCREEN_H; v += 64)
                {
                    cGameEngine.SpriteBatch.Draw(BackgroundTile, new Vector2(h, v), Color.White);
                }
            }
            
            // Call the base
            base.Draw(gameTime);

            // Draw the background image
            cGameEngine.SpriteBatch.Draw(mBackgroundOverlay, BackgroundOverlayPos, Color.White);

            // Draw the text
            cSaveGame saveGame;
            Color color = Color.White;
            // Each slot's name starts at y = 240 + 75n, with its date 30 pixels lower. For
            // example, slot 2 draws its name at y 390 and its date at y 420. Null slots draw
            // nothing, and the selected slot is white while the others are dark gray.
            for (int n = 0; n < 5; n++)
            {
                saveGame = mSaveGames[n];
                if (saveGame != null)
                {
                    // Pick a color
                    if (n == mIndex)
                        color = Color.White;
                    else
                        color = Color.DarkGray;

                    // Draw the save game slot info
                    cGameEngine.SpriteBatch.DrawString(mFont, saveGame.GameName, new Vector2(500, 240 + (75 * n)), color);
                    // An empty LastSaveDateTime marks an empty slot, so only its name is drawn.
                    if (saveGame.LastSaveDateTime.Length > 0)
                        cGameEngine.SpriteBatch.DrawString(mFont, saveGame.LastSaveDateTime, new Vector2(500, 270 + (75 * n)), color);
                }
            }
        }
        /// <summary>
        /// Reads a save file from the storage container and applies it directly to
        /// Global.ActivePlayer and to the GunMart form's items. The returned cSaveGame carries only
        /// FileName, GameName and LastSaveDateTime. When no connected storage device exists,
        /// nothing is read and only FileName is set.
        /// </summary>
        public cSaveGame Load(string FileName)
        {
            // Get the save game file
            cSaveGame saveGame = new cSaveGame();
            saveGame.FileName = FileName;

            if ((Global.StorageDev != null) && (Global.StorageDev.IsConnected == true))
            {
                try
                {
                    // Acces the storage
                    StorageContainer Container = Global.ContainerOpen(StorageSelected);

                    // Setup
                    Stream streamSource = Container.OpenFile(FileName, FileMode.Open, FileAccess.Read);
                    // The file layout read below is fixed and positional: two length-prefixed
                    // strings (name, then date), three Int32 values (highest round, money, weapon
                    // state id), then fourteen booleans in the order of the assignments. Whatever
                    // writes these files has to use exactly this order.
                    BinaryReader binaryReader = new BinaryReader(streamSource);

                    // Get some common stuff
                    saveGame.GameName = binaryReader.ReadString();
                    saveGame.LastSaveDateTime = binaryReader.ReadString();

                    // The default weapon
                    Global.ActivePlayer.MP.GunRifleLight = true;

                    // Set our properties
                    Global.ActivePlayer.RoundHigestCompleted = binaryReader.ReadInt32();
                    Global.ActivePlayer.Money = binaryReader.ReadInt32();
                    // The weapon state machine is put into the state whose id was stored.
                    Global.ActivePlayer.mSMWeapons.SetStateById(binaryReader.ReadInt32());
                    Global.ActivePlayer.MP.GunMiniGun = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.GunRifleAssault = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.GunRifleHeavy = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.GunShotgunAuto = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.GunShotgunHeavy = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.GunShotgunLight = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.HealthJug = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.KevlarVestHeavy = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.KevlarVestLight = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.ArmorPiercingRounds = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.LaserSight = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.SonicEmiter = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.SpeedLoader = binaryReader.ReadBoolean();
                    Global.ActivePlayer.MP.SpeedLoaderUltra = binaryReader.ReadBoolean();

                    // Get the gun mart form
                    cForm_GunMart formGunMart = (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart");
                    // The GunMart form is looked up by name and, when found, its Purchased flags
                    // are copied from the values just loaded, including GunRifleLight. When it is
                    // not found, only the player is updated.
                    if (formGunMart != null)
                    {
                        // Update the gun mart items
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunRifleLight].Purchased = Global.ActivePlayer.MP.GunRifleLight;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunRifleHeavy].Purchased = Global.ActivePlayer.MP.GunRifleHeavy;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunRifleAssault].Purchased = Global.ActivePlayer.MP.GunRifleAssault;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.ArmorPiercingRounds].Purchased = Global.ActivePlayer.MP.ArmorPiercingRounds;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunMiniGun].Purchased = Global.ActivePlayer.MP.GunMiniGun;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunShotgunAuto].Purchased = Global.ActivePlayer.MP.GunShotgunAuto;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunShotgunHeavy].Purchased = Global.ActivePlayer.MP.GunShotgunHeavy;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.GunShotgunLight].Purchased = Global.ActivePlayer.MP.GunShotgunLight;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.HealthJug].Purchased = Global.ActivePlayer.MP.HealthJug;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.KevlarVestHeavy].Purchased = Global.ActivePlayer.MP.KevlarVestHeavy;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.KevlarVestLight].Purchased = Global.ActivePlayer.MP.KevlarVestLight;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.LaserSight].Purchased = Global.ActivePlayer.MP.LaserSight;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.SonicEmiter].Purchased = Global.ActivePlayer.MP.SonicEmiter;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.SpeedLoader].Purchased = Global.ActivePlayer.MP.SpeedLoader;
                        formGunMart.mItems[(int)cForm_GunMart.MP_ITEMS.SpeedLoaderUltra].Purchased = Global.ActivePlayer.MP.SpeedLoaderUltra;
                    }

                    // Clean up
                    binaryReader.Close();
                    Container.Dispose();
                }
                catch (Exception ex)
                {
                    // On any open or read failure the message goes to Trace and GameName becomes
                    // "< Empty >". Player fields assigned before the failure keep their new
                    // values.
                    Trace.WriteLine(ex.Message);
                    saveGame.GameName = "< Empty >";
                }
            }
            return saveGame;
        }
        #endregion
    }
}
