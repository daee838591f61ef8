/*
 * Wraps an XNA NetworkSession for one local gamer. It finds or creates a player-match session,
 * follows who joins and leaves, and sends and receives packets. JoinOrCreateSession starts a
 * background search; when it ends, the state becomes NetworkSessionsLoaded and the next Update
 * either joins a session with room or starts an asynchronous create. The create and join callbacks
 * store the session, hook its events and mark it SessionActive. From then on, session events are
 * passed to iNetworkHooks together with the stored session-properties integer. Outgoing packets
 * are built with SendPrepare and SendAddData into one shared writer, then sent with Send or
 * SendToSinglePlayer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

namespace GameEngine.Network
{
    public class cNetworkSimple
    {
        #region Const
        /// <summary>
        /// Used as the maximum gamer count when creating sessions and as the fullness test during
        /// matchmaking: a found session with 18 gamers is skipped, while one with 17 is joined.
        /// </summary>
        private const int MAX_PLAYERS = 18;
        #endregion

        #region enums
        /// <summary>
        /// Update acts only in NetworkSessionsLoaded, and the public entry points
        /// JoinOrCreateSession and CreatePrivateSession start only from None, so CloseSession must
        /// return the state to None before a new attempt.
        /// </summary>
        private enum NETWORD_STATE
		{
			None,
			CheckingForGamesInProgress,
			NetworkSessionsLoaded,
			NoSessionsToJoin_NeedToCreateSession,
			JoiningSession,
			CreatingSession,
			SessionActive
		}
		#endregion

		#region Instance Variables
		NETWORD_STATE mNetworkState = NETWORD_STATE.None;
		NetworkSession mSession;
		AvailableNetworkSessionCollection mAvailableSessions;

		List<NetworkGamer> mNetworkPlayers = new List<NetworkGamer>();

		bool mLoadingNetworkSessions = false;

		/// <summary>
		/// Written into a session property slot for searching and creating, and passed unchanged to
		/// every hook call so the game can tell which kind of session the events belong to.
		/// </summary>
		int mNetworkSessionProperties;
        /// <summary>
        /// Receives errors and forwarded session events; CloseSession clears it after notifying it.
        /// </summary>
        iNetworkHooks mNetworkHooks;

        // for writing a packet
        PacketWriter mPW = new PacketWriter();

        // for reading a packet
        public cPacket mPacket = new cPacket();
        /// <summary>
        /// Reused by every ReceiveData call, so the cPacket returned by ReadPackets points at data
        /// that the next ReadPackets call replaces.
        /// </summary>
        public PacketReader mPacketReader = new PacketReader();

		#endregion

		/// <summary>
		/// Does nothing unless the state is None. The search runs on its own thread because
		/// NetworkSession.Find blocks; joining or creating happens later in Update, after that
		/// thread sets NetworkSessionsLoaded.
		/// </summary>
		public void JoinOrCreateSession(iNetworkHooks NetworkHooks, int SessionProperties)
		{
			if (mNetworkState == NETWORD_STATE.None)
			{
				mNetworkSessionProperties = SessionProperties;
				mNetworkHooks = NetworkHooks;
				mNetworkState = NETWORD_STATE.CheckingForGamesInProgress;
				System.Threading.Thread SearchThread = new System.Threading.Thread(LoadNetworkSessions);
				SearchThread.Start();
			}
		}

		/// <summary>
		/// InviteAccepted is a static NetworkSession event, so the handler can be attached before
		/// any instance or session exists.
		/// </summary>
		public static void SubscribeToInviteAcceptedEvent(EventHandler<InviteAcceptedEventArgs> Event)
		{
			NetworkSession.InviteAccepted += Event;
		}

		/// <summary>
		/// Any current session is closed first. Joining is synchronous with one local gamer, and
		/// the hooks are stored only once the join succeeds.
		/// </summary>
		public void JoinInvitedGame(iNetworkHooks NetworkHooks)
		{
			if (mSession != null)
			{
				CloseSession();
			}

			try
			{
				// Join the session. 
				mSession = NetworkSession.JoinInvited(1);
                mNetworkHooks = NetworkHooks;
				HookSessionEvents();
			}
			catch (Exception ex)
			{
				// Failure is shown in a message box instead of going through the hooks, which have
				// not been assigned at this point.
				cGameEngine.MessageBoxOk("Could not join!", "Unable to join invited game.\n\n" + ex.Message, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Skips the search and creates a session at once, with 17 of the 18 slots private. The
        /// properties integer goes into slot 1, while LoadNetworkSessions filters on slot 0.
        /// </summary>
        public void CreatePrivateSession(iNetworkHooks NetworkHooks, int SessionProperties)
		{
			if (mNetworkState == NETWORD_STATE.None)
			{
				mNetworkSessionProperties = SessionProperties;

				mNetworkHooks = NetworkHooks;

				mNetworkState = NETWORD_STATE.CreatingSession;

				try
				{
					
					NetworkSessionProperties sessionProperties = new NetworkSessionProperties();

					sessionProperties[1] = mNetworkSessionProperties;
					NetworkSession.BeginCreate(NetworkSessionType.PlayerMatch, 1,
							MAX_PLAYERS, 17, sessionProperties, BeginCreateCallBack, null);
					mNetworkState = NETWORD_STATE.CreatingSession;
				}
				catch (Exception ex)
				{

                    mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnBeginCreateSession);
				}
			}
		}

		/// <summary>
		/// Returns false whenever there is no session.
		/// </summary>
		public bool IsHost
		{
			get
			{
				bool ReturnValue = false;
				if (mSession != null)
				{
					if (mSession.IsHost == true)
					{
						ReturnValue = true;
					}
				}
				return ReturnValue;
			}
		}
		#region Update
		/// <summary>
		/// Must run every frame: it pumps the session, which raises the hooked events, and it
		/// drives matchmaking once the search has finished. A session that has been disposed is
		/// dropped, and that frame returns without pumping.
		/// </summary>
		public void Update()
		{
			if (mSession != null)
			{
				if (mSession.IsDisposed == true)
				{
					mSession = null;
					return;
				}

				try
				{
					mSession.Update();
				}
				catch
				{
				}
			}
			else
			{
				// Joins the first session that still has room; for example, with counts 18 and 5
				// it skips the first and joins the second. JoinSession moves the state to
				// JoiningSession, so this runs once. If every session is full, the state stays
				// loaded and the scan repeats each frame.
				if (mNetworkState == NETWORD_STATE.NetworkSessionsLoaded && mAvailableSessions != null && mAvailableSessions.Count > 0)
				{
					for (int i = 0; i < mAvailableSessions.Count; i++)
					{
						AvailableNetworkSession ans = mAvailableSessions[i];
						if (ans.CurrentGamerCount < MAX_PLAYERS)
						{
							JoinSession(ans);
							break;
						}
					}
				}
				else if (mNetworkState == NETWORD_STATE.NetworkSessionsLoaded && mAvailableSessions != null && mAvailableSessions.Count == 0)
				{
					// An empty search result leads to hosting; CreateSession sets CreatingSession
					// so this is not repeated the next frame.
					CreateSession();
				}
			}
		}
		#endregion

		#region CreateSession
		/// <summary>
		/// Creates a public match with no private slots. It writes the properties integer to slot
		/// 0, the slot other players' searches filter on, so they can find it.
		/// </summary>
		private void CreateSession()
		{

			try
			{
				
				NetworkSessionProperties sessionProperties = new NetworkSessionProperties();

                sessionProperties[0] = mNetworkSessionProperties;

				NetworkSession.BeginCreate(NetworkSessionType.PlayerMatch, 1,
						MAX_PLAYERS, 0, sessionProperties, BeginCreateCallBack, null);

				mNetworkState = NETWORD_STATE.CreatingSession;
			}
			catch (Exception ex)
			{
                mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnBeginCreateSession);
                bool TrialMode = Guide.IsTrialMode;
			}
		}

		/// <summary>
		/// Join-in-progress and host migration are enabled before StartGame, so later arrivals can
		/// enter a running game and the session can outlive its host; StartGame then raises
		/// GameStarted to the hooks.
		/// </summary>
		public void BeginCreateCallBack(IAsyncResult result)
		{
			try
			{
				mSession = NetworkSession.EndCreate(result);
				HookSessionEvents();
				mSession.AllowJoinInProgress = true;
				mSession.AllowHostMigration = true;
				mNetworkState = NETWORD_STATE.SessionActive;
				mSession.StartGame();
			}
			catch (Exception ex)
			{
                            mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnEndCreateSession);
			}
		}
		#endregion

		#region JoinSession
		/// <summary>
		/// A joiner does not call StartGame; the session's game state comes from the host.
		/// </summary>
		public void BeginJoinCallBack(IAsyncResult result)
		{
			try
			{
				mSession = NetworkSession.EndJoin(result);
				HookSessionEvents();
				mNetworkState = NETWORD_STATE.SessionActive;
			}
			catch (Exception ex)
			{
                mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnEndJoinSession);
			}
		}
		#endregion

		#region Find Sessions
		/// <summary>
		/// Runs on the search thread. The previous search results are disposed before a new Find
		/// with one local gamer, filtered on property slot 0. The finally block sets
		/// NetworkSessionsLoaded even when Find throws; Update then sees a null collection and does
		/// nothing.
		/// </summary>
		private void LoadNetworkSessions()
		{
			if (mSession == null)
			{
				try
				{
					mLoadingNetworkSessions = true;

					if (mAvailableSessions != null)
					{
						mAvailableSessions.Dispose();
						mAvailableSessions = null;
					}

					NetworkSessionProperties sessionProperties = new NetworkSessionProperties();
                    sessionProperties[0] = mNetworkSessionProperties;
					mAvailableSessions = NetworkSession.Find(NetworkSessionType.PlayerMatch, 1, sessionProperties);

				}
				catch (Exception ex)
				{
                    mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnFindSessions);
				}
				finally
				{
					mLoadingNetworkSessions = false;
					mNetworkState = NETWORD_STATE.NetworkSessionsLoaded;
				}

			}
		}

		/// <summary>
		/// Ignored for a null item or when a session already exists; on success the state becomes
		/// JoiningSession until BeginJoinCallBack runs.
		/// </summary>
		private void JoinSession(AvailableNetworkSession Item)
		{
			if (Item != null && mSession == null)
			{
				try
				{
					NetworkSession.BeginJoin(Item, BeginJoinCallBack, null);
					mNetworkState = NETWORD_STATE.JoiningSession;
				}
				catch (Exception ex)
				{
                    mNetworkHooks.NetworkError(ex, NETWORK_ERROR_LOCATION.ErrorOnBeginJoinSession);

				}
			}
		}
		#endregion

		#region NetworkSessionHandlers
		/// <summary>
		/// Must be called once for each new session object, right after it is obtained, or its
		/// events never reach the hooks.
		/// </summary>
		private void HookSessionEvents()
		{
			mSession.GamerJoined += new EventHandler<GamerJoinedEventArgs>(GamerJoinedEventHandler);
			mSession.SessionEnded += new EventHandler<NetworkSessionEndedEventArgs>(SessionEndedEventHandler);
			mSession.HostChanged += new EventHandler<HostChangedEventArgs>(SessionHostChangedHandler);
			mSession.GameStarted += new EventHandler<GameStartedEventArgs>(GameStartedHandler);
			mSession.GamerLeft += new EventHandler<GamerLeftEventArgs>(GamerLeftHandler);
			mSession.GameEnded += new EventHandler<GameEndedEventArgs>(GameEndedHandler);
		}

		private void GameEndedHandler(object sender, GameEndedEventArgs e)
		{
            if (mNetworkHooks != null)
			{
                mNetworkHooks.GameEndedHandler(sender, e, mNetworkSessionProperties);
			}
		}
		/// <summary>
		/// The gamer is removed from the local list before the hook runs, so the hook sees the
		/// updated list.
		/// </summary>
		private void GamerLeftHandler(object sender, GamerLeftEventArgs e)
		{
			mNetworkPlayers.Remove(e.Gamer);

            if (mNetworkHooks != null)
			{
                mNetworkHooks.GamerLeftHandler(sender, e, mNetworkSessionProperties);
			}
		}
		private void SessionHostChangedHandler(object sender, HostChangedEventArgs e)
		{
            if (mNetworkHooks != null)
			{
                mNetworkHooks.SessionHostChangedHandler(sender, e, mNetworkSessionProperties);
			}
		}
		private void GameStartedHandler(object sender, GameStartedEventArgs e)
		{
            if (mNetworkHooks != null)
			{
                mNetworkHooks.GameStartedHandler(sender, e, mNetworkSessionProperties);
			}
		}


		private void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e)
		{
			mNetworkPlayers.Add(e.Gamer);

            if (mNetworkHooks != null)
			{
                mNetworkHooks.GamerJoinedEventHandler(sender, e, mNetworkSessionProperties);
			}
		}

		/// <summary>
		/// The session is closed before the hook is consulted, so the state is already None when
		/// this runs.
		/// </summary>
		private void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e)
		{
			CloseSession();

            if (mNetworkHooks != null)
			{
                mNetworkHooks.SessionEndedEventHandler(sender, e, mNetworkSessionProperties);
			}
		}
		#endregion

		/// <summary>
		/// Disposes the search results and the session, tells the hooks that the session closed,
		/// then clears both references. The state returns to None so a new join or create can
		/// start.
		/// </summary>
		public void CloseSession()
		{
			if (mAvailableSessions != null)
			{
				mAvailableSessions.Dispose();
                mAvailableSessions = null;
			}

			if (mSession != null)
			{
				mSession.Dispose();
                mNetworkHooks.SessionClosed();
                mSession = null;
                mNetworkHooks = null;
			}

			mNetworkState = NETWORD_STATE.None;
		}

		#region Send
		/// <summary>
		/// The packet type int goes first in the shared writer; every SendAddData call after it
		/// appends to the same packet until it is sent.
		/// </summary>
		public void SendPrepare(int PacketType)
		{
			mPW.Write(PacketType);
		}

		public void SendAddData(string Data)
		{
			mPW.Write(Data);
		}

		/// <summary>
		/// Writes raw bytes with no length prefix, so the receiver must already know how many to
		/// read.
		/// </summary>
		public void SendAddData(byte[] Data)
		{
			mPW.Write(Data, 0, Data.Length);
		}

		public void SendAddData(bool Data)
		{
			mPW.Write(Data);
		}

		public void SendAddData(short Data)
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

		/// <summary>
		/// Sent as whole milliseconds in an int: 1.5 seconds becomes 1500, and fractions of a
		/// millisecond are dropped.
		/// </summary>
		public void SendAddData(TimeSpan Time)
		{
			mPW.Write((int)Time.TotalMilliseconds);
		}


		/// <summary>
		/// Returns false if nothing has been written, if there is no session or no local gamer, or
		/// if SendData throws; otherwise local gamer 0 sends the buffered packet to SendTo alone.
		/// </summary>
		public bool SendToSinglePlayer(NetworkGamer SendTo, SendDataOptions SendOptions)
		{
			bool Success = false;

			if (mPW.Length == 0)
			{
				return Success;
			}

			if (mSession != null)
			{
				if (mSession.LocalGamers.Count > 0)
				{
					try
					{
						mSession.LocalGamers[0].SendData(mPW, SendOptions, SendTo);
						Success = true;
					}
					catch (System.ObjectDisposedException)
					{
						Success = false;
					}
					catch (System.ArgumentException)
					{
						Success = false;
					}
					catch
					{
						Success = false;
					}
				}
			}

			return Success;
		}

		/// <summary>
		/// Same checks as SendToSinglePlayer, but sends the buffered packet to every gamer in the
		/// session.
		/// </summary>
		public bool Send(SendDataOptions SendOptions)
		{
			bool Success = false;

			if (mPW.Length == 0)
			{
				return Success;
			}

			if (mSession != null)
			{
				if (mSession.LocalGamers.Count > 0)
				{
					try
					{

						mSession.LocalGamers[0].SendData(mPW, SendOptions);
						Success = true;
					}
					catch
					{
					}
				}
			}

			return Success;
		}

		/// <summary>
		/// Defaults to reliable, in-order delivery.
		/// </summary>
		public bool Send()
		{
			return Send(SendDataOptions.Reliable | SendDataOptions.InOrder);
		}

		#endregion

		#region Read Packets
		/// <summary>
		/// Returns at most one packet per call, so it is called repeatedly to drain the queue. The
		/// returned cPacket is a shared instance, cleared at the start of every call.
		/// </summary>
		public cPacket ReadPackets()
		{
			mPacket.Clear();

			// if no session available, just return as no packets can be received
			if (mSession == null)
			{
				return null;
			}


			if (mSession.LocalGamers.Count <= 0)
			{
				return null;
			}

            NetworkGamer packetSender;

			// read from all local gamers, dump all the readings except for gamers 0 and local
			try
			{
				// Local gamers other than index 0 have their incoming data read and discarded.
				for (int game = 1; game < mSession.LocalGamers.Count; game++)
				{
					if (mSession.LocalGamers[game].IsDataAvailable)
					{
						mSession.LocalGamers[game].ReceiveData(mPacketReader, out packetSender);
					}
				}
			}
			catch
			{ }

			// only deal with guy 0

			LocalNetworkGamer pl = mSession.LocalGamers[0];

			// Reads a single packet. A packet from a local sender is consumed and the call returns
			// null even when more packets are queued.
			if (pl.IsDataAvailable)
			{
                pl.ReceiveData(mPacketReader, out packetSender);

                // ignore incoming from local gamers
                if (packetSender.IsLocal == false)
                {
                    mPacket.PacketData = mPacketReader;
                    mPacket.PacketFromGamer = packetSender;

                    return mPacket;
                }
			}
            return null;
		}
		#endregion
    }
}
