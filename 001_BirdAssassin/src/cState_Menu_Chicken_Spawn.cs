/*
 * Plays the chicken's entrance on the menu screen in two steps, chained through animation-finished
 * callbacks. OnEnter places the bird and starts a single-frame spawn animation drifting upward.
 * When that finishes, its callback moves the bird to where the animation ended and starts the idle
 * sprite sheet. When the idle sheet finishes, the bird is put in the standing-right state. Update
 * and Draw drive both animations every frame, because either one may be running.
 */
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    internal class cState_Menu_Chicken_Spawn : cState_Bird
    {
        private cAnimation2D mAnimationSpawn = new cAnimation2D();
        private cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();

        private Vector2 SpawnVelocity = new Vector2(0, -2);

        public cState_Menu_Chicken_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;

            mAnimationSpawn.AddFrame(cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Chicken/Chicken"));
            mAnimationSpawn.FrameDelay = 25;
            // The callbacks are bound once, in the constructor. They fire only when an animation
            // started in OnEnter or in the spawn callback finishes.
            mAnimationSpawn.AnimationDoneDetailedProcedure = new GameEngine.cAnimation2D.AnimationDoneDetailedProc(SpawnAnimationDoneDetailed);
            mAnimationSpawn.Initialize();

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Chicken/Chicken_Idle"), 51, 100, 100, true);
            mAnimation.FrameDelay = 2;
            mAnimation.AnimationDoneDetailedProcedure = new cAnimation2D.AnimationDoneDetailedProc(IdleAnimationDoneDetailed);
            mAnimation.Initialize();
        }

        private void SpawnAnimationDoneDetailed(cAnimation2D.ANIMATION_DEF Def)
        {
            // Def.Position is where the spawn animation ended after drifting at (0, -2).
            // Subtracting the same (14, 14) that was added at the start turns that back into a
            // bird position.
            mBird.Position = Def.Position - new Vector2(14, 14);
            mAnimation.Start(mBird.Position, Vector2.Zero, false);
        }

        private void IdleAnimationDoneDetailed(cAnimation2D.ANIMATION_DEF Def)
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Both animations are stopped first, so re-entering this state does not leave a
            // previous run still playing.
            mAnimationSpawn.StopAll();
            mAnimation.StopAll();
            mBird.Position.Y = 668;
            mBird.Position.X = 640;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;

            // The spawn animation starts 14 pixels right and down from the bird's fixed start at
            // (640, 668) and moves 2 pixels up per step.
            mAnimationSpawn.Start(mBird.Position + new Vector2(14, 14), SpawnVelocity, false);
        }

        public override void Update()
        {
            base.Update();
            mAnimation.Update();
            mAnimationSpawn.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();
            mAnimation.Draw();
            mAnimationSpawn.Draw();
        }
    }
}
