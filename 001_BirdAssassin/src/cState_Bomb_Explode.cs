/*
 * Plays the exploding state of a bomb bird. OnEnter restarts a single 23-frame explosion animation
 * above the bird and plays the blast sound. Update keeps the animation on the bird and, on frame
 * 6, applies damage once: to nearby birds through the bird manager, and to the player scaled by
 * distance and difficulty. When the animation finishes, its callback releases the bird by clearing
 * InUse.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bomb_Explode : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF mDef;
        /// <summary>
        /// Draws the explosion 100 pixels above the bird's position.
        /// </summary>
        Vector2 Offset = new Vector2(0, -100);
        bool mDamagedBirds;

        public cState_Bomb_Explode(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Explode;

            mBird = (cBird_Bomb)Bird;

            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Explosion"), 23, 280, 280, true);
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 2;
            mAnimation.MaxSimultaniousAnimations = 1;
            mAnimation.Initialize();
        }

        void AnimationDone()
        {
            // Called when the explosion animation ends; clearing InUse releases the bird.
            mBird.InUse = false;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mDamagedBirds = false;

            mAnimation.StopAll();
            mAnimation.Start(mBird.Position + Offset, Vector2.Zero, false, out mDef);

            cGameEngine.AudioManager.PlayQuick("fx_Explode_A");
        }
        public override void OnExit()
        {
            // Clearing mDef stops Update from moving or damaging through the old animation.
            mDef = null;

            base.OnExit();
        }

        public override void Update()
        {
            base.Update();

            if (mDef != null)
            {
                mDef.Position = mBird.Position + Offset;
                // Damage lands on animation frame 6, and mDamagedBirds keeps it to one hit per
                // entry.
                if (mDef.Frame == 6)
                {
                    if (mDamagedBirds == false)
                    {
                        mDamagedBirds = true;
                        // Other birds are hit within AttackRangeToStartAttack, while the player
                        // check below uses AttackRangeToCauseDamage.
                        Global.BirdManager.DamageBirdsInRange(mBird.Position, mBird.AttackRangeToStartAttack, mBird.DamageAmount);

                        float Dist = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);
                        if (Dist <= mBird.AttackRangeToCauseDamage)
                        {
                            // Damage falls off linearly with distance and is scaled by difficulty.
                            // With a range of 200 and a distance of 50, Perc is 0.75; with
                            // DamageAmount 4 and difficulty value 1, the player takes 0.75 × 4 × 2
                            // = 6.
                            float Perc = 1 - (Dist / mBird.AttackRangeToCauseDamage);
                            Perc *= mBird.DamageAmount * ((int)Global.Options.Difficulty + 1);
                            Global.ActivePlayer.Damage(mBird, Perc);
                        }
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
