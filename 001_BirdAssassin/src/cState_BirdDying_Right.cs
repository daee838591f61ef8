/*
 * Loads the blood sprite sheet once, in the constructor, and registers AnimationDone as its end
 * callback. OnEnter starts a flipped playback at the bird's position and keeps the returned
 * definition. Update keeps that definition on the bird's current position before advancing the
 * animation, and Draw2D renders it.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Death animation for a bird facing right, drawn with the sprite sheet flipped; on finish it
    /// moves to state Dead.
    /// </summary>
    class cState_BirdDying_Right : cState_Bird
    {
        /// <summary>
        /// The handle that Start returns through its out parameter. It stays null until OnEnter has
        /// run.
        /// </summary>
        GameEngine.cAnimation2D.ANIMATION_DEF Def;
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();

        public cState_BirdDying_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Dying;
            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/ChickenDying_Blood"));
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }
        
        public override void OnEnter()
        {
            base.OnEnter();

            mAnimation.Start(mBird.Position, Vector2.Zero, 0.0f, false, SpriteEffects.FlipHorizontally, out Def);
        }

        public override void Update()
        {
            base.Update();
            // The guard covers an Update before OnEnter, when Start has not yet set Def.
            if (Def != null)
            {
                // Copying the position on each update keeps the blood animation attached to a bird
                // that is still moving.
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
