/*
 * Explosion state for a bomb bird blowing up in the air. Entering restarts a single-instance
 * explosion animation at the bird and plays the blast sound. Each Update keeps the animation on
 * the bird. When it reaches frame 6, the state damages birds within the attack-start range, and
 * the active player inside the damage range with damage scaled by distance and difficulty. When
 * the animation finishes, the bird is marked not in use.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Bomb_Explode_In_Air : cState_Bird
    {
        /// <summary>
        /// This flag limits the frame-6 hit to once per explosion; with FrameDelay 2, that frame
        /// lasts two updates. OnEnter resets it.
        /// </summary>
        bool DamagedBirds = false;
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF mDef = null;

        public cState_Bomb_Explode_In_Air(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.ExplodeInAir;
            // The explicit cast requires a cBird_Bomb; any other bird type throws
            // InvalidCastException here.
            mBird = (cBird_Bomb)Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Explosion_Air"), 23, 280, 280, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 2;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.Initialize();
        }

        private void AnimationDone()
        {
            mBird.InUse = false; //reset the bird for the next cycle.
        }

        public override void OnEnter()
        {
            base.OnEnter();
            DamagedBirds = false;
            cGameEngine.AudioManager.PlayQuick("fx_Explode_A");
            // Any running instance is cleared first, because at most one may play at a time.
            mAnimation.StopAll();
            mAnimation.Start(mBird.Position, Vector2.Zero, false, out mDef);
        }

        public override void OnExit()
        {
            base.OnExit();
            // Dropping the handle stops Update from moving the animation or checking its frame
            // after the state is left.
            mDef = null;
        }

        public override void Update()
        {
            base.Update();

            if (mDef != null)
            {
                mDef.Position = mBird.Position;

                if (mDef.Frame == 6 && DamagedBirds == false)
                {
                    DamagedBirds = true;
                    Global.BirdManager.DamageBirdsInRange(mBird.Position, mBird.AttackRangeToStartAttack, mBird.DamageAmount);

                    float Distance = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);
                    if (Distance <= mBird.AttackRangeToCauseDamage)
                    {
                        //calculate damage percentage.
                        float DistancePercentage = 1.0f - (Distance / mBird.AttackRangeToCauseDamage);
                        // Damage falls off linearly to zero at the edge of the range. For example,
                        // range 200, distance 50, DamageAmount 10 and difficulty value 1 give (1 -
                        // 0.25) * 10 * 2 = 15.
                        DistancePercentage *= (mBird.DamageAmount * ((int)Global.Options.Difficulty + 1));
                        Global.ActivePlayer.Damage(mBird, DistancePercentage);
                    }
                }
            }
            // The animation is advanced even when mDef is null.
            mAnimation.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();
            mAnimation.Draw();
        }
    }
}
