/*
 * A round type that adds nothing of its own beyond cRound's Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cRound_PaKilled : cRound
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
