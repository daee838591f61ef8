/*
 * An obstacle that forms a full-height band, 50 pixels wide. The band costs the player a quarter
 * of their current hit points on contact and then disables itself. Update rebuilds the band from
 * Position plus the round's scroll offset.
 */
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cObstacle_HurtPlayer :cObstacle 
    {
        #region "Methods"
        public override void Initialize()
        {
            base.Initialize();
            CenterOffset = Vector2.Zero;
        }
        public override void ProcessCollision(cBaseUnit Unit)
        {
            // If PreviousCollision is already set, this returns before the base handler runs.
            if (PreviousCollision) { return; }
            base.ProcessCollision(Unit);
            // GetType() with typeof matches exact types only. Subclasses such as cBird_Goose
            // therefore skip both checks and only the base processing applies to them.
            if (Unit.GetType() == typeof(cBird))
            {
                
                return;
            }
            if (Unit.GetType() == typeof(cPlayer))
            {
                // The multiply is proportional; for example, 80 hit points become 60.
                Global.ActivePlayer.HitPoints *= 0.75f; 
                Enabled = false;
            }

        } 
        public override void Update(cRound Round)
        {

            // The band starts 20 pixels left of the shifted position and spans the whole screen
            // height.
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = 0;
            CollisionRect.Width = 50;
            CollisionRect.Height = cGameEngine.SCREEN_H;
        }
        #endregion
    }
}
