/*
 * An end-of-level marker: when the player touches its full-height collision strip, the game fades
 * to the "Stats" form. Initialize sets the graphic and draw offset, and Update rebuilds the strip
 * from the round's scroll position each frame.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    #region EndOfLevel Class Region

    class cObstacle_EndOfLevel : cObstacle
    {
        public void Initialize(String FileName)
        {
            base.Initialize();

            // An empty name leaves the obstacle without a graphic and skips the offset adjustment
            // below.
            if (FileName.Length == 0)
            {
                Graphic = null;
                return;
            }

            Graphic = GameEngine.cGameEngine.Content.Load<Texture2D>(FileName);

            if (FileName == "GameScreen/Obsticles/PlayerTruck")
            {
                CenterOffset.X = 257;
                CenterOffset.Y = 100;
            }

            // Applies to every named graphic; for PlayerTruck the offset ends at (257, -460).
            CenterOffset.Y -= 560;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (PreviousCollision == true || Visible == false)
                return;


            if (Unit.GetType() == typeof(cPlayer))
            {
                if (Global.CurrentRound.RoundNumber == 9)
                {
                    // Both branches request the same transition, so round 9 ends like any other
                    // round.
                    cGameEngine.FormManager.TransitionToNewForm("Stats", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                }
                else
                    cGameEngine.FormManager.TransitionToNewForm("Stats", cFormManager.FORM_TRANSITIONS.ftFadeOut);

            }
        }

        public override void Update(cRound Round)
        {
            // X adds the round's scroll offset; the strip ignores Position.Y and always spans the
            // full screen height at 100 units wide.
            CollisionRect.X = (int)Position.X + (int)Round.PositionInRound.X;
            CollisionRect.Y = 0;
            CollisionRect.Width = 100;
            CollisionRect.Height = cGameEngine.SCREEN_H;
        }
    }
    #endregion
}
