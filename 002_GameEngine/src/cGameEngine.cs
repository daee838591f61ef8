/*
 * A single static engine hub for an XNA game. It holds the shared graphics objects, the input,
 * form, music, animation and optional audio managers, and name-keyed registries of models,
 * textures, sprite-sheet regions and fonts. Start-up runs in order: Initialize, then
 * InitializeLoadContent, then optionally InitializeAudio. After that each frame calls Update and
 * then one of the Draw overloads. Both forward the real work to the form manager, while the pause
 * flag decides whether forms advance or only the pause popup does. The remaining static helpers
 * cover heading and vector math, random numbers, word-wrapping and truncating text, model and mesh
 * drawing with BasicEffect or custom effects, ray tests and allocation-light integer drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameEngine {
    /// <summary>
    /// Every field, property and method declared directly on this class is static, so the whole
    /// game shares one engine state and no instance is ever needed.
    /// </summary>
    public class cGameEngine
    {
        /// <summary>
        /// Created by InitializeLoadContent and shared by every 2D pass; form drawing reached from
        /// the passes below runs inside an open Begin/End pair on this batch.
        /// </summary>
        public static SpriteBatch SpriteBatch;
        public static ContentManager Content;
        /// <summary>
        /// Never assigned in this class, so the game must set it before Initialize with
        /// anti-aliasing, before InitializeLoadContent and before any 3D pass.
        /// </summary>
        public static GraphicsDeviceManager Graphics;
        /// <summary>
        /// View and Projection are read by every DrawModel, DrawMesh and effect helper, so the
        /// camera code must refresh them before those calls each frame.
        /// </summary>
        public static Matrix View;
        public static Matrix Projection;

        /// <summary>
        /// Stored by Initialize; both InitializeAudio overloads throw AudioException while it is
        /// still null.
        /// </summary>
        public static Game mGame;

        /// <summary>
        /// ProfileStart and ProfileStop share this one stopwatch, so overlapping or nested
        /// measurements run on the same clock.
        /// </summary>
        static Stopwatch sw = new Stopwatch();
        static string mName = "Unnamed stopwatch";

        #region Safe GameTime Code 
        /// <summary>
        /// Holds the latest frame's time, set at the top of every Update.
        /// </summary>
        public static GameTime CurrentGameTime;
        /// <summary>
        /// Sums elapsed time only over unpaused frames, so it stands still while the game is
        /// paused.
        /// </summary>
        public static TimeSpan CurrentGameTimeUnPaused;
        /// <summary>
        /// Equals the last frame's elapsed time when unpaused and TimeSpan.Zero on paused frames,
        /// so movement scaled by it halts during a pause.
        /// </summary>
        public static TimeSpan CurrentGameTimeElapsedUnPaused;
        #endregion

        #region Audio Code
        /// <summary>
        /// Stays null until InitializeAudio runs; Update skips audio while it is null.
        /// </summary>
        public static cAudioManager AudioManager;
        public static cMusicPlayer MusicPlayer;
        #endregion

        #region FormManager
        public static cFormManager FormManager;
        #endregion

        #region Animation Code
        public static cAnimationManager2D AnimationManager2D;
        #endregion

        #region General Variables
        public static float Gravity = 2f;
        /// <summary>
        /// Size of the fixed scene every form draws in, before it is stretched to the window.
        /// </summary>
        public const int SCREEN_W = 1280;
        public const int SCREEN_H = 720;
        #endregion

        #region Input Code 
        public static cInputManager InputManager;
        #endregion

        #region Gamer Services Code
        /// <summary>
        /// Added to the game's component list, so the game itself updates it once gamer services
        /// are enabled.
        /// </summary>
        private static GamerServicesComponent mGSC;
        #endregion 

        #region Public Methods
        /// <summary>
        /// Shorthand that turns both BasicEffect lighting and gamer services on.
        /// </summary>
        public static void Initialize(Game Game, bool EnableAntiAliasing)
        {
            Initialize(Game, EnableAntiAliasing, true);
        }
        
        #region FPS Code 
        /// <summary>
        /// The public field and the ShowFPS property read and write the same flag; the counter is
        /// drawn only when it is set and at least one font is registered.
        /// </summary>
        public static bool mShowFPS = false;
        public static bool ShowFPS
        {
            get { return mShowFPS; }
            set { mShowFPS = value; }
        }

        /// <summary>
        /// Second of TotalGameTime being counted; when the seconds component changes, the frames
        /// counted so far become the shown FPS.
        /// </summary>
        private static int mLastSecond = 0;
        private static int mFrameCount = 0;
        private static int mFPS = 0;
        #endregion

        #region Blend State Code
        /// <summary>
        /// Used by every SpriteBatch.Begin in the draw passes and by the device state in the 3D
        /// passes; only Draw(time, BS) changes it, and the new value stays for later frames.
        /// </summary>
        private static BlendState mBlendState = BlendState.AlphaBlend;
        #endregion

        #region Environment Code

        #region Timer Thingy Code
        /// <summary>
        /// Overwritten by every Update with the frame's elapsed milliseconds, for example about
        /// 16.67 at 60 frames per second, even on paused frames.
        /// </summary>
        public static float TimeElapsedMultiplier = 1f;
        #endregion
        #endregion

        #region Player Code
        private static List<cPlayer> mPlayers = new List<cPlayer>();
        #endregion

        #region Enemy Code
        private static List<cUnit> mEnemies = new List<cUnit>();
        #endregion

        #region Bullet Code
        private static List<cEnemyBullet> mEnemyBullets = new List<cEnemyBullet>();
        #endregion

        #region Loading Code
        public static int DoneLoadingStuff = 1;
        #endregion

        #region Pause code
        /// <summary>
        /// Read directly by Update and the pause helpers; PauseToggleDoNotSetPopUp flips it without
        /// the transition check the IsPaused setter applies.
        /// </summary>
        private static bool mPaused = false;
        #endregion

        #region AntiAliasing
        private static bool mEnableAnitAliasing = true;
        #endregion

        #region BasicEffectLighting
        /// <summary>
        /// When set, the BasicEffect draw helpers enable default lighting; two DrawModel overloads
        /// instead switch to a fixed ambient and emissive light when it is off.
        /// </summary>
        private static bool mEnableBasicEffectLighting = true;
        public static bool BasicEffectLightingEnable
        {
            get { return mEnableBasicEffectLighting; }
            set { mEnableBasicEffectLighting = value; }
        }
        #endregion

        #region Diffuse Color Code
        /// <summary>
        /// A zero vector means leave each effect's diffuse colour as it is; any other value is
        /// written into every BasicEffect the draw helpers touch.
        /// </summary>
        public static Vector3 DiffuseColor = Vector3.Zero;
        #endregion 

        /// <summary>
        /// Shorthand that keeps gamer services on.
        /// </summary>
        public static void Initialize(Game Game, bool EnableAntiAliasing, bool EnableBasicEffectLighting)
        {
            Initialize(Game, EnableAntiAliasing, EnableBasicEffectLighting, true);
        }

        /// <summary>
        /// Creates the input, form, music and animation managers before anything else. Update and
        /// the draw passes use them without null checks, so this must run before the first frame.
        /// </summary>
        public static void Initialize(Game Game, bool EnableAntiAliasing, bool EnableBasicEffectLighting, bool EnableGamerServices)
        {
            InputManager = new cInputManager();
            FormManager = new cFormManager();
            MusicPlayer = new cMusicPlayer();
            AnimationManager2D = new cAnimationManager2D();

            // The gamer services component is optional; when it is skipped, mGSC stays null and
            // nothing else here reads it.
            if (EnableGamerServices)
            {
                mGSC = new GamerServicesComponent(Game);
                mGSC.Enabled = true;
                Game.Components.Add(mGSC);
            }

            mGame = Game;

            mEnableBasicEffectLighting = EnableBasicEffectLighting;
            mEnableAnitAliasing = EnableAntiAliasing;

            // Writing PreferMultiSampling goes through Graphics, which must already be assigned
            // when anti-aliasing is requested.
            if (EnableAntiAliasing)
            {
                Graphics.PreferMultiSampling = true;
            }
        }

        /// <summary>
        /// Needs the graphics device to exist, so it belongs in the game's LoadContent rather than
        /// before it. The 1x1 BlackSquare texture can be stretched over any rectangle for solid
        /// black fills.
        /// </summary>
        public static void InitializeLoadContent(Game Game)
        {
            cGameEngine.SpriteBatch = new SpriteBatch(Game.GraphicsDevice);
            BlackSquare = new Texture2D(Graphics.GraphicsDevice, 1, 1);
            BlackSquare.SetData<Color>(new Color[] { Color.Black });

            Content = Game.Content;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Requires Initialize to have run first; a missing game raises AudioException instead of
        /// building the audio manager.
        /// </summary>
        public static void InitializeAudio(string XACTFileName, string WaveBankFileName, string SoundBankFileName)
        {
            if (mGame == null)
            {
                throw new AudioException();
            }

            AudioManager = new cAudioManager(mGame, XACTFileName, WaveBankFileName, SoundBankFileName);
            AudioManager.Initialize();
        }

        /// <summary>
        /// Same as the overload above but passes an extra streaming wave bank file to the audio
        /// manager.
        /// </summary>
        public static void InitializeAudio(string XACTFileName, string WaveBankFileName, string SoundBankFileName, string WaveBankStreamingFileName)
        {
            if (mGame == null)
            {
                throw new AudioException();
            }

            AudioManager = new cAudioManager(mGame, XACTFileName, WaveBankFileName, SoundBankFileName, WaveBankStreamingFileName);
            AudioManager.Initialize();
        }

        public static void ProfileStart()
        {
            sw.Start();
        }

        /// <summary>
        /// Returns the time since ProfileStart and resets the stopwatch, so every measurement
        /// starts again from zero.
        /// </summary>
        public static TimeSpan ProfileStop()
        {
            sw.Stop();

            TimeSpan ts = sw.Elapsed;

            sw.Reset();

            return ts;
        } 
        #endregion

        #region Public Methods

        /// <summary>
        /// Moves from StartingPosition by Distance in the Y-Z plane, with the heading in degrees
        /// measured from +Y toward +Z. The returned X is zero rather than StartingPosition.X; for
        /// example, heading 90 and distance 5 from (3,0,0) gives (0,0,5).
        /// </summary>
        public static Vector3 LocaIgnoreX(float HeadingInDegrees, Vector3 StartingPosition, float Distance)
        {
            Vector3 NewPos = Vector3.Zero;

            double Heading = MathHelper.ToRadians(HeadingInDegrees);

            NewPos.Y = Distance * (float)Math.Cos(Heading) + StartingPosition.Y;
            NewPos.Z = Distance * (float)Math.Sin(Heading) + StartingPosition.Z;

            return NewPos;
        }

        /// <summary>
        /// Same idea in the X-Z plane, with the heading measured from +X toward +Z; the returned Y
        /// is zero.
        /// </summary>
        public static Vector3 LocaIgnoreY(float HeadingInDegrees, Vector3 StartingPosition, float Distance)
        {
            Vector3 NewPos = Vector3.Zero;

            double Heading = MathHelper.ToRadians(HeadingInDegrees);

            NewPos.X = Distance * (float)Math.Cos(Heading) + StartingPosition.X;
            NewPos.Z = Distance * (float)Math.Sin(Heading) + StartingPosition.Z;

            return NewPos;
        }

        #region Clamp Code
        /// <summary>
        /// The max test runs before the min test, so when min is greater than max the result is
        /// min; for example, Clamp(5, 10, 0) gives 10.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            value = (value > max) ? max : value;
            value = (value < min) ? min : value;
            return value;
        }

        public static Int32 Clamp(Int32 value, Int32 min, Int32 max)
        {
            value = (value > max) ? max : value;
            value = (value < min) ? min : value;
            return value;
        }
        #endregion

        #region Bullet Code
        /// <summary>
        /// Atan2 takes X first here, so the angle is measured from +Y toward +X: (0,1) gives 0 and
        /// (1,0) gives pi/2. WrapAngle keeps the result in the range -pi to pi.
        /// </summary>
        public static float GetAngleFromDirection(Vector2 Direction)
        {
            float angle = MathHelper.WrapAngle((float)Math.Atan2(Direction.X, Direction.Y));

            return angle;
        }

        /// <summary>
        /// Builds a unit vector with the angle measured from +X: 0 gives (1,0) and pi/2 gives
        /// (0,1).
        /// </summary>
        public static Vector2 GetDirectionFromAngle(float HeadingInRadians)
        {
            Vector2 Direction = Vector2.Zero;

            Direction.X = (float)Math.Cos(HeadingInRadians);
            Direction.Y = (float)Math.Sin(HeadingInRadians);

            return Direction;
        }
        #endregion

        #region GetRotationDistance Code
        /// <summary>
        /// Returns the smaller gap between two headings in radians by also comparing one heading
        /// shifted a full turn each way.
        /// </summary>
        public static float GetRotationDistance(float Heading1InRadians, float Heading2InRadians)
        {
            float ReturnedDistance = 0f;

            // Only negative headings are raised; values of 2pi or more are left unchanged by these
            // loops.
            while (Heading1InRadians < 0f)
            {
                Heading1InRadians += MathHelper.TwoPi;
            }

            while (Heading2InRadians < 0f)
            {
                Heading2InRadians += MathHelper.TwoPi;
            }

            ReturnedDistance = MathHelper.Distance(Heading1InRadians, Heading2InRadians);

            // Trying h1 plus a full turn catches the case where h2 is just below 2pi and h1 is
            // just above 0. For example, h1 0.1 and h2 6.1 give a direct gap of 6.0 but 0.283
            // after the shift.
            Heading1InRadians += MathHelper.TwoPi;

            float NewDistance = MathHelper.Distance(Heading1InRadians, Heading2InRadians);

            if (NewDistance < ReturnedDistance)
            {
                ReturnedDistance = NewDistance;
            }
            else
            {
                // Adding 4pi to h2, which already carries no shift, is the same as comparing h1
                // with h2 plus 2pi. For example, h1 6.1 and h2 0.1 give 12.28 after the first
                // shift but 0.283 here.
                Heading2InRadians += MathHelper.TwoPi * 2f;

                NewDistance = MathHelper.Distance(Heading1InRadians, Heading2InRadians);

                if (NewDistance < ReturnedDistance)
                {
                    ReturnedDistance = NewDistance;
                }
            }

            return ReturnedDistance;
        }
        #endregion

        #region PowerOf Code
        /// <summary>
        /// Returns 2 raised to x by repeated doubling. For example, 3 gives 8, and 0 or any
        /// negative x gives 1.
        /// </summary>
        public static ulong PowerOf(Int32 x)
        {
            ulong res = 1;

            while (x > 0)
            {
                res *= 2;

                x--;
            }

            return res;
        }
        #endregion

        #region Interpolation Code
        /// <summary>
        /// There is no clamping, so amounts outside 0 to 1 extrapolate. For example, from 10 to 20,
        /// an amount of 0.25 gives 12.5 and an amount of 2 gives 30.
        /// </summary>
        public static float Lerp(float StartingValue, float EndingValue, float PercentAmount)
        {
            return StartingValue + (EndingValue - StartingValue) * PercentAmount;
        }
        #endregion

        #region LocaY Code
        /// <summary>
        /// Heading in radians, measured from +X toward +Y.
        /// </summary>
        public static Vector2 Loca2D(float HeadingInRadians, Vector2 StartingPosition, float Distance)
        {
            Vector2 NewPos = Vector2.Zero;

            NewPos.X = (float)((float)Distance * (float)Math.Cos(HeadingInRadians) + StartingPosition.X);
            NewPos.Y = (float)((float)Distance * (float)Math.Sin(HeadingInRadians) + StartingPosition.Y);

            return NewPos;
        }

        /// <summary>
        /// This overload takes whole degrees, so an int argument such as 90 selects it while 90f
        /// selects the radian version above.
        /// </summary>
        public static Vector2 Loca2D(int HeadingInDegrees, Vector2 StartingPosition, float Distance)
        {
            Vector2 NewPos = Vector2.Zero;

            double Heading = MathHelper.ToRadians(HeadingInDegrees);

            NewPos.X = Distance * (float)Math.Cos(Heading) + StartingPosition.X;
            NewPos.Y = Distance * (float)Math.Sin(Heading) + StartingPosition.Y;

            return NewPos;
        }
        #endregion

        #region Bearing Code
        /// <summary>
        /// Returns the direction from Unit1 to Unit2 in degrees. Atan gives -90 to 90, and 180 is
        /// added when Unit2 lies left of Unit1, so results run from about -90 up to 270.
        /// </summary>
        public static float Bearing2D(Vector2 Unit1, Vector2 Unit2)
        {
            float bearing = 0;

            float xx = Unit1.X - Unit2.X;
            float yy = Unit1.Y - Unit2.Y;

            if (xx != 0)
            {
                bearing = (float)(Math.Atan(yy / xx) * (180f / MathHelper.Pi));
                
                // Example: Unit1 at (0,0) and Unit2 at (-1,1) give xx 1 and yy -1, so atan gives
                // -45, and adding 180 makes 135.
                if (Unit2.X < Unit1.X)
                {
                    bearing += 180;
                }
            } // division by 0
            else
            {
                // When the points share an X, the heading is 90 if Unit2 is further along +Y and
                // otherwise 270, which includes identical points.
                if (Unit2.Y > Unit1.Y)
                {
                    bearing = 90;
                }
                else
                {
                    bearing = 270;
                }
            }

            return bearing;
        }
        #endregion

        #region CheckHeading Code
        /// <summary>
        /// Wraps a heading in degrees into the range 0 up to but not including 360. For example,
        /// -30 gives 330 and 725 gives 5.
        /// </summary>
        public static float CheckHeading(float Heading)
        {
            while (Heading < 0f)
            {
                Heading += 360f;
            }

            while (Heading >= 360f)
            {
                Heading -= 360f;
            }

            return Heading;
        }
        #endregion

        #region FixStringWidth Code
        /// <summary>
        /// StringBuilder.Remove shortens the caller's builder in place and returns that same
        /// builder, so the trimming changes the object the caller passed in.
        /// </summary>
        public static StringBuilder FixStringWidth(SpriteFont Font, StringBuilder Word, float MaxLength, ref string ReplaceCharacters)
        {
            StringBuilder OriginalWord = Word;

            bool ShortenedIt = false;

            Vector2 WordSize = Font.MeasureString(Word);

            // Trimming stops as soon as the text fits, and ReplaceCharacters is appended
            // afterwards, so the final text can be wider than MaxLength.
            while (WordSize.X > MaxLength)
            {
                Word = Word.Remove(Word.Length - 1, 1);

                WordSize = Font.MeasureString(Word);

                ShortenedIt = true;
            }

            if (ShortenedIt)
            {
                Word.Append(ReplaceCharacters);

                // offset the ... not being through the string

                if (Font.MeasureString(Word).X > Font.MeasureString(OriginalWord).X)
                {
                    Word = OriginalWord;
                }

            }

            return Word;
        }

        /// <summary>
        /// Drops one character at a time until the text fits MaxLength, then appends
        /// ReplaceCharacters. Text that already fits comes back unchanged.
        /// </summary>
        public static string FixStringWidth(SpriteFont Font, string Word, float MaxLength, string ReplaceCharacters)
        {
            string ReturnedString = ReplaceCharacters;

            string OriginalWord = Word;

            bool ShortenedIt = false;

            Vector2 WordSize = Font.MeasureString(Word);

            while (WordSize.X > MaxLength)
            {
                Word = Word.Substring(0, Word.Length - 1);

                WordSize = Font.MeasureString(Word);

                ShortenedIt = true;
            }

            if (ShortenedIt)
            {
                // Because the suffix is added after trimming, the result can exceed MaxLength by
                // up to the suffix's width.
                ReturnedString = Word + ReplaceCharacters;

                // If cutting a character and adding the suffix ends up wider than the untouched
                // text, the full original is returned instead. This is what happens, for example,
                // when a single character is trimmed and replaced by a three-character suffix.
                if (Font.MeasureString(ReturnedString).X > Font.MeasureString(OriginalWord).X)
                {
                    ReturnedString = OriginalWord;
                }
            }
            else
            {
                ReturnedString = Word;
            }

            return ReturnedString;
        }
        #endregion

        #region Pause Code
        /// <summary>
        /// Unpausing is always allowed, but a request to pause is ignored while the form manager
        /// reports a transition in progress.
        /// </summary>
        public static bool IsPaused
        {
            get { return mPaused; }
            set 
            {
                if (value && FormManager.TransitionInProgress)
                {
                    // Do not allow pauses while transitions in progress
                    return; 
                }

                mPaused = value; 
            }
        }

        public static cPopUp mPausePopUp = null;

        public static void PauseSetPopUp(cPopUp PausePopUp)
        {
            mPausePopUp = PausePopUp;
        }

        /// <summary>
        /// The toggle goes through IsPaused, so during a transition a pause request is refused and
        /// mPaused stays false, which sends the code to the removal branch.
        /// </summary>
        public static void PauseToggle()
        {
            // The popup is added only when the pause really took effect, and it is removed only if
            // it is currently showing, so toggling with no popup registered just flips the flag.
            IsPaused = !IsPaused;

            if (mPaused && mPausePopUp != null)
            {
                FormManager.CurrentForm.PopUpAdd(mPausePopUp);
            }
            else if (mPausePopUp != null && FormManager.CurrentForm.PopUpIsShowing)
            {
                FormManager.CurrentForm.PopUpRemove();
            }
        }

        /// <summary>
        /// Flips the flag directly, skipping both the transition check and the popup handling.
        /// </summary>
        public static void PauseToggleDoNotSetPopUp()
        {
            mPaused = !mPaused;
        }
        #endregion

        /// <summary>
        /// Per-frame entry point; the game's Update must call it once per frame, after Initialize
        /// has created the managers.
        /// </summary>
        public static void Update(GameTime time)
        {
            CurrentGameTime = time;

            // Input is refreshed before the pause check, so menus and the pause popup can read
            // keys and the mouse even while paused.
            InputManager.Update();

            cMouse.Update();

            // While unpaused, the unpaused clock advances and every form updates. While paused,
            // only the registered pause popup updates and the unpaused elapsed time is zero.
            if (!mPaused)
            {
                CurrentGameTimeUnPaused += time.ElapsedGameTime;
                CurrentGameTimeElapsedUnPaused = time.ElapsedGameTime;

                FormManager.Update(time);
            }
            else
            {
                CurrentGameTimeElapsedUnPaused = TimeSpan.Zero;

                if (mPausePopUp != null)
                {
                    mPausePopUp.Update(time);
                }
            }

            // Audio keeps updating during pauses.
            if (AudioManager != null)
            {
                AudioManager.Update(time);
            }

            TimeElapsedMultiplier = (float)time.ElapsedGameTime.TotalMilliseconds;
        }

        /// <summary>
        /// Only the layer pass uses the caller's translation; the 2D passes (buttons, popups and
        /// the cursor, which the mouse finds in screen coordinates) and the transitions batch run
        /// untranslated.
        /// </summary>
        public static void Draw(GameTime time, Matrix Translation)
        {
            // The layers are drawn first with the caller's translation. Translation is passed by
            // ref, but it is then overwritten with Identity, so any change DrawLayers makes to it
            // has no effect on the later passes.
            FormManager.DrawLayers(ref Translation);

            // No translation
            Translation = Matrix.Identity;

            // Pass order matters. The 3D passes reset the blend and depth state that a SpriteBatch
            // pass leaves behind, and each later pass draws over the earlier ones.
            Draw3DFirst();

            Draw2D(time, Translation);

            Draw3D(time);

            DrawParticles(time, Translation);

            Draw2DAfter3D(time, Translation);

            // Normal sprites can be drawn here with the translation
            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState, null, null, null, null, Translation);

            // Transitions go into a batch of their own, begun last, so they cover everything drawn
            // earlier in the frame.
            FormManager.DrawTransitions(time);

            SpriteBatch.End();
        }

        public static void Draw2D(GameTime time, Matrix Translation)
        {
            // Normal sprites can be drawn here with the translation
            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState, null, null, null, null, Translation);

            FormManager.Draw(time);

            SpriteBatch.End();
        }

        /// <summary>
        /// The time and translation arguments are not used; particle drawing is left entirely to
        /// the form manager.
        /// </summary>
        public static void DrawParticles(GameTime time, Matrix Translation)
        {
            FormManager.DrawParticles();
        }

        public static void Draw2DAfter3D(GameTime time, Matrix Translation)
        {
            // Counts frames while the seconds component of TotalGameTime stays the same. When it
            // changes, the count becomes the displayed FPS and counting restarts. Because Seconds
            // runs 0 to 59, only a change in its value matters, not the total time.
            if (mLastSecond == time.TotalGameTime.Seconds)
            {
                mFrameCount++;
            }
            else
            {
                mFPS = mFrameCount;

                mFrameCount = 0;

                mLastSecond = time.TotalGameTime.Seconds;
            }
            //FRAMES PER SECOND

            // Normal sprites can be drawn here with the translation
            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState, null, null, null, null, Translation);

            FormManager.Draw2DAfter3D();

            // The counter uses whichever font the dictionary enumerates first and is drawn at a
            // fixed position of (100,100).
            if (mFonts.Count() > 0 && mShowFPS)
            {
                SpriteBatch.DrawString(mFonts.ElementAt(0).Value, mFPS.ToString(), new Vector2(100, 100), Color.White);
            }

            // In the translated Draw path, the mouse cursor is drawn here inside the after-3D
            // batch.
            cMouse.Draw();

            SpriteBatch.End();
        }

        /// <summary>
        /// Stores the blend state for this and every later frame, then runs the untranslated draw
        /// sequence.
        /// </summary>
        public static void Draw(GameTime time, BlendState BS)
        {
            mBlendState = BS;

            Draw(time);
        }

        /// <summary>
        /// Untranslated version of the frame. The after-3D batch here does not draw the cursor, so
        /// the final batch draws it together with the transitions.
        /// </summary>
        public static void Draw(GameTime time)
        {
            Draw3DFirst();

            Draw2D(time);

            Draw3D(time);

            Draw2DAfter3D(time);
            
            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState);
            cMouse.Draw();

            FormManager.DrawTransitions(time);

            SpriteBatch.End();
        }

        /// <summary>
        /// SpriteBatch leaves its own blend and depth states on the device, so both are set again
        /// here before the forms draw their 3D content. Without this, depth testing could stay off
        /// after a 2D pass.
        /// </summary>
        public static void Draw3DFirst()
        {
            Graphics.GraphicsDevice.BlendState = mBlendState;
            Graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            if (mEnableAnitAliasing)
            {
                Graphics.PreferMultiSampling = true;
            }

            FormManager.Draw3DFirst();
        }

        public static void Draw2D(GameTime time)
        {
            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState);

            FormManager.Draw(time);

            SpriteBatch.End();
        }

        /// <summary>
        /// Repeats the device-state reset of Draw3DFirst, because a 2D batch has run between the
        /// two 3D passes.
        /// </summary>
        public static void Draw3D(GameTime time)
        {
            Graphics.GraphicsDevice.BlendState = mBlendState;
            Graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            if (mEnableAnitAliasing)
            {
                Graphics.PreferMultiSampling = true;
            }

            FormManager.Draw3D();
        }

        /// <summary>
        /// Same FPS counting and drawing as the translated overload, minus the cursor.
        /// </summary>
        public static void Draw2DAfter3D(GameTime time)
        {
            if (mLastSecond == time.TotalGameTime.Seconds)
            {
                mFrameCount++;
            }
            else
            {
                mFPS = mFrameCount;

                mFrameCount = 0;

                mLastSecond = time.TotalGameTime.Seconds;
            }
            //FRAMES PER SECOND

            SpriteBatch.Begin(SpriteSortMode.FrontToBack, mBlendState);

            FormManager.Draw2DAfter3D();

            if (mFonts.Count() > 0 && mShowFPS)
            {
                SpriteBatch.DrawString(mFonts.ElementAt(0).Value, mFPS.ToString(), new Vector2(100, 100), Color.White);
            }

            SpriteBatch.End();
        }
        #endregion        

        #region Model Code

        /// <summary>
        /// Model, texture, sprite-sheet and font names are lowercased on both add and find, so
        /// lookups ignore case. Adding an existing name throws because Dictionary.Add rejects
        /// duplicate keys.
        /// </summary>
        private static Dictionary<string, Model> mModels = new Dictionary<string, Model>();

        public static void ModelAdd(String Name, Model M)
        {
            Name = Name.ToLower();

            mModels.Add(Name, M);
        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing.
        /// </summary>
        public static Model ModelFind(String Name)
        {
            Name = Name.ToLower();

            Model M = null;

            if (mModels.ContainsKey(Name))
            {
                M = mModels[Name];
            }

            return M;
        }
        #endregion

        #region Texture2D Code
        private static Dictionary<String, Texture2D> mTexture2Ds = new Dictionary<String, Texture2D>();

        public static void Texture2DAdd(Texture2D Tex, String Name)
        {
            Name = Name.ToLower();

            mTexture2Ds.Add(Name, Tex);
        }

        /// <summary>
        /// Returns null when no texture is registered under the name.
        /// </summary>
        public static Texture2D Texture2DFind(String Name)
        {
            Name = Name.ToLower();

            Texture2D Tex = null;

            if (mTexture2Ds.ContainsKey(Name))
            {
                Tex = mTexture2Ds[Name];
            }

            return Tex;
        }

        #region Tex-Tex-Tex-Tex-Tex-Tex-Tex-Tex-Tex-Tex
        /// <summary>
        /// Pairs a sprite-sheet texture with the source rectangle of one frame in it, so a single
        /// name can stand for part of a larger texture.
        /// </summary>
        private class cTexture2D
        {
            public Texture2D SpriteSheet;
            public Rectangle Rect;

            public cTexture2D(Texture2D SS, Rectangle Rec)
            {
                this.SpriteSheet = SS;
                this.Rect = Rec;
            }
        }
        #endregion

        #region Sprite Sheets
        private static Dictionary<String, cTexture2D> mTexture2DSpriteSheet = new Dictionary<String, cTexture2D>();

        public static void Texture2DSpriteSheetAdd(Texture2D SpriteSheetTex, Rectangle Rect, String Name)
        {
            cTexture2D TexSpriteSheet = new cTexture2D(SpriteSheetTex, Rect);

            Name = Name.ToLower();

            mTexture2DSpriteSheet.Add(Name, TexSpriteSheet);
        }
        /// <summary>
        /// A hit returns the sheet texture and sets Rect to the frame's area. A miss returns null
        /// with Rectangle.Empty, so callers should check the texture before drawing.
        /// </summary>
        public static Texture2D Texture2DSpriteSheetFind(String Name, out Rectangle Rect)
        {
            Name = Name.ToLower();

            if (mTexture2DSpriteSheet.ContainsKey(Name))
            {
                cTexture2D Tex = null;

                Tex = mTexture2DSpriteSheet[Name];

                Rect = Tex.Rect;

                return Tex.SpriteSheet;
            }
            else
            {
                Rect = Rectangle.Empty;

                return null;
            }
        }
        #endregion
        #endregion

        #region BlackSquare Code
        public static Texture2D BlackSquare;
        #endregion 

        #region SpriteFont Code
        private static Dictionary<String, SpriteFont> mFonts = new Dictionary<String, SpriteFont>();

        /// <summary>
        /// The key is the lowercased name followed by the size. For example, "Arial" at size 12 is
        /// stored as "arial12", and FontFind must be given the same name and size.
        /// </summary>
        public static void FontAdd(SpriteFont Font, String Name, int FontSize)
        {
            Name = Name.ToLower();

            mFonts.Add(Name + FontSize.ToString(), Font);
        }

        public static SpriteFont FontFind(String Name, int FontSize)
        {
            Name = Name.ToLower();
            String Key = Name + FontSize.ToString();

            SpriteFont Font = null;

            if (mFonts.ContainsKey(Key))
            {
                Font = mFonts[Key];
            }

            // An unknown key falls back to the first registered font. The result is null only when
            // no fonts have been added at all.
            if (Font == null && mFonts.Count() > 0)
            {
                Font = mFonts.First().Value;
            }

            return Font;
        }
        #endregion 

        #region MessageBoxOk Code

        /// <summary>
        /// Starts an asynchronous guide message box with a single OK button focused; there is no
        /// completion callback. Any exception, such as one raised while another guide dialog is
        /// showing, is swallowed, so the call may show nothing.
        /// </summary>
        public static void MessageBoxOk(String Title, String Message, MessageBoxIcon MBI)
        {
            try
            {
                List<String> l = new List<String>();

                l.Add("OK");

                Guide.BeginShowMessageBox(Title, Message, l, 0, MBI, null, null);
            }
            catch
            {
            }
        }

        #endregion

        #region RotatePoint Code
        /// <summary>
        /// Rotates point around origin by rotation radians. For example, (1,0) around (0,0) by pi/2
        /// gives about (0,1), which is a clockwise turn on screen because screen Y points down.
        /// </summary>
        public static Vector2 RotatePoint(Vector2 point, Vector2 origin, float rotation)
        {
            Vector2 translatedPoint = point - origin;

            Vector2 rotatedPoint = new Vector2();

            // Rotate Point
            rotatedPoint.X = translatedPoint.X * (float)Math.Cos(rotation) - translatedPoint.Y * (float)Math.Sin(rotation);
            rotatedPoint.Y = translatedPoint.Y * (float)Math.Cos(rotation) + translatedPoint.X * (float)Math.Sin(rotation);
            rotatedPoint += origin;

            return rotatedPoint;
        }
        #endregion 

        #region PointAt Code
        /// <summary>
        /// Returns a rotation that turns Vector3.Backward, which is +Z, toward the target. The
        /// angle comes from the dot product and the axis from the cross product.
        /// </summary>
        public static Matrix PointAt(Vector3 ArrowPosition, Vector3 TargetPosition)
        {
            Vector3 diff = TargetPosition - ArrowPosition;
            Vector3 forward = Vector3.Backward;

            diff.Normalize();

            float differenceAngle = (float)Math.Acos(Vector3.Dot(diff, forward));

            // When the target lies exactly along +Z or -Z from the arrow, this cross product is
            // zero and normalising it yields NaN components, which carry into the matrix.
            Vector3 crossProduct = Vector3.Cross(forward, diff);

            crossProduct.Normalize();

            Quaternion q = Quaternion.CreateFromAxisAngle(crossProduct, differenceAngle);

            Matrix M = Matrix.CreateFromQuaternion(q);

            return M;
        }
        #endregion

        #region Randomness

        private static Random Rand = new Random();

        /// <summary>
        /// The first random value, y in -1 to 1, only sets the length sqrt(1 - y*y); a random angle
        /// then sets the direction. The returned vector's length therefore varies between 0 and 1.
        /// </summary>
        public static Vector2 RandomDirection2D()
        {
            Vector2 V = new Vector2(0, (float)Rand.NextDouble() * 2 - 1);

            float angle = (float)Rand.NextDouble() * MathHelper.TwoPi;
            float result = (float)Math.Sqrt(1 - V.Y * V.Y);

            V.X = (float)Math.Sin(angle) * result;
            V.Y = (float)Math.Cos(angle) * result;
            return V;
        }

        /// <summary>
        /// Scales a uniform value to the span and rounds it, so both min and max can be returned.
        /// The two ends each get about half the chance of an inner value. For example, with 0 to 2,
        /// values below 0.25 give 0, values up to 0.75 give 1, and the rest give 2.
        /// </summary>
        public static int RandomNum(Int32 min, Int32 max)
        {
            double num = Rand.NextDouble();

            int num2 = (Int32)Math.Round((num * (max - min))) + min;

            return num2;
        }

        /// <summary>
        /// Returns a TimeSpan of a random whole number of milliseconds between the two bounds, both
        /// ends included.
        /// </summary>
        public static TimeSpan RandomTime(Int32 Min_ms, Int32 Max_ms)
        {
            return new TimeSpan(0, 0, 0, 0, RandomNum(Min_ms, Max_ms));
        }

        /// <summary>
        /// Unrounded version; the result lies from min up to but not including max.
        /// </summary>
        public static float RandomNum(float min, float max)
        {
            double num = Rand.NextDouble();

            float num2 = (float)(num * (max - min)) + min;

            return num2;
        }
        #endregion

        #region Draw Model Code
        /// <summary>
        /// Draws at full opacity.
        /// </summary>
        public static void DrawModel(Model M, Matrix World, Matrix[] BoneTransforms)
        {
            DrawModel(M, World, BoneTransforms, 1f);            
        }

        /// <summary>
        /// Each mesh's world matrix is its bone transform from BoneTransforms, indexed by the
        /// parent bone, times World. The array must therefore hold at least as many entries as the
        /// model has bones.
        /// </summary>
        public static void DrawModel(Model M, Matrix World, Matrix[] BoneTransforms, float AlphaValue)
        {
            foreach (ModelMesh Mesh in M.Meshes)
            {
                // foreach casts every effect to BasicEffect, so a mesh that uses a custom effect
                // throws InvalidCastException here.
                foreach (BasicEffect CurrentEffect in Mesh.Effects)
                {
                    if (mEnableBasicEffectLighting)
                    {
                        // Settings are written into the model's own effect objects, so lighting,
                        // alpha and diffuse colour stay set for later draws until something writes
                        // them again.
                        CurrentEffect.EnableDefaultLighting();
                    }

                    CurrentEffect.Alpha = AlphaValue;
                    CurrentEffect.World = BoneTransforms[Mesh.ParentBone.Index] * World;
                    CurrentEffect.View = View;
                    CurrentEffect.Projection = Projection;

                    if (DiffuseColor != Vector3.Zero)
                    {
                        CurrentEffect.DiffuseColor = DiffuseColor;
                    }
                }

                Mesh.Draw();
            }
        }

        /// <summary>
        /// Each effect of the mesh must expose parameters named AmbientLightColor, World, View,
        /// Projection and SpecularPower, which are filled with fixed light values and the given
        /// matrices.
        /// </summary>
        public static void DrawMeshNormalMap(ModelMesh M, Matrix V, Matrix World)
        {
            Vector4 AmbientLightColor = new Vector4(0.2f, 0.2f, 0.2f, 1);
            float SpecularPower = 2.0f;

            foreach (Effect Effect in M.Effects)
            {
                Effect.Parameters["AmbientLightColor"].SetValue(AmbientLightColor);
                Effect.Parameters["World"].SetValue(World);
                Effect.Parameters["View"].SetValue(V);
                Effect.Parameters["Projection"].SetValue(Projection);
                Effect.Parameters["SpecularPower"].SetValue(SpecularPower);
            }
            M.Draw();
        }

        /// <summary>
        /// Handles meshes that mix BasicEffect and custom effects. BasicEffects get default
        /// lighting, and any other effect gets the fixed light colour, ambient colour and specular
        /// values below. Bone transforms are not applied, so every mesh uses World directly.
        /// </summary>
        public static void DrawModelNormalMap(Model M, Matrix V, Matrix World)
        {
            Vector4 LightColor = new Vector4(1f, 1f, 1f, 1f);
            Vector4 AmbientLightColor = new Vector4(0.2f, 0.2f, 0.2f, 1);
            float SpecularPower = 2.0f;

            BasicEffect Effect;

            // Draw the model, using the specified matrices and NormalMap effect.
            foreach (ModelMesh M1 in M.Meshes)
            {
                foreach (Effect E in M1.Effects)
                {
                    Effect = E as BasicEffect;

                    if (Effect != null)
                    {
                        Effect.EnableDefaultLighting();
                        Effect.World = World;
                        Effect.View = V;
                        Effect.Projection = Projection;

                        if (DiffuseColor != Vector3.Zero)
                        {
                            Effect.DiffuseColor = DiffuseColor;
                        }
                    }
                    else
                    {
                        E.Parameters["LightColor"].SetValue(LightColor);
                        E.Parameters["AmbientLightColor"].SetValue(AmbientLightColor);
                        E.Parameters["World"].SetValue(World);
                        E.Parameters["View"].SetValue(V);
                        E.Parameters["Projection"].SetValue(Projection);
                        E.Parameters["SpecularPower"].SetValue(SpecularPower);
                    }
                }
                M1.Draw();
            }
        }

        /// <summary>
        /// Uses the shared View matrix.
        /// </summary>
        public static void DrawModelNormalMap(Model M, Matrix World)
        {
            DrawModelNormalMap(M, View, World);
        }

        /// <summary>
        /// Like the bone-aware overload, but every mesh gets World directly and ignores the bone
        /// hierarchy.
        /// </summary>
        public static void DrawModel(Model M, Matrix World, float AlphaValue)
        {
            foreach (ModelMesh Mesh in M.Meshes)
            {
                foreach (BasicEffect CurrentEffect in Mesh.Effects)
                {
                    if (mEnableBasicEffectLighting)
                    {
                        CurrentEffect.EnableDefaultLighting();
                    }

                    CurrentEffect.Alpha = AlphaValue;
                    CurrentEffect.World = World;
                    CurrentEffect.View = View;
                    CurrentEffect.Projection = Projection;

                    if (DiffuseColor != Vector3.Zero)
                    {
                        CurrentEffect.DiffuseColor = DiffuseColor;
                    }
                }

                Mesh.Draw();
            }
        }

        /// <summary>
        /// Draws a single mesh with the shared View and Projection; it never sets alpha, so
        /// whatever alpha the effect already holds stays in use.
        /// </summary>
        public static void DrawMesh(ModelMesh M, Matrix World)
        {
            foreach (BasicEffect CurrentEffect in M.Effects)
            {
                if (mEnableBasicEffectLighting)
                {
                    CurrentEffect.EnableDefaultLighting();
                }

                CurrentEffect.World = World;
                CurrentEffect.View = View;
                CurrentEffect.Projection = Projection;

                if (DiffuseColor != Vector3.Zero)
                {
                    CurrentEffect.DiffuseColor = DiffuseColor;
                }
            }

            M.Draw();
        }

        /// <summary>
        /// Lets the caller supply a view other than the shared View. With engine lighting off,
        /// lighting is still switched on, using a fixed strong ambient and a faint emissive colour
        /// instead of the default lights.
        /// </summary>
        public static void DrawModel(Model M, Matrix LocalView, Matrix World)
        {
            foreach (ModelMesh Mesh in M.Meshes)
            {
                foreach (BasicEffect CurrentEffect in Mesh.Effects)
                {
                    if (mEnableBasicEffectLighting)
                    {
                        CurrentEffect.EnableDefaultLighting();
                        CurrentEffect.PreferPerPixelLighting = true;
                    }
                    else
                    {
                        CurrentEffect.AmbientLightColor = new Vector3(.8f, .8f, .8f);
                        CurrentEffect.EmissiveColor = new Vector3(.1f, .1f, .1f);
                        CurrentEffect.PreferPerPixelLighting = true;
                        CurrentEffect.LightingEnabled = true;
                    }

                    CurrentEffect.World = World;
                    CurrentEffect.View = LocalView;
                    CurrentEffect.Projection = Projection;

                    if (DiffuseColor != Vector3.Zero)
                    {
                        CurrentEffect.DiffuseColor = DiffuseColor;
                    }
                }

                Mesh.Draw();
            }
        }

        /// <summary>
        /// Same lighting choice as the LocalView overload, using the shared View.
        /// </summary>
        public static void DrawModel(Model M, Matrix World)
        {
            foreach (ModelMesh Mesh in M.Meshes)
            {
                foreach (BasicEffect CurrentEffect in Mesh.Effects)
                {
                    if (mEnableBasicEffectLighting)
                    {
                        CurrentEffect.EnableDefaultLighting();
                        CurrentEffect.PreferPerPixelLighting = true;
                    }
                    else
                    {
                        CurrentEffect.AmbientLightColor = new Vector3(.8f, .8f, .8f);
                        CurrentEffect.EmissiveColor = new Vector3(.1f, .1f, .1f);
                        CurrentEffect.PreferPerPixelLighting = true;
                        CurrentEffect.LightingEnabled = true;
                    }

                    CurrentEffect.World = World;
                    CurrentEffect.View = View;
                    CurrentEffect.Projection = Projection;

                    if (DiffuseColor != Vector3.Zero)
                    {
                        CurrentEffect.DiffuseColor = DiffuseColor;
                    }
                }

                Mesh.Draw();
            }
        }

        /// <summary>
        /// Each effect must expose World, View, Projection and CameraPosition parameters.
        /// CameraPosition is set to the fixed vector below, not taken from View.
        /// </summary>
        public static void DrawModelEffect(Model M, Matrix World)
        {
            foreach (ModelMesh Mesh in M.Meshes)
            {
                foreach (Effect CurrentEffect in Mesh.Effects)
                {
                    CurrentEffect.Parameters["World"].SetValue(World);
                    CurrentEffect.Parameters["View"].SetValue(View);
                    CurrentEffect.Parameters["Projection"].SetValue(Projection);
                    CurrentEffect.Parameters["CameraPosition"].SetValue(new Vector3(0, 100, 520));
                }

                Mesh.Draw();
            }
        }
        #endregion

        #region GetRotationTo CODE
        /// <summary>
        /// Builds the shortest-arc rotation from one direction to another. For example, from
        /// (1,0,0) to (0,1,0) gives c = (0,0,1) and d = 0, so s = 1.414 and the result is
        /// (0,0,0.707,0.707), which is 90 degrees about Z.
        /// </summary>
        public static Quaternion GetRotationTo(Vector3 from, Vector3 destination)
        {
            Quaternion Result = new Quaternion();

            Vector3 v0 = new Vector3(from.X, from.Y, from.Z);
            Vector3 v1 = destination;

            v0.Normalize();
            v1.Normalize();

            Vector3 c = Vector3.Cross(v0, v1);
            float d = Vector3.Dot(v0, v1);

            // Matching directions give a dot product of 1, so identity is returned. For exactly
            // opposite directions d is -1, s becomes 0, and the reciprocal below is infinite.
            if (d >= 1.0f)
            {
                return Quaternion.Identity;
            }

            float s = (float)Math.Sqrt((1.0f + d) * 2.0f);
            float invs = 1 / s;

            Result.X = c.X * invs;
            Result.Y = c.Y * invs;
            Result.Z = c.Z * invs;
            Result.W = s * 0.5f;

            return Result;
        }
        #endregion

        #region Ray Code
        /// <summary>
        /// A ray and triangle test that returns the hit distance along the ray. The distance is
        /// measured in multiples of r.Direction's length, so it equals world units only when the
        /// direction is normalised.
        /// </summary>
        public static bool RayTriangleIntersect(Ray r, Vector3 vert0, Vector3 vert1, Vector3 vert2, out float distance)
        {
            distance = 0;

            /// <see href="http://www.lighthouse3d.com/opengl/maths/index.php?raytriint"/>
            /// and <see href="http://www.lighthouse3d.com/opengl/maths/index.php?raysphere"/>
            // vectors from vertex[0] to vertex[1] and vertex[0] to vertex[2] that make up the triangle plane
            Vector3 edge01 = vert1 - vert0;
            Vector3 edge02 = vert2 - vert0;

            // Cross Product of Direction and edge02
            Vector3 pvec;

            pvec = Vector3.Cross(r.Direction, edge02);

            Vector3 tvec;

            float det;

            // Any det above -0.00001 is rejected, which covers positive values as well as
            // near-zero ones. Hits therefore register only when the ray direction points along
            // Cross(edge01, edge02), so triangles of the other winding are never hit.
            det = Vector3.Dot(edge01, pvec);

            // if determinate is near zero ray lies in plane of triangle 
            if (det > -0.00001f)
            {
                return false;
            }

            float inv_det = 1.0f / det;
            tvec = r.Position - vert0;

            float U;
            U = Vector3.Dot(tvec, pvec) * inv_det;
            // U and V are barycentric coordinates. The 0.001 margins accept points slightly
            // outside the edges, so rays along a shared edge still hit one of the two triangles.
            if (U < -0.001f || U > 1.001f)
            {
                return false;
            }

            Vector3 qvec;
            qvec = Vector3.Cross(tvec, edge01);

            float V;
            V = Vector3.Dot(r.Direction, qvec) * inv_det;
            if (V < -0.001f || U + V > 1.001f)
            {
                return false;
            }

            distance = Vector3.Dot(edge02, qvec) * inv_det;

            // Hits at or behind the ray's origin are discarded.
            if (distance <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tests only each mesh's transformed bounding sphere, not its triangles, and returns true
        /// on the first sphere hit. A ray that starts inside a sphere also counts as a hit.
        /// </summary>
        public static bool RayIntersectsModel(Ray ray, Model model, Matrix worldTransform)
        {
            foreach (ModelMesh mesh in model.Meshes)
            {
                BoundingSphere sphere = TransformBoundingSphere(mesh.BoundingSphere, worldTransform);

                if (sphere.Intersects(ray).HasValue)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// TransformNormal ignores translation, so the radius follows only the matrix's scale and
        /// rotation, taking the largest component; the center gets the full transform. For example,
        /// a uniform scale of 2 with a move of (5,0,0) doubles the radius and moves the center by
        /// 5.
        /// </summary>
        public static BoundingSphere TransformBoundingSphere(BoundingSphere sphere, Matrix transform)
        {
            BoundingSphere transformedSphere;

            Vector3 scale = new Vector3(
                sphere.Radius, sphere.Radius, sphere.Radius);
            scale = Vector3.TransformNormal(scale, transform);
            transformedSphere.Radius =
                Math.Max(scale.X, Math.Max(scale.Y, scale.Z));

            transformedSphere.Center =
                Vector3.Transform(sphere.Center, transform);

            return transformedSphere;
        }
        #endregion

        #region S function Code
        /// <summary>
        /// Plural suffix helper: 0, 1 and any fraction below 2 give an empty string, and 2 or more
        /// give "s".
        /// </summary>
        public static String S(float Count)
        {
            if (Count >= 2)
            {
                return "s";
            }

            return "";
        }
        #endregion

        #region GetLines Code
        /// <summary>
        /// Word-wraps Text to MaxWidth pixels using the font's measured widths. Each "\r\n" becomes
        /// a " [h] " marker that splits out as its own word and forces a new line.
        /// </summary>
        public static List<String> GetLines(SpriteFont Font, String Text, int MaxWidth)
        {
            List<String> Lines = new List<String>(4);

            int CurrentLine = -1;

            // Force the [h] into spaces to split on
            // Easiest way to do this that I can think of at the moment

            Text = Text.Replace("\r\n", " [h] ");

            Vector2 MeasuredSize = Font.MeasureString(Text);

            Vector2 CurrentWordSize = new Vector2(0f, 0f);

            // Text that already fits and has no line break is returned as one line without
            // splitting.
            if (MeasuredSize.X > MaxWidth || Text.Contains("[h]"))
            {
                // Splitting is on single spaces only, so a word wider than MaxWidth is never
                // broken and gets a line to itself.
                String[] Words = SplitIntoWords(Text);

                for (int i = 0; i < Words.Count(); i++)
                {
                    // Manually add a new line to be of proper length
                    if (Words[i] == "[h]")
                    {
                        // A marker opens a new, empty line, and the next word is appended to it.
                        Lines.Add("");
                        CurrentLine++;
                        continue;
                    }

                    MeasuredSize = Font.MeasureString(Words[i]);

                    if (CurrentLine >= 0)
                    {
                        CurrentWordSize = Font.MeasureString(Lines[CurrentLine]);
                    }

                    // A word joins the current line while its width plus the line's width stays
                    // under MaxWidth; the joining space is not measured. For example, with
                    // MaxWidth 100 and 40-pixel words, the second word joins the first at 80, and
                    // a third word facing a wider line starts a new line.
                    if (MeasuredSize.X + CurrentWordSize.X < MaxWidth && CurrentLine >= 0)
                    {
                        Lines[CurrentLine] = Lines[CurrentLine] + " " + Words[i];
                    }
                    else
                    {
                        Lines.Add(Words[i]);
                        CurrentLine++;
                    }
                }
            }
            else
            {
                Lines.Add(Text);
            }

            return Lines;
        }

        /// <summary>
        /// Consecutive spaces produce empty strings in the result, and GetLines treats them as
        /// zero-width words.
        /// </summary>
        public static String[] SplitIntoWords(String OrigData)
        {
            char[] seperatorChars = { ' ' };

            return OrigData.Split(seperatorChars);
        }
        #endregion

        #region DrawInt32 Code
        /// <summary>
        /// Chooses how DrawInt32 places the number relative to Position: starting at it, ending at
        /// it, or centred on it.
        /// </summary>
        public enum NUMBER_JUSTIFICATION
        {
            Left,
            Right,
            Center
        }
        /// <summary>
        /// Digit and minus strings are cached, and the two 11-slot buffers hold up to ten digits
        /// plus a sign, so DrawInt32 draws a number without formatting a new string for it. The
        /// buffers are static, so every call shares them.
        /// </summary>
        static string[] digits = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "-" };
        static string[] charBuffer = new string[11];
        static float[] xposBuffer = new float[11];
        /// <summary>
        /// Int32.MinValue cannot be negated, so it is pre-formatted once and drawn as one string in
        /// every justification mode.
        /// </summary>
        static readonly string minValue = Int32.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Returns the full drawn width for Left and Right, half the width for Center, and 0 for
        /// Int32.MinValue in every mode.
        /// </summary>
        public static float DrawInt32(SpriteFont Font, int Value, Vector2 Position, Color Color, NUMBER_JUSTIFICATION Justification)
        {
            if (Font == null)
                throw new ArgumentNullException("spriteFont");

            float totalxPosition = 0;

            Vector2 originalPosition = Position;
            int originalValue = Value;

            if (Justification == NUMBER_JUSTIFICATION.Left)
            {
                #region Left Justification
                if (Value == Int32.MinValue)
                {
                    SpriteBatch.DrawString(Font, minValue, Position, Color);
                }
                else
                {
                    // For a negative number, the minus is drawn at Position and everything after
                    // it is shifted right by its width; Value is then made positive.
                    if (Value < 0)
                    {
                        SpriteBatch.DrawString(Font, "-", Position, Color);
                        Value = -Value;

                        float MinusWidth = Font.MeasureString("-").X;
                        originalPosition.X += MinusWidth;
                        Position = originalPosition;
                        totalxPosition += MinusWidth;
                    }
                    int index = 0;

                    // now calculate the digits
                    do
                    {
                        // Digits come out least-significant first. For example, 305 fills the
                        // buffer with 5, 0, 3. The do-while means 0 still produces one digit.
                        int digit = Value % 10;
                        Value = Value / 10;
                        charBuffer[index] = digits[digit];
                        xposBuffer[index] = Font.MeasureString(digits[digit]).X;
                        totalxPosition += xposBuffer[index];
                        index++;
                    } while (Value > 0);
                    // Walking the buffer backwards draws 3, 0, 5 from left to right, moving
                    // Position by each digit's measured width.
                    for (int pos = index - 1; pos >= 0; pos--)
                    {
                        originalPosition.X += xposBuffer[pos];
                        SpriteBatch.DrawString(Font, charBuffer[pos], Position, Color);
                        Position = originalPosition;
                    }
                }
                #endregion
            }
            else if (Justification == NUMBER_JUSTIFICATION.Right)
            {
                #region Right Justification
                // For MinValue, both the right and centre branches draw the string so that it ends
                // at Position.X.
                if (Value == Int32.MinValue)
                {
                    originalPosition.X -= Font.MeasureString(minValue).X;
                    SpriteBatch.DrawString(Font, minValue, originalPosition, Color);
                }
                else
                {
                    int index = 0;
                    float CumulativeX = 0;
                    // now calculate the digits
                    do
                    {
                        // Right and center modes keep the sign in Value, so each remainder is
                        // negative for a negative number; Math.Abs turns it into a digit index.
                        int digit = Math.Abs(Value % 10);
                        Value = Value / 10;
                        charBuffer[index] = digits[digit];
                        xposBuffer[index] = Font.MeasureString(digits[digit]).X;
                        CumulativeX += xposBuffer[index];
                        index++;
                    } while (Value != 0);
                    // For a negative number, the minus takes the slot after the last digit. For a
                    // positive one, index is stepped back, so in both cases it ends on the
                    // leftmost character to draw.
                    if (originalValue < 0)
                    {
                        charBuffer[index] = digits[10];
                        xposBuffer[index] = Font.MeasureString(digits[10]).X;
                        CumulativeX += xposBuffer[index];
                    }
                    else
                    {
                        index--;
                    }
                    totalxPosition = CumulativeX;
                    // Draws from the leftmost character, placing each at Position.X minus the
                    // width still to come. For example, with -42 the minus goes at X minus the
                    // full width, then 4 at X minus the widths of 4 and 2, then 2 at X minus its
                    // own width, so the text ends at X.
                    for (int pos = index; pos >= 0; pos--)
                    {
                        originalPosition.X = Position.X - CumulativeX;
                        SpriteBatch.DrawString(Font, charBuffer[pos], originalPosition, Color);
                        CumulativeX -= xposBuffer[pos];
                    }
                }
                #endregion
            }

            else
            {
                #region Center Justification
                if (Value == Int32.MinValue)
                {
                    originalPosition.X -= Font.MeasureString(minValue).X;
                    SpriteBatch.DrawString(Font, minValue, originalPosition, Color);
                }
                else
                {
                    int index = 0;
                    float CumulativeX = 0;
                    // now calculate the digits
                    do
                    {
                        // As in the right-justified branch, Math.Abs maps the negative remainder
                        // to a digit index.
                        int digit = Math.Abs(Value % 10);
                        Value = Value / 10;
                        charBuffer[index] = digits[digit];
                        xposBuffer[index] = Font.MeasureString(digits[digit]).X;
                        CumulativeX += xposBuffer[index];
                        index++;
                    } while (Value != 0);

                    if (originalValue < 0)
                    {
                        charBuffer[index] = digits[10];
                        xposBuffer[index] = Font.MeasureString(digits[10]).X;
                        CumulativeX += xposBuffer[index];
                    }
                    else
                    {
                        index--;
                    }
                    // Halving the total width before the same placement loop centres the number on
                    // Position.X: it starts half the width to the left and ends half the width to
                    // the right.
                    CumulativeX /= 2;
                    totalxPosition = CumulativeX;
                    for (int pos = index; pos >= 0; pos--)
                    {
                        originalPosition.X = Position.X - CumulativeX;
                        SpriteBatch.DrawString(Font, charBuffer[pos], originalPosition, Color);
                        CumulativeX -= xposBuffer[pos];
                    }
                }
                #endregion
            }
            return totalxPosition;
        }
        #endregion
    }
}
