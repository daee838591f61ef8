/*
 * A pause popup that tiles a dark background over the screen and shows Continue, Options and Main
 * Menu buttons. It also maps the active controller's A/Start, Back and Y buttons to those same
 * actions. Activate pauses all audio and switches to the hand cursor. Deactivate resumes audio and
 * restores the gun-sight cursor when the parent is the game or bonus-round form. Continue clears
 * pending clicks and presses before toggling the engine pause, so the same input is not read
 * again. Main Menu removes the popup, unpauses, fades to the menu form and frees all birds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;


namespace Bird_Assassin
{
    class cPopUp_Pause : cPopUp
    {
        private Texture2D mTileBackground;

        public cPopUp_Pause( string Background )
            : base( Background )
        {
        }


        public override void Initialize()
        {
            base.Initialize();

            // Centers a 512x256 panel on screen; for example, a 1280x720 screen gives (384, 232).
            mPosition = new Vector2( (cGameEngine.SCREEN_W - 512) / 2, (cGameEngine.SCREEN_H - 256) / 2 );

            mTileBackground = cGameEngine.Content.Load<Texture2D>( "Menu/New/Tile_Dark" );

            cButton tempButton; 

            // Each button is drawn at (512, y), but its clickable region is set separately as
            // 166x38 offset by (45, 13). The rows are 40 pixels apart.
            tempButton = new cButton( 128 * 4, 331, cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_Continue"), cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_Continue_Active") );
            tempButton.ButtonProc = Button_Continue;
            tempButton.ClickableRegion = new Rectangle( 557, 344, 166, 38 );
            ButtonAdd( tempButton );

            tempButton = new cButton(128 * 4, 371, cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_Options"), cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_Options_Active"));
            tempButton.ButtonProc = Button_Options;
            tempButton.ClickableRegion = new Rectangle( 557, 384, 166, 38 ); 
            ButtonAdd( tempButton );

            tempButton = new cButton(128 * 4, 411, cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_MainMenu"), cGameEngine.Content.Load<Texture2D>(@"Menu/New/Button_small_MainMenu_Active"));
            tempButton.ButtonProc = Button_MainMenu;
            tempButton.ClickableRegion = new Rectangle( 557, 424, 166, 38 ); 
            ButtonAdd( tempButton );

        }




        private void Button_Continue( cButton Button )
        {
            // Clear left mouse button clicked, it was the same button clicked to start the game
            cMouse.ButtonLeftJustClicked = false;
            cMouse.ButtonRightJustClicked = false;

            // Clear Menu A Button to be false, we don't want it pressed after shooting on "Retry" screen
            cGameEngine.InputManager.MenuJustPressedA = false;
            // Only the active player's controller slot is cleared, because the arrays are indexed
            // by ActiveController.
            cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;

            cGameEngine.InputManager.ButtonJustPressedStart[(int)Global.ActivePlayer.ActiveController] = false;

            // Continue relies on the engine currently being paused, since PauseToggle flips the
            // state.
            cGameEngine.PauseToggle();
        }

        private void Button_Options( cButton Button )
        {
            // While this nested popup shows, PopUpIsShowing is true, so the controller shortcuts
            // in Update are skipped.
            PopUpAdd( Global.PopUpOptions );
        }

        private void Button_MainMenu( cButton Button )
        {
            // The popup is removed and the pause undone before the fade to "Menu" starts; the
            // birds are then deallocated.
            ParentForm.PopUpRemove();

            cGameEngine.PauseToggle();

            cGameEngine.FormManager.TransitionToNewForm( "Menu", cFormManager.FORM_TRANSITIONS.ftFadeOut );
            Global.BirdManager.DeallocateAll();
            // Clearing Back keeps the press that chose Main Menu from being read again after the
            // transition.
            cGameEngine.InputManager.ButtonJustPressedBack[(int)Global.ActivePlayer.ActiveController] = false;
        }

        public override void Activate()
        {
            base.Activate();

            // Result is reset each time the popup is shown, so a value from an earlier showing is
            // not seen.
            Result = POPUP_RESULT.None;

            // Clearing Start stops a press still flagged as just pressed from triggering
            // Button_Continue in this popup's Update at once.
            cGameEngine.InputManager.ButtonJustPressedStart[(int)Global.ActivePlayer.ActiveController] = false;

            cGameEngine.AudioManager.PauseAll();
            cMouse.CursorTextureHotSpot = new Vector2( 19, 12 ); // This is the hot spot for the Cursor_Hand
            cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>( "Menu/New/Cursor_GunHand" );
        }
        public override void Deactivate()
        {
            base.Deactivate();

            // Audio resumes on every deactivation; the cursor is switched only for the two
            // gameplay forms.
            cGameEngine.AudioManager.ResumeAll();

            // Switching to active game interface there for we need to swap hot spots
            if (ParentForm is cForm_GameScreen || ParentForm is cForm_BonusRound)
            {
                // The gun-sight hot spot is the center of a 64x64 cursor, (32, 32).
                cMouse.CursorTextureHotSpot = new Vector2(64 / 2, 64 / 2);
                cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunSight");
            }
        }

        public override void  Update( GameTime gameTime )
        {
            base.Update( gameTime );

            if (PopUpIsShowing == false)
            {
                // A and Start both continue; the handlers accept null because they never read
                // their Button argument.
                if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController]
                    || cGameEngine.InputManager.ButtonJustPressedStart[(int)Global.ActivePlayer.ActiveController])
                {
                    Button_Continue(null);
                }
            }

            // Each shortcut re-checks PopUpIsShowing, because an earlier handler in this same
            // Update may have changed the popup state.
            if (PopUpIsShowing == false )
            {
                if( cGameEngine.InputManager.ButtonJustPressedBack[ (int)Global.ActivePlayer.ActiveController ] )
                {
                    Button_MainMenu( null );
                }
            }

            if (PopUpIsShowing == false)
            {
                if (cGameEngine.InputManager.ButtonJustPressedY[(int)Global.ActivePlayer.ActiveController])
                {
                    Button_Options(null);
                }
            }
        }

        public override void Draw( GameTime gameTime )
        {
            // Draw Background
            // ---------------
            for (int i = 0; i < cGameEngine.SCREEN_W; i += 64)
            {
                for (int j = 0; j < cGameEngine.SCREEN_H; j += 64)
                {
                    cGameEngine.SpriteBatch.Draw( mTileBackground, new Vector2( i, j ), Color.White );
                }
            }

            // The base popup is drawn after the tiles, so it appears on top of the background.
            base.Draw( gameTime );
        }
    }
}
