/*
 * Drives one bird's diagonal dive at the active player from the left: each update moves it right
 * and down until it reaches a fixed height above the player's center, then hands over to
 * AttackingRightEnd. Damage is applied only in OnExit, based on distance at that moment, so the
 * dive itself does no harm.
 */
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
            // The turkey walking state and others jump here as AttackingRight.
            mStateId = (int)BIRD_STATES.AttackingRight;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Stores the Y at which the dive began on the bird.
            mBird.OriginalAltitude = mBird.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();

            // This check runs on every exit, whichever state follows. It compares the bird's
            // position with the player's center against AttackRangeToCauseDamage.
            float fDist = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);

            if (fDist < mBird.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }
        }

        public override void Update()
        {
            base.Update();

            // Smaller Y is higher on screen, so the dive continues while the bird is more than 60
            // pixels above the player's center. For example, with Speed 4 each update moves it by
            // (4, 6), or by (3.2, 4.8) while the sonic emitter scales both by 0.8.
            if (mBird.Position.Y < (Global.ActivePlayer.PositionCenterY - 60))
            {
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X += mBird.Speed;
                    mBird.Position.Y += mBird.Speed * 1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X += mBird.Speed * 0.80f;
                    mBird.Position.Y += (mBird.Speed * 0.80f) * 1.5f;
                }
                

            }
            else
            {
                // Snaps to the exact height so overshoot does not carry into state AttackingRightEnd.
                mBird.Position.Y = Global.ActivePlayer.PositionCenterY - 60;
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRightEnd);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // Draws the attack graphic mirrored so the bird faces right, with its top-left at
            // Position minus CenterOffset.
            cGameEngine.SpriteBatch.Draw(mBird.BirdAttackGraphic, mBird.Position - mBird.CenterOffset, null, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
        }       
    }
}
