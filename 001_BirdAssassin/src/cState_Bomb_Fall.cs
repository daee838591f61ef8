/*
 * Moves a dropped bomb while it falls. OnEnter loads the bomb's stats for the current difficulty
 * and gives it a small random spin. Each Update applies friction, gravity and rotation, and
 * switches to the explode state when the bomb reaches ground level or touches the player.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cState_Bomb_Fall : cState_Bird
    {
        private cBird_Bomb mBirdBomb;

        public cState_Bomb_Fall(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Fall;
            // The cast assumes the bird passed in is a cBird_Bomb; this state is only valid for
            // bombs.
            mBirdBomb = (cBird_Bomb)Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mBirdBomb.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdBomb.AttackRangeToCauseDamage;
            mBirdBomb.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdBomb.AttackRangeToStartAttack;
            mBirdBomb.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdBomb.Damage;
            mBirdBomb.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdBomb.Hitpoints;

            mBirdBomb.Angle = 0;
            // RandomNum(-10, 10) / 1000 gives a spin of up to 0.01 radians per Update in either
            // direction. For example, 7 gives 0.007.
            float R = cGameEngine.RandomNum(-10, 10);
            R = R / 1000;
            mBirdBomb.AngleVelocity = R;
        }

        public override void Update()
        {
            base.Update();

            //Friction
            mBirdBomb.Velocity.X *= 0.999f;

            //gravity
            mBirdBomb.Velocity.Y += 0.1f;

            //Update positions
            mBirdBomb.Position += mBirdBomb.Velocity;

            //Angle
            mBirdBomb.Angle += mBirdBomb.AngleVelocity;

            //Set to hover above water
            if (mBirdBomb.Position.Y > Global.GROUND_Y)
            {
                // The bomb is clamped at y 657 and handed to the explode state, so it never sinks
                // below the surface.
                mBirdBomb.Position.Y = Global.GROUND_Y;
                mBirdBomb.SM.SetStateById((int)BIRD_STATES.Explode);
            }

            // Touching the player's collision rectangle explodes the bomb in the air, before it
            // reaches the ground.
            if (mBirdBomb.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Explode);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The sprite is drawn with CenterOffset as its origin, so it spins around that point
            // and Position marks that point on screen.
            cGameEngine.SpriteBatch.Draw(mBirdBomb.BirdGraphic, mBirdBomb.Position, null, Color.White, mBirdBomb.Angle, mBirdBomb.CenterOffset, 1.0f, SpriteEffects.None, 0);
        }
    }
}
