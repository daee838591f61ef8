/*
 * A form whose activation quits the game: Activate runs the base form's activation, then calls
 * Exit on the engine's game object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cForm_Exit : cForm
    {
        public cForm_Exit(string Background, string Name)
            : base(Background, Name)
        {
        }

        public override void Activate()
        {
            base.Activate();
            cGameEngine.mGame.Exit();
        }
    }
}
