/*
 * Player automation state that walks the player right each update at half the player's Speed,
 * advancing the leg animation one frame every four updates.
 */
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    internal class cState_Player_Automation_Walk_Right : cState
    {
        private cPlayer mPlayer;

        public cState_Player_Automation_Walk_Right(cPlayer Player)
        {
            mStateId = (int)cPlayer.STATES_PLAYER_AUTOMATION.WalkingRight;
            mPlayer = Player;
        }

        public override void Update()
        {
            base.Update();

            mPlayer.Position.X += 0.5f * mPlayer.Speed;
            mPlayer.LegFrameIndex += 0.25f;
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
