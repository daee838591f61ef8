/*
 * An obstacle with no behaviour of its own: it only loads the skull-pile texture and sets a fixed
 * center offset whose Y part is negative.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;


namespace Bird_Assassin
{
    class cObstacle_SkullPile : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();
            Graphic = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/SkullPile");
            CenterOffset.X = 358;
            CenterOffset.Y = -550;
        }
    }
}
