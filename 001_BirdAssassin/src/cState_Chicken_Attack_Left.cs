/*
 * Left-facing chicken attack. Entering it plays an eating sound, restarts an attack animation at
 * the bird and damages the active player by the bird's DamageAmount. Update keeps the animation on
 * the bird as it moves, and when the animation finishes AnimationDone picks a random standing or
 * walking state to move to.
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
    class cState_Chicken_Attack_Left : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF Def;
        //-----------------------
        public cState_Chicken_Attack_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingLeft;

            mBird = Bird;

            // The attack sheet has 13 frames of 100 by 100, with FrameDelay 4 and at most one
            // running copy.
            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_Attack")
                                                , 13, 100, 100, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.FrameDelay = 4;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            // Roll values 0 to 3 choose standing right, standing left, walking right or walking
            // left; any other value leaves the chicken in this state.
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

            // Stopping any earlier run first lets a fresh animation start each time the state is
            // entered.
            mAnimation.StopAll();
            mAnimation.Start(mBird.Position, Vector2.Zero, false, out Def);

            // The damage lands once, on entry, not when the animation ends.
            Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
        }

        public override void Update()
        {
            base.Update();

            // Def, filled by Start, is the running animation's handle; moving its Position keeps
            // the attack drawn on the bird.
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
