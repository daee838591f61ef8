/*
 * A software mouse cursor with click and double-click detection, hover tracking and tooltips. Each
 * update reads the hardware mouse, adds its offset from a fixed centre point to a virtual position
 * clamped to the screen, then moves the real cursor back to the centre. That way the movement is
 * measured as a delta each frame. Press edges come from comparing against the previous state.
 * While awake, the cursor hit-tests the topmost form's buttons, selecting and clicking them. Draw
 * then renders the cursor and, after a hover delay, the hovered button's tooltip.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameEngine
{
	public class cMouse
	{
        /// <summary>
        /// The virtual cursor position in screen coordinates, kept within 0 to SCREEN_W and 0 to
        /// SCREEN_H.
        /// </summary>
        public static Vector2 MousePosition = Vector2.Zero;
        public static MouseState MS;
        static MouseState PreviousMouseState;
        /// <summary>
        /// Unpaused game time of the last fresh left press, used to measure the gap to the next
        /// one.
        /// </summary>
        public static TimeSpan ButtonLeftDownTime = TimeSpan.Zero;
        public static TimeSpan DoubleClickSpeed = TimeSpan.FromMilliseconds(300);
        public static TimeSpan ToolTipDelay = TimeSpan.FromMilliseconds(1000);
        public static Vector2 ToolTipOffset = new Vector2(0, 50);

        /// <summary>
        /// The anchor the hardware cursor is returned to every update; deltas are measured from it.
        /// </summary>
        static Vector2 CenterScreen;

        Vector2 LeftMouseButtonDownPos = Vector2.Zero;
       Vector2 LeftMouseButtonDragAmount = Vector2.Zero;

        //Mouse
        public static bool ButtonLeftJustDoubleClicked = false;
        public static bool ButtonLeftJustClicked = false;
		public static bool ButtonMiddleJustClicked = false;
		public static bool ButtonRightJustClicked = false;

        //Cursor Options
        public static bool CursorVisible = true;//Should the mouse cursor be rendered?
        public static Texture2D CursorTexture = null;//The Texture to Draw
        public static Vector2 CursorTextureHotSpot = Vector2.Zero;//Where is the Hot spot to use 

        /// <summary>
        /// Starts true and becomes false on any movement of one pixel or more, or on any button
        /// press. While true, no hover test runs and no cursor is drawn.
        /// </summary>
        public static bool Sleeping = true;//Keeping Mouse Disabled at certain times

        /// <summary>
        /// Places both the virtual cursor and the anchor at (640, 360) and moves the hardware
        /// cursor there. It also seeds the previous state so the first update sees no spurious
        /// press.
        /// </summary>
        static public void Initialize()
        {
            MousePosition.X = 640;
            MousePosition.Y = 360;

            CenterScreen = MousePosition;

            Mouse.SetPosition((int)CenterScreen.X, (int)CenterScreen.Y);
            MS = Mouse.GetState();
            PreviousMouseState = MS;
        }

        public static bool Enabled = true;
		static public void Update()
		{
			//Turn Mouse off for the game
			ButtonLeftJustDoubleClicked = false;
            // Mouse input is processed only when it is enabled, the game window is active and
            // player controls are on.
            if (Enabled && cGameEngine.mGame.IsActive && cGameEngine.InputManager.PlayerControlsEnabled)
			{
				MS = Mouse.GetState();

                Vector2 MouseDist = new Vector2(MS.X - CenterScreen.X, MS.Y - CenterScreen.Y);
                if (MouseDist.Length() >= 1)
                {
                    Sleeping = false;
                }

                // For example, with the anchor at 640 and the hardware X read as 652, the virtual
                // X moves right by 12 before clamping.
                MousePosition.X += (MS.X - CenterScreen.X);
                MousePosition.Y += (MS.Y - CenterScreen.Y);
                MousePosition.X = MathHelper.Clamp(MousePosition.X, 0, cGameEngine.SCREEN_W);
                MousePosition.Y = MathHelper.Clamp(MousePosition.Y, 0, cGameEngine.SCREEN_H);

                // The wheel value is cumulative, so the per-frame change is the difference from
                // the previous reading, or 0 when unchanged.
                if (MS.ScrollWheelValue != PreviousMouseState.ScrollWheelValue)
                {
                    ScrollWheelChangeAmount = MS.ScrollWheelValue - PreviousMouseState.ScrollWheelValue;
                }
                else
                {
                    ScrollWheelChangeAmount = 0;
                }

                //Left Button
				if (MS.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
				{
                    TimeSpan TimeDiff = cGameEngine.CurrentGameTimeUnPaused - ButtonLeftDownTime;
                    // Two fresh presses under 300 ms apart count as a double click. For example,
                    // presses at 1.00 s and 1.25 s give a 250 ms gap, which sets the flag. Both
                    // times are taken from unpaused game time.
                    if (TimeDiff<DoubleClickSpeed)
                    {
                        ButtonLeftJustDoubleClicked = true;
                    }
                    ButtonLeftDownTime = cGameEngine.CurrentGameTimeUnPaused;

					ButtonLeftJustClicked = true;
                    Sleeping = false;
				}
				else 
                { 
                    
                    ButtonLeftJustClicked = false;
				}
				//Middle Button
				if (MS.MiddleButton == ButtonState.Pressed && PreviousMouseState.MiddleButton == ButtonState.Released)
				{
					ButtonMiddleJustClicked = true;
                    Sleeping = false;
				}
				else 
                { 
                    ButtonMiddleJustClicked = false; 
				}
				//Right Button
				if (MS.RightButton == ButtonState.Pressed && PreviousMouseState.RightButton == ButtonState.Released)
				{
                    ButtonRightJustClicked = true;
                    Sleeping = false;
                }
				else 
                { 

                    ButtonRightJustClicked = false; 
                }

				//Find what button the mouse is currently over, needed for the tool tips
                if (Sleeping == false)
                {
                    bool ButtonFound = false;
                    cButton SaveButtonPrevOver = ButtonHoverOver;
                    cForm Frm = cGameEngine.FormManager.CurrentForm;
                    // Follow the popup chain to the topmost form, so only its buttons receive
                    // hover and clicks.
                    while (Frm.PopUpIsShowing) { Frm = Frm.mPopup; }
                    // Every button is unselected first, so while the mouse is awake, selection
                    // reflects only what is under the cursor.
                    Frm.ButtonsUnSelectAll();
                    
                    foreach (cButton Button in Frm.Buttons)
                    {
                        if(Button.Enabled && Button.Visible)
                        {
                            Rectangle ClickableArea = Button.ClickableRegion;
                            // The hit test is half-open: the left and top edges are inside and the
                            // right and bottom edges are outside. The loop does not stop at a
                            // match, so every overlapping button is selected and clicked, and the
                            // last one in list order becomes the hover target.
                            if (MousePosition.X >= ClickableArea.X && MousePosition.X < ClickableArea.Right && MousePosition.Y >= ClickableArea.Top && MousePosition.Y < ClickableArea.Bottom)
                            {
                                ButtonFound = true;
                                ButtonHoverOver = Button;
                                Button.Selected = true;
                                if (ButtonLeftJustClicked)
                                {
                                    Button.Click();
                                }
                            }
                        }
                    }
                    if (ButtonFound)
                    {
                        // The hover timer restarts only when the hovered button changes, so
                        // staying on one button lets the tooltip delay elapse.
                        if (SaveButtonPrevOver != ButtonHoverOver)
                        {
                            ButtonHoverOverTime = cGameEngine.CurrentGameTime.TotalGameTime;
                        }
                    }
                    else
                    {
                        ButtonHoverOverTime = TimeSpan.Zero;
                        ButtonHoverOver = null;
                    }
                }
                else
                {
                    ButtonHoverOverTime = TimeSpan.Zero;
                    ButtonHoverOver = null;

                }
                // The state must be saved before recentring, so the next update's edges and wheel
                // delta compare against this frame.
                PreviousMouseState = MS;
                Mouse.SetPosition((int)CenterScreen.X, (int)CenterScreen.Y);
			}
			else
			{
                // While inactive, the previous state is rebuilt with every button released and the
                // current wheel value. On resumption, the wheel therefore shows no jump, and a
                // button already held counts as a fresh press.
                MS = new MouseState();
                PreviousMouseState = new MouseState(0, 0, Mouse.GetState().ScrollWheelValue, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
                // The hardware cursor is only pulled to the centre when the mouse is enabled and
                // the window is active, so an inactive window does not grab it.
                if (Enabled && cGameEngine.mGame.IsActive)
                {
                    Mouse.SetPosition((int)CenterScreen.X, (int)CenterScreen.Y);
                }
			}
		}


        static cButton ButtonHoverOver = null;
        static TimeSpan ButtonHoverOverTime = TimeSpan.Zero;

		public static int ScrollWheelChangeAmount = 0;
        public static void Draw()
        {
            if(Enabled && CursorVisible && CursorTexture != null && Sleeping==false && cGameEngine.InputManager.PlayerControlsEnabled)
            {
                // Subtracting the hot spot puts that pixel of the texture exactly at the virtual
                // position.
                cGameEngine.SpriteBatch.Draw(CursorTexture, MousePosition-CursorTextureHotSpot, Color.White);
                if (ButtonHoverOver != null && ButtonHoverOver.ToolTip != null)
                {
                    // The tooltip appears once the same button has been hovered for at least
                    // ToolTipDelay, drawn ToolTipOffset below the cursor.
                    if ((cGameEngine.CurrentGameTime.TotalGameTime - ButtonHoverOverTime).TotalMilliseconds >= ToolTipDelay.TotalMilliseconds)
                    {
                        cGameEngine.SpriteBatch.Draw(ButtonHoverOver.ToolTip, MousePosition + ToolTipOffset, Color.White);
                    }
                }
            }
            
        }	
	}
}
