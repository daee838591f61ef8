/*
 * A mushroom pickup that, when the player touches it, counts the pickup and hides itself. It also
 * plays a sound, shows its money on the HUD, starts the pickup effect and heals the active player
 * by 2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_Mushroom2 : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Mushroom_02");

            CenterOffset.X = 30;
            CenterOffset.Y = 30;
            // The Y offset ends at 85, that is 30 plus 55.
            CenterOffset.Y += 55;
        }
        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (PreviousCollision == false)
            {
                // The exact type test means only a cPlayer object itself, not a subclass, collects
                // the mushroom.
                if (Unit.GetType() == typeof(cPlayer))
                {
                    cPlayer Player = (cPlayer)Unit;
                    Player.KillCount.Mushroom2 += 1;
                    Visible = false;

                    cGameEngine.AudioManager.PlayQuick("fx_Mushroom_pickup");
                    Global.Hud.LastPickupMoney = Global.MushRoom2Money;
                    //Start animation
                    Vector2 TempPos = Position;
                    // The effect starts at Position plus PositionInRound minus CenterOffset; for
                    // example (500, 400) with a scroll of (-100, 0) gives (370, 315).
                    TempPos += (Global.CurrentRound.PositionInRound - CenterOffset);
                    Global.MushroomPickUpEffect.Start(TempPos, Vector2.Zero, false);
                    Global.ActivePlayer.Heal(2);     
                }
            }
        }
        public override void Update(cRound Round)
        {
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 105;
            CollisionRect.Width = 40;
            CollisionRect.Height = 150;
        }
    }
}
