/*
 * Plays the turkey's left attack as a sprite-sheet animation. Entering the state plays a sound,
 * starts the animation at the bird and damages the player once. Update keeps the animation on the
 * bird, and when the animation finishes, AnimationDone sends the bird to one of four walking or
 * standing states at random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Turkey_Attack_Left : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF Def;

        public cState_Turkey_Attack_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.AttackingLeft;
            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>(@"Birds/Turkey/Turkey_Attack"), 12, 200, 200, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.FrameDelay = 4;
            mAnimation.Initialize();
        }

        void AnimationDone()
        {
            switch (cGameEngine.RandomNum(0, 3))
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

            cGameEngine.AudioManager.PlayQuick("fx_EatingSound");

            mAnimation.Start(mBird.Position, Vector2.Zero, false, out Def);

            // Damage is dealt on entry using the bird's DamageAmount, with no range check here, so
            // each new entry into this state deals it again.
            Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
        }

        public override void Update()
        {
            base.Update();

            // Def is the handle returned by Start; moving it to mBird.Position each update keeps
            // the playing animation on the bird, and the null check covers a Start that returned
            // no handle.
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
