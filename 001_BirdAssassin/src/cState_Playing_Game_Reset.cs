/*
 * Player reset sequence counted in updates. On entry the player is marked Animating, after 60
 * updates it starts walking right, and at 200 it stops, clears Animating, starts the woods
 * background sound and switches to InGame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Playing_Game_Reset : cState
    {
        int mFrame;
        //----------
        public cState_Playing_Game_Reset()
        {
            mStateId = (int)cPlayer.STATES_PLAYING_GAME.Reset;
        }

        public override void OnEnter()
        {
            // The counter is zeroed on entry so each reset replays the full 200-update sequence.
            mFrame = 0;

            Global.ActivePlayer.Animating = true;

            base.OnEnter();
        }
        public override void Update()
        {
            base.Update();

            mFrame++;

            if (mFrame == 60)
            {
                Global.ActivePlayer.AutomationWalkRight();
            }

            if (mFrame == 200)
            {
                Global.ActivePlayer.AutomationStop();

                Global.ActivePlayer.Animating = false;

                cGameEngine.AudioManager.Play("bg_Woods");

                mParentStateMachine.SetStateById((int)cPlayer.STATES_PLAYING_GAME.InGame);
            }
        }
    }
}
