/*
 * Provides the player's InGame playing state for the state machine. Its OnEnter and Update only
 * pass control to the cState base, so any behaviour of this state comes from there.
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
    class cState_Playing_Game_InGame : cState
    {
        ///////////////////////////////////////////////////////////////////////
        #region Constructor(s)
        ///////////////////////////////////////////////////////////////////////
        public cState_Playing_Game_InGame()
            : base()
        {
            // The id ties this state to InGame so the state machine can find it.
            mStateId = (int)cPlayer.STATES_PLAYING_GAME.InGame;
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////
        #region Methods
        ///////////////////////////////////////////////////////////////////////
        public override void OnEnter()
        {
            // Entering this state adds no setup beyond the base.
            base.OnEnter();
        }
        public override void Update()
        {
            // Call the base
            base.Update();
        }
        #endregion
    }
}
