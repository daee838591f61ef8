/*
 * Shows the five rebindable keys and lets the player rebind them. The constructor loads the art
 * and creates six hidden buttons on the parent form; Activate shows them and hides the parent
 * form's first five buttons, and Deactivate reverses that. A change button only records the
 * pending action in mKeyToChange; the next Update that sees a key pressed consumes it, writes the
 * key into Global.Options.KeyMap when allowed and clears the pending action. Draw shows the
 * current bindings and, while an action is pending, a popup asking for a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
    internal class cPanel_Options_KeyMap : cPanel
    {
        /// <summary>
        /// Names which binding is waiting for a key; None means no capture is in progress and
        /// Update ignores the keyboard.
        /// </summary>
        private enum KEY_TO_CHANGE
        {
            None,
            MoveLeft,
            MoveRight,
            Jump,
            HealthJug,
            ChangeWeapon
        }

        /// <summary>
        /// This is the top-left corner of the key map background, just below the title drawn at
        /// (128, 100).
        /// </summary>
        private Vector2 mKeyMapPos = new Vector2(128f, 118f);
        private KEY_TO_CHANGE mKeyToChange;
        private Texture2D BackgroundTile;
        private Texture2D mTitle;
        private Texture2D mChangeKeyText;
        private Texture2D mChangeKeyTextCancel;
        private Texture2D mChnageKeyBackground;
        private SpriteFont mFont;
        private Texture2D mKeyMap;
        private cButton mButtonMoveLeft;
        private cButton mButtonMoveRight;
        private cButton mButtonJump;
        private cButton mButtonHealthJug;
        private cButton mButtonChangeWeapon;
        private cButton mButtonDone;

        /// <summary>
        /// All textures and buttons are created once here, not in Initialize, and the buttons go
        /// onto the parent form at once, so they exist even while another panel is shown.
        /// </summary>
        public cPanel_Options_KeyMap(cPanelManager PanelManager)
            : base(PanelManager)
        {
            mKeyMap = cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Background");
            BackgroundTile = cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");
            mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");
            mTitle = cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Title");
            mChangeKeyText = cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Popup_ChooseKey");
            mChangeKeyTextCancel = cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Popup_Cancel");
            mChnageKeyBackground = cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Popup_Background");
            // Each change button is drawn at x 906, while its 148 by 46 clickable region starts 54
            // px further right and 9 px lower. Rows are 60 px apart, matching the spacing of the
            // key names in Draw.
            mButtonMoveLeft = new cButton(906f, 192f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change_Active"));
            mButtonMoveLeft.ButtonProc = Button_MoveLeft;
            mButtonMoveLeft.ClickableRegion = new Rectangle(960, 201, 148, 46);
            // Buttons start hidden because they live on the shared parent form; only Activate
            // makes them visible.
            mButtonMoveLeft.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonMoveLeft);
            mButtonMoveRight = new cButton(906f, 252f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change_Active"));
            mButtonMoveRight.ButtonProc = Button_MoveRight;
            mButtonMoveRight.ClickableRegion = new Rectangle(960, 261, 148, 46);
            mButtonMoveRight.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonMoveRight);
            mButtonJump = new cButton(906f, 312f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change_Active"));
            mButtonJump.ButtonProc = Button_Jump;
            mButtonJump.ClickableRegion = new Rectangle(960, 321, 148, 46);
            mButtonJump.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonJump);
            mButtonHealthJug = new cButton(906f, 372f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change_Active"));
            mButtonHealthJug.ButtonProc = Button_HealthJug;
            mButtonHealthJug.ClickableRegion = new Rectangle(960, 381, 148, 46);
            mButtonHealthJug.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonHealthJug);
            mButtonChangeWeapon = new cButton(906f, 432f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Change_Active"));
            mButtonChangeWeapon.ButtonProc = Button_ChangeWeapon;
            mButtonChangeWeapon.ClickableRegion = new Rectangle(960, 441, 148, 46);
            mButtonChangeWeapon.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonChangeWeapon);
            // The Done button's clickable region is 248 by 56 and starts 4 px right of and below
            // its drawn position.
            mButtonDone = new cButton(1019f, 652f, cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Done"), cGameEngine.Content.Load<Texture2D>("Menu/New/Keymapping_Button_Done_Active"));
            mButtonDone.ButtonProc = Button_Done;
            mButtonDone.ClickableRegion = new Rectangle(1023, 656, 248, 56);
            mButtonDone.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonDone);
        }

        /// <summary>
        /// The change handlers only arm the capture; the key itself is read in Update on a later
        /// frame.
        /// </summary>
        private void Button_MoveLeft(cButton Button)
        {
            mKeyToChange = KEY_TO_CHANGE.MoveLeft;
        }

        private void Button_MoveRight(cButton Button)
        {
            mKeyToChange = KEY_TO_CHANGE.MoveRight;
        }

        private void Button_Jump(cButton Button)
        {
            mKeyToChange = KEY_TO_CHANGE.Jump;
        }

        private void Button_HealthJug(cButton Button)
        {
            mKeyToChange = KEY_TO_CHANGE.HealthJug;
        }

        private void Button_ChangeWeapon(cButton Button)
        {
            mKeyToChange = KEY_TO_CHANGE.ChangeWeapon;
        }

        private void Button_Done(cButton Button)
        {
            mPanelManager.PanelIndex = 0;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Activate()
        {
            base.Activate();
            mButtonMoveLeft.Visible = true;
            mButtonMoveRight.Visible = true;
            mButtonJump.Visible = true;
            mButtonHealthJug.Visible = true;
            mButtonChangeWeapon.Visible = true;
            mButtonDone.Visible = true;
            // Buttons 0 to 4 of the parent form are hidden by index while this panel is shown and
            // made visible again in Deactivate.
            mPanelManager.ParentForm.Buttons[0].Visible = false;
            mPanelManager.ParentForm.Buttons[1].Visible = false;
            mPanelManager.ParentForm.Buttons[2].Visible = false;
            mPanelManager.ParentForm.Buttons[3].Visible = false;
            mPanelManager.ParentForm.Buttons[4].Visible = false;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            mButtonMoveLeft.Visible = false;
            mButtonMoveRight.Visible = false;
            mButtonJump.Visible = false;
            mButtonHealthJug.Visible = false;
            mButtonChangeWeapon.Visible = false;
            mButtonDone.Visible = false;
            mPanelManager.ParentForm.Buttons[0].Visible = true;
            mPanelManager.ParentForm.Buttons[1].Visible = true;
            mPanelManager.ParentForm.Buttons[2].Visible = true;
            mPanelManager.ParentForm.Buttons[3].Visible = true;
            mPanelManager.ParentForm.Buttons[4].Visible = true;
        }

        public override void Update()
        {
            base.Update();
            if (mKeyToChange != KEY_TO_CHANGE.None)
            {
                // The keyboard is polled, so the first Update after arming that finds any key held
                // completes the capture.
                KeyboardState state = Keyboard.GetState();
                List<Keys> pressedKeys = state.GetPressedKeys().ToList();
                if (pressedKeys.Count > 0)
                {
                    // Only the first key reported by GetPressedKeys is used when several are held.
                    Keys newKey = pressedKeys[0];
                    // Escape cancels the change: nothing is written, but the pending action is
                    // still cleared below.
                    if (newKey != Keys.Escape)
                    {
                        // Each branch accepts the key only if no other action is bound to it;
                        // giving an action the key it already has passes. Example: with Jump on
                        // Space, pressing Space for MoveLeft leaves MoveLeft unchanged.
                        if ((mKeyToChange == KEY_TO_CHANGE.MoveLeft) && (Global.Options.KeyMap.MoveRight != newKey) && (Global.Options.KeyMap.Jump != newKey) && (Global.Options.KeyMap.HealthJug != newKey) && (Global.Options.KeyMap.SwitchWeapon != newKey))
                        {
                            Global.Options.KeyMap.MoveLeft = newKey;
                        }

                        if ((mKeyToChange == KEY_TO_CHANGE.MoveRight) && (Global.Options.KeyMap.MoveLeft != newKey) && (Global.Options.KeyMap.Jump != newKey) && (Global.Options.KeyMap.HealthJug != newKey) && (Global.Options.KeyMap.SwitchWeapon != newKey))
                        {
                            Global.Options.KeyMap.MoveRight = newKey;
                        }

                        if ((mKeyToChange == KEY_TO_CHANGE.Jump) && (Global.Options.KeyMap.MoveRight != newKey) && (Global.Options.KeyMap.MoveLeft != newKey) && (Global.Options.KeyMap.HealthJug != newKey) && (Global.Options.KeyMap.SwitchWeapon != newKey))
                        {
                            Global.Options.KeyMap.Jump = newKey;
                        }

                        if ((mKeyToChange == KEY_TO_CHANGE.HealthJug) && (Global.Options.KeyMap.MoveRight != newKey) && (Global.Options.KeyMap.Jump != newKey) && (Global.Options.KeyMap.MoveLeft != newKey) && (Global.Options.KeyMap.SwitchWeapon != newKey))
                        {
                            Global.Options.KeyMap.HealthJug = newKey;
                        }

                        if ((mKeyToChange == KEY_TO_CHANGE.ChangeWeapon) && (Global.Options.KeyMap.MoveRight != newKey) && (Global.Options.KeyMap.Jump != newKey) && (Global.Options.KeyMap.HealthJug != newKey) && (Global.Options.KeyMap.MoveLeft != newKey))
                        {
                            Global.Options.KeyMap.SwitchWeapon = newKey;
                        }
                    }

                    // The pending action is cleared after any pressed key, whether it was stored,
                    // rejected as a duplicate or was Escape, so a rejected key ends the capture
                    // with no message.
                    mKeyToChange = KEY_TO_CHANGE.None;
                }
            }
        }

        public override void Draw()
        {
            // Tiles the 64 px background over the whole screen; a width of 1280 takes 20 columns,
            // and a size that is not a multiple of 64 lets the last tiles run past the edge.
            for (int xx = 0; xx < cGameEngine.SCREEN_W; xx += 64)
            {
                for (int yy = 0; yy < cGameEngine.SCREEN_H; yy += 64)
                {
                    cGameEngine.SpriteBatch.Draw(BackgroundTile, new Vector2(xx, yy), Color.White);
                }
            }

            // The base panel draws over the tiled background, before the title and key map.
            base.Draw();
            cGameEngine.SpriteBatch.Draw(mTitle, new Vector2(128f, 100f), Color.White);
            cGameEngine.SpriteBatch.Draw(mKeyMap, mKeyMapPos, Color.White);
            // The name of the binding being changed is left out, so its row appears empty while
            // the popup waits for a key.
            if (mKeyToChange != KEY_TO_CHANGE.MoveLeft)
            {
                // Enum.GetName turns the stored Keys value into its enum name for display, e.g.
                // Keys.Space shows as Space.
                cGameEngine.SpriteBatch.DrawString(mFont, Enum.GetName(Global.Options.KeyMap.MoveLeft.GetType(), Global.Options.KeyMap.MoveLeft), new Vector2(640f, 190f), Color.White);
            }

            if (mKeyToChange != KEY_TO_CHANGE.MoveRight)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, Enum.GetName(Global.Options.KeyMap.MoveRight.GetType(), Global.Options.KeyMap.MoveRight), new Vector2(640f, 250f), Color.White);
            }

            if (mKeyToChange != KEY_TO_CHANGE.Jump)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, Enum.GetName(Global.Options.KeyMap.Jump.GetType(), Global.Options.KeyMap.Jump), new Vector2(640f, 310f), Color.White);
            }

            if (mKeyToChange != KEY_TO_CHANGE.HealthJug)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, Enum.GetName(Global.Options.KeyMap.HealthJug.GetType(), Global.Options.KeyMap.HealthJug), new Vector2(640f, 370f), Color.White);
            }

            if (mKeyToChange != KEY_TO_CHANGE.ChangeWeapon)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, Enum.GetName(Global.Options.KeyMap.SwitchWeapon.GetType(), Global.Options.KeyMap.SwitchWeapon), new Vector2(640f, 430f), Color.White);
            }

            // The popup, with its choose-key and cancel text, is drawn last, over the key rows,
            // and only while a capture is pending.
            if (mKeyToChange != KEY_TO_CHANGE.None)
            {
                // The popup strip is ten 128 px tiles across a fixed 1280 px width at y 592,
                // independent of SCREEN_W.
                for (int i = 0; i < 1280; i += 128)
                {
                    cGameEngine.SpriteBatch.Draw(mChnageKeyBackground, new Vector2(i, 592f), Color.White);
                }

                cGameEngine.SpriteBatch.Draw(mChangeKeyText, new Vector2(128f, 550f), Color.White);
                cGameEngine.SpriteBatch.Draw(mChangeKeyTextCancel, new Vector2(384f, 650f), Color.White);
            }
        }
    }
}
