/*
 * Per-player game data: score, a pending bonus that is fed into the score gradually, and whether
 * the player is local or remote along with their controller. IncrementScore is meant to be called
 * repeatedly, each call moving at most three points from ScoreToAdd into Score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace GameEngine
{
    class cPlayer
    {
        public int Score { get; set; }
        /// <summary>
        /// Points waiting to be moved into Score by IncrementScore.
        /// </summary>
        public int ScoreToAdd { get; set; }
        public int PlayerIndex { get; set; }
        public int SessionGamerIndex { get; set; }
        public PLAYER_STATUS PlayerStatus { get; set; }
        public PLAYER_LOCATION PlayerLocation { get; set; }
        public PlayerIndex PlayerControllerIndex { get; set; }
        private int mPlayDelay;
        public enum PLAYER_LOCATION
        {
            Local,
            Remote
        }
        public enum PLAYER_STATUS
        {
            None,
            Active
        }
        public string ScoreIncrementSoundName { get; set; }

        public void Update()
        {
        }
        public int PlayerControllerIndexAsInt { get { return (int)this.PlayerControllerIndex; } }

        public cPlayer()
        {
            PlayerStatus = PLAYER_STATUS.None;
            this.Reset();
        }

        /// <summary>
        /// Only Score is cleared; ScoreToAdd and the other fields keep their values.
        /// </summary>
        public void Reset()
        {
            Score = 0;
        }
        /// <summary>
        /// Returns true when any points moved. For example, with ScoreToAdd at 7, successive calls
        /// add 3, 3 and 1, and the fourth call returns false. mPlayDelay steps down each time and
        /// wraps back to 3 once it reaches 0 or below.
        /// </summary>
        public bool IncrementScore()
        {
            bool ReturnValue = false; ;
            if (ScoreToAdd >= 3)
            {
                ScoreToAdd -= 3;
                Score += 3;
                mPlayDelay -= 1;
                if (mPlayDelay <= 0)
                {
                    mPlayDelay = 3;

                }
                ReturnValue = true;
            }
            else if (ScoreToAdd > 0)
            {
                Score += ScoreToAdd;
                ScoreToAdd = 0;
                mPlayDelay -= 1;
                if (mPlayDelay <= 0)
                {
                    mPlayDelay = 3;
                }
                ReturnValue = true;
            }
            return (ReturnValue);
        }


    }
}
