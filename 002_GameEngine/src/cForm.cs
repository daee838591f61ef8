/*
 * Represents one screen area, such as a menu or the gameplay view, with a background texture,
 * navigable buttons, text messages, an animation manager and at most one popup. cFormManager
 * drives it each frame through Update and the Draw passes. While a popup is set, Update gives
 * input to the popup instead of the form's buttons, and Draw2DAfter3D draws the popup over the
 * buttons. Activate and Deactivate bracket the time the form is current, and register or
 * unregister it for keyboard hooks when it implements iKeyboardHooks. Within a frame, Draw must
 * run before Draw2DAfter3D, because Draw stores the GameTime that the popup drawing reuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameEngine.Input;

namespace GameEngine
{
    // A Form is controls an area of the screen.
    // Generall on form = one menu or the gameplay area.
    public class cForm
    {
        public string Name { get; set; }
        /// <summary>
        /// Updated at the end of Update and drawn last in Draw2DAfter3D, so animations sit on top
        /// of everything else the form draws.
        /// </summary>
        public cAnimationManager2D AnimationManager = new cAnimationManager2D();

        /// <summary>
        /// List order is the navigation order: index 0 is the top, and up or down moves the
        /// selection by one index.
        /// </summary>
        protected List<cButton> mButtons = new List<cButton>();
        // -1 means no selection.
        protected int mSelectedButtonIndex = -1;
        public int ButtonSelectedIndex { get { return mSelectedButtonIndex; } }

        private List<cText> mText = new List<cText>();
        protected Texture2D mBackground;

        /// <summary>
        /// Records the unpaused game time at which the form was last activated.
        /// </summary>
        protected TimeSpan mActivateTime;

        public float PositionX { get { return mPosition.X; } set { mPosition.X = value; } }
        public float PositionY { get { return mPosition.Y; } set { mPosition.Y = value; } }
        protected Vector2 mPosition = Vector2.Zero;
        public Vector2 Position { get { return mPosition; } }

        /// <summary>
        /// The source rectangle within mBackground. It covers the whole texture for the name-only
        /// constructors and is the given Rect for the sprite-sheet constructors. It stays
        /// zero-sized when no background is loaded.
        /// </summary>
        protected Rectangle mRect;

        /// <summary>
        /// An empty name means button navigation plays no sound; SetButtonNavigateSound sets it.
        /// </summary>
        protected string mButtonNavigateCueName = "";

        /// <summary>
        /// Non-null means a popup is showing: it takes all Update input and is drawn over the
        /// buttons.
        /// </summary>
        public cPopUp mPopup;
        /// <summary>
        /// When false, up and down input is ignored and ButtonAdd leaves every button unselected.
        /// </summary>
        public bool NavigateButtons = true;

        /// <summary>
        /// An empty name skips loading and leaves mBackground null, so Draw skips the background.
        /// The background name also becomes the form name that cFormManager.FindFormByName matches.
        /// </summary>
        public cForm(string BackgroundName)
        {
            if (BackgroundName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(BackgroundName);
                mRect.X = 0;
                mRect.Y = 0;
                mRect.Width = mBackground.Width;
                mRect.Height = mBackground.Height;
            }

            Name = BackgroundName;
            // Initialize is virtual and is called from the constructor, so an override runs before
            // the subclass constructor body and sees only its field initializers.
            Initialize();
        }

        public cForm(string BackgroundName, string FormName)
        {
            if (BackgroundName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(BackgroundName);
                mRect.X = 0;
                mRect.Y = 0;
                mRect.Width = mBackground.Width;
                mRect.Height = mBackground.Height;
            }
            Name = FormName;
            Initialize();
        }

        /// <summary>
        /// Rect picks the part of the sprite sheet to draw, and it is stored even when no texture
        /// is loaded.
        /// </summary>
        public cForm(string SpriteSheetName, Rectangle Rect, string FormName)
        {
            if (SpriteSheetName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(SpriteSheetName);
            }
            mRect = Rect;
            Name = FormName;
            Initialize();
        }

        public cForm(Texture2D SpriteSheet, Rectangle Rect, string FormName)
        {
            mBackground = SpriteSheet;
            mRect = Rect;
            Name = FormName;
            Initialize();
        }

        #region Txet
        // Used to put some messages on the screen
        public int TextAdd(Vector2 Pos, string Text, cText.TEXT_TYPE TextType)
        {
            int ret = cText.GetNextID();
            mText.Add(new cText(ret, Pos, Text, TextType));
            return ret;
        }

        /// <summary>
        /// Unlike the typed overload, this one first moves every existing message up 30 pixels, so
        /// the new one appears below them. For example, adding three messages, each at Y 400,
        /// leaves them at 340, 370 and 400. The message type defaults to FadeOut.
        /// </summary>
        public int TextAdd(Vector2 Pos, string Text)
        {
            int ret = cText.GetNextID();
            for (int l = 0; l < mText.Count; l++)
                mText[l].mPos.Y -= 30;
            mText.Add(new cText(ret, Pos, Text));
            return ret;
        }

        /// <summary>
        /// The caller's id is not checked against existing messages, so duplicate ids can coexist.
        /// </summary>
        public void TextAdd(int id, Vector2 Pos, string Text, cText.TEXT_TYPE TextType)
        {
            mText.Add(new cText(id, Pos, Text, TextType));
        }

        public void TextAdd(int id, Vector2 Pos, string Text)
        {
            mText.Add(new cText(id, Pos, Text));
        }

        public void TextAdd(cText Text)
        {
            mText.Add(Text);
        }

        public void TextClear()
        {
            mText.Clear();
        }
        #endregion
        /// <summary>
        /// function to show popups on the form.
        /// IF nothing is selected then the form gets all the buttons input.
        /// If a popup is in view then the popup gets all input until it is
        /// hidden.
        /// </summary>
        #region Popups

        // Used to show popups over the current form.
        public void PopUpAdd(cPopUp PopUp)
        {
            // Replaces any popup already set, links the new one back to this form, and activates
            // it, which registers its keyboard hook if it has one.
            mPopup = PopUp;
            mPopup.ParentForm = this;
            mPopup.Activate();
        }

        public cPopUp PopUpAdd(string Background)
        {
            mPopup = new cPopUp(Background);
            mPopup.ParentForm = this;
            mPopup.Activate();
            return mPopup;
        }

        public cPopUp PopUpAdd(string Background, int ID)
        {
            mPopup = new cPopUp(Background);
            mPopup.ParentForm = this;
            mPopup.ID = ID;
            mPopup.Activate();
            return mPopup;
        }

        public int PopUpGetID()
        {
            // Returns 0 when no popup is set, so that case can't be told apart from a popup whose
            // ID is 0.
            int ret = 0;
            if (mPopup != null)
            {
                ret = mPopup.ID;
            }
            return ret;
        }

        public bool PopUpIsShowing
        {
            get
            {
                // True whenever a popup object is set, until PopUpRemove clears it.
                if (mPopup == null)
                    return false;
                return true;
            }
        }

        public cPopUp.POPUP_RESULT PopUpResult()
        {
            if (mPopup == null)
                return cPopUp.POPUP_RESULT.None;

            return mPopup.Result;
        }

        public void PopUpRemove()
        {
            // Deactivates the popup before dropping the reference, so its keyboard hook is
            // removed. With no popup set, this only leaves mPopup null.
            if (mPopup != null)
            {
                mPopup.Deactivate();
            }
            mPopup = null;
        }

        #endregion

        #region Activation
        public virtual void Activate()
        {
            mActivateTime = cGameEngine.CurrentGameTimeUnPaused;
            
            //Cast ourselves to see if we implement are an Keyboard Hooker
            iKeyboardHooks KeyHook = this as iKeyboardHooks;

            //If We are a Keyboard Hooker, then fire ourself into the input manger 
            //to make sure we are  the only ones who get text when we are active
            if (KeyHook != null)
                cGameEngine.InputManager.KeyboardHooksAdd(KeyHook);

        }

        public virtual void Deactivate()
        {
            //Cast ourselves to see if we implement are an Keyboard Hooker
            iKeyboardHooks KeyHook = this as iKeyboardHooks;

            //If We are a Keyboard Hooker, then remove ourself from the input manger
            if (KeyHook != null)
                cGameEngine.InputManager.KeyboardHooksRemove(KeyHook);
        }
        #endregion

        #region Initialize
        public virtual void Initialize()
        {

        }
        #endregion

        #region Buttons
        // The first button added will automaticly get selected.
        public void ButtonAdd(cButton Button)
        {
            // Index 0 is selected only when navigation is on and nothing is selected yet, so
            // buttons added later start unselected.
            Button.ParentForm = this;
            mButtons.Add(Button);
            if (NavigateButtons && mSelectedButtonIndex < 0)
            {
                mSelectedButtonIndex = 0;
                Button.Selected = true;
            }
        }

        public List<cButton> Buttons
        {
            get { return mButtons; }
        }

        public void ButtonsUnSelectAll()
        {
            foreach (cButton b in mButtons)
            {
                b.Selected = false;
            }
        }

        protected void SetButtonNavigateSound(string CueName)
        {
            mButtonNavigateCueName = CueName;
        }

        // Will decrement through buttons, stopping at the first one.
        protected void ButtonDecrement()
        {
            // At index 0 or -1 nothing changes and no sound plays. Otherwise all buttons are
            // cleared before the new one is selected, so exactly one stays selected.
            if (mSelectedButtonIndex > 0)
            {
                ButtonsUnSelectAll();
                mSelectedButtonIndex--;
                if (mButtonNavigateCueName.Length > 0)
                {
                    cGameEngine.AudioManager.PlayQuick(mButtonNavigateCueName);
                }
                Buttons[mSelectedButtonIndex].Selected = true;
            }
        }

        // Will increment buttons, stopping at the last one.
        protected void ButtonIncrement()
        {
            // With 3 buttons the index stops at 2. From -1 (no selection) it moves to 0 and
            // selects the first button. With no buttons the test fails and nothing happens.
            if (mSelectedButtonIndex < mButtons.Count() - 1)
            {
                ButtonsUnSelectAll();
                mSelectedButtonIndex++;
                if (mButtonNavigateCueName.Length > 0)
                {
                    cGameEngine.AudioManager.PlayQuick(mButtonNavigateCueName);
                }
                Buttons[mSelectedButtonIndex].Selected = true;
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Holds the GameTime from the last Draw call. Draw2DAfter3D has no GameTime parameter, but
        /// the popup's Draw needs one. It is null until Draw has run once.
        /// </summary>
        GameTime mHackForPopUp;
        public virtual void Draw(GameTime gameTime)
        {
            mHackForPopUp = gameTime;
            if (mBackground != null)
            {
                // Draws only the mRect part of the texture, at the form's position.
                cGameEngine.SpriteBatch.Draw(mBackground, mPosition, mRect, Color.White);
            }
        }

        public virtual void DrawLayers(ref Matrix Transform)
        {
        }

        // 3D stuff should always get drawn first...
        public virtual void Draw3DFirst() { }

        public virtual void Draw3D()
        {
            if (mPopup != null)
            {
                mPopup.Draw3D();
            }
        }

        public virtual void Draw2DAfter3D()
        {
            // The draw order sets the layering: buttons first, then the popup over them, then the
            // text messages, then the animations on top.
            foreach (cButton b in mButtons)
                b.Draw();
            
            if (mPopup != null)
            {
                mPopup.Draw(mHackForPopUp);
                mPopup.Draw2DAfter3D();
            }
            
            foreach (cText t in mText)
                t.Draw();
            AnimationManager.Draw();
        }

        public virtual void DrawParticles()
        {
        }
        #endregion

        #region Update
        public virtual void Update(GameTime gameTime)
        {
            // Check navigation on buttons
            if (mPopup == null)
            {
                // Navigation and button updates pause while a popup is set, so only the popup
                // reacts to input.
                if (NavigateButtons)
                {
                    if (cGameEngine.InputManager.MenuJustPressedUp)
                    {
                        ButtonDecrement();
                    }
                    if (cGameEngine.InputManager.MenuJustPressedDown)
                    {
                        ButtonIncrement();
                    }
                }

                // Buttons update after navigation, so each one sees any selection change made this
                // frame.
                foreach (cButton b in mButtons)
                {
                    b.Update();
                }
            }
            else   // Otherwise popups get the input
            {
                mPopup.Update(gameTime);
            }

            // Play any screen text we might want to play...;
            int deleteid = -1;
            // Every message is updated, but only the last one flagged for deletion is removed, and
            // only after the loop so the list isn't changed while it is walked. Other flagged
            // messages are removed on later frames.
            for (int i = 0; i < mText.Count; i++)
            {
                cText t = mText[i];
                t.Update();
                if (t.DeleteMe)
                    deleteid = i;
            }

            if (deleteid > -1)
                mText.RemoveAt(deleteid);

            AnimationManager.Update(new Vector2());
        }
        #endregion
    }
}
