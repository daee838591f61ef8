/*
 * Drives the multiplayer lobby. cNetwork searches for sessions on a background thread, creates or
 * joins one, and exchanges packets through one reusable writer and one reusable reader. Its
 * NETWORK_STATE decides which list receives button presses and which list gets drawn. Session
 * events feed the player list, whose rows are cPlayerListItem objects that fetch gamer profiles
 * asynchronously and act on X and Y presses. Update must be called each frame so the session
 * raises its events. The gamer-joined and gamer-left delegates must be hooked before a session
 * exists, because the handlers call them without a null check.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;

namespace GameEngine.Network
{
    /// <summary>
    /// Base row type for the lobby lists. Execute does nothing unless a subclass overrides it.
    /// </summary>
    class cListItem
    {
        public cNetwork mNetwork;

        public bool Selected { get; set; }

        public virtual void Execute(cNetwork.BUTTON_PRESSED BP)
        { }
    }

    class cPlayerListItem : cListItem
    {
        /// <summary>
        /// The row textures are static, so all rows share them, and they must be assigned before
        /// any row is drawn. Draw uses ItemGraphic's height as the spacing between rows.
        /// </summary>
        public static Texture2D ItemGraphic { get; set; }
        public static Texture2D ItemGraphicHighlight { get; set; }
        public static Texture2D DetailsGraphic { get; set; }

        public enum PLAYER_STATUS
        {
            NotReady = 0,
            Ready = 1
        }
        public PLAYER_STATUS PlayerStatus;


        public NetworkGamer PlayerNetworkGamer;
        public LocalNetworkGamer PlayerLocalNetworkGamer;
        public int PlayerNetworkGamerIndex = -1;


        public cPlayerList mParentList;

        /// <summary>
        /// Stays null until the profile request started in the constructor completes; until then
        /// Draw leaves out the region and motto text.
        /// </summary>
        private GamerProfile mGamerProfile = null;

        private SpriteFont mFont;



        public static Texture2D mReadyPic = null;

        public cPlayerListItem(cPlayerList PL, NetworkGamer NG)
        {
            mParentList = PL;
            PlayerNetworkGamer = NG;
            Selected = false;

            // Starts the profile fetch without waiting for it; GetProfileCallback runs when it
            // finishes.
            PlayerNetworkGamer.BeginGetProfile(GetProfileCallback, null);
            mFont = cGameEngine.FontFind("Miramonte", 14);
        }
        /// <summary>
        /// Stores the fetched profile. When the gamer is on this machine, it finds the matching
        /// LocalNetworkGamer by comparing Ids across the session's local gamers. For a remote
        /// gamer, PlayerLocalNetworkGamer stays unset.
        /// </summary>
        public void GetProfileCallback(IAsyncResult result)
        {
            mGamerProfile = PlayerNetworkGamer.EndGetProfile(result);

            if (PlayerNetworkGamer.IsLocal)
            {
                int Index;
                for (Index = 0; Index < PlayerNetworkGamer.Session.LocalGamers.Count; Index++)
                {
                    if (PlayerNetworkGamer.Id == PlayerNetworkGamer.Session.LocalGamers[Index].Id)
                    {
                        PlayerLocalNetworkGamer = PlayerNetworkGamer.Session.LocalGamers[Index];
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// X removes this gamer's whole machine from the session, and Y ends the session on this
        /// side through the owning cNetwork. Other buttons do nothing here.
        /// </summary>
        public override void Execute(cNetwork.BUTTON_PRESSED BP)
        {
            if (BP == cNetwork.BUTTON_PRESSED.X)
            {
                PlayerNetworkGamer.Machine.RemoveFromSession();
            }

            if (BP == cNetwork.BUTTON_PRESSED.Y)
            {
                mParentList.mParentNetwork.CloseSession();
            }



        }
        internal void Draw(int Position)
        {
            // Rows stack down from the list origin plus a 10-pixel margin. With the list at Y 100
            // and a 60-pixel-high graphic, row 2 sits at 100 + 120 + 10 = 230.
            Vector2 ItemPosition = new Vector2(mParentList.X + 10, mParentList.Y + ItemGraphic.Height * Position + 10);

            Vector2 PlayerGamerTagPosition = new Vector2(ItemPosition.X + 10, ItemPosition.Y + 10);
            Vector2 PlayerRegionPosition = new Vector2(ItemPosition.X + 300, ItemPosition.Y + 20);
            Vector2 PlayerMottoPosition = new Vector2(ItemPosition.X + 380, ItemPosition.Y + 20);

            // The region name and motto are stacked below the gamertag in 30-pixel steps.
            Vector2 EnglishNamePosition = new Vector2(PlayerGamerTagPosition.X, PlayerGamerTagPosition.Y + 30);
            Vector2 MottoTextPosition = new Vector2(EnglishNamePosition.X, EnglishNamePosition.Y + 30);
            if (Selected == true)
                cGameEngine.SpriteBatch.Draw(ItemGraphicHighlight, ItemPosition, Color.White);
            else
                cGameEngine.SpriteBatch.Draw(ItemGraphic, ItemPosition, Color.White);

            cGameEngine.SpriteBatch.DrawString(mFont, PlayerNetworkGamer.Gamertag, PlayerGamerTagPosition, Color.White);


            if (mGamerProfile != null)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, mGamerProfile.Region.EnglishName, EnglishNamePosition, Color.White);
                cGameEngine.SpriteBatch.DrawString(mFont, mGamerProfile.Motto, MottoTextPosition, Color.White);
            }
        }
    }

    public class cNetwork
    {
        internal NETWORK_STATE mState;
        private cNetworkList mNetworkList;
        private cPlayerList mPlayerList;

        public NETWORK_STATE State { get { return mState; } }


        /// <summary>
        /// Points at either the network list or the player list. Execute forwards A and some X
        /// presses to it, and the selection methods move within it.
        /// </summary>
        private cList mCurrentList;
        NetworkSession Session = null;
        /// <summary>
        /// True while the background search runs; Execute checks it so that X does not start a
        /// second search.
        /// </summary>
        internal bool mRefreshInProgress;

        AvailableNetworkSessionCollection mAvailableSessions;

        /// <summary>
        /// Reports false when there is no session.
        /// </summary>
        public bool IsHost
        {
            get
            {
                bool Result = false;
                if (Session != null && Session.IsHost == true)
                    Result = true;

                return Result;
            }
        }
        public bool IsEveryoneReady
        {
            get
            {
                bool Result = false;
                if (Session != null && Session.IsEveryoneReady == true)
                    Result = true;

                return Result;
            }
        }
        /// <summary>
        /// Needs an open session, because Session is used here without a null check.
        /// </summary>
        public void StartNetworkGame()
        {
            Session.StartGame();
        }
        /// <summary>
        /// The handler receives the old and new states before mState is overwritten, so it can
        /// compare them. A call with the current state does nothing.
        /// </summary>
        internal void SetState(NETWORK_STATE State)
        {
            if (mState != State)
            {
                if (mStateChangedEventHandler != null)
                {
                    mStateChangedEventHandler(mState, State);
                    mState = State;
                }
            }
        }

        public delegate void NetworkStateChangedDel(NETWORK_STATE OldStateState, NETWORK_STATE NewStateState);
        NetworkStateChangedDel mStateChangedEventHandler;

        public delegate void GamerJoinedEventDel(NetworkGamer Gamer);
        public delegate void GamerLeftEventDel(NetworkGamer Gamer);

        GamerJoinedEventDel mGamerJoinedDelegate;
        GamerLeftEventDel mGamerLeftDelegate;

        public float ListX
        {
            get { return mNetworkList.X; }
            // Both lists share one position, so switching between them keeps the layout in place.
            set { mNetworkList.X = value; mPlayerList.X = value; }
        }
        public float ListY
        {
            get { return mNetworkList.Y; }
            set { mNetworkList.Y = value; mPlayerList.Y = value; }
        }

        Thread mThread;

        public int MaxPlayers;

        /// <summary>
        /// Must run before other members, because it creates both lists and makes the network list
        /// current. It also starts the first session search.
        /// </summary>
        public void Initialize(int MaximumPlayers)
        {
            MaxPlayers = MaximumPlayers;
            mNetworkList = new cNetworkList(this, MaxPlayers);
            mPlayerList = new cPlayerList(this);
            mCurrentList = mNetworkList;
            CheckForAvailableNetworkGames();
        }
        private void CheckForAvailableNetworkGames()
        {
            mNetworkList.Clear();
            // Each search runs on a new thread, so the blocking NetworkSession.Find in
            // LoadNetworkSessions does not hold up the caller.
            mThread = new Thread(new ThreadStart(NetworkThread));
            mThread.Start();
        }

        public enum BUTTON_PRESSED
        {
            A = 0,
            B = 1,
            X = 2,
            Y = 3
        }
        /// <summary>
        /// What a button does depends on mState. A always goes to the current list. X refreshes the
        /// search when no game is open, or forwards to the player list in a created game. Y opens
        /// sign-in when no game is open, or leaves a created or joined game. B always closes the
        /// session.
        /// </summary>
        public void Execute(BUTTON_PRESSED BP)
        {
            if (BP == BUTTON_PRESSED.A)
            {
                mCurrentList.Execute(BP);
            }

            if (BP == BUTTON_PRESSED.X)
            {
                if (mState == NETWORK_STATE.NetworkGameOver)
                {
                    if (mRefreshInProgress == false)
                    {
                        CheckForAvailableNetworkGames();
                    }
                }
                if (mState == NETWORK_STATE.CreatedNetworkGame)
                {
                    mCurrentList.Execute(BP);
                }
            }
            if (BP == BUTTON_PRESSED.Y)
            {
                if (mState == NETWORK_STATE.NetworkGameOver)
                {
                    // Asks for the sign-in guide with four panes, for online profiles only.
                    Guide.ShowSignIn(4, true);
                }

                if (mState == NETWORK_STATE.CreatedNetworkGame ||
                    mState == NETWORK_STATE.JoinedNetworkGame)
                    CloseSession();
            }
            if (BP == BUTTON_PRESSED.B)
                CloseSession();



        }
        /// <summary>
        /// Tears down in order: empties both lists, drops the search results, disposes the session,
        /// then reports NetworkGameOver followed by LocalGame so a state handler sees both steps.
        /// Finally it makes the network list current again. Each part is checked for null first, so
        /// the method also runs with no session open.
        /// </summary>
        internal void CloseSession()
        {
            if (mNetworkList != null)
                mNetworkList.Clear();

            if (mPlayerList != null)
                mPlayerList.Clear();

            if (mAvailableSessions != null)
            {
                mAvailableSessions.Dispose();
                mAvailableSessions = null;
            }


            if (Session != null)
            {
                Session.Dispose();
            }
            Session = null;
            SetState(NETWORK_STATE.NetworkGameOver);
            SetState(NETWORK_STATE.LocalGame);
            mCurrentList = mNetworkList;

            
        }
        private void NetworkThread()
        {
            LoadNetworkSessions();
        }

        //not used
        object mCriticalSectionNetwork = new object();
        /// <summary>
        /// The single packet object that ReadPackets returns and refills on every call, so a caller
        /// must finish with it before reading again.
        /// </summary>
        public cPacket mPacket = new cPacket();
        public PacketReader mPacketReader = new PacketReader();

        /// <summary>
        /// Returns at most one packet per call, addressed to the first local gamer, or null when
        /// nothing qualifies. Data arriving at the other local gamers is read into throwaway
        /// readers and discarded.
        /// </summary>
        public cPacket ReadPackets()
        {
            mPacket.Clear();
            if (Session == null)
                return null;

            if (Session.LocalGamers.Count == 0)
                return null;

            PacketReader pr = new PacketReader(1024);
            NetworkGamer ng;
            int Index;
            for (Index = 1; Index < Session.LocalGamers.Count; Index++)
            {
                if (Session.LocalGamers[Index].IsDataAvailable)
                {
                    PacketReader pr2 = new PacketReader();

                    Session.LocalGamers[Index].ReceiveData(pr2, out ng);
                }
            }

            
            LocalNetworkGamer ln = Session.LocalGamers[0];
            if (ln.IsDataAvailable)
            {
                ln.ReceiveData(pr, out ng);

                // A packet whose sender is on this machine is not returned, and the call then
                // yields null.
                if (ng.IsLocal == false)
                {
                    mPacket.PacketData = pr;
                    mPacket.PacketFromGamer = ng;
                    return mPacket;
                }
            }
            return null;
        }
        public void NetworkListSelectionUp()
        {
            mCurrentList.SelectionUp();
        }
        public void NetworkListSelectionDown()
        {
            mCurrentList.SelectionDown();
        }
        public void CreateSession()
        {
            try
            {
                // Creates a PlayerMatch session with up to 3 local gamers, MaxPlayers in total and
                // no private slots. Any failure is swallowed and leaves the state and current list
                // unchanged.
                Session = NetworkSession.Create(NetworkSessionType.PlayerMatch, 3, MaxPlayers, 0, null);
                HookSessionEvents();
                // With join-in-progress and host migration both off, nobody can enter after the
                // game starts, and the session ends when the host leaves.
                Session.AllowJoinInProgress = false;
                Session.AllowHostMigration = false;
                SetState(NETWORK_STATE.CreatedNetworkGame);
                mCurrentList = mPlayerList;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The outgoing packet being built. SendPrepare replaces it, the SendAddData overloads
        /// append to it, and Send or SendFromSinglePlayer transmit it. It is null until the first
        /// SendPrepare.
        /// </summary>
        PacketWriter mPW;

        public void SendPrepare(int PacketType)
        {
            mPW = new PacketWriter();
            // Every packet starts with its packet type, written as a 4-byte int.
            mPW.Write(PacketType);
        }
        public void SendAddData(byte[] Data)
        {
            mPW.Write(Data, 0, Data.Length);
        }
        public void SendAddData(bool Data)
        {
            mPW.Write(Data);
        }
        public void SendAddData(byte Data)
        {
            mPW.Write(Data);
        }
        public void SendAddData(int Data)
        {
            mPW.Write(Data);
        }
        public void SendAddData(char Data)
        {
            mPW.Write(Data);
        }
        public void SendAddData(TimeSpan Time)
        {
            // Only whole milliseconds are kept: 1.5 seconds goes out as 1500. Spans longer than
            // about 24.8 days do not fit in the int.
            mPW.Write((int)Time.TotalMilliseconds);
        }

        /// <summary>
        /// Sends the built packet from the given local gamer, reliably and in order. Returns false
        /// when nothing was prepared or there is no session.
        /// </summary>
        public bool SendFromSinglePlayer(LocalNetworkGamer LNG)
        {
            bool Result = false;
            if (mPW.Length == 0)
            return Result;


            if (Session != null)
            {
                try
                {
                    LNG.SendData(mPW, SendDataOptions.ReliableInOrder);
                }
                catch (Exception e)
                { }
                Result = true;
            }
            return Result;
        }


        /// <summary>
        /// Sends from the first local gamer to the session, reliably and in order. Returns false
        /// when nothing was prepared, no session exists or there is no local gamer.
        /// </summary>
        public bool Send()
        {
            bool Result = false;
            if(mPW.Length == 0)
                return Result;

            if (Session != null)
            {
                if (Session.LocalGamers.Count > 0)
                {

                    Session.LocalGamers[0].SendData(mPW, SendDataOptions.ReliableInOrder);
                    Result = true;
                }
            }
            return Result;
        }
        /// <summary>
        /// Runs on the search thread and does nothing while a session is open. Otherwise it
        /// disposes old results, searches for PlayerMatch sessions for one local gamer and adds
        /// each session found to the network list. Errors are swallowed, and the finally block
        /// clears mRefreshInProgress on every path so that X can start another search.
        /// </summary>
        private void LoadNetworkSessions()
        {
            if (Session == null)
            {
                try
                {
                    mRefreshInProgress = true;
                    // Search for sessions.

                    if (mAvailableSessions != null)
                    {
                        mAvailableSessions.Dispose();
                        mAvailableSessions = null;
                    }

                    mAvailableSessions =
                        NetworkSession.Find(
                            NetworkSessionType.PlayerMatch, 1, null);

                    int Index;
                    for (Index = 0; Index < mAvailableSessions.Count; Index++)
                    {
                        mNetworkList.AddAvailableGame(mAvailableSessions[Index]);
                    }
                }
                catch (Exception G_E)
                {
                }
                finally
                {
                    mRefreshInProgress = false;
                }
            }
        }
        internal bool JoinSession(cNetworkListItem Item)
        {
            bool Result = false;
            // Refuses to join when no item is given or a session is already open. A failed join
            // leaves the state unchanged and returns false.
            if (Item != null && Session == null)
            {
                try
                {
                    Session = NetworkSession.Join(Item.GameNetworkSessionAvailable);
                    HookSessionEvents();
                    SetState(NETWORK_STATE.JoinedNetworkGame);
                    mCurrentList = mPlayerList;
                    Result = true;
                }
                catch (NetworkSessionJoinException E_E)
                {
                }
                catch (Exception E_E)
                {
                }
            }
            else
                Result = false;

            return Result;
        }
        internal bool JoinSession(int ListIndex)
        {
            bool Result = false;

            // The cast assumes the network list holds only cNetworkListItem rows.
            cNetworkListItem nli = (cNetworkListItem)mNetworkList.GetListItem(ListIndex);
            Result = JoinSession(nli);
            
            return Result;
        }


        /// <summary>
        /// Wires the session's events to this object. It runs right after Create or Join, so the
        /// handlers are attached before Update raises anything.
        /// </summary>
        private void HookSessionEvents()
        {
            Session.GamerJoined += GamerJoinedEventHandler;
            Session.SessionEnded += SessionEndedEventHandler;
            Session.GameStarted += GameStartedHandler;
            Session.GamerLeft += GamerLeftHandler;
            Session.GameEnded += GameEndedHandler;

        }
        
        /// <summary>
        /// Each Hook method replaces the previous delegate rather than adding to it.
        /// </summary>
        public void HookNetworkStateChanged(NetworkStateChangedDel NSCD)
        {
            mStateChangedEventHandler = NSCD;
        }

        public void HookGamerJoined(GamerJoinedEventDel GJED)
        {
            mGamerJoinedDelegate = GJED;
        }
        public void HookGamerLeft(GamerLeftEventDel GLED)
        {
            mGamerLeftDelegate = GLED;
        }
        void GameEndedHandler(object sender, GameEndedEventArgs e)
        {
        }

        /// <summary>
        /// Removes the row first, then notifies the game.
        /// </summary>
        void GamerLeftHandler(object sender, GamerLeftEventArgs e)
        {
            mPlayerList.PlayerRemove(e.Gamer);
            mGamerLeftDelegate(e.Gamer);
        }

        /// <summary>
        /// Moves to PlayingNetworkGame, a state in which Draw shows neither list.
        /// </summary>
        void GameStartedHandler(object sender, GameStartedEventArgs e)
        { SetState(NETWORK_STATE.PlayingNetworkGame); }

        void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e)
        {
            mPlayerList.PlayerAdd(e.Gamer);
            mGamerJoinedDelegate(e.Gamer);
        }

        /// <summary>
        /// A session ended from outside goes through the same teardown as a local close.
        /// </summary>
        void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e)
        {
            CloseSession();
        }

        /// <summary>
        /// Must be called every frame to move session traffic and raise events. A session that has
        /// been disposed is dropped here, and that frame's update is skipped.
        /// </summary>
        public void Update()
        {
            if (Session != null)
            {
                if (Session.IsDisposed == true)
                {
                    Session = null;
                    return;
                }
                Session.Update();
            }
        }
        public void Draw()
        {
            if (mState == NETWORK_STATE.NetworkGameOver)
            {
                mNetworkList.Draw();
            }
            else if (mState == NETWORK_STATE.CreatedNetworkGame ||
                mState == NETWORK_STATE.JoinedNetworkGame)
            {
                mPlayerList.Draw();
            }
        }
    }
}
