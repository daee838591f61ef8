/*
 * Runs a chicken's right-facing attack. Entering the state plays an eating sound, starts a
 * horizontally flipped 13-frame attack animation at the bird, and damages the active player once
 * by the bird's DamageAmount. Update keeps the animation pinned to the bird as it moves. When the
 * animation reports it is done, AnimationDone hands the state machine a random walking or standing
 * state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using GameEngine;
using Bird_Assassin;

namespace Bird_Assassin
{
    class cState_Chicken_Attack_Right : cState_Bird
    {
        private cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();

        private cAnimation2D.ANIMATION_DEF Def;

        public cState_Chicken_Attack_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingRight;

            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_Attack"), 13, 100, 100, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            // Only one instance of this animation may run at a time, which is why OnEnter stops
            // any earlier one before starting.
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.FrameDelay = 4;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            int Num = cGameEngine.RandomNum(0, 3);

            switch (Num)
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

        public override void OnEnter()
        {
            base.OnEnter();

            // Stops any instance left over from an earlier attack, so the new one can start from
            // its first frame.
            mAnimation.StopAll();
            
            cGameEngine.AudioManager.PlayQuick("fx_EatingSound");
            
            // Def receives the started animation's definition, and Update moves it along with the
            // bird.
            mAnimation.Start(mBird.Position, Vector2.Zero, 0, false, SpriteEffects.FlipHorizontally, out Def);
            
            // Damage is dealt here on entry, not when the animation ends, so each attack costs the
            // player exactly one hit.
            Global.ActivePlayer.Damage(mBird,mBird.DamageAmount);
        }

        public override void Update()
        {
            base.Update();

            if (Def != null)
            {
                Def.Position = mBird.Position;
            }

            mAnimation.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();

            mAnimation.Draw();
        }
    }
}
