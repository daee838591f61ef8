/*
 * A round that also carries an intro message texture, which the bonus rounds fill in during their
 * own Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace Bird_Assassin
{
    class cRoundBonus : cRound
    {
        public Texture2D IntroMessage;
        public cRoundBonus() : base()
        {
        }
    }
}
