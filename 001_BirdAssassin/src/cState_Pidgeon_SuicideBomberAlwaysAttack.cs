/*
 * Suicide-bomber pigeon attack state. On entry it slows the bird to 60% of its configured speed
 * and places it just above the screen at a random X. Each tick it dives down and to the left. It
 * switches to the in-air explosion if its hitbox meets the player's collision rectangle, or to the
 * ground explosion once it reaches ground level. Leaving the state for any reason damages the
 * player if they are then within the bird's damage range.
 */
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cState_Pidgeon_SuicideBomberAlwaysAttack : cState_Bird
    {
        public cState_Pidgeon_SuicideBomberAlwaysAttack(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AlwaysAttackingLeft;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // E.g. a configured speed of 5 gives 3 px per tick.
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Speed * 0.6f;
            mBird.Position.X = GameEngine.cGameEngine.RandomNum(640, 1350);
            mBird.Position.Y = -25.0f;
            mBird.OriginalAltitude = mBird.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }
        }

        public override void Update()
        {
            base.Update();

            // Check if we hit the shield.
            if (mBird.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                // The ground check below still runs on the same tick, so the bird moves on after
                // this state change is requested.
                mParentStateMachine.SetStateById((int)BIRD_STATES.ExplodeInAir);
            }

            // If we aren't close to the bottom of the screen, keep flying towards the bottom.
            if (mBird.Position.Y < Global.GROUND_Y)
            {
                // Move the bird towards the player, slower while the sonic emitter is active.
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    // The descent is 1.5 times the horizontal step, e.g. 3 px left and 4.5 px down
                    // per tick; with the sonic emitter on, both shrink by 0.8 to 2.4 and 3.6.
                    mBird.Position.X -= mBird.Speed;
                    mBird.Position.Y += mBird.Speed*1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X -= (mBird.Speed*.8f);
                    mBird.Position.Y += (mBird.Speed*.8f)*1.5f;
                }
            }
            else
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Explode);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBird.BirdAttackGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
