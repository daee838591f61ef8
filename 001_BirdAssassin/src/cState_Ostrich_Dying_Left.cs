/*
 * Dying state for an ostrich facing left. Entering starts a four-frame death animation at the
 * bird, with five updates per frame. Update keeps the animation on the bird's position and
 * advances it, and the animation's completion callback moves the state machine to Dead.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Ostrich_Dying_Left : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        /// <summary>
        /// This is the handle returned by Start; it may be null, which Update checks before moving
        /// it.
        /// </summary>
        cAnimation2D.ANIMATION_DEF Def;

        public cState_Ostrich_Dying_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.DyingLeft;
            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Dying"), 4, 200, 200, false);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            // Runs when the animation reports it has finished, so the Dead state follows the last
            // frame.
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // The animation starts from the bird's position at entry, and Update moves it along
            // from then on.
            mAnimation.Start(mBird.Position, Vector2.Zero, false ,out Def);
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
