using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Bird_Assassin;
using Microsoft.Xna.Framework;
using GameEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One real Game1 for the whole test run (MonoGame keeps one game per process), started the way
    /// Program does it, in its output folder, with its storage folder under a temporary
    /// XDG_DATA_HOME. Frames are stepped with RunOneFrame.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly Game1 Game;
        public readonly string StorageFolder;
        public readonly List<string> FormsSeen = new List<string>();
        internal readonly Global.OPTIONS OptionsAtStart;
        public readonly string UserGuidAtStart;

        public GameFixture()
        {
            string DataHome = Path.Combine(Path.GetTempPath(), "BirdAssassinTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            StorageFolder = Path.Combine(DataHome, "Bird Assassin Data");
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Game = new Game1();
            RunUntil(() => FormName == "Menu", 600);
            OptionsAtStart = Global.Options;
            UserGuidAtStart = cForm_Menu.UserGuid;
        }

        public string FormName
        {
            get { return cGameEngine.FormManager?.CurrentForm?.Name; }
        }

        /// <summary>Steps frames until the condition holds; false when maxFrames run out first.</summary>
        public bool RunUntil(Func<bool> Condition, int MaxFrames)
        {
            for (int i = 0; i < MaxFrames; i++)
            {
                Game.RunOneFrame();
                if (FormName != null && (FormsSeen.Count == 0 || FormsSeen[FormsSeen.Count - 1] != FormName))
                    FormsSeen.Add(FormName);
                if (Condition())
                    return true;
            }
            return false;
        }

        /// <summary>The form that takes input: the current form or the popup showing over it.</summary>
        public cForm TopForm
        {
            get
            {
                cForm Form = cGameEngine.FormManager.CurrentForm;
                while (Form.PopUpIsShowing)
                    Form = Form.mPopup;
                return Form;
            }
        }

        /// <summary>
        /// A left click at a screen point, as cMouse delivers it: the enabled, visible button of
        /// the top form under the point is clicked, then one frame runs.
        /// </summary>
        public void Click(int X, int Y)
        {
            cButton Target = TopForm.Buttons.Find(B => B.Enabled && B.Visible && B.ClickableRegion.Contains(X, Y));
            if (Target == null)
                throw new InvalidOperationException("No button at " + X + "," + Y + " on " + TopForm.GetType().Name);
            TopForm.ButtonsUnSelectAll();
            Target.Selected = true;
            Target.Click();
            Game.RunOneFrame();
        }

        /// <summary>Switches forms the way the game's own code does, and waits for the switch.</summary>
        public void GoTo(string FormName)
        {
            RunUntil(() => !cGameEngine.FormManager.TransitionInProgress, 120);
            cGameEngine.FormManager.TransitionToNewForm(FormName, cFormManager.FORM_TRANSITIONS.ftNone);
            if (!RunUntil(() => this.FormName == FormName, 120))
                throw new InvalidOperationException("Did not reach " + FormName);
        }

        /// <summary>
        /// Starts round Number from the Map by clicking its sign, as a player does, and waits for
        /// the loading popup to hand over to the Game form.
        /// </summary>
        public void StartRound(int Number)
        {
            GoTo("Map");
            Vector2 Sign = ((cForm_Map)cGameEngine.FormManager.CurrentForm).Rounds[Number].MapPosition;
            Click((int)Sign.X + 30, (int)Sign.Y + 60);
            if (!RunUntil(() => FormName == "Game", 300))
                throw new InvalidOperationException("Round " + Number + " did not start");
        }

        /// <summary>
        /// Carries the player through the round, as walking right does, but 150 pixels a frame
        /// (less than the end marker and the player are wide together): the round and its
        /// obstacles move past the player until a form other than Game takes over (the end of the
        /// level leads to Stats). It starts once the player has control after the walk-in, and
        /// keeps the player at full health.
        /// </summary>
        public void CrossRound(int MaxFrames)
        {
            RunUntil(() => !Global.ActivePlayer.Animating, 300);   // the walk-in of a round start
            for (int i = 0; i < MaxFrames && FormName == "Game" && !cGameEngine.FormManager.TransitionInProgress; i++)
            {
                Global.CurrentRound.PositionInRound.X -= 150;
                Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax;
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// The keys held down, as MonoGame's SDL keyboard keeps them in a list that its events
        /// fill; a test adds and removes keys here as the events would.
        /// </summary>
        internal static List<Keys> KeysDown
        {
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        /// <summary>
        /// A key press as the keyboard delivers it: the key is down for one frame, then up for
        /// one.
        /// </summary>
        public void PressKey(Keys Key)
        {
            KeysDown.Add(Key);
            Game.RunOneFrame();
            KeysDown.Remove(Key);
            Game.RunOneFrame();
        }

        /// <summary>The birds in play, as the bird manager holds them.</summary>
        internal static List<cBird> ActiveBirds()
        {
            return (List<cBird>)typeof(cBirdManager).GetField("mBirdsActiveGround", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>The obstacles of the round's current obstacle manager.</summary>
        internal static List<cObstacle> Obstacles()
        {
            return (List<cObstacle>)typeof(cObstacleManager).GetField("mObstacles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Global.CurrentRound.ObstacleManager);
        }

        public string StorageFile(string Name)
        {
            return Path.Combine(StorageFolder, Name);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    /// <summary>
    /// The game tests share one running game, so they run in one class, in name order, and a test
    /// marked [Trait("Order", "Last")] (leaving the game) after all others.
    /// </summary>
    public class GameTestOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> TestCases) where TTestCase : ITestCase
        {
            return TestCases.OrderBy(T => T.Traits.ContainsKey("Order") ? 1 : 0).ThenBy(T => T.TestMethod.Method.Name);
        }
    }

    [TestCaseOrderer("Tests.GameTestOrderer", "Tests")]
    public partial class GameTests : IClassFixture<GameFixture>
    {
        private readonly GameFixture mGame;

        public GameTests(GameFixture Game)
        {
            mGame = Game;
        }
    }
}
