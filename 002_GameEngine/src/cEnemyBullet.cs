/*
 * A unit whose hit box is rebuilt after each base Update moves it, as a cube extending 5 units
 * along every axis from the new position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cEnemyBullet : cUnit
    {
        public override void Update()
        {
            base.Update();
            HitBox.Min = Position;
            HitBox.Min.X -= 5;
            HitBox.Min.Y -= 5;
            HitBox.Min.Z -= 5;

            HitBox.Max = Position;
            HitBox.Max.X += 5;
            HitBox.Max.Y += 5;
            HitBox.Max.Z += 5;

        }
    }
}
