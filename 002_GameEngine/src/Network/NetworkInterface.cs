/*
 * Shared network types: enums for session state, for where a network error happened, and for the
 * match settings of game type, question count and difficulty. It also defines a callback interface
 * that passes on session events and errors.
 */
using System;
using Microsoft.Xna.Framework.Net;

namespace GameEngine.Network
{
    public enum NETWORK_STATE
    {
        LocalGame = 0,
        CreatedNetworkGame,
        JoinedNetworkGame,
        PlayingNetworkGame,
        NetworkGameOver
    }

    public enum NETWORK_ERROR_LOCATION
    {
        ErrorOnBeginCreateSession = 0,
        ErrorOnEndCreateSession,
        ErrorOnBeginJoinSession,
        ErrorOnEndJoinSession,
        ErrorOnFindSessions
    }

    /// <summary>
    /// gt_MIN and gd_MAX are 0 and 5, which bracket the four real game types numbered 1 to 4.
    /// </summary>
    public enum GAME_TYPES
    {
        gt_MIN = 0,
        gtNormal = 1,
        gtTimed = 2,
        gtFastestFingers = 3,
        gtBuzzIn = 4,
        gd_MAX = 5
    }

    public enum NUMBER_OF_QUESTIONS
    {
        nq_MIN= 0,
        nq3 = 1,
        nq5 = 1,
        nq10 = 2,
        nq15 = 3,
        nq20 = 4,
        gd_MAX
    }

    /// <summary>
    /// gd_MIN and gd_MAX, 0 and 7, bracket the six difficulty choices numbered 1 to 6.
    /// </summary>
    public enum GAME_DIFFICULTY
    {
        gd_MIN = 0,
        gdAll = 1,
        gdEasyOnly = 2,
        gdEasyAndMedium = 3,
        gdMediumOnly = 4,
        gdMediumAndHard = 5,
        gdHardOnly = 6,
        gd_MAX = 7
    }

    /// <summary>
    /// Each session event handler gets an int SessionProperties beside the usual sender and event
    /// args. SessionClosed carries nothing, and NetworkError names the failed step through
    /// NETWORK_ERROR_LOCATION.
    /// </summary>
    public interface iNetworkHooks
    {
        void GameEndedHandler(object sender, GameEndedEventArgs e, int SessionProperties);
        void GamerLeftHandler(object sender, GamerLeftEventArgs e, int SessionProperties);
        void SessionHostChangedHandler(object sender, HostChangedEventArgs e, int SessionProperties);
        void GameStartedHandler(object sender, GameStartedEventArgs e, int SessionProperties);
        void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e, int SessionProperties);
        void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e, int SessionProperties);
        void SessionClosed();
        void NetworkError(Exception E, NETWORK_ERROR_LOCATION ErrorLocation);
    }
}
