// Stand-in for Microsoft.Xna.Framework.Net (XNA's network sessions over Xbox LIVE and System Link),
// which MonoGame lacks. It is not a game server: sessions live on this machine only. A created
// session holds its local gamers ("Guest1".."GuestN", one per local slot), Find finds no session
// elsewhere, and data sent reaches the local gamers it is sent to. Session events are raised in
// Update, as XNA does. Only the members the project calls are here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType { Local, SystemLink, PlayerMatch, Ranked }

    [Flags]
    public enum SendDataOptions { None = 0, Reliable = 1, InOrder = 2, ReliableInOrder = 3 }

    public class NetworkSessionProperties
    {
        private readonly int?[] mValues = new int?[8];
        public int? this[int Index] { get { return mValues[Index]; } set { mValues[Index] = value; } }
    }

    public class PacketWriter : BinaryWriter
    {
        public PacketWriter() : base(new MemoryStream()) { }
        public int Length { get { return (int)BaseStream.Length; } }

        internal byte[] TakeData()
        {
            byte[] Data = ((MemoryStream)BaseStream).ToArray();
            BaseStream.SetLength(0);
            return Data;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader() : this(0) { }
        public PacketReader(int Capacity) : base(new MemoryStream(Capacity)) { }
        public int Length { get { return (int)BaseStream.Length; } }

        internal void SetData(byte[] Data)
        {
            BaseStream.SetLength(0);
            BaseStream.Write(Data, 0, Data.Length);
            BaseStream.Position = 0;
        }
    }

    public class NetworkMachine
    {
        internal NetworkSession mSession;

        /// <summary>Takes every gamer of this machine out of the session.</summary>
        public void RemoveFromSession()
        {
            mSession.RemoveMachine(this);
        }
    }

    public class NetworkGamer : Gamer
    {
        public NetworkSession Session { get; internal set; }
        public byte Id { get; internal set; }
        public NetworkMachine Machine { get; internal set; }
        public bool IsReady { get; set; }
        public virtual bool IsLocal { get { return false; } }

        internal NetworkGamer(string Tag) { Gamertag = Tag; }
    }

    public class LocalNetworkGamer : NetworkGamer
    {
        private readonly Queue<KeyValuePair<byte[], NetworkGamer>> mInbox = new Queue<KeyValuePair<byte[], NetworkGamer>>();

        internal LocalNetworkGamer(string Tag) : base(Tag) { }

        public override bool IsLocal { get { return true; } }
        public bool IsDataAvailable { get { return mInbox.Count > 0; } }

        /// <summary>Sends to every gamer in the session; the writer is emptied for the next packet.</summary>
        public void SendData(PacketWriter Data, SendDataOptions Options)
        {
            // The send options are ignored. Each packet reaches every local gamer at once and in
            // order, whatever reliability is asked for.
            byte[] Packet = Data.TakeData();
            foreach (NetworkGamer Recipient in Session.AllGamers)
                Deliver(Packet, Recipient);
        }

        public void SendData(PacketWriter Data, SendDataOptions Options, NetworkGamer Recipient)
        {
            if (Recipient == null || Recipient.Session != Session)
                throw new ArgumentException("The recipient is not in this session.");
            Deliver(Data.TakeData(), Recipient);
        }

        private void Deliver(byte[] Packet, NetworkGamer Recipient)
        {
            LocalNetworkGamer Local = Recipient as LocalNetworkGamer;
            if (Local != null)
                Local.mInbox.Enqueue(new KeyValuePair<byte[], NetworkGamer>(Packet, this));
        }

        public int ReceiveData(PacketReader Data, out NetworkGamer Sender)
        {
            KeyValuePair<byte[], NetworkGamer> Packet = mInbox.Dequeue();
            Data.SetData(Packet.Key);
            Sender = Packet.Value;
            return Packet.Key.Length;
        }
    }

    public class AvailableNetworkSession
    {
        public string HostGamertag { get; internal set; }
        public int CurrentGamerCount { get; internal set; }
        internal AvailableNetworkSession() { }
    }

    public class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> Sessions) : base(Sessions) { }
        public void Dispose() { }
    }

    public class NetworkSessionJoinException : Exception
    {
        public NetworkSessionJoinException(string Message) : base(Message) { }
    }

    public class GamerJoinedEventArgs : EventArgs
    {
        public NetworkGamer Gamer { get; internal set; }
    }

    public class GamerLeftEventArgs : EventArgs
    {
        public NetworkGamer Gamer { get; internal set; }
    }

    public class NetworkSessionEndedEventArgs : EventArgs { }
    public class HostChangedEventArgs : EventArgs { }
    public class GameStartedEventArgs : EventArgs { }
    public class GameEndedEventArgs : EventArgs { }

    public sealed class NetworkSession : IDisposable
    {
        private readonly List<NetworkGamer> mGamers = new List<NetworkGamer>();
        private readonly Queue<Action> mPendingEvents = new Queue<Action>();
        private readonly NetworkMachine mLocalMachine = new NetworkMachine();

        public GamerCollection<LocalNetworkGamer> LocalGamers { get; } = new GamerCollection<LocalNetworkGamer>();
        internal IEnumerable<NetworkGamer> AllGamers { get { return mGamers.ToArray(); } }
        /// <summary>
        /// Fixed true in this stub. In XNA, only the machine hosting the session gets true.
        /// </summary>
        public bool IsHost { get { return true; } }
        public bool IsDisposed { get; private set; }
        public bool AllowJoinInProgress { get; set; }
        public bool AllowHostMigration { get; set; }

        public bool IsEveryoneReady
        {
            get { return mGamers.Count > 0 && mGamers.TrueForAll(G => G.IsReady); }
        }

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        public event EventHandler<GamerLeftEventArgs> GamerLeft;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;
        /// <summary>
        /// Handlers added here are dropped and never raised. The same holds for GameEnded and
        /// InviteAccepted, which XNA raises.
        /// </summary>
        public event EventHandler<HostChangedEventArgs> HostChanged { add { } remove { } }
        public event EventHandler<GameStartedEventArgs> GameStarted;
        public event EventHandler<GameEndedEventArgs> GameEnded { add { } remove { } }
        public static event EventHandler<InviteAcceptedEventArgs> InviteAccepted { add { } remove { } }

        private NetworkSession(int MaxLocalGamers)
        {
            mLocalMachine.mSession = this;
            for (int i = 0; i < MaxLocalGamers; i++)
            {
                LocalNetworkGamer Gamer = new LocalNetworkGamer("Guest" + (i + 1)) { Session = this, Id = (byte)i, Machine = mLocalMachine };
                LocalGamers.Add(Gamer);
                mGamers.Add(Gamer);
                mPendingEvents.Enqueue(() => GamerJoined?.Invoke(this, new GamerJoinedEventArgs { Gamer = Gamer }));
            }
        }

        /// <summary>
        /// The session type, gamer limits, private slots and properties are ignored.
        /// </summary>
        public static NetworkSession Create(NetworkSessionType SessionType, int MaxLocalGamers, int MaxGamers,
            int PrivateGamerSlots, NetworkSessionProperties SessionProperties)
        {
            return new NetworkSession(MaxLocalGamers);
        }

        /// <summary>
        /// This completes before returning and runs the callback on the caller's thread. XNA
        /// creates the session asynchronously.
        /// </summary>
        public static IAsyncResult BeginCreate(NetworkSessionType SessionType, int MaxLocalGamers, int MaxGamers,
            int PrivateGamerSlots, NetworkSessionProperties SessionProperties, AsyncCallback Callback, object State)
        {
            return Guide.Complete(Create(SessionType, MaxLocalGamers, MaxGamers, PrivateGamerSlots, SessionProperties), Callback, State);
        }

        public static NetworkSession EndCreate(IAsyncResult Result)
        {
            return ((System.Threading.Tasks.Task<NetworkSession>)Result).Result;
        }

        /// <summary>No other machine is reachable, so no session is ever found.</summary>
        public static AvailableNetworkSessionCollection Find(NetworkSessionType SessionType, int MaxLocalGamers,
            NetworkSessionProperties SearchProperties)
        {
            return new AvailableNetworkSessionCollection(new List<AvailableNetworkSession>());
        }

        public static NetworkSession Join(AvailableNetworkSession AvailableSession)
        {
            // Always throws here. XNA joins the session found.
            throw new NetworkSessionJoinException("The session is no longer available.");
        }

        public static IAsyncResult BeginJoin(AvailableNetworkSession AvailableSession, AsyncCallback Callback, object State)
        {
            return Guide.Complete(AvailableSession, Callback, State);
        }

        public static NetworkSession EndJoin(IAsyncResult Result)
        {
            return Join(((System.Threading.Tasks.Task<AvailableNetworkSession>)Result).Result);
        }

        public static NetworkSession JoinInvited(int MaxLocalGamers)
        {
            throw new InvalidOperationException("No invitation has been accepted.");
        }

        public void StartGame()
        {
            mPendingEvents.Enqueue(() => GameStarted?.Invoke(this, new GameStartedEventArgs()));
        }

        internal void RemoveMachine(NetworkMachine Machine)
        {
            foreach (NetworkGamer Gamer in mGamers.FindAll(G => G.Machine == Machine))
            {
                mGamers.Remove(Gamer);
                LocalGamers.Remove(Gamer as LocalNetworkGamer);
                mPendingEvents.Enqueue(() => GamerLeft?.Invoke(this, new GamerLeftEventArgs { Gamer = Gamer }));
            }
            if (mGamers.Count == 0)
                mPendingEvents.Enqueue(() => SessionEnded?.Invoke(this, new NetworkSessionEndedEventArgs()));
        }

        /// <summary>Raises the events that have happened since the last call.</summary>
        public void Update()
        {
            while (mPendingEvents.Count > 0 && !IsDisposed)
                mPendingEvents.Dequeue()();
        }

        public void Dispose()
        {
            // This only marks the session disposed, which stops Update from raising queued events.
            // The gamers stay in place, whereas XNA's Dispose leaves the session.
            IsDisposed = true;
        }
    }
}
