using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Flying_Attack_Right : cState_Bird
    {
        public cState_Bird_Flying_Attack_Right(cBird Bird)
        {
            // The turkey walking state and others jump here by id 4.
            mStateId = 4;

            d = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Saves the height before the dive, for states that return the bird to it.
            d.OriginalAltitude = d.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();

            // Damage is applied on leaving the dive, and only if the bird is still within range at
            // that moment.
            float fDist = Vector2.Distance(d.Position, Global.ActivePlayer.PositionCenter);

            if (fDist < d.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage(d, d.DamageAmount);
            }
        }

        public override void Update()
        {
            base.Update();

            // Dives down and to the right until it is 60 px above the player's centre.
            if (d.Position.Y < (Global.ActivePlayer.PositionCenterY - 60))
            {
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    d.Position.X += d.Speed;
                    d.Position.Y += d.Speed * 1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    // With the sonic emitter the dive runs at 80% speed, e.g. speed 5 gives 4
                    // across and 6 down.
                    d.Position.X += d.Speed * 0.80f;
                    d.Position.Y += (d.Speed * 0.80f) * 1.5f;
                }
                

            }
            else
            {
                // Snaps to the exact height so overshoot does not carry into state 5.
                d.Position.Y = Global.ActivePlayer.PositionCenterY - 60;
                mParentStateMachine.SetStateById(5);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(d.BirdAttackGraphic, d.Position - d.CenterOffset, null, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
        }       
    }
}
