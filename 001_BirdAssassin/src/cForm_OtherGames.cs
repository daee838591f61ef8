/*
 * Menu screen offering three box-art buttons in a row, where choosing one opens a popup carrying
 * that game's ad image. Initialize loads the backdrop textures and builds the buttons, wiring each
 * to a handler that creates its popup and passes it to PopUpAdd. Update moves the selection with
 * Left and Right only while no popup shows, and B returns to the form named "Menu". Draw paints
 * the scenery and back button after the base form's drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cForm_OtherGames : cForm
    {
        Texture2D                                                       mBackgroundSky;
        Texture2D                                                       mForegroundGrass;
        Texture2D                                                       mForegroundHills;
        Texture2D                                                       mBackButton;    
        /// <summary>
        /// Fixed screen position for the back-button picture; the image is only drawn, and going
        /// back is handled by the B check in Update.
        /// </summary>
        Vector2                                                         mBackButtonPos = new Vector2(993,573);


        public cForm_OtherGames(string Background, string Name)
            : base(Background, Name)
        {
        }


        public override void Initialize()
        {
            base.Initialize();

            // Load the overlay
            mForegroundGrass = cGameEngine.Content.Load<Texture2D>(@"GameScreen/RoundHills/Background_Hills_GrassForeground");
            mForegroundHills = cGameEngine.Content.Load<Texture2D>(@"GameScreen/RoundHills/Background_Hills_Hill01");
            mBackgroundSky = cGameEngine.Content.Load<Texture2D>(@"GameScreen/Sky_Blue");
            // Passes the cue name used as the navigation sound when the selection moves between
            // buttons.
            SetButtonNavigateSound("fx_Menu_UpDown");

            mBackButton = cGameEngine.Content.Load<Texture2D>(@"Menu/BackButton");

            // Create the game buttons
            cButton_Pulse   button;

            // Buttons sit on one row at y 167 and x 102, 462 and 822, 360 pixels apart, and are
            // added in left-to-right order; both image arguments get the same box art.
            button = new cButton_Pulse(102, 167,
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_WhatThe"),
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_WhatThe"));
            button.ButtonProc = Button_WhatThe;
            button.ButtonSelectedCueName = "fx_Menu_Select";
            ButtonAdd(button);

            button = new cButton_Pulse(462, 167,
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_ISAWG"),
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_ISAWG"));
            button.ButtonProc = Button_ISAWG;
            button.ButtonSelectedCueName = "fx_Menu_Select";
            ButtonAdd(button);


            button = new cButton_Pulse(822, 167,
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_Storm"),
                                       cGameEngine.Content.Load<Texture2D>(@"Menu/Boxart_Storm"));
            button.ButtonProc = Button_Storm;
            button.ButtonSelectedCueName = "fx_Menu_Select";
            ButtonAdd(button);
        }


        /// <summary>
        /// Each press builds a new popup from its ad background path and hands it to the form; the
        /// Button argument is not read, and the three handlers differ only in popup type and path.
        /// </summary>
        void Button_ISAWG(cButton Button)
        {
            cPopUp_ISAWG PopUp;

            PopUp = new cPopUp_ISAWG(@"Menu/ISAWG_Ad");
            PopUpAdd(PopUp);
        }

        void Button_Storm(cButton Button)
        {
            cPopUp_Storm PopUp;

            PopUp = new cPopUp_Storm(@"Menu/Storm_Ad");
            PopUpAdd(PopUp);
        }

        void Button_WhatThe(cButton Button)
        {
            cPopUp_WhatThe PopUp;

            PopUp = new cPopUp_WhatThe(@"Menu/WhatThe_Ad");
            PopUpAdd(PopUp);
        }

        public override void Activate()
        {
            base.Activate();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Selection moves only while no popup is open, so the buttons behind a popup stay put.
            if (PopUpIsShowing == false)
            {
                if (cGameEngine.InputManager.MenuJustPressedRight == true)
                {
                    ButtonIncrement();
                }

                if (cGameEngine.InputManager.MenuJustPressedLeft == true)
                {
                    ButtonDecrement();
                }
            }

            // The B check sits outside the popup guard; the popups clear MenuJustPressedB when a
            // press dismisses them.
            if (cGameEngine.InputManager.MenuJustPressedB == true)
            {
                cGameEngine.FormManager.TransitionToNewForm("Menu", cFormManager.FORM_TRANSITIONS.ftNone);
            }
        }


        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Drawn back to front: sky, clouds, hills, grass, then the back button, each later
            // texture covering earlier ones at the same pixels.
            cGameEngine.SpriteBatch.Draw(mBackgroundSky, Vector2.Zero, Color.White);
            Global.CloudManager.Draw();

            cGameEngine.SpriteBatch.Draw(mForegroundHills, Vector2.Zero, Color.White);
            cGameEngine.SpriteBatch.Draw(mForegroundGrass, Vector2.Zero, Color.White);

            cGameEngine.SpriteBatch.Draw(mBackButton, mBackButtonPos, Color.White);
        }

    }
}
