/*
 * Death screen. Activate stops all audio, starts the death music and voice cues, hides the HUD and
 * hides the three buttons. Update counts frames in mFrame, and after 180 frames Draw adds the
 * button backdrop and makes the buttons visible again. Each button has a gamepad shortcut read in
 * Update on the active player's controller: A for Continue, X for Load and B for Main Menu.
 * Continue clears round effects, loads a save and fades to the map, Load opens the shared load
 * pop-up, and Main Menu fades to the menu form.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cForm_PlayerDead : cForm
    {
        private Texture2D mSky;
        private Texture2D mPlayerDeadGraphic;
        private Texture2D mButtonBackground;
        /// <summary>
        /// Counts Update calls. Draw reveals the buttons only when this exceeds 180, so the death
        /// graphic is shown alone for the first 181 updates.
        /// </summary>
        private int mFrame = 0;
        private Texture2D mXboxButtons;

        public cForm_PlayerDead(string BackgroundName, string FormName) : base(BackgroundName, FormName)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            mSky = cGameEngine.Content.Load<Texture2D>("GameScreen/Sky_Blue");
            mPlayerDeadGraphic = cGameEngine.Content.Load<Texture2D>("Death/PlayerDeath");
            mButtonBackground = cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_ButtonBackground");

            mXboxButtons = cGameEngine.Content.Load < Texture2D>("Death/DeathScreen_XboxButtons");

            cButton TempButton;
            TempButton = new cButton(219, 360, cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Continue"), cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Continue_Active"));
            // The clickable area is inset from the drawn position. The button drawn at (219, 360)
            // is clickable from (225, 365) over 246 by 56 pixels. The other two buttons use the
            // same sizes at 60-pixel vertical steps, inset by 4 pixels in y.
            TempButton.ClickableRegion = new Rectangle(225, 365, 246, 56);
            TempButton.Visible = true;
            // The handler receives the cButton that was clicked.
            TempButton.ButtonProc = Button_Continue;
            ButtonAdd(TempButton);

            TempButton = new cButton(219, 420, cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Load"), cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Load_Active"));
            TempButton.ClickableRegion = new Rectangle(225, 424, 246, 56);
            TempButton.Visible = true;
            TempButton.ButtonProc = Button_Load;
            ButtonAdd(TempButton);

            TempButton = new cButton(219, 480, cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Menu"), cGameEngine.Content.Load<Texture2D>("Death/DeathScreen_Menu_Active"));
            TempButton.ClickableRegion = new Rectangle(225, 484, 246, 56);
            TempButton.Visible = true;
            TempButton.ButtonProc = Button_MainMenu;
            ButtonAdd(TempButton);

        }

        /// <summary>
        /// The Button argument is never read, which is why Update can pass null. Birds and blood
        /// animations are cleared before Game1.dat is loaded, so none are left over when the Map
        /// form takes over.
        /// </summary>
        void Button_Continue(cButton Button)
        {
            Global.BirdManager.DeallocateAll();
            Global.BloodAnimation.StopAll();
            Global.BloodAnimationSmallPlayer.StopAll();
            
            cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            Global.PopUpLoad.Load("Game1.dat");

            cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
        }

        void Button_Load(cButton Button)
        {
            // Opens the same Global.PopUpLoad instance that the X shortcut in Update opens.
            this.PopUpAdd(Global.PopUpLoad);
        }

        void Button_MainMenu(cButton Button)
        {
            cGameEngine.FormManager.TransitionToNewForm("Menu", cFormManager.FORM_TRANSITIONS.ftFadeOut);
        }

        public override void Activate()
        {
            base.Activate();
            // StopAll runs first so that earlier audio does not overlap the death cues started
            // next.
            cGameEngine.AudioManager.StopAll();
            cGameEngine.AudioManager.Play("Music_Player_Dead");
            cGameEngine.AudioManager.Play("Woman_crying_01");
            // Delayed by 2500 in PlayDelayed's units, so this voice line follows the music and
            // crying rather than starting with them.
            cGameEngine.AudioManager.PlayDelayed("wife_PlayerDeath", 2500);
            Global.ActivePlayer.HudShow = false;

            cMouse.CursorTextureHotSpot = new Vector2(19, 12);
            cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");

            // The buttons start hidden here and are made visible again only from Draw, once mFrame
            // passes 180.
            foreach (cButton TempButton in mButtons)
            {
                TempButton.Visible = false;
            }
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // Stops only the two cues started with Play in Activate. AsAuthored lets them end the
            // way the sound project defines, instead of cutting them off at once.
            cGameEngine.AudioManager.Stop("Music_Player_Dead", AudioStopOptions.AsAuthored);
            cGameEngine.AudioManager.Stop("Woman_crying_01", AudioStopOptions.AsAuthored); 
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // The gamepad shortcuts are read on every Update regardless of mFrame. The active
            // player's controller, cast to int, indexes the per-controller just-pressed arrays.
            if (cGameEngine.InputManager.ButtonJustPressedX[(int)Global.ActivePlayer.ActiveController] == true)
            {
                this.PopUpAdd(Global.PopUpLoad);
            }

            if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] == true)
            {
                // A only continues when no form transition is running. This stops repeated presses
                // during the fade from clearing, reloading and transitioning again.
                if (cGameEngine.FormManager.TransitionInProgress == false)
                {
                    Button_Continue(null);
                }
            }
            if (cGameEngine.InputManager.ButtonJustPressedB[(int)Global.ActivePlayer.ActiveController] == true)
            {
                // Same action as Button_MainMenu.
                cGameEngine.FormManager.TransitionToNewForm("Menu", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
            mFrame++;
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            cGameEngine.SpriteBatch.Draw(mSky, Vector2.Zero, Color.White);
            Global.CloudManager.Draw();
            cGameEngine.SpriteBatch.Draw(mPlayerDeadGraphic, Vector2.Zero, Color.White);

            // Visibility is switched on inside Draw rather than Update, and it is set again on
            // every frame while mFrame is 181 or more.
            if (mFrame > 180)
            {

                cGameEngine.SpriteBatch.Draw(mButtonBackground, new Vector2(0, 325), Color.White);

                foreach (cButton TempButton in mButtons)
                {
                    TempButton.Visible = true;
                }

                // The controller button hints are drawn only while cMouse reports Sleeping, at
                // (150, 324), just above the backdrop drawn at y 325.
                if (cMouse.Sleeping == true)
                {
                    cGameEngine.SpriteBatch.Draw(mXboxButtons, new Vector2(150, 324), Color.White);
                }
            }
        }
    }
}
