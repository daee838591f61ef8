using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cState_Pidgeon_SuicideBomberAlwaysAttack : cState_Bird
    {
        public cState_Pidgeon_SuicideBomberAlwaysAttack(cBird Bird)
        {
            mStateId = (int)Constants.BIRD.SUICIDE_PIDGEON.STATE_FLY_ALWAYS_ATTACK;
            this.Bird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // This always-attack variant flies at 60% of the difficulty's suicide-bomber speed.
            Bird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Speed * 0.6f;
            Bird.Position.X = GameEngine.cGameEngine.RandomNum(640, 1350);
            Bird.Position.Y = -25.0f;
            // The starting height is saved as the original altitude before any movement.
            Bird.OriginalAltitude = Bird.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();
            // Leaving the state deals damage only if the bird is still within its damage range of
            // the player centre, whichever state comes next.
            if (Vector2.Distance(Bird.Position, Global.ActivePlayer.PositionCenter) < Bird.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage(Bird, Bird.DamageAmount);
            }
        }

        public override void Update()
        {
            base.Update();

            // Check if we hit the shield.
            if (Bird.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                // No return follows, so the movement below still runs on this tick and may request
                // the explode state as well.
                mParentStateMachine.SetStateById((int)Constants.BIRD.SUICIDE_PIDGEON.STATE_DIE);
            }

            // If we aren't close to the bottom of the screen, keep flying towards the bottom.
            if (Bird.Position.Y < 657)
            {
                // Move the bird towards the player, slower while the sonic emitter is active.
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    Bird.Position.X -= Bird.Speed;
                    // The dive is 1.5 pixels down for each pixel left; with the sonic emitter on,
                    // both are scaled by 0.8.
                    Bird.Position.Y += Bird.Speed*1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    Bird.Position.X -= (Bird.Speed*.8f);
                    Bird.Position.Y += (Bird.Speed*.8f)*1.5f;
                }
            }
            else
            {
                // At Y 657 or below the bird explodes rather than passing the bottom of the
                // screen.
                mParentStateMachine.SetStateById((int)Constants.BIRD.SUICIDE_PIDGEON.STATE_EXPLODE);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(Bird.BirdAttackGraphic, Bird.Position - Bird.CenterOffset, Color.White);
        }
    }
}
