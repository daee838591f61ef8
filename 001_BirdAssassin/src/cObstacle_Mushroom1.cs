/*
 * Mushroom pickup obstacle that the player collects once: it counts the pickup, hides itself,
 * plays a sound, shows the pickup effect and money on the HUD, and heals the active player by 1.
 * Update rebuilds its collision rectangle each frame from its position plus the round's scroll
 * offset.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_Mushroom1 : cObstacle
    {
        override public void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Mushroom_01");

            // Draw offset ends up as (25, 80): the extra 55 lowers the sprite anchor relative to
            // Position.
            CenterOffset.X = 25;
            CenterOffset.Y = 25;
            CenterOffset.Y += 55;
        }

        override public void ProcessCollision(cBaseUnit Unit)
        {
            // Once a collision has been recorded, later overlaps are ignored, so the pickup cannot
            // be counted or healed twice.
            if (PreviousCollision)
            {
                return;
            }

            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer pUnit = (cPlayer)Unit;

                pUnit.KillCount.Mushroom1++;

                Visible = false;
                cGameEngine.AudioManager.PlayQuick("fx_Mushroom_pickup");

                Global.Hud.LastPickupMoney = Global.MushRoom1Money;
                Vector2 pos = Position;
                // Position is round-relative; adding PositionInRound gives the screen position for
                // the effect, then CenterOffset moves it to the sprite's top-left.
                pos += Global.CurrentRound.PositionInRound - CenterOffset;
                Global.MushroomPickUpEffect.Start(pos, Vector2.Zero, false);

                Global.ActivePlayer.Heal(1);
            }
        }

        override public void Update(cRound Round)
        {
            // Rectangle is 40 wide centered on Position.X and spans from 105 above Position.Y to
            // 45 below it. Example: Position (300, 600) with scroll X = -100 gives X 180, Y 495,
            // 40 by 150.
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 105;
            CollisionRect.Width = 40;
            CollisionRect.Height = 150;
        }
    }
}
