/*
 * Exercises engine services the game does not reach by itself, inside the same running engine the
 * play tests use. It covers lobby and quick-match networking with packet dispatch, the music and
 * spoken-number players, the message box, ray and bounding-sphere math, number drawing, random
 * floats, line breaking, the texture, sprite-sheet and font registries, and form messages. The
 * audio and network tests poll frame by frame or sleep briefly until an event is recorded, and
 * private fields are read by reflection. Redirected error output and begun sprite batches are
 * restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using GameEngine;
using GameEngine.Network;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using Xunit;

namespace Tests
{
    /// <summary>Engine parts that the game itself does not call, run in the game's engine.</summary>
    public partial class GameTests
    {
        /// <summary>
        /// Network callbacks for the quick match. It records each joined gamer and whether the game
        /// started, and rethrows any network error so the error fails the test.
        /// </summary>
        private class QuickMatchHooks : iNetworkHooks
        {
            public readonly List<NetworkGamer> Joined = new List<NetworkGamer>();
            public bool Started;
            public void GameEndedHandler(object sender, GameEndedEventArgs e, int SessionProperties) { }
            public void GamerLeftHandler(object sender, GamerLeftEventArgs e, int SessionProperties) { }
            public void SessionHostChangedHandler(object sender, HostChangedEventArgs e, int SessionProperties) { }
            public void GameStartedHandler(object sender, GameStartedEventArgs e, int SessionProperties) { Started = true; }
            public void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e, int SessionProperties) { Joined.Add(e.Gamer); }
            public void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e, int SessionProperties) { }
            public void SessionClosed() { }
            public void NetworkError(Exception E, NETWORK_ERROR_LOCATION ErrorLocation) { throw E; }
        }

        /// <summary>
        /// Packet handler that reads one Int32 from the packet data and keeps it together with the
        /// sending gamer.
        /// </summary>
        private class RecordingProcessor : cPacketProcessor
        {
            public int Payload = -1;
            public NetworkGamer From;
            public override void Process(cPacket Packet)
            {
                Payload = Packet.PacketData.ReadInt32();
                From = Packet.PacketFromGamer;
            }
        }

        [Fact]
        public void TheLobbyCreatesASessionItsGamersJoinGetReadyStartAndLeave()
        {
            cNetwork Lobby = new cNetwork();
            var States = new List<NETWORK_STATE>();
            var Joined = new List<NetworkGamer>();
            var Left = new List<NetworkGamer>();
            // Hooks record each new network state and every gamer that joins or leaves. The sleep
            // gives the session search thread time to run before the first button press.
            Lobby.HookNetworkStateChanged((Old, New) => States.Add(New));
            Lobby.HookGamerJoined(G => Joined.Add(G));
            Lobby.HookGamerLeft(G => Left.Add(G));
            Lobby.Initialize(4);
            Thread.Sleep(100);                                   // the session search thread

            Lobby.Execute(cNetwork.BUTTON_PRESSED.A);            // <Create Game>
            Lobby.Update();
            // Creating the game makes this machine the host and joins three local gamers.
            Assert.Equal(NETWORK_STATE.CreatedNetworkGame, Lobby.State);
            Assert.True(Lobby.IsHost);
            Assert.Equal(3, Joined.Count);

            Lobby.Execute(cNetwork.BUTTON_PRESSED.A);            // every local gamer ready
            Assert.True(Lobby.IsEveryoneReady);
            Lobby.Execute(cNetwork.BUTTON_PRESSED.A);            // the host starts
            Lobby.Update();
            Assert.Equal(NETWORK_STATE.PlayingNetworkGame, Lobby.State);

            // B ends the game; the recorded states show it passing through NetworkGameOver on its
            // way to LocalGame.
            Lobby.Execute(cNetwork.BUTTON_PRESSED.B);
            Assert.Equal(NETWORK_STATE.LocalGame, Lobby.State);
            Lobby.Execute(cNetwork.BUTTON_PRESSED.A);            // a new game
            Lobby.Update();
            Lobby.Execute(cNetwork.BUTTON_PRESSED.X);            // the first gamer's machine leaves
            Lobby.Update();
            // All three local gamers are reported as leaving.
            Assert.Equal(3, Left.Count);
            Assert.Equal(NETWORK_STATE.LocalGame, Lobby.State);  // no one left: the session ends
            // The full sequence shows each game ending through NetworkGameOver before LocalGame.
            Assert.Equal(new[] { NETWORK_STATE.CreatedNetworkGame, NETWORK_STATE.PlayingNetworkGame, NETWORK_STATE.NetworkGameOver,
                NETWORK_STATE.LocalGame, NETWORK_STATE.CreatedNetworkGame, NETWORK_STATE.NetworkGameOver, NETWORK_STATE.LocalGame }, States);
        }

        [Fact]
        public void AQuickMatchCreatesASessionWhenNoneIsFoundAndItsPacketsAreDispatchedByType()
        {
            // With no session to join, the quick match creates one. Update is polled every 5 ms,
            // up to 200 times, until the start callback fires. The local gamer must then be the
            // host and the only one joined.
            QuickMatchHooks Hooks = new QuickMatchHooks();
            cNetworkSimple Match = new cNetworkSimple();
            Match.JoinOrCreateSession(Hooks, 7);
            for (int i = 0; i < 200 && !Hooks.Started; i++)
            {
                Thread.Sleep(5);
                Match.Update();
            }
            Assert.True(Hooks.Started);
            Assert.True(Match.IsHost);
            LocalNetworkGamer Gamer = Assert.IsType<LocalNetworkGamer>(Assert.Single(Hooks.Joined));

            RecordingProcessor Processor = new RecordingProcessor();
            cPacketProcessor.AddPacketProcessor(Processor);       // the first processor handles type 0
            // A type 0 packet carrying 42 is sent, read back by the local gamer into a
            // PacketReader and dispatched by type. The processor must see 42, with the local gamer
            // as sender.
            Match.SendPrepare(0);
            Match.SendAddData(42);
            Assert.True(Match.Send());
            PacketReader Reader = new PacketReader();
            Gamer.ReceiveData(Reader, out NetworkGamer Sender);
            cPacketProcessor.ProcessPacket(new cPacket { PacketData = Reader, PacketFromGamer = Sender });

            Assert.Equal(42, Processor.Payload);
            Assert.Same(Gamer, Processor.From);
            // A second, empty packet is sent so ReadPackets has a packet to pass over.
            Match.SendPrepare(0);
            Match.Send();
            Assert.Null(Match.ReadPackets());                       // a local sender's packet is not handed on
            Match.CloseSession();
        }

        [Fact]
        public void TheMusicPlaysSmoothThenAlternatesWithSmoothFillAndPausesResumesAndStops()
        {
            // Music is started from the menu form. The private mSound cue is read each frame for
            // 90 frames, and only changes of cue name are recorded.
            mGame.GoTo("Menu");
            cMusicPlayer Music = cGameEngine.MusicPlayer;
            FieldInfo Sound = typeof(cMusicPlayer).GetField("mSound", BindingFlags.NonPublic | BindingFlags.Instance);
            Music.PlayMusic("");
            var Played = new List<string>();
            for (int i = 0; i < 90; i++)
            {
                string Name = ((Cue)Sound.GetValue(Music)).Name;
                if (Played.Count == 0 || Played[Played.Count - 1] != Name)
                    Played.Add(Name);
                mGame.Game.RunOneFrame();
            }
            // The first three cues must be smooth, smooth_fill, smooth; later cues are not
            // checked.
            Assert.Equal(new[] { "smooth", "smooth_fill", "smooth" }, Played.GetRange(0, 3));

            // Pausing must pause the current cue, resuming must make the player report playing
            // again, and stopping must end it.
            Music.PauseMusic();
            Assert.True(((Cue)Sound.GetValue(Music)).IsPaused);
            Music.ResumeMusic();
            Assert.True(Music.PlayingMusic());
            Music.StopMusic();
            Assert.False(Music.PlayingMusic());
        }

        [Fact]
        public void APhraseFor123QueuesItsCuesAndPlaysThemInOrder()
        {
            // A high-priority phrase for the number 123 queues five cues, read from the private
            // mSounds list: one, hundred, and, twenty, three.
            cPhraseSpeaker Speaker = cGameEngine.AudioManager.PhraseSpeaker;
            Assert.True(Speaker.CreateNewPhrase(cPhraseSpeaker.E_PHRASE_PRIORITY.eppHigh));
            Speaker.AddNumberToPhrase("123");
            var Queued = (List<cSoundDef>)typeof(cPhraseSpeaker).GetField("mSounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Speaker);
            var Cues = Queued.ConvertAll(S => S.SoundCue);
            Assert.Equal(new[] { "num_one_Dex", "num_hundred_Dex", "And_Dex", "num_twenty_Dex", "num_three_Dex" }, Cues.ConvertAll(C => C.Name));

            // Runs up to 200 frames while the phrase plays, recording the playing cue whenever it
            // changes. The order must match the queue, and the phrase must end.
            var Order = new List<string>();
            for (int i = 0; i < 200 && Speaker.PlayingPhrase(); i++)
            {
                mGame.Game.RunOneFrame();
                Cue Playing = Cues.Find(C => C.IsPlaying);
                if (Playing != null && (Order.Count == 0 || Order[Order.Count - 1] != Playing.Name))
                    Order.Add(Playing.Name);
            }
            Assert.False(Speaker.PlayingPhrase());
            Assert.Equal(Cues.ConvertAll(C => C.Name), Order);
        }

        [Fact]
        public void MessageBoxOkShowsItsTitleAndMessage()
        {
            // Console.Error is swapped for a StringWriter so the message box output can be
            // checked. It is put back in finally so later tests write to the real error stream.
            TextWriter Before = Console.Error;
            StringWriter Shown = new StringWriter();
            Console.SetError(Shown);
            try
            {
                cGameEngine.MessageBoxOk("Could not join!", "Unable to join invited game.", MessageBoxIcon.Error);
            }
            finally
            {
                Console.SetError(Before);
            }
            Assert.Contains("Could not join!", Shown.ToString());
            Assert.Contains("Unable to join invited game.", Shown.ToString());
        }

        [Fact]
        public void ARayHitsATriangleFromItsFrontOnlyAndATransformedSphereScalesAndMoves()
        {
            Vector3 A = new Vector3(-1, -1, 0), B = new Vector3(1, -1, 0), C = new Vector3(0, 1, 0);
            // A ray from z -5 along +Z hits the triangle A, B, C at distance 5. Listing the
            // corners as A, C, B reverses the winding, so the same ray meets the back and misses.
            // A ray at x 5, y 5 passes beside the triangle, and one starting at z 5 has it behind.
            Assert.True(cGameEngine.RayTriangleIntersect(new Ray(new Vector3(0, 0, -5), Vector3.UnitZ), A, B, C, out float Distance));
            Assert.Equal(5, Distance, 3);
            Assert.False(cGameEngine.RayTriangleIntersect(new Ray(new Vector3(0, 0, -5), Vector3.UnitZ), A, C, B, out _));   // the back
            Assert.False(cGameEngine.RayTriangleIntersect(new Ray(new Vector3(5, 5, -5), Vector3.UnitZ), A, B, C, out _));   // beside
            Assert.False(cGameEngine.RayTriangleIntersect(new Ray(new Vector3(0, 0, 5), Vector3.UnitZ), A, B, C, out _));    // behind the ray

            // Scaling by 3 and then translating 10 on X turns a sphere of radius 2 at the origin
            // into one of radius 6 centred at (10, 0, 0). A ray from y -20 going up must hit it.
            BoundingSphere Sphere = cGameEngine.TransformBoundingSphere(new BoundingSphere(Vector3.Zero, 2), Matrix.CreateScale(3) * Matrix.CreateTranslation(10, 0, 0));
            Assert.Equal(6, Sphere.Radius, 3);
            Assert.Equal(new Vector3(10, 0, 0), Sphere.Center);
            Assert.True(Sphere.Intersects(new Ray(new Vector3(10, -20, 0), Vector3.UnitY)).HasValue);
        }

        [Fact]
        public void DrawInt32DrawsEveryDigitAndReturnsTheWidthForEachJustification()
        {
            // Each call must return the width of the printed text, minus sign included, as the
            // font measures it. Left and Right return the full width, Center returns half, and
            // zero gives the width of 0. The calls need an open sprite batch, which is closed in
            // finally.
            SpriteFont Font = cGameEngine.FontFind("K", 20);
            cGameEngine.SpriteBatch.Begin();
            try
            {
                Assert.Equal(Font.MeasureString("305").X, cGameEngine.DrawInt32(Font, 305, Vector2.Zero, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left), 3);
                Assert.Equal(Font.MeasureString("-305").X, cGameEngine.DrawInt32(Font, -305, Vector2.Zero, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left), 3);
                Assert.Equal(Font.MeasureString("-42").X, cGameEngine.DrawInt32(Font, -42, new Vector2(500, 0), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right), 3);
                Assert.Equal(Font.MeasureString("-42").X / 2, cGameEngine.DrawInt32(Font, -42, new Vector2(500, 0), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Center), 3);
                Assert.Equal(Font.MeasureString("0").X, cGameEngine.DrawInt32(Font, 0, new Vector2(500, 0), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right), 3);
            }
            finally
            {
                cGameEngine.SpriteBatch.End();
            }
        }

        [Fact]
        public void ARandomFloatFallsBetweenWholeNumbers()
        {
            // All hundred draws between 0.5 and 2.5 must stay in range. At least one must not lie
            // a whole number above 0.5, so the results are not limited to 0.5, 1.5 and 2.5.
            bool Fraction = false;
            for (int i = 0; i < 100; i++)
            {
                float Num = cGameEngine.RandomNum(0.5f, 2.5f);
                Assert.InRange(Num, 0.5f, 2.5f);
                Fraction |= Num - 0.5f != (float)Math.Floor(Num - 0.5f);
            }
            Assert.True(Fraction);
        }

        [Fact]
        public void GetLinesBreaksAShortTextAtItsLineBreak()
        {
            // A width of 1000 pixels keeps the short text from wrapping, so only the CR LF splits
            // it; each line is trimmed before comparing.
            List<string> Lines = cGameEngine.GetLines(cGameEngine.FontFind("K", 20), "Ready\r\nSet", 1000);
            Assert.Equal(new[] { "Ready", "Set" }, Lines.ConvertAll(L => L.Trim()));
        }

        [Fact]
        public void TheTextureSpriteSheetAndFontRegistriesFindByNameWhateverTheCase()
        {
            // An 8 by 8 texture is registered by name. Lookups ignore case, an unknown name gives
            // null, and adding the same name in another case throws ArgumentException.
            Texture2D Sheet = new Texture2D(cGameEngine.Graphics.GraphicsDevice, 8, 8);
            cGameEngine.Texture2DAdd(Sheet, "Registry Sheet");
            Assert.Same(Sheet, cGameEngine.Texture2DFind("REGISTRY SHEET"));
            Assert.Null(cGameEngine.Texture2DFind("No Such Texture"));
            Assert.Throws<ArgumentException>(() => cGameEngine.Texture2DAdd(Sheet, "registry sheet"));

            // A sprite-sheet frame lookup returns its sheet and rectangle; an unknown frame gives
            // null and Rectangle.Empty.
            cGameEngine.Texture2DSpriteSheetAdd(Sheet, new Rectangle(4, 0, 4, 4), "Registry Frame");
            Assert.Same(Sheet, cGameEngine.Texture2DSpriteSheetFind("registry frame", out Rectangle Frame));
            Assert.Equal(new Rectangle(4, 0, 4, 4), Frame);
            Assert.Null(cGameEngine.Texture2DSpriteSheetFind("no such frame", out Frame));
            Assert.Equal(Rectangle.Empty, Frame);

            // Font lookup ignores the case of the name.
            Assert.NotNull(cGameEngine.FontFind("k", 20));
            Assert.Same(cGameEngine.FontFind("K", 20), cGameEngine.FontFind("Miramonte", 14));   // unknown: the first font added
        }

        [Fact]
        public void ANewMessageMovesTheOlderOnesUpAndAFadingMessageGoesAway()
        {
            mGame.GoTo("Menu");
            cForm Menu = cGameEngine.FormManager.CurrentForm;
            // Adding a second message at the same spot moves the first up by 30 pixels, from y 400
            // to 370. The first then has 900 frames to fade and be flagged for deletion, and
            // TextClear removes the remaining messages.
            cText First = new cText(cText.GetNextID(), new Vector2(100, 400), "first");
            Menu.TextAdd(First);
            Menu.TextAdd(new Vector2(100, 400), "second");
            Assert.Equal(370, First.mPos.Y);

            Assert.True(mGame.RunUntil(() => First.DeleteMe, 900));
            Menu.TextClear();
        }
    }
}
