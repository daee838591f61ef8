/*
 * Obstacle whose hit area is a vertical strip 100 pixels wide and a full screen tall, placed at
 * the obstacle's X plus the round's X position. A repeat collision or a hidden obstacle is
 * ignored, and Initialize optionally loads the graphic.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{

    class cObstacle_TruckSpawn : cObstacle
    {       
        private Vector2 PositionOffset = Vector2.Zero;
        Vector2 Speed = Vector2.Zero;

        new public void Initialize(string FileName)
        {
            base.Initialize();

            // An empty name leaves Graphic null and returns before the offsets, which read
            // Graphic's size.
            if (FileName.Length == 0)
            {
                Graphic = null;
                return;
            }
            else
            {
                Graphic = cGameEngine.Content.Load<Texture2D>(FileName);
            }

            CenterOffset.X = Graphic.Width / 2;
            // For a 200-pixel-tall graphic the Y offset is 100 - 560 = -460.
            CenterOffset.Y = (Graphic.Height / 2) - 560;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (PreviousCollision == true || Visible == false)
            {
                return;
            }

            base.ProcessCollision(Unit);

        }



        public override void Update(cRound Round)
        {
            CollisionRect.X = (int)Position.X + (int)Round.PositionInRound.X;
            CollisionRect.Y = 0;
            CollisionRect.Width = 100;
            CollisionRect.Height = cGameEngine.SCREEN_H;
        }
    }
}
