/*
 * Small rock variant of cObstacle_Rock that loads its own texture and uses a fixed 60 by 100
 * collision box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_RockSmall : cObstacle_Rock
    {
        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Rock_02");

            CenterOffset.X = 50;
            CenterOffset.Y = 50;
            // CenterOffset ends at (50, 77).
            CenterOffset.Y += 27f;
        }

        public override void  Update(cRound Round)
        {
            // Adding Round.PositionInRound.X moves the box with scrolling; the box spans 30 units
            // on either side of Position.X.
            CollisionRect.X = (int)Position.X - 30 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 52; //rock is raised
            CollisionRect.Width = 60;
            CollisionRect.Height = 100;
        }

    }
}
