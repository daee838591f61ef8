/*
 * Ostrich death state: it plays a four-frame, 200-pixel dying sheet once, flipped horizontally,
 * keeps it on the bird's position each update, and moves to Dead when the sheet finishes.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Dying_Right : cState_Bird
    {
        cAnimation2D.ANIMATION_DEF Def;
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        
        public cState_Ostrich_Dying_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.DyingRight;
            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Dying"), 4, 200, 200, false);
            // The sheet's completion callback drives the only transition out of this state.
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
        

        }

        void AnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mAnimation.Start(mBird.Position, Vector2.Zero, 0, false, SpriteEffects.FlipHorizontally, out Def);

        }

        public override void Update()
        {
            base.Update();

            // Def comes from Start's out parameter; copying the bird's position into it keeps the
            // animation on a bird that is still moving.
            if (Def != null)
                Def.Position = mBird.Position;

            mAnimation.Update();

        }

        public override void Draw2D()
        {
            base.Draw2D();

            mAnimation.Draw();

        }


    } // end class
}
