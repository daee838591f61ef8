/*
 * Plays the ostrich boss's five-frame 390x390 death sheet at the bird's position. When the
 * animation finishes, AnimationDone moves the bird to Dead. Leaving the state clears Global.Boss
 * and swaps the boss music back to Music_Texas.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Ostrich_Boss_Dying_Left : cState_Bird
	{
		GameEngine.cAnimation2D.ANIMATION_DEF Def;

		private GameEngine.cAnimationSpriteSheet2D mAnimation = new  GameEngine.cAnimationSpriteSheet2D();
		public 
			cState_Ostrich_Boss_Dying_Left(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.DyingLeft;
			mBird = Bird;
			mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Death"), 5, 390, 390, false);
			// Hooking AnimationDone lets the end of the death animation drive the switch to Dead.
			mAnimation.AnimationDoneProcedure = AnimationDone;
			mAnimation.FrameDelay = 5;
			mAnimation.Initialize();
		}

		private void
			AnimationDone()
		{
			mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
		}

		public override void
			OnEnter()
		{
			base.OnEnter();
			mAnimation.Start(mBird.Position, Vector2.Zero, false, out Def);
		}


		public override void OnExit()
		{
			base.OnExit();

			// Done on exit, so the boss is cleared and the music swapped whichever way the state
			// is left.
			Global.Boss = null;

			cGameEngine.AudioManager.Stop("Boss_Music", Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
			cGameEngine.AudioManager.Play("Music_Texas");
		}

		public override void
			Update()
		{
			base.Update();

			// Def comes back through an out parameter and is checked before it is moved with the
			// bird.
			if (Def != null)
			{
				Def.Position = mBird.Position;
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
