// Stand-in for Microsoft.Xna.Framework.GamerServices (XNA's sign-in, profile and Guide service),
// which MonoGame lacks. It is not a sign-in service: nobody is ever signed in, the game runs in
// trial mode (unpaid) unless a test sets IsTrialMode itself, and message boxes are written to
// standard error. Only the members the project calls are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>Order matters: the game casts it to int to index per-difficulty tables.</summary>
    public enum GameDifficulty { Easy, Normal, Hard }

    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public class GamerCollection<T> : List<T> where T : Gamer
    {
    }

    public class Gamer
    {
        public string Gamertag { get; protected set; }

        /// <summary>Always empty: this stand-in signs nobody in.</summary>
        public static GamerCollection<SignedInGamer> SignedInGamers { get; } = new GamerCollection<SignedInGamer>();

        public IAsyncResult BeginGetProfile(AsyncCallback Callback, object State)
        {
            return Guide.Complete(new GamerProfile(), Callback, State);
        }

        public GamerProfile EndGetProfile(IAsyncResult Result)
        {
            return ((Task<GamerProfile>)Result).Result;
        }
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex { get; private set; }

        public static event EventHandler<SignedInEventArgs> SignedIn { add { } remove { } }
        public static event EventHandler<SignedOutEventArgs> SignedOut { add { } remove { } }
    }

    public class SignedInEventArgs : EventArgs { }
    public class SignedOutEventArgs : EventArgs { }
    public class InviteAcceptedEventArgs : EventArgs { }

    public class GamerProfile
    {
        public RegionInfo Region { get; } = RegionInfo.CurrentRegion;
        public string Motto { get; } = "";
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game Game) : base(Game) { }
    }

    public static class Guide
    {
        /// <summary>True (unpaid) unless a test's own call sets it.</summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>No sign-in service exists here, so nothing is shown.</summary>
        public static void ShowSignIn(int PaneCount, bool OnlineOnly) { }

        public static IAsyncResult BeginShowMessageBox(string Title, string Text, IEnumerable<string> Buttons,
            int FocusButton, MessageBoxIcon Icon, AsyncCallback Callback, object State)
        {
            Console.Error.WriteLine(Title + ": " + Text);
            return Complete<int?>(FocusButton, Callback, State);
        }

        internal static IAsyncResult Complete<T>(T Value, AsyncCallback Callback, object State)
        {
            var Source = new TaskCompletionSource<T>(State);
            Source.SetResult(Value);
            Callback?.Invoke(Source.Task);
            return Source.Task;
        }
    }
}
