/*
 * Ostrich attack state. On entry it damages the active player once if they are within the bird's
 * damage range, plays an eating sound and starts a 20-tick wait. When the wait runs out, Update
 * picks a random number and moves the state machine to walking right, standing left, standing
 * right or walking left. Draw2D renders the attack texture over the bird.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Attack_Left : cState_Bird
    {
        private Texture2D mAttack;
        private int mDelay;
        Vector2 SpecialSize = new Vector2(50, 50);

        public cState_Ostrich_Attack_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingLeft;
            mBird = Bird;

            mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Attack");
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // The range is checked only on entry, so a player who moves into range later in this
            // state takes no damage.
            if (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < mBird.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }

            cGameEngine.AudioManager.PlayQuick("fx_EatingSound");

            mDelay = 20;
        }

        public override void Update()
        {
            base.Update();
            mDelay--;
            // The test is <= 0, so every Update after the wait rolls again and sets a state.
            if (mDelay <= 0)
            {
                // There is no default case, so a value that matches no case leaves the state
                // unchanged for this tick.
                int num = cGameEngine.RandomNum(0, 3);
                switch (num)
                {
                    // Dont move.
                    case 0:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                            break;
                        }

                    // Attack left.
                    case 1:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                            break;
                        }
                    // Attack right.
                    case 2:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                            break;
                        }

                    // Move forward.
                    case 3:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                            break;
                        }
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The extra 50x50 shift draws the attack texture 50 px further up and left than the
            // bird's usual centre offset.
            cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset - SpecialSize, Color.White);
        }
    }
}
