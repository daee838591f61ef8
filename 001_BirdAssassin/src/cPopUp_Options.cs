/*
 * Shows the game options pop-up with three tab buttons, a save button and a cancel button, and a
 * panel manager holding four option panels. Activate records the current Global.Options so that
 * Cancel can assign it back, while Save calls Global.OptionsSave; both then remove the pop-up from
 * its parent form. A tab button moves the highlight strip to its own row and sets the panel
 * manager's PanelIndex. Update and Draw run the base form first and the panels last, so the panels
 * appear above the tiled backdrop and the buttons.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
    using GameEngine;

    /// <summary>
    /// Options form
    /// </summary>
    class cPopUp_Options : cPopUp
    {
        #region Data
        /// <summary>
        /// Dark tile repeated in 64-pixel steps over the whole screen as the backdrop.
        /// </summary>
        private Texture2D BackgroundTile;
        private Vector2 mScreenHeaderPos = new Vector2(373, 10);
        /// <summary>
        /// Value of Global.Options captured in Activate; Cancel writes it back to discard edits
        /// made while the pop-up was open.
        /// </summary>
        private Global.OPTIONS mPreviousOptions;
        private cPanelManager mPanelManager;
        /// <summary>
        /// Top-left corner of the highlight strip; each tab handler places it one pixel left of its
        /// button (X 44 against 45), at the button's Y.
        /// </summary>
        private Vector2 mWhiteHighlightPos;
        private Texture2D mWhiteHighlightTexture;
        private Texture2D mWhiteHighlightTextureSquare;
        private Texture2D mScreenHeader;
        #endregion

        #region Constructor
        /// <summary>
        /// Construct the form screen
        /// </summary>
        /// <param name="Background">The background texture</param>
        public cPopUp_Options(String Background)
            : base(Background)
        {
            //Load Graphics
            mScreenHeader = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/ScreenHeader_GameOptions");
            BackgroundTile = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");
            mWhiteHighlightTexture = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_NarrowLightOptions");
            mWhiteHighlightTextureSquare = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Light");

            //Setup buttons
            cButton Button = new cButton(45, 240, GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Gameplay"),
                                               GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Gameplay_Active"));
            Button.ButtonProc = Button_Gameplay;
            // The clickable area sits 4 pixels in from the button's draw position (49,245 against
            // 45,240) and is 248 by 55; the other buttons use the same inset.
            Button.ClickableRegion = new Rectangle(49, 245, 248, 55);
            ButtonAdd(Button);
            // Starts on the Gameplay row, which matches panel 0.
            mWhiteHighlightPos = new Vector2(44, 240);

            Button = new cButton(45, 320, GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Graphics"),
                                               GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Graphics_Active"));
            Button.ButtonProc = Button_Graphics;
            Button.ClickableRegion = new Rectangle(49, 324, 248, 55);
            ButtonAdd(Button);

            Button = new cButton(45, 400, GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Audio"),
                                               GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Audio_Active"));
            Button.ButtonProc = Button_Audio;
            Button.ClickableRegion = new Rectangle(49, 404, 248, 55);
            ButtonAdd(Button);

            Button = new cButton(1005, 560, GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveChanges"),
                                               GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Button_SaveChanges_Active"));
            Button.ButtonProc = Button_Save;
            Button.ClickableRegion = new Rectangle(1009, 564, 248, 55);
            ButtonAdd(Button);

            Button = new cButton(1005, 630, GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Button_Cancel"),
                                               GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Button_Cancel_Active"));
            Button.ButtonProc = Button_Cancel;
            Button.ClickableRegion = new Rectangle(1009, 634, 248, 55);
            ButtonAdd(Button);

            //Setup PanelManager
            mPanelManager = new cPanelManager(this);
            // The order of adding fixes the PanelIndex values: 0 gameplay, 1 graphics, 2 audio, 3
            // key map. The tab handlers use the first three.
            mPanelManager.PanelAdd(new cPanel_Options_GamePlay(mPanelManager));
            mPanelManager.PanelAdd(new cPanel_Options_Graphics(mPanelManager));
            mPanelManager.PanelAdd(new cPanel_Options_Audio(mPanelManager));
			mPanelManager.PanelAdd(new cPanel_Options_KeyMap(mPanelManager));
			// Called only after every panel has been added.
			mPanelManager.PanelInitialize();
        }
        #endregion

        #region Events
        private void Button_Gameplay(cButton Button)
        {
            mWhiteHighlightPos = new Vector2(44, 240);
            // Index 0 is the gameplay panel, the first one added in the constructor.
            mPanelManager.PanelIndex = 0;
        }

        private void Button_Graphics(cButton Button)
        {
            mWhiteHighlightPos = new Vector2(44, 320);
            mPanelManager.PanelIndex = 1;
        }

        private void Button_Audio(cButton Button)
        {
            mWhiteHighlightPos = new Vector2(44, 400);
            mPanelManager.PanelIndex = 2;
        }

        private void Button_Save(cButton Button)
        {
            // Saves the options as they stand, then closes this pop-up.
            Global.OptionsSave();
            base.ParentForm.PopUpRemove();
        }

        private void Button_Cancel(cButton Button)
        {
            // Restores the snapshot from the last Activate before closing.
            Global.Options = mPreviousOptions;
            base.ParentForm.PopUpRemove();
        }
        #endregion

        #region Activate
        /// <summary>
        /// Set the form active
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            // The snapshot is taken again on each activation, so Cancel returns to the options in
            // force when the pop-up was last shown.
            mPreviousOptions = Global.Options;

            // Hotspot (19,12) is the pixel of the cursor texture that marks the pointer position.
            cMouse.CursorTextureHotSpot = new Vector2(19, 12);
            cMouse.CursorTexture = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");
        }
        #endregion

        #region Deactivate
        /// <summary>
        /// Set the form Deactivate
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();
        }
        #endregion

        #region Update
        /// <summary>
        /// Update the form
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Panels update after the base form has handled its buttons.
            mPanelManager.Update();
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draw the form
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            //Draw Tiles Background
            for (int x = 0; x < cGameEngine.SCREEN_W; x += 64)
            {
                for (int y = 0; y < cGameEngine.SCREEN_H; y += 64)
                {
                    GameEngine.cGameEngine.SpriteBatch.Draw(BackgroundTile, new Vector2(x, y), Color.White);
                }
            }

            //Draw whitning highlights
            GameEngine.cGameEngine.SpriteBatch.Draw(mWhiteHighlightTexture, mWhiteHighlightPos, Color.White);
         
            // Light tiles cover the panel area. X runs from 300 to 940 (11 columns) and Y from 156
            // to 540 (7 rows), giving 77 tiles; the last ones reach 1004 and 604 because of the
            // tile size.
            for (int x = 300; x < 1000; x += 64)
            {
                for (int y = 156; y < 600; y += 64)
                {
                    GameEngine.cGameEngine.SpriteBatch.Draw(mWhiteHighlightTextureSquare, new Vector2(x, y), Color.White);
                }
            }

            GameEngine.cGameEngine.SpriteBatch.Draw(mScreenHeader, mScreenHeaderPos, Color.White);

            // The base form draws next, then the panels last, so they sit above everything else.
            base.Draw(gameTime);
            mPanelManager.Draw();
        }
        #endregion
    }
}
