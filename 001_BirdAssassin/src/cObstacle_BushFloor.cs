/*
 * Makes a floor bush that hurts the player on contact. Initialize sets its graphic and a thin 110
 * by 20 hit box, and Update re-centres that box on the bush each frame using the round's scroll
 * offset. ProcessCollision applies damage that scales with difficulty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_BushFloor : cObstacle
    {

        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>(@"GameScreen/Obsticles/FloorBush");

            CenterOffset.X = 75;
            CenterOffset.Y = 75;

            CenterOffset.Y += 65;

            CollisionRect.Width = 110;
            CollisionRect.Height = 20;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (PreviousCollision == true)
            {
                return;
            }

            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cBird))
            {
                return;
            }

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;

                cGameEngine.AudioManager.PlayQuick("fx_bush_shaking");
                
                // Damage is 5 times the difficulty value plus one, so a Difficulty of 0 deals 5
                // and a Difficulty of 2 deals 15.
                Player.Damage(this, 5 * ((int)Global.Options.Difficulty + 1));
            }
        }

        public override void Update(cRound Round)
        {
            // With CenterOffset at (75, 140), the box spans Position.X minus 55 to plus 55 and
            // Position.Y minus 10 to plus 10, shifted by the round's scroll.
            CollisionRect.X = (int)(Position.X + 20 - CenterOffset.X + Round.PositionInRound.X);
            CollisionRect.Y = (int)(Position.Y - CenterOffset.Y + 130);
        }
    }
}
