using System;
using System.Collections.Generic;
using System.IO;
using Bird_Assassin;
using GameEngine;
using Xunit;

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

        public GameFixture()
        {
            string DataHome = Path.Combine(Path.GetTempPath(), "BirdAssassinTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            StorageFolder = Path.Combine(DataHome, "Bird Assassin Data");
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Game = new Game1();
            RunUntil(() => FormName == "Menu", 600);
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

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
