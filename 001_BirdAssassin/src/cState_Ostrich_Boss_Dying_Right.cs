/*
 * Plays the ostrich boss's death sheet, flipped horizontally, at the bird's position. When the
 * sheet finishes, it moves the bird's state machine to Dead. Leaving the state clears Global.Boss
 * and swaps the boss music for "Music_Texas".
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Dying_Right : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF Def;

        public cState_Ostrich_Boss_Dying_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.DyingRight;
            mBird = Bird;
            mAnimation.AddAnimationSpriteSheet(GameEngine.cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Death"),
                5, 390, 390, false);
            // The move to Dead comes from this callback rather than from Update.
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
            
        }

        private void AnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }

        override public void OnEnter()
        {
            base.OnEnter();
            mAnimation.Start(mBird.Position, Vector2.Zero, 0, false, SpriteEffects.FlipHorizontally, out Def);
        }

        override public void Update()
        {
            base.Update();
            // Def is null until Start in OnEnter assigns it. Copying the bird's position into it
            // each frame keeps the death sheet on the moving bird.
            if (Def != null)
            {
                Def.Position = mBird.Position;
            }
            mAnimation.Update();
            
            
        }
        public override void OnExit()
        {
            base.OnExit();
            
            Global.Boss = null;
            cGameEngine.AudioManager.Stop("Boss_Music", AudioStopOptions.AsAuthored);
            cGameEngine.AudioManager.Play("Music_Texas");
        }
        override public void Draw2D()
        {
            base.Draw2D();
            mAnimation.Draw();
        }
    }
}
