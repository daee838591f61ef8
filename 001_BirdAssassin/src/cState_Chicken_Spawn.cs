/*
 * Spawn state for a chicken. The constructor prepares a one-frame spawn animation and an idle
 * sprite-sheet animation. Their callbacks place the bird on the ground, start the idle animation,
 * and switch to WalkingLeft when it ends. OnEnter stops both animations, sets the bird's position,
 * and refreshes its damage, speed and hitpoints from the difficulty table, so every entry starts
 * from full values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Chicken spawn state: places the bird off screen to the right and hands off to walking left
    /// on the first update.
    /// </summary>
    class cState_Chicken_Spawn : cState_Bird
    {
        cAnimation2D mAnimationSpawn = new cAnimation2D();
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        Vector2 SpawnVelocity = new Vector2(0, -2);

        public cState_Chicken_Spawn(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.Spawn;
            this.mBird = Bird;

            mAnimationSpawn.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken"));
            mAnimationSpawn.FrameDelay = 25;
            // When this animation finishes, SpawnAnimationDone starts mAnimation, chaining the
            // two.
            mAnimationSpawn.AnimationDoneProcedure = SpawnAnimationDone;
            mAnimationSpawn.Initialize();

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_Idle"));
            mAnimation.FrameDelay = 2;
            mAnimation.AnimationDoneProcedure = IdleAnimationDone;
            mAnimation.Initialize();
        }
        private void SpawnAnimationDone()
        {
            // Y 618 is the same ground line that OnEnter uses.
            mBird.Position.Y = 618;
            mAnimation.Start(mBird.Position, Vector2.Zero, false);
            // The sound is delayed by 19 × 64 = 1216.
            cGameEngine.AudioManager.PlayDelayed("fx_Bird_Chicken_normal", 19 * 64);
        }
        private void IdleAnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
        }
        public override void OnEnter()
        {
            base.OnEnter();
            // Both animations are stopped so that none left running from an earlier entry fires
            // its callback.
            mAnimationSpawn.StopAll();
            mAnimation.StopAll();
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Damage;
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Speed;

            mBird.Position.Y = 618;
            // X falls between one and two screen widths from the left edge, which puts the chicken
            // past the right edge before it walks left.
            mBird.Position.X = cGameEngine.SCREEN_W + cGameEngine.RandomNum(0, cGameEngine.SCREEN_W);

            // Hitpoints are restored from the table on every entry.
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;
        }
        public override void Update()
        {
            base.Update();

            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
        }
        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
