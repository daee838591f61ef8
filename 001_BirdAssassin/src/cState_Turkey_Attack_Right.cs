/*
 * Right-facing turkey attack. Entering it plays an eating sound, starts the attack animation
 * mirrored at the bird and damages the active player by the bird's DamageAmount. Update keeps the
 * animation on the bird, and when it finishes AnimationDone picks a random standing or walking
 * state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Turkey_Attack_Right : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF Def;
        //-----------------------
        public cState_Turkey_Attack_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingRight;

            mBird = Bird;

            // The sheet has 12 frames of 200 by 200, with FrameDelay 4 and at most one running
            // copy.
            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Turkey/Turkey_Attack")
                                                , 12, 200, 200, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.FrameDelay = 4;
            mAnimation.Initialize();
        }

        /// <summary>
        /// Roll values 0 to 3 map to standing right, standing left, walking right and walking left;
        /// any other value leaves the turkey in this state.
        /// </summary>
        private void AnimationDone()
        {
            switch(cGameEngine.RandomNum(0, 3))
            {
                case 0:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                    break;
                case 1:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                    break;
                case 2:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                    break;
                case 3:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                    break;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();

            cGameEngine.AudioManager.PlayQuick("fx_EatingSound");

            // FlipHorizontally mirrors the sheet for the right-facing attack; unlike the chicken
            // attack, StopAll is not called before Start.
            mAnimation.Start(mBird.Position, Vector2.Zero, 0.0f, false, SpriteEffects.FlipHorizontally, out Def);

            // The player is damaged once, on entry, not when the animation ends.
            Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
        }

        public override void Update()
        {
            base.Update();

            if (Def != null)
                Def.Position = mBird.Position;

            mAnimation.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();

            mAnimation.Draw();
        }
    }
}
