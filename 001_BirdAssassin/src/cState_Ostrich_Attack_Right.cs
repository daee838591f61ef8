/*
 * The ostrich's right-facing attack. On entry it deals damage once if the player is in range,
 * plays an eating sound and starts a 20-update timer. When the timer expires, Update picks the
 * next walking or standing state at random. Draw renders the attack texture mirrored horizontally.
 */
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using Microsoft.Xna.Framework;
 
namespace Bird_Assassin
{
    class cState_Ostrich_Attack_Right : cState_Bird
    {
        
        private Texture2D mAttack;
        private int mDelay = 0;
        private Vector2 SpecialSize = new Vector2(50, 50);
        #region "Creation"
        public cState_Ostrich_Attack_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingRight;
            mBird = Bird;
            mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Attack");
        }
        #endregion
        #region "State Methods"
        public override void OnEnter()
        {
            base.OnEnter();
            // Range is measured from the bird's Position to the player's center, and only at
            // entry, so a player who moves in later is not hit.
            if (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < mBird.AttackRangeToCauseDamage)
            {
                Global.ActivePlayer.Damage (mBird, mBird.DamageAmount);
            }
             
            cGameEngine.AudioManager.PlayQuick("fx_EatingSound");
            mDelay = 20;
        }
        #endregion
        public override void Update()
        {
            base.Update();
            mDelay -= 1;
            // If RandomNum returns a value with no matching case, no state is set. Because mDelay
            // stays at or below zero, the next update draws again.
            if (mDelay <= 0)
            {
                int Ran = cGameEngine.RandomNum(0, 3);
                switch (Ran)
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                        break;
                    case 3:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            // The texture is drawn at Position minus CenterOffset minus SpecialSize (50 pixels on
            // each axis), with no source rectangle, rotation 0 and scale 1.
            cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset - SpecialSize,null, Color.White, 0, Vector2.Zero , 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
