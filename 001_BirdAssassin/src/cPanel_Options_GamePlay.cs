/*
 * Draws the gameplay options page inside a panel manager. The constructor loads the difficulty
 * images and builds three buttons: two arrows that step the global difficulty and one that opens
 * another panel. The buttons live in the parent form's button list rather than the panel's own, so
 * Activate and Deactivate toggle their visibility. Draw shows the difficulty label, the image for
 * the current Global.Options.Difficulty and the button-mapping label. A difficulty change takes
 * effect through Global.Options, which other code such as the bomb explosion reads.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    class cPanel_Options_GamePlay : cPanel
    {
        public cPanel_Options_GamePlay(cPanelManager PanelManager)
            : base(PanelManager)
        {
            // Slots are indexed by casting the enum to int, into an array of three.
            mDifficulty[(int)GameDifficulty.Easy] = cGameEngine.Content.Load<Texture2D>("Menu/New/Difficulty_Easy");
            mDifficulty[(int)GameDifficulty.Normal] = cGameEngine.Content.Load<Texture2D>("Menu/New/Difficulty_Normal");
            mDifficulty[(int)GameDifficulty.Hard] = cGameEngine.Content.Load<Texture2D>("Menu/New/Difficulty_hard");
            mDifficultyTextTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Button_Difficulty");

            mChangeButtonMapsTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/ButtonMapping");

            // Each arrow is added to the parent form, so the form handles the click and the panel
            // only sets Visible.
            mButtonDifficultyPrevious = new cButton(623, 177,
                                                 cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left_Dark"),
                                                 cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left"));
            mButtonDifficultyPrevious.ButtonProc = Button_Difficulty_Previous;
            // The clickable region starts 10 pixels right of the drawn position and covers 50 by
            // 50.
            mButtonDifficultyPrevious.ClickableRegion = new Rectangle(633, 177, 50, 50);
            mButtonDifficultyPrevious.Visible = true;
            mPanelManager.ParentForm.ButtonAdd(mButtonDifficultyPrevious);

            mButtonDifficultyNext = new cButton(878, 177,
                                                 cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right_Dark"),
                                                 cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right"));
            mButtonDifficultyNext.ButtonProc = Button_Difficulty_Next;
            mButtonDifficultyNext.ClickableRegion = new Rectangle(888, 177, 50, 50);
            mButtonDifficultyNext.Visible = true;
            mPanelManager.ParentForm.ButtonAdd(mButtonDifficultyNext);

            // The keyboard icon is drawn 12 pixels left of 356, while its clickable region starts
            // at 354 and spans 250 by 250.
            mButtonKeyboard = new cButton(356 - 12, 346,
                                       cGameEngine.Content.Load<Texture2D>("Menu/New/ControllsIcon_Keyboard"),
                                       cGameEngine.Content.Load<Texture2D>("Menu/New/ControllsIcon_Keyboard_Active"));
            mButtonKeyboard.ButtonProc = Button_Keyboard;
            mButtonKeyboard.ClickableRegion = new Rectangle(354, 346, 250, 250);
            mButtonKeyboard.Visible = true;
            mPanelManager.ParentForm.ButtonAdd(mButtonKeyboard);
        }

        Texture2D mDifficultyTextTexture;
        Texture2D[] mDifficulty = new Texture2D[3];
        /// <summary>
        /// Screen positions for the current difficulty image and its label.
        /// </summary>
        Vector2 mDifficultyPos = new Vector2(653, 174);
        Vector2 mDifficultyTextPos = new Vector2(365, 174);

        cButton mButtonDifficultyPrevious;
        private void Button_Keyboard(cButton Button)
        {
            // Switches the panel manager to the panel at index 3.
            mPanelManager.PanelIndex = 3;
        }
        private void Button_Gamepad(cButton Button)
        {
        }
        private void Button_Difficulty_Previous(cButton Button)
        {
            // Steps the enum down by one, stopping at Easy.
            if (Global.Options.Difficulty != GameDifficulty.Easy)
            {
                Global.Options.Difficulty -= 1;
            }
        }

        cButton mButtonDifficultyNext;
        private void Button_Difficulty_Next(cButton Button)
        {
            // Steps the enum up by one, stopping at Hard.
            if (Global.Options.Difficulty != GameDifficulty.Hard)
            {
                Global.Options.Difficulty += 1;
            }
        }

        Texture2D mChangeButtonMapsTexture;
        Vector2 mChangeButtonMapsPos = new Vector2(380, 290);

        cButton mButtonKeyboard;

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void Activate()
        {
            base.Activate();

            // These buttons belong to the form and stay there across panel switches, so they are
            // shown here and hidden again in Deactivate.
            mButtonDifficultyNext.Visible = true;
            mButtonDifficultyPrevious.Visible = true;
            mButtonKeyboard.Visible = true;
        }
        public override void Deactivate()
        {
            base.Deactivate();

            mButtonDifficultyNext.Visible = false;
            mButtonDifficultyPrevious.Visible = false;
            mButtonKeyboard.Visible = false;
        }

        public override void Update()
        {
            base.Update();
        }
        public override void Draw()
        {
            base.Draw();

            cGameEngine.SpriteBatch.Draw(mDifficultyTextTexture, mDifficultyTextPos, Color.White);
            // The image is chosen by the current difficulty; the arrow handlers keep that value
            // between Easy and Hard.
            cGameEngine.SpriteBatch.Draw(mDifficulty[(int)Global.Options.Difficulty], mDifficultyPos, Color.White);

            cGameEngine.SpriteBatch.Draw(mChangeButtonMapsTexture, mChangeButtonMapsPos, Color.White);
        }
    }
}
