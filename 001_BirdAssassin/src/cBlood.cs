/*
 * Pool entry for cBloodManager, which moves it between its active and inactive lists by its InUse
 * flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cBlood
    {
        public bool InUse;
        //----------------------------------
        public void Initialize()
        {
        }
        public void Update()
        {
        }
        public void Draw()
        {
        }
    }
}
