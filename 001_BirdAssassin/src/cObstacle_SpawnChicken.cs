/*
 * Makes a trigger that spawns a chicken. Update turns its collision box into a 50 pixel wide strip
 * covering the full screen height, and a player contact asks the bird manager for a chicken and
 * clears Enabled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_SpawnChicken : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();

            CenterOffset = Vector2.Zero;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (PreviousCollision == true)
            {
                return;
            }

            if (Unit.GetType() == typeof(cBird))
            {
                return;
            }

            if (Unit.GetType() == typeof(cPlayer))
            {
                Global.BirdManager.AllocateChicken();

                Enabled = false;
            }
        }

        public override void Update(cRound Round)
        {
            // The strip starts 20 pixels left of Position.X plus the scroll, so the player sets it
            // off when crossing that X at any height.
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = 0;
            CollisionRect.Width = 50;
            CollisionRect.Height = cGameEngine.SCREEN_H;
        }
    }
}
