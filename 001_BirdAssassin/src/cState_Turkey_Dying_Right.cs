/*
 * A turkey dying state that plays a horizontally flipped death animation at the bird's position.
 * When the animation finishes, it switches the bird to the Dead state. The animation object is
 * built once in the constructor and started again in each OnEnter, and Update keeps it pinned to
 * the bird while it plays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{    
    class cState_Turkey_Dying_Right : cState_Bird
    {
        private GameEngine.cAnimation2D.ANIMATION_DEF Def;

        private GameEngine.cAnimationSpriteSheet2D mAnimation = new GameEngine.cAnimationSpriteSheet2D();
        //============================================================
        //============================================================
        public cState_Turkey_Dying_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.DyingRight;

            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(GameEngine.cGameEngine.Content.Load<Texture2D>("Birds/Turkey/Turkey_Dying"), 3, 200, 200, true);
            // This callback is the only way out of the state: when the sprite sheet finishes,
            // AnimationDone moves the parent state machine to Dead.
            mAnimation.AnimationDoneProcedure = this.AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }

        //============================================================
        //============================================================
        public override void OnEnter()
        {
            base.OnEnter();

            // Start hands back Def as the definition of this playback, which Update then
            // repositions.
            mAnimation.Start(mBird.Position, Vector2.Zero, 0, false, SpriteEffects.FlipHorizontally, out Def);
        }

        //============================================================
        //============================================================
        public override void Update()
        {
            base.Update();

            // The check skips the position copy when Start has not provided a definition.
            // Otherwise the animation follows the bird's current position each frame.
            if (Def != null)
            { 
                Def.Position = mBird.Position;
            }

            mAnimation.Update();
        }

        //============================================================
        //============================================================
        public override void Draw2D()
        {
            base.Draw2D();

            mAnimation.Draw();
        }

    }
}
