/*
 * Puts the chicken boss in place when its spawn state is entered. OnEnter positions it and sets
 * its hitpoints and damage for the current difficulty and round. It also allocates the ostrich
 * boss that fights alongside it, switches to the boss music and registers it as Global.Boss.
 * Update then asks for BossWalkingLeftEnter. Two animations with done callbacks are prepared: the
 * spawn one leads to idle, and idle leads to BossWalkingLeftEnter.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Spawn : cState_Bird
    {
        cAnimation2D mAnimationSpawn = new cAnimation2D();
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();

        Vector2 SpawnVelocity = new Vector2(0, -2);

        /// <summary>
        /// Both animations are loaded and given their done callbacks once here, then reused each
        /// time the state is entered.
        /// </summary>
        public cState_Chicken_Boss_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;

            mAnimationSpawn.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken"));
            mAnimationSpawn.FrameDelay = 25;
            mAnimationSpawn.AnimationDoneProcedure = this.SpawnAnimationDone;
            mAnimationSpawn.Initialize();

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_Idle"));
            mAnimation.FrameDelay = 2;
            mAnimation.AnimationDoneProcedure = this.IdleAnimationDone;
            mAnimation.Initialize();

        }


        /// <summary>
        /// Runs when the spawn animation finishes: it drops the bird to Y 618, starts the idle
        /// animation and queues the chicken sound with a delay of 1216.
        /// </summary>
        private void SpawnAnimationDone()
        {
            mBird.Position.Y = 618;

            mAnimation.Start(mBird.Position, Vector2.Zero, false);
            cGameEngine.AudioManager.PlayDelayed("fx_Bird_Chicken_normal", 1216);
        }

        /// <summary>
        /// Finishing idle leads to the same state that Update requests.
        /// </summary>
        private void IdleAnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingLeftEnter);
        }

        /// <summary>
        /// Stops both animations first so nothing from an earlier entry keeps playing.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();

            mAnimationSpawn.StopAll();
            mAnimation.StopAll();

            // Everything below uses Boss, so this state may only be added to a cBird_Chicken_Boss.
            // For any other bird the as cast yields null.
            cBird_Chicken_Boss Boss = mBird as cBird_Chicken_Boss;

            mBird.Position.Y = 430;
            mBird.Position.X = 1680;
            Boss.HitpointsMax = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Hitpoints;

            // Round 6 multiplies the base hitpoints by 1.5 and round 9 by 2. For example, 400
            // becomes 600 or 800. Other rounds keep the base value.
            if(Global.CurrentRound.RoundNumber == 6)
            {
                Boss.HitpointsMax = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Hitpoints * 1.5f;
            }

            if (Global.CurrentRound.RoundNumber == 9)
            {
                Boss.HitpointsMax = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Hitpoints * 2;
            }

            // The ostrich is allocated and linked on every entry into this state.
            Boss.OstrichBoss = Global.BirdManager.AllocateOstrichBoss(BIRD_STATES.OstrichBossWalkingLeftWithChickenBoss);
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Damage;
            mBird.Hitpoints = Boss.HitpointsMax;


            cGameEngine.AudioManager.Stop("Music_Texas", Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
            cGameEngine.AudioManager.Play("Boss_Music");

            // Global.Boss is set last, after hitpoints and damage are in place.
            Global.ActivePlayer.Animating = true;

            Global.Boss = Boss;
        }

        /// <summary>
        /// Requests BossWalkingLeftEnter on every update, so the state lasts only until its first
        /// update.
        /// </summary>
        public override void Update()
        {
            base.Update();

            mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingLeftEnter);
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }

    }
}
