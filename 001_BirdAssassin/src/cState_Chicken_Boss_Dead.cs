/*
 * The chicken boss's final state. On entry it sets five seconds in the state, swaps the boss music
 * for Music_Texas, starts a blood splash and clears Global.Boss. Update drops the body with
 * growing speed until it rests at y 430 and keeps the splash on the body. Leaving the state frees
 * the bird.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Chicken_Boss_Dead : cState_Bird
	{
		GameEngine.cAnimation2D.ANIMATION_DEF Def;
		cBird_Chicken_Boss CB;

		Color FadeOutColor = Color.White;
		public cPlayer.PLAYER_FACING Facing = cPlayer.PLAYER_FACING.Left;

		/// <summary>
		/// Offset from the body to the splash, reapplied on each update so the splash follows the
		/// falling body.
		/// </summary>
		private Vector2 BloodSplatPos = new Vector2(-203, 203);

		public
			cState_Chicken_Boss_Dead(cBird Bird)
		{

			mStateId = (int)BIRD_STATES.Dead;
			mBird = Bird;
			// The cast gives null for any bird that is not a cBird_Chicken_Boss, and Update reads
			// CB.FallingSpeed.
			CB = mBird as cBird_Chicken_Boss;
		}

		public override void
			OnEnter()
		{
			base.OnEnter();

			mTimeInState = new System.TimeSpan(0, 0, 5);

			FadeOutColor = Color.White;

			cGameEngine.AudioManager.Stop("Boss_Music", Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
			cGameEngine.AudioManager.Play("Music_Texas");

			Global.BloodAnimation.Start(mBird.Position + BloodSplatPos, Vector2.Zero, MathHelper.ToRadians(270), true, SpriteEffects.None, out Def);

			Global.Boss = null;

		}

		public override void
			Update()
		{
			base.Update();

			// Below 430 the body falls with speed growing by 0.1 per update, and any overshoot is
			// clamped: 429.5 with a step of 1 becomes 430.
			if (mBird.Position.Y < 430)
			{
				CB.FallingSpeed += 0.1f;
				mBird.Position.Y += CB.FallingSpeed;

				if (mBird.Position.Y > 430)
				{
					mBird.Position.Y = 430;
				}
			}


			// Def comes back through an out parameter and is checked before use.
			if (Def != null)
			{
				Def.Position = mBird.Position + BloodSplatPos;
			}
		}

		public override void
			OnExit()
		{
			base.OnExit();

			// Marks the bird as no longer in use once the state is left.
			mBird.InUse = false;
		}

		public override void
			Draw2D()
		{
			base.Draw2D();

			if (Facing == cPlayer.PLAYER_FACING.Left)
			{
				cGameEngine.SpriteBatch.Draw(mBird.BirdDeadGraphic, mBird.Position - mBird.CenterOffsetDead, null, FadeOutColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0);
			}
			else
			{
				cGameEngine.SpriteBatch.Draw(mBird.BirdDeadGraphic, mBird.Position - mBird.CenterOffsetDead, null, FadeOutColor, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
			}
		}
	}
}
