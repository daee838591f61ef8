/*
 * Runs a suicide-bomber pigeon's mid-air explosion. On entry it starts a 23-frame 280x280
 * explosion at the bird and plays a sound. On frame 6 it damages nearby birds once, and damages
 * the active player more the closer they stand. When the animation ends, AnimationDone frees the
 * bird and drops the animation handle.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using GameEngine;

namespace Bird_Assassin
{
	class cState_Pidgeon_SuicideBomber_Explode_In_Air : cState_Bird
	{
		private GameEngine.cAnimation2D.ANIMATION_DEF mDef;

		GameEngine.cAnimationSpriteSheet2D mAnimation = new GameEngine.cAnimationSpriteSheet2D();

		/// <summary>
		/// Makes the damage happen once per explosion, even if frame 6 is seen on more than one
		/// update; it is reset in OnEnter.
		/// </summary>
		bool mDamagedBirds;

		public
			cState_Pidgeon_SuicideBomber_Explode_In_Air(cBird Bird)
		{
			  mStateId = (int)BIRD_STATES.ExplodeInAir;

			  mBird = Bird;
			mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Explosion_Air"), 23, 280, 280, true);
			mAnimation.AnimationDoneProcedure = AnimationDone;
			mAnimation.FrameDelay = 2;
			mAnimation.MaxSimultaniousAnimations = 5;
			mAnimation.Initialize();
		}

		private void
			AnimationDone()
		{
			mBird.InUse = false;
			// Clearing mDef skips the position and damage block on later updates.
			mDef = null;
		}

		public override void
			OnEnter()
		{
			base.OnEnter();
			mAnimation.Start(mBird.Position, Vector2.Zero, false, out mDef);
			mDamagedBirds = false;
			
			cGameEngine.AudioManager.PlayQuick("fx_Explode_A");
		}

		public override void
			Update()
		{
			base.Update();

			if (mDef != null)
			{
				mDef.Position = mBird.Position;

				if (mDef.Frame == 6 && !mDamagedBirds)
				{

					mDamagedBirds = true;
					// Range and damage values come from the pigeon bomber table for the current
					// difficulty.
					Global.BirdManager.DamageBirdsInRange(mBird.Position, Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage, Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Damage);

					//Is Player in Range of Bomb??
					float Dist = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);
					if (Dist <= Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage)
					{
						// The player's damage falls off with distance and is scaled by difficulty.
						// With a range of 200 and a distance of 50 the fraction is 0.75. With
						// DamageAmount 10 and difficulty index 1 that gives 0.75·10·2 = 15, and at
						// the edge of the range it drops to 0.
						float DamagePercentage = 1.0f - (Dist / Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage);
						DamagePercentage *= mBird.DamageAmount * ((int)Global.Options.Difficulty + 1);

						Global.ActivePlayer.Damage(mBird, DamagePercentage);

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
