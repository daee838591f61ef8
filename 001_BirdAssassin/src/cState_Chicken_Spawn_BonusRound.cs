/*
 * Bonus-round chicken spawn state. On entry it places the bird at Y 668 and a random X across the
 * screen, resets its hitpoints and plays a one-frame spawn animation rising at 2 px per tick. When
 * that animation ends, its callback moves the bird to the end point less 14 px on each axis and
 * starts the 51-frame idle sheet there. When the idle animation ends, the state machine moves to
 * walking left. Both animations are updated and drawn every tick.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Spawn_BonusRound : cState_Bird
    {
        private cAnimation2D mAnimationSpawn = new cAnimation2D();
        private cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        private Vector2 SpawnVelocity = new Vector2(0, -2);

        public cState_Chicken_Spawn_BonusRound(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.SpawnBonusRound;
            mBird = Bird;

            mAnimationSpawn.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken"));
            mAnimationSpawn.FrameDelay = 25;
            mAnimationSpawn.AnimationDoneDetailedProcedure = new cAnimation2D.AnimationDoneDetailedProc(SpawnAnimationDone);
            mAnimationSpawn.Initialize();

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_Idle"), 51, 100, 100, true);
            mAnimation.FrameDelay = 2;
            mAnimation.AnimationDoneProcedure = new cAnimation2D.AnimationDoneProc(this.IdleAnimationDone);
            mAnimation.Initialize();
        }

        private void SpawnAnimationDone(cAnimation2D.ANIMATION_DEF Def)
        {
            // Def.Position is where the spawn animation ended after its upward drift; the idle
            // sheet starts 14 px up and to the left of that point.
            mBird.Position = Def.Position - new Vector2(14, 14);
            mAnimation.Start(mBird.Position, Vector2.Zero, false);
        }

        private void IdleAnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Both animations are stopped first, so re-entering the state does not leave a
            // previous run's spawn or idle animation playing.
            mAnimationSpawn.StopAll();
            mAnimation.StopAll();
            mBird.Position.Y = 668;
            mBird.Position.X = cGameEngine.RandomNum(0, cGameEngine.SCREEN_W);
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;
            mAnimationSpawn.Start(mBird.Position, SpawnVelocity, false);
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
