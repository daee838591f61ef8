/*
 * Ground explosion for a suicide bomber bird. Entering restarts a single explosion animation 50
 * pixels above the bird and plays the blast sound. Update keeps the animation at that offset. On
 * frame 6 it damages birds within the attack-start range once, and the active player in the damage
 * range with distance and difficulty scaling. When the animation ends, the bird is marked not in
 * use and the handle is cleared.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_SuicideBomber_Explode_On_Ground : cState_Bird
    {
        /// <summary>
        /// The offset lifts the animation by 50 pixels, but damage distances are still measured
        /// from the bird's own position.
        /// </summary>
        Vector2 Offset = new Vector2(0, -50);
        bool DamagedBirds = false;
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF mDef = null;

        public cState_SuicideBomber_Explode_On_Ground(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Explode;
            mBird = Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load <Texture2D>("Effects/Explosion"), 23, 280, 280, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 2;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            mBird.InUse = false; //reset the bird for the next cycle.
            // The handle is cleared here as well as in OnExit, so Update stops touching the
            // finished instance even while the state is still active.
            mDef = null;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mAnimation.StopAll();
            mAnimation.Start(mBird.Position + Offset, Vector2.Zero, false, out mDef);
            // The flag is reset on every entry so that each explosion can hit once.
            DamagedBirds = false;
            cGameEngine.AudioManager.PlayQuick("fx_Explode_A");
        }

        public override void OnExit()
        {
            base.OnExit();
            mDef = null;
        }

        public override void Update()
        {
            base.Update();

            if (mDef != null)
            {
                mDef.Position = mBird.Position + Offset;

                // With FrameDelay 2, frame 6 spans two updates; the flag keeps the hit to one.
                if (mDef.Frame == 6 && DamagedBirds == false)
                {
                    DamagedBirds = true;
                    Global.BirdManager.DamageBirdsInRange(mBird.Position, mBird.AttackRangeToStartAttack, mBird.DamageAmount);

                    float Distance = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);
                    if (Distance <= mBird.AttackRangeToCauseDamage)
                    {
                        //calculate damage percentage.
                        float DistancePercentage = 1.0f - (Distance / mBird.AttackRangeToCauseDamage);
                        // For example, range 150, distance 75, DamageAmount 8 and difficulty value
                        // 0 give (1 - 0.5) * 8 * 1 = 4.
                        DistancePercentage *= (mBird.DamageAmount * ((int)Global.Options.Difficulty + 1));
                        Global.ActivePlayer.Damage(mBird, DistancePercentage);
                    }
                }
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
