/*
 * Turns keyboard and four game pad readings into per-frame input flags that other game code reads
 * after each call to Update. Update first clears every menu and per-pad flag. HandleKeyboard then
 * compares the new keyboard state with the previous one and notifies registered iKeyboardHooks
 * through ProcessKey. Next, Update reads each pad and sets a just-pressed flag only on the frame a
 * button, trigger or stick first crosses its threshold, judged against the state stored from that
 * pad's last read. Menu flags merge all pads, and when PlayerControlsEnabled is false the readings
 * are blanked except for one chosen key and the A or X button. Each pad also owns a
 * cVibrateController whose rumble countdown Update advances.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using GameEngine;
using GameEngine.Input;

namespace GameEngine
{
    /// <summary>
    /// The instance is reached through cGameEngine.InputManager, as cVibrateController does. Every
    /// flag it exposes holds for one frame, from one Update to the next.
    /// </summary>
    public class cInputManager
    {
        /// <summary>
        /// Holds one pad's rumble. StartVibration sets the motors and stores a duration, and Update
        /// counts that duration down by each frame's elapsed game time, turning the motors off once
        /// it goes below zero.
        /// </summary>
        class cVibrateController
        {
            /// <summary>
            /// mHowLong is the remaining rumble time and shrinks every Update. mStartTime is taken
            /// from the unpaused clock when a rumble starts.
            /// </summary>
            TimeSpan mStartTime, mHowLong;
            PlayerIndex mPlayerIndex;
            /// <summary>
            /// Motor speeds of the running rumble. While either is above zero, Update keeps
            /// counting down.
            /// </summary>
            float mHighFreq, mLowFreq;
            bool mDone = false;

            /// <summary>
            /// Does nothing when the manager's Vibration setting is Off, so an earlier rumble keeps
            /// its speeds and remaining time. Otherwise a new call replaces any running rumble on
            /// this pad with the new speeds and duration.
            /// </summary>
            public void StartVibration(PlayerIndex PIndex, TimeSpan HowLong, float LowFreq, float HighFreq)
            {
                if (cGameEngine.InputManager.Vibration == GAME_VIBRATION.On)
                {
                    mStartTime = cGameEngine.CurrentGameTimeUnPaused;
                    mPlayerIndex = PIndex;
                    mHowLong = HowLong;
                    mHighFreq = HighFreq;
                    mLowFreq = LowFreq;

                    // LowFreq goes to the left motor and HighFreq to the right, the argument order
                    // GamePad.SetVibration takes.
                    GamePad.SetVibration(mPlayerIndex, mLowFreq, mHighFreq);
                }
            }

            public bool Done
            {
                get { return mDone; }
            }

            public void Update()
            {
                // The countdown only runs while a motor speed is above zero. A call with both
                // speeds zero sets the motors to zero at start and never counts down.
                if (mHighFreq > 0 || mLowFreq > 0)
                {
                    // With 500 ms and steady 16 ms frames the value goes 484, 468 and so on, and
                    // first drops below zero, at -12, on the 32nd Update, which stops the motors.
                    // A value landing exactly on zero keeps the rumble for one more frame, because
                    // the test is strictly less than zero.
                    mHowLong -= cGameEngine.CurrentGameTime.ElapsedGameTime;
                    if (mHowLong.TotalMilliseconds < 0)
                    {
                        mHighFreq = 0;
                        mLowFreq = 0;
                        mHowLong = TimeSpan.Zero;
                        GamePad.SetVibration(mPlayerIndex, 0, 0);
                    }
                }
            }

        }

        /// <summary>
        /// KBS is this frame's keyboard state and PreviousKeyboardState the one before. ProcessKey
        /// compares the two to find key transitions.
        /// </summary>
        public KeyboardState KBS, PreviousKeyboardState;

        /// <summary>
        /// Each menu flag is true if any pad, or pad direction, produced that just-press during
        /// this Update. Update clears them all at its start.
        /// </summary>
        public bool MenuJustPressedUp, MenuJustPressedDown, MenuJustPressedLeft, MenuJustPressedRight,
            MenuJustPressedStart, MenuJustPressedBack, MenuJustPressedA, MenuJustPressedB, MenuJustPressedX, MenuJustPressedY,
            MenuJustPressedBigButton, MenuJustPressedShoulderRight, MenuJustPressedShoulderLeft;
        /// <summary>
        /// Sum of the right stick of every connected pad, clamped to -1..1 at the end of Update.
        /// </summary>
        public float MenuRightThumbstickX, MenuRightThumbstickY;
        /// <summary>
        /// Set only by A, B, X and Y just-presses, not by Start, Back, the shoulders, the big
        /// button or directions.
        /// </summary>
        public bool MenuAnyButtonPressed;
        /// <summary>
        /// Pad of the latest just-press found in this Update. Pads are scanned from index 0 to 3,
        /// so the highest-numbered pad that pressed anything wins, and the value falls back to
        /// PlayerIndex.One when nothing was pressed.
        /// </summary>
        public PlayerIndex MenuPlayerIndexThatPressedButton;

        /// <summary>
        /// When false, Update skips HandleKeyboard and blanks GPS and KBS, letting through only
        /// KeyException and ButtonException.
        /// </summary>
        public bool PlayerControlsEnabled = true;

        /// <summary>
        /// Per-pad just-pressed flags, indexed by (int)PlayerIndex from 0 to 3. Each is true only
        /// on the frame of the change from released to pressed, and Update clears it at its start.
        /// </summary>
        public bool[] ButtonJustPressedStart = new bool[4], 
            ButtonJustPressedBack = new bool[4],
            ButtonJustPressedBigButton = new bool[4],
            ButtonJustPressedA = new bool[4],
            ButtonJustPressedB = new bool[4],
            ButtonJustPressedX = new bool[4],
            ButtonJustPressedY = new bool[4],
            DPadJustPressedUp = new bool[4],
            DPadJustPressedDown = new bool[4],
            DPadJustPressedLeft = new bool[4],
            DPadJustPressedRight = new bool[4],

            ThumbstickLeftJustPressedUp = new bool[4],
            ThumbstickLeftJustPressedDown = new bool[4],
            ThumbstickLeftJustPressedRight = new bool[4],
            ThumbstickLeftJustPressedLeft = new bool[4],

            ButtonJustPressedShoulderLeft = new bool[4],
            ButtonJustPressedShoulderRight = new bool[4];

        /// <summary>
        /// Raw trigger values. They read zero for a disconnected pad or while controls are
        /// disabled.
        /// </summary>
        public float[] LeftTrigger = new float[4];
        public float[] RightTrigger = new float[4];

        /// <summary>
        /// True on the frame a trigger reaches 0.5 after being below it. For example 0.3 then 0.6
        /// sets it, while 0.6 then 0.9 does not.
        /// </summary>
        public bool[] LeftTriggerJustPressed = new bool[4];
        public bool[] RightTriggerJustPressed = new bool[4];

        /// <summary>
        /// The Vector2 arrays and the separate X and Y arrays hold the same stick readings, taken
        /// with the independent-axes dead zone.
        /// </summary>
        public Vector2[] LeftThumbstick = new Vector2[4];
        public Vector2[] RightThumbstick = new Vector2[4];

        public float[] LeftThumbstickX = new float[4];
        public float[] LeftThumbstickY = new float[4];
        public float[] RightThumbstickX = new float[4];
        public float[] RightThumbstickY = new float[4];

        /// <summary>
        /// While controls are disabled, Update acts only on A and X. Every other value, MoveLeft
        /// and the like included, changes nothing there.
        /// </summary>
        public enum BUTTON { _None, A, B, X, Y, Start, ShoulderLeft, ShoulderRight, MoveLeft,
            MoveRight, MoveUp, MoveDown };
        BUTTON mButtonException;
        /// <summary>
        /// Keys.None turns the key exception off.
        /// </summary>
        Keys mKeyException;

        public BUTTON ButtonException {
            get { return mButtonException; }
            set { mButtonException = value; }
        }
        public Keys KeyException
        {
            get { return mKeyException; }
            set { mKeyException = value; }
        }

        /// <summary>
        /// Per-pad state from the last read, the baseline for every just-pressed test. It is
        /// written only when a connected pad is read or in the A/X exception path, so after a
        /// disconnect or a disabled period the next comparison uses the last state stored.
        /// </summary>
        GamePadState[] mPreviousGamePadState = new GamePadState[4];
        /// <summary>
        /// Current pad states, indexed 0 to 3. While controls are disabled they hold the empty
        /// state instead of real readings.
        /// </summary>
        public GamePadState[] GPS = new GamePadState[4];

        /// <summary>
        /// Default states put in place of the real readings while controls are disabled. Nothing in
        /// them is pressed.
        /// </summary>
        GamePadState GamePadEmpty = new GamePadState();
        KeyboardState KeyboardEmpty = new KeyboardState();

        /// <summary>
        /// Receivers of keyboard events from ProcessKey, called in the order they were added.
        /// Adding the same hook twice makes it receive each event twice, and Remove takes out only
        /// the first match.
        /// </summary>
        List<iKeyboardHooks> mKeyboardHooks = new List<iKeyboardHooks>();

        public void KeyboardHooksAdd(iKeyboardHooks KeyboardHooks)
        {
            mKeyboardHooks.Add(KeyboardHooks);
        }

        public void KeyboardHooksRemove(iKeyboardHooks KeyboardHooks)
        {
            mKeyboardHooks.Remove(KeyboardHooks);
        }

        public enum GAME_VIBRATION { Off, On };
        /// <summary>
        /// Off blocks new rumbles in cVibrateController.StartVibration. A rumble already running
        /// still counts down and stops.
        /// </summary>
        public GAME_VIBRATION Vibration = GAME_VIBRATION.On;

        /// <summary>
        /// When true, any pad just-press in the enabled path sets cMouse.Sleeping. The keyboard and
        /// the disabled-path exceptions never do.
        /// </summary>
        public bool MouseAutoSleep = false;

        /// <summary>
        /// Recounted in each Update, but only in the enabled path, so it reads 0 while
        /// PlayerControlsEnabled is false. NumberOfConnectedControllers asks the pads directly
        /// instead.
        /// </summary>
        public int ControllerCountConnected = 0;
        /// <summary>
        /// One controller per pad, so rumbles on different pads run and stop independently.
        /// </summary>
        private cVibrateController[] mVibration = new cVibrateController[4];

        public cInputManager()
        {
            mVibration[0] = new cVibrateController();
            mVibration[1] = new cVibrateController();
            mVibration[2] = new cVibrateController();
            mVibration[3] = new cVibrateController();
        }

        public void StartVibration(PlayerIndex PIndex, TimeSpan HowLong, float LowFreq, float HighFreq)
        {
            // PlayerIndex.One to Four cast to 0 to 3. Any other value is ignored rather than
            // indexing past the array.
            if ((int)(PIndex) <= 3 && (int)(PIndex) >= 0)
            {
                mVibration[(int)PIndex].StartVibration(PIndex, HowLong, LowFreq, HighFreq);
            }
        }

        /// <summary>
        /// Queries each pad fresh, whether or not Update has run and whatever PlayerControlsEnabled
        /// is.
        /// </summary>
        public int NumberOfConnectedControllers()
        {
            int Count = 0;
            for (int i = 0; i < 4; i++)
                if (GamePad.GetState((PlayerIndex)i).IsConnected)
                    Count++;
            return Count;
        }

        public void Update()
        {
            // Menu flags are cleared first, so a press counted in one Update stays visible only
            // until the next.
            MenuJustPressedUp = false;
            MenuJustPressedDown = false;
            MenuJustPressedLeft = false;
            MenuJustPressedRight = false;
            MenuJustPressedA = false;
            MenuJustPressedB = false;
            MenuJustPressedX = false;
            MenuJustPressedY = false;
            MenuAnyButtonPressed = false;
            MenuPlayerIndexThatPressedButton = PlayerIndex.One;
            MenuJustPressedShoulderLeft = false;
            MenuJustPressedShoulderRight = false;
            MenuJustPressedStart = false;
            MenuJustPressedBack = false;
            MenuJustPressedBigButton = false;
            MenuRightThumbstickX = 0;
            MenuRightThumbstickY = 0;

            // The keyboard is handled before the pads, so hooks fire before this frame's pad flags
            // are set.
            if (PlayerControlsEnabled)
                HandleKeyboard();

            ControllerCountConnected = 0;

            for (int i = 0; i < 4; i++)
            {

                DPadJustPressedUp[i] = false;
                DPadJustPressedDown[i] = false;
                DPadJustPressedLeft[i] = false;
                DPadJustPressedRight[i] = false;

                ThumbstickLeftJustPressedUp[i] = false;
                ThumbstickLeftJustPressedDown[i] = false;
                ThumbstickLeftJustPressedLeft[i] = false;
                ThumbstickLeftJustPressedRight[i] = false;

                ButtonJustPressedStart[i] = false;
                ButtonJustPressedBack[i] = false;
                ButtonJustPressedBigButton[i] = false;

                ButtonJustPressedA[i] = false;
                ButtonJustPressedB[i] = false;
                ButtonJustPressedX[i] = false;
                ButtonJustPressedY[i] = false;

                ButtonJustPressedShoulderRight[i] = false;
                ButtonJustPressedShoulderLeft[i] = false;

                LeftTrigger[i] = 0;
                RightTrigger[i] = 0;

                LeftTriggerJustPressed[i] = false;
                RightTriggerJustPressed[i] = false;

                LeftThumbstick[i] = Vector2.Zero;
                LeftThumbstickX[i] = 0;
                LeftThumbstickY[i] = 0;

                RightThumbstick[i] = Vector2.Zero;
                RightThumbstickX[i] = 0;
                RightThumbstickY[i] = 0;

                // The rumble countdown runs for every pad on every Update, whether or not controls
                // are enabled or the pad is connected.
                mVibration[i].Update();

                if (!PlayerControlsEnabled)
                {
                    // Since HandleKeyboard is skipped, PreviousKeyboardState keeps its old value.
                    // When controls return, HandleKeyboard copies this blanked KBS into
                    // PreviousKeyboardState, so a key still held then raises KeyDown on that first
                    // frame.
                    GPS[i] = GamePadEmpty;
                    KBS = KeyboardEmpty;

                    if (mKeyException != Keys.None)
                    {
                        if (Keyboard.GetState().IsKeyDown(mKeyException))
                        {
                            // The state holds only the exception key, so code reading KBS sees
                            // that key and nothing else.
                            KBS = new KeyboardState(mKeyException);
                        }
                    }

                    // Reads the pad without checking IsConnected and edge-detects only A. It sets
                    // the same per-pad and menu flags as the enabled path, but never touches
                    // cMouse.Sleeping.
                    if (mButtonException == BUTTON.A)
                    {
                        GamePadState GPS1 = GamePad.GetState((PlayerIndex)i, GamePadDeadZone.IndependentAxes);
                        if (GPS1.Buttons.A == ButtonState.Pressed)
                        {
                            // Make sure the button wasn't pressed last time
                            if (mPreviousGamePadState[i].Buttons.A == ButtonState.Released)
                            {
                                // Set the game state
                                ButtonJustPressedA[i] = true;
                                // Set the menu state
                                MenuJustPressedA = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                            }
                        }
                        else
                            ButtonJustPressedA[i] = false;
                        // Storing the whole state also updates the baseline for every other button
                        // of this pad.
                        mPreviousGamePadState[i] = GPS1;
                    }

                    // Works like the A branch, for X. ButtonException holds one value, so at most
                    // one of the two branches runs in an Update.
                    if (mButtonException == BUTTON.X)
                    {
                        GamePadState GPS1 = GamePad.GetState((PlayerIndex)i, GamePadDeadZone.IndependentAxes);
                        if (GPS1.Buttons.X == ButtonState.Pressed)
                        {
                            // Make sure the button wasn't pressed last time
                            if (mPreviousGamePadState[i].Buttons.X == ButtonState.Released)
                            {
                                // Set the game state
                                ButtonJustPressedX[i] = true;
                                // Set the menu state
                                MenuJustPressedX = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                            }
                        }
                        else
                            ButtonJustPressedX[i] = false;
                        mPreviousGamePadState[i] = GPS1;
                    }
                }
                else
                { 
                    // IndependentAxes applies the dead zone to each stick axis separately.
                    GPS[i] = GamePad.GetState((PlayerIndex)i, GamePadDeadZone.IndependentAxes);

                    // A disconnected pad keeps the zeros set above and does not update its
                    // baseline.
                    if (GPS[i].IsConnected)
                    {
                        ControllerCountConnected++;

                        // Summed over pads before clamping. Two pads pushing the same way can
                        // reach the limit sooner than either alone.
                        MenuRightThumbstickX += GPS[i].ThumbSticks.Right.X;
                        MenuRightThumbstickY += GPS[i].ThumbSticks.Right.Y;

                        LeftThumbstick[i] = GPS[i].ThumbSticks.Left;
                        RightThumbstick[i] = GPS[i].ThumbSticks.Right;

                        // Triggers count as pressed at 0.5 or more, and the flag fires only on the
                        // crossing from below.
                        if (GPS[i].Triggers.Left >= 0.5f)
                        {
                            if (mPreviousGamePadState[i].Triggers.Left < 0.5f)
                            {
                                LeftTriggerJustPressed[i] = true;
                                // cMouse.Sleeping is set only on the press edge, not while the
                                // trigger is held.
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            LeftTriggerJustPressed[i] = false;
                        if (GPS[i].Triggers.Right >= 0.5f)
                        {
                            if (mPreviousGamePadState[i].Triggers.Right < 0.5f)
                            {
                                RightTriggerJustPressed[i] = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            RightTriggerJustPressed[i] = false;
                        // The big button sets its menu flag and the pressing pad, but not
                        // MenuAnyButtonPressed.
                        if (GPS[i].Buttons.BigButton == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.BigButton == ButtonState.Released)
                            {
                                ButtonJustPressedBigButton[i] = true;
                                MenuJustPressedBigButton = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedBigButton[i] = false;
                        if (GPS[i].Buttons.Start == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.Start == ButtonState.Released)
                            {
                                ButtonJustPressedStart[i] = true;
                                MenuJustPressedStart = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedStart[i] = false;
                        if (GPS[i].Buttons.Back == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.Back == ButtonState.Released)
                            {
                                ButtonJustPressedBack[i] = true;
                                MenuJustPressedBack = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedBack[i] = false;
                        // A, B, X and Y are the only buttons that also set MenuAnyButtonPressed.
                        if (GPS[i].Buttons.A == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.A == ButtonState.Released)
                            {
                                ButtonJustPressedA[i] = true;
                                MenuJustPressedA = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedA[i] = false;
                        if (GPS[i].Buttons.B == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.B == ButtonState.Released)
                            {
                                ButtonJustPressedB[i] = true;
                                MenuJustPressedB = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedB[i] = false;
                        if (GPS[i].Buttons.X == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.X == ButtonState.Released)
                            {
                                ButtonJustPressedX[i] = true;
                                MenuJustPressedX = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedX[i] = false;
                        if (GPS[i].Buttons.Y == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.Y == ButtonState.Released)
                            {
                                ButtonJustPressedY[i] = true;
                                MenuJustPressedY = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuAnyButtonPressed = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedY[i] = false;
                        // DPad presses set the same menu direction flags as the left stick below,
                        // so a menu sees either as one direction.
                        if (GPS[i].DPad.Up == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].DPad.Up == ButtonState.Released)
                            {
                                DPadJustPressedUp[i] = true;
                                MenuJustPressedUp = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            DPadJustPressedUp[i] = false;
                        if (GPS[i].DPad.Down == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].DPad.Down == ButtonState.Released)
                            {
                                DPadJustPressedDown[i] = true;
                                MenuJustPressedDown = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            DPadJustPressedDown[i] = false;
                        if (GPS[i].DPad.Left == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].DPad.Left == ButtonState.Released)
                            {
                                DPadJustPressedLeft[i] = true;
                                MenuJustPressedLeft = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            DPadJustPressedLeft[i] = false;
                        if (GPS[i].DPad.Right == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].DPad.Right == ButtonState.Released)
                            {
                                DPadJustPressedRight[i] = true;
                                MenuJustPressedRight = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            DPadJustPressedRight[i] = false;
                        // The shoulder buttons set their own menu flags but not
                        // MenuAnyButtonPressed.
                        if (GPS[i].Buttons.LeftShoulder == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.LeftShoulder == ButtonState.Released)
                            {
                                ButtonJustPressedShoulderLeft[i] = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuJustPressedShoulderLeft = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedShoulderLeft[i] = false;
                        if (GPS[i].Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            if (mPreviousGamePadState[i].Buttons.RightShoulder == ButtonState.Released)
                            {
                                ButtonJustPressedShoulderRight[i] = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                MenuJustPressedShoulderRight = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        else
                            ButtonJustPressedShoulderRight[i] = false;

                        // Stick directions use 0.75 and fire once per crossing. Y going from 0.5
                        // to 0.8 sets Up, staying at 0.9 the next frame does not, and the stick
                        // must fall below 0.75 before it can fire again. A diagonal past 0.75 on
                        // both axes sets two directions at once.
                        if (GPS[i].ThumbSticks.Left.Y >= 0.75f)
                        {
                            if (mPreviousGamePadState[i].ThumbSticks.Left.Y < 0.75f)
                            {
                                MenuJustPressedUp = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                ThumbstickLeftJustPressedUp[i] = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        // Down mirrors Up with the sign reversed. Y must move from above -0.75 to
                        // -0.75 or lower.
                        if (GPS[i].ThumbSticks.Left.Y <= -0.75f)
                        {
                            if (mPreviousGamePadState[i].ThumbSticks.Left.Y > -0.75f)
                            {
                                MenuJustPressedDown = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                ThumbstickLeftJustPressedDown[i] = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        if (GPS[i].ThumbSticks.Left.X <= -0.75f)
                        {
                            if (mPreviousGamePadState[i].ThumbSticks.Left.X > -0.75f)
                            {
                                MenuJustPressedLeft = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                ThumbstickLeftJustPressedLeft[i] = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }
                        if (GPS[i].ThumbSticks.Left.X >= 0.75f)
                        {
                            if (mPreviousGamePadState[i].ThumbSticks.Left.X < 0.75f)
                            {
                                MenuJustPressedRight = true;
                                MenuPlayerIndexThatPressedButton = (PlayerIndex)i;
                                ThumbstickLeftJustPressedRight[i] = true;
                                if (MouseAutoSleep)
                                    cMouse.Sleeping = true;
                            }
                        }

                        // Raw values are copied after the edge tests and do not affect them.
                        LeftTrigger[i] = GPS[i].Triggers.Left;
                        RightTrigger[i] = GPS[i].Triggers.Right;

                        LeftThumbstickX[i] = GPS[i].ThumbSticks.Left.X;
                        LeftThumbstickY[i] = GPS[i].ThumbSticks.Left.Y;

                        RightThumbstickX[i] = GPS[i].ThumbSticks.Right.X;
                        RightThumbstickY[i] = GPS[i].ThumbSticks.Right.Y;

                        // The baseline must be stored after all the comparisons above. Storing it
                        // earlier would compare each state with itself, and no just-pressed flag
                        // would ever be set.
                        mPreviousGamePadState[i] = GPS[i];
                    }
                }
            }

            // For example, right sticks of 0.8 and 0.6 sum to 1.4 and are clamped to 1, while 0.8
            // and -0.6 give 0.2 and stay unchanged.
            if (MenuRightThumbstickX > 1)
                MenuRightThumbstickX = 1;
            if (MenuRightThumbstickX < -1)
                MenuRightThumbstickX = -1;

            if (MenuRightThumbstickY > 1)
                MenuRightThumbstickY = 1;
            if (MenuRightThumbstickY < -1)
                MenuRightThumbstickY = -1;
        }

        /// <summary>
        /// Linear search of mKeysDownLastFrame that stops at the first match. It returns false if
        /// the key is absent.
        /// </summary>
        bool KeyDownLastFrame(Keys KeyToCheck)
        {
            bool Found = false;
            foreach (Keys Key in mKeysDownLastFrame)
            {
                if (Key == KeyToCheck)
                {
                    Found = true;
                    break;
                }
            }

            return Found;
        }

        Keys[] mKeysDownLastFrame;

        /// <summary>
        /// Only the keys listed here reach the hooks, one ProcessKey call each. Within a frame,
        /// hooks see Escape, Enter, Back and Space, then letters A to Z, digits, and F12, PageDown,
        /// PageUp and Delete, in that order.
        /// </summary>
        void HandleKeyboard()
        {
            char? AsciiChar;
            AsciiChar = null;

            // The old KBS must be saved before the new read, because ProcessKey's edge tests
            // compare against it.
            PreviousKeyboardState = KBS;
            KBS = Keyboard.GetState();

            if (mKeyboardHooks == null)
                return;

            ProcessKey(Keys.Escape, AsciiChar, KBS);

            ProcessKey(Keys.Enter, AsciiChar, KBS);
            ProcessKey(Keys.Back, AsciiChar, KBS);

            // Letters are always passed as upper case, because the shift state is not consulted.
            AsciiChar = ' '; ProcessKey(Keys.Space, AsciiChar, KBS);
            
            AsciiChar = 'A'; ProcessKey(Keys.A, AsciiChar, KBS);
            AsciiChar = 'B'; ProcessKey(Keys.B, AsciiChar, KBS);
            AsciiChar = 'C'; ProcessKey(Keys.C, AsciiChar, KBS);
            AsciiChar = 'D'; ProcessKey(Keys.D, AsciiChar, KBS);
            AsciiChar = 'E'; ProcessKey(Keys.E, AsciiChar, KBS);
            AsciiChar = 'F'; ProcessKey(Keys.F, AsciiChar, KBS);
            AsciiChar = 'G'; ProcessKey(Keys.G, AsciiChar, KBS);
            AsciiChar = 'H'; ProcessKey(Keys.H, AsciiChar, KBS);
            AsciiChar = 'I'; ProcessKey(Keys.I, AsciiChar, KBS);
            AsciiChar = 'J'; ProcessKey(Keys.J, AsciiChar, KBS);
            AsciiChar = 'K'; ProcessKey(Keys.K, AsciiChar, KBS);
            AsciiChar = 'L'; ProcessKey(Keys.L, AsciiChar, KBS);
            AsciiChar = 'M'; ProcessKey(Keys.M, AsciiChar, KBS);
            AsciiChar = 'N'; ProcessKey(Keys.N, AsciiChar, KBS);
            AsciiChar = 'O'; ProcessKey(Keys.O, AsciiChar, KBS);
            AsciiChar = 'P'; ProcessKey(Keys.P, AsciiChar, KBS);
            AsciiChar = 'Q'; ProcessKey(Keys.Q, AsciiChar, KBS);
            AsciiChar = 'R'; ProcessKey(Keys.R, AsciiChar, KBS);
            AsciiChar = 'S'; ProcessKey(Keys.S, AsciiChar, KBS);
            AsciiChar = 'T'; ProcessKey(Keys.T, AsciiChar, KBS);
            AsciiChar = 'U'; ProcessKey(Keys.U, AsciiChar, KBS);
            AsciiChar = 'V'; ProcessKey(Keys.V, AsciiChar, KBS);
            AsciiChar = 'W'; ProcessKey(Keys.W, AsciiChar, KBS);
            AsciiChar = 'X'; ProcessKey(Keys.X, AsciiChar, KBS);
            AsciiChar = 'Y'; ProcessKey(Keys.Y, AsciiChar, KBS);
            AsciiChar = 'Z'; ProcessKey(Keys.Z, AsciiChar, KBS);
            // Only the top-row digit keys are processed. The number pad keys never reach the
            // hooks.
            AsciiChar = '0'; ProcessKey(Keys.D0, AsciiChar, KBS);
            AsciiChar = '1'; ProcessKey(Keys.D1, AsciiChar, KBS);
            AsciiChar = '2'; ProcessKey(Keys.D2, AsciiChar, KBS);
            AsciiChar = '3'; ProcessKey(Keys.D3, AsciiChar, KBS);
            AsciiChar = '4'; ProcessKey(Keys.D4, AsciiChar, KBS);
            AsciiChar = '5'; ProcessKey(Keys.D5, AsciiChar, KBS);
            AsciiChar = '6'; ProcessKey(Keys.D6, AsciiChar, KBS);
            AsciiChar = '7'; ProcessKey(Keys.D7, AsciiChar, KBS);
            AsciiChar = '8'; ProcessKey(Keys.D8, AsciiChar, KBS);
            AsciiChar = '9'; ProcessKey(Keys.D9, AsciiChar, KBS);

            // Keys without a character get null, so a hook must allow for a missing char.
            AsciiChar = null;
            ProcessKey(Keys.F12, AsciiChar, KBS);
            ProcessKey(Keys.PageDown, AsciiChar, KBS);
            ProcessKey(Keys.PageUp, AsciiChar, KBS);
            ProcessKey(Keys.Delete, AsciiChar, KBS);
        }

        /// <summary>
        /// On the frame a key goes down, each hook gets KeyDown then KeyPress. On the frame it
        /// comes up, each gets KeyUp. A held key produces no further calls, so there is no
        /// auto-repeat. The KBS parameter hides the field of the same name, and HandleKeyboard
        /// passes the field's value.
        /// </summary>
        void ProcessKey(Keys Key, char? AsciiChar, KeyboardState KBS)
        {
            if (KBS.IsKeyDown(Key))
            {
                if (!PreviousKeyboardState.IsKeyDown(Key))
                {
                    // The hook list is enumerated from a copy. A hook added or removed from inside
                    // a callback takes effect from the next key event, and this loop still calls
                    // every hook that was in the list when it started.
                    foreach (iKeyboardHooks KeyboardHooks in mKeyboardHooks.ToArray())
                    {
                        KeyboardHooks.KeyDown(Key, AsciiChar);
                        KeyboardHooks.KeyPress(Key, AsciiChar);
                    }
                }
            }

            // Release is tested separately from press, so a key can raise only one of the two
            // events per frame.
            if (!KBS.IsKeyDown(Key))
            {
                if (PreviousKeyboardState.IsKeyDown(Key))
                {
                    foreach (iKeyboardHooks KeyboardHooks in mKeyboardHooks.ToArray())
                    {
                        KeyboardHooks.KeyUp(Key, AsciiChar);
                    }
                }
            }
        }
   }
}
