/*
 * Makes a cButton fire its callbacks on Click or when its mapped gamepad input is just pressed,
 * and flash its selected image for a few frames afterwards. mShowHighlight is a per-frame
 * countdown: activation sets it to 5, each Update lowers it by one, and Draw shows the selected
 * image while it is above zero or the button is selected. With mPlayerIndex at -1, Update reads
 * the input manager's menu-level flags; otherwise it reads that controller's per-player arrays.
 * When it fires, Update clears the shared just-pressed flags, so buttons updated later in the same
 * frame do not react to the same press.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cButton_FlashWhenPressed : cButton
    {
        #region Instance Varaibles
        #region ShowHighlight
        /// <summary>
        /// Frames left to show the highlight. If Update sets it to 5, that frame and the next four
        /// draw highlighted (5, 4, 3, 2, 1), and the fifth following Update brings it to 0.
        /// </summary>
        private int mShowHighlight;
        #endregion

        #region PlayerIndex
        /// <summary>
        /// -1 means menu-level input from any controller; any other value is used directly as an
        /// index into the per-player input arrays.
        /// </summary>
        private int mPlayerIndex = -1;
        #endregion

        #region GamePadButton
        /// <summary>
        /// Only a press of this input activates the button during Update.
        /// </summary>
        private cInputManager.BUTTON mGamePadButton = cInputManager.BUTTON.A;

        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// _None matches none of Update's comparisons, so a button built this way can only be
        /// activated through Click.
        /// </summary>
        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Rectangle ButtonRectangle, Rectangle SelectedRectangle)
            : base(X, Y, ButtonTexture, ButtonRectangle, SelectedRectangle)
        {
            mPlayerIndex = -1;
            mGamePadButton = cInputManager.BUTTON._None;
        }

        /// <summary>
        /// ControllerIndex must be a valid index into the input manager's per-player arrays, or
        /// Update will fail.
        /// </summary>
        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Rectangle ButtonRectangle, Rectangle SelectedRectangle, cInputManager.BUTTON GamePadButton, int ControllerIndex)
            : base(X, Y, ButtonTexture, ButtonRectangle, SelectedRectangle)
        {
            mPlayerIndex = ControllerIndex;
            mGamePadButton = GamePadButton;
        }

        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Rectangle ButtonRectangle, Rectangle SelectedRectangle, cInputManager.BUTTON GamePadButton)
            : base(X, Y, ButtonTexture, ButtonRectangle, SelectedRectangle)
        {
            mPlayerIndex = -1;
            mGamePadButton = GamePadButton;
        }

        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Rectangle ButtonRectangle, Rectangle SelectedRectangle, cInputManager.BUTTON GamePadButton, PlayerIndex PIndex)
            : base(X, Y, ButtonTexture, ButtonRectangle, SelectedRectangle)
        {
            mPlayerIndex = (int)PIndex;
            mGamePadButton = GamePadButton;
        }

        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Texture2D ButtonTextureSelected, cInputManager.BUTTON GamePadButton, PlayerIndex PIndex)
            : base(X, Y, ButtonTexture, ButtonTextureSelected)
        {
            mPlayerIndex = (int)PIndex;
            mGamePadButton = GamePadButton;
        }

        /// <summary>
        /// The player index stays at the field default of -1, so the button responds to menu input
        /// from any controller.
        /// </summary>
        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Texture2D ButtonTextureSelected, cInputManager.BUTTON GamePadButton)
            : base(X, Y, ButtonTexture, ButtonTextureSelected)
        {
            mGamePadButton = GamePadButton;
        }

        /// <summary>
        /// Keeps both field defaults: player index -1 and button A, so it reacts to the menu A
        /// press.
        /// </summary>
        public cButton_FlashWhenPressed(int X, int Y, Texture2D ButtonTexture, Texture2D ButtonTextureSelected)
            : base(X, Y, ButtonTexture, ButtonTextureSelected)
        {
        }
        #endregion

        #region Properties

        public int PlayerIndex
        {
            get { return mPlayerIndex; }
            set { mPlayerIndex = value; }
        }

        public cInputManager.BUTTON GamePadButton
        {
            get { return mGamePadButton; }
            set { mGamePadButton = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Runs only while enabled and visible. Unlike a gamepad activation, it reports
        /// PlayerIndex.One, plays no sound and clears no input flags.
        /// </summary>
        public override void Click()
        {
            if (this.mEnabled == true && mVisible == true)
            {
                if (this.mButtonProc != null)
                {
                    this.mButtonProc(this);
                }
                if (this.mButtonProcDetailed != null)
                {
                    mButtonProcDetailed(Microsoft.Xna.Framework.PlayerIndex.One, mGamePadButton, this);
                }
                mShowHighlight = 5;
            }
        }


        public override void Update()
        {
            // Counts the highlight down by one frame and stops at zero.
            mShowHighlight--;
            if (mShowHighlight < 0)
            {
                mShowHighlight = 0;
            }

            if (mPlayerIndex == -1)
            {
                // Each clause pairs one menu flag with one mapped button (&& binds tighter than
                // ||), so only the input this button is mapped to can match.
                if (cGameEngine.InputManager.MenuJustPressedA == true && mGamePadButton == cInputManager.BUTTON.A ||
                    cGameEngine.InputManager.MenuJustPressedLeft == true && mGamePadButton == cInputManager.BUTTON.MoveLeft ||
                    cGameEngine.InputManager.MenuJustPressedRight == true && mGamePadButton == cInputManager.BUTTON.MoveRight ||
                    cGameEngine.InputManager.MenuJustPressedUp == true && mGamePadButton == cInputManager.BUTTON.MoveUp ||
                    cGameEngine.InputManager.MenuJustPressedDown == true && mGamePadButton == cInputManager.BUTTON.MoveDown ||
                    cGameEngine.InputManager.MenuJustPressedB == true && mGamePadButton == cInputManager.BUTTON.B ||
                    cGameEngine.InputManager.MenuJustPressedX == true && mGamePadButton == cInputManager.BUTTON.X ||
                    cGameEngine.InputManager.MenuJustPressedY == true && mGamePadButton == cInputManager.BUTTON.Y ||
                    cGameEngine.InputManager.MenuJustPressedShoulderLeft == true && mGamePadButton == cInputManager.BUTTON.ShoulderLeft ||
                    cGameEngine.InputManager.MenuJustPressedShoulderRight == true && mGamePadButton == cInputManager.BUTTON.ShoulderRight ||
                    cGameEngine.InputManager.MenuJustPressedStart == true && mGamePadButton == cInputManager.BUTTON.Start
                    )
                {
                    if (this.mEnabled == true && mVisible == true)
                    {
                        // Only the face, shoulder and Start menu flags are cleared; the
                        // directional menu flags stay set for other buttons.
                        cGameEngine.InputManager.MenuJustPressedA = false;
                        cGameEngine.InputManager.MenuJustPressedB = false;
                        cGameEngine.InputManager.MenuJustPressedX = false;
                        cGameEngine.InputManager.MenuJustPressedY = false;
                        cGameEngine.InputManager.MenuJustPressedStart = false;
                        cGameEngine.InputManager.MenuJustPressedShoulderLeft = false;
                        cGameEngine.InputManager.MenuJustPressedShoulderRight = false;

                        cGameEngine.AudioManager.PlayQuick(mButtonSelectedCueName);
                        if (this.mButtonProc != null)
                        {
                            this.mButtonProc(this);
                        }
                        if (this.mButtonProcDetailed != null)
                        {
                            // Reports the controller that made the menu press, not a fixed player.
                            mButtonProcDetailed(cGameEngine.InputManager.MenuPlayerIndexThatPressedButton, mGamePadButton, this);
                        }
                    }

                    // Set even when the button is disabled or hidden; Draw ignores the highlight
                    // unless the button is enabled.
                    mShowHighlight = 5;
                }
            }
            else
            {
                // Per-controller check, where each direction matches either the D-pad or the left
                // thumbstick.
                if (cGameEngine.InputManager.ButtonJustPressedA[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.A ||
                    (cGameEngine.InputManager.DPadJustPressedLeft[mPlayerIndex] == true || cGameEngine.InputManager.ThumbstickLeftJustPressedLeft[mPlayerIndex] == true) && mGamePadButton == cInputManager.BUTTON.MoveLeft ||
                    (cGameEngine.InputManager.DPadJustPressedRight[mPlayerIndex] == true || cGameEngine.InputManager.ThumbstickLeftJustPressedRight[mPlayerIndex] == true) && mGamePadButton == cInputManager.BUTTON.MoveRight ||
                    (cGameEngine.InputManager.DPadJustPressedUp[mPlayerIndex] == true || cGameEngine.InputManager.ThumbstickLeftJustPressedUp[mPlayerIndex] == true) && mGamePadButton == cInputManager.BUTTON.MoveUp ||
                    (cGameEngine.InputManager.DPadJustPressedDown[mPlayerIndex] == true || cGameEngine.InputManager.ThumbstickLeftJustPressedDown[mPlayerIndex] == true) && mGamePadButton == cInputManager.BUTTON.MoveDown ||
                    cGameEngine.InputManager.ButtonJustPressedB[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.B ||
                    cGameEngine.InputManager.ButtonJustPressedX[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.X ||
                    cGameEngine.InputManager.ButtonJustPressedY[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.Y ||
                    cGameEngine.InputManager.ButtonJustPressedShoulderLeft[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.ShoulderLeft ||
                    cGameEngine.InputManager.ButtonJustPressedShoulderRight[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.ShoulderRight ||
                    cGameEngine.InputManager.ButtonJustPressedStart[mPlayerIndex] == true && mGamePadButton == cInputManager.BUTTON.Start
                    )
                {
                    if (this.mEnabled == true && mVisible == true)
                    {
                        // Clears all of this controller's flags, directional ones included, so one
                        // press activates only one button per frame.
                        cGameEngine.InputManager.ButtonJustPressedA[mPlayerIndex] = false;
                        cGameEngine.InputManager.ButtonJustPressedB[mPlayerIndex] = false;
                        cGameEngine.InputManager.ButtonJustPressedX[mPlayerIndex] = false;
                        cGameEngine.InputManager.ButtonJustPressedY[mPlayerIndex] = false;

                        cGameEngine.InputManager.ButtonJustPressedStart[mPlayerIndex] = false;
                        cGameEngine.InputManager.ButtonJustPressedShoulderLeft[mPlayerIndex] = false;
                        cGameEngine.InputManager.ButtonJustPressedShoulderRight[mPlayerIndex] = false;

                        cGameEngine.InputManager.DPadJustPressedLeft[mPlayerIndex] = false;
                        cGameEngine.InputManager.DPadJustPressedRight[mPlayerIndex] = false;
                        cGameEngine.InputManager.DPadJustPressedUp[mPlayerIndex] = false;
                        cGameEngine.InputManager.DPadJustPressedDown[mPlayerIndex] = false;

                        cGameEngine.InputManager.ThumbstickLeftJustPressedLeft[mPlayerIndex] = false;
                        cGameEngine.InputManager.ThumbstickLeftJustPressedRight[mPlayerIndex] = false;
                        cGameEngine.InputManager.ThumbstickLeftJustPressedUp[mPlayerIndex] = false;
                        cGameEngine.InputManager.ThumbstickLeftJustPressedDown[mPlayerIndex] = false;

                        cGameEngine.AudioManager.PlayQuick(mButtonSelectedCueName);
                        if (this.mButtonProc != null)
                        {
                            this.mButtonProc(this);
                        }
                        if (this.mButtonProcDetailed != null)
                        {
                            // The stored index is cast back to PlayerIndex, which assumes it is in
                            // the enum's range.
                            mButtonProcDetailed((Microsoft.Xna.Framework.PlayerIndex)this.mPlayerIndex, mGamePadButton, this);
                        }
                    }

                    mShowHighlight = 5;
                }
            }

            // Resets the position to its original value each frame, undoing any offset applied to
            // mPos since the last Update.
            mPos = mPosOrig;
        }


        /// <summary>
        /// In sprite-sheet mode, source rectangles pick the normal or selected region of one
        /// texture; otherwise two textures are used. In both modes the unselected image comes from
        /// mButton_Graphic_SpriteSheet.
        /// </summary>
        public override void Draw()
        {
            if (mVisible == true)
            {
                if (mButtonMode == Button_Mode.SpriteSheet)
                {
                    if ((mShowHighlight > 0 || mSelected == true) && mEnabled == true)
                    {
                        cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mRectSelected, mColorTintSelected);

                    }
                    else
                    {
                        cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mRect, mColorTintUnSelected);
                    }
                }
                else
                {
                    if ((mShowHighlight > 0 || mSelected == true) && mEnabled == true)
                    {
                        cGameEngine.SpriteBatch.Draw(mButton_Graphic_Selected, mPos, mColorTintSelected);

                    }
                    else
                    {
                        cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mColorTintUnSelected);
                    }
                }
            }
        }
        #endregion
    }

}
