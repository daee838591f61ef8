/*
 * A collectible mushroom obstacle: the first time the player touches it, it hides itself, adds to
 * the player's Mushroom3 count, plays the pickup sound and effect, posts its money value to the
 * HUD and heals the player by 3.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;


namespace Bird_Assassin
{
    class cObstacle_Mushroom3 : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();
            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Mushroom_03");
            CenterOffset.X = 25;
            CenterOffset.Y = 25;

            // The vertical offset ends at 80, which is 25 plus 55.
            CenterOffset.Y += 55;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            // only do this once
            if (PreviousCollision == true)
                return;

            // only for the player
            if (Unit.GetType() != typeof(cPlayer))
                return;

            cPlayer Player = (cPlayer)Unit;
            Player.KillCount.Mushroom3++;

            Visible = false;
            cGameEngine.AudioManager.PlayQuick("fx_Mushroom_pickup");
            Global.Hud.LastPickupMoney = Global.MushRoom3Money;
            Global.MushroomPickUpEffect.Start(Position + Global.CurrentRound.PositionInRound - CenterOffset, Vector2.Zero, false);
            Global.ActivePlayer.Heal(3);

        }

        public override void Update(cRound Round)
        {
            // The box is 40 wide, centred on Position.X shifted by the round's scroll, and reaches
            // from 105 above Position.Y to 45 below it.
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 105;
            CollisionRect.Width = 40;
            CollisionRect.Height = 150;
        }
    }
}
