/*
 * Builds a five-frame, 700x700 flying animation in the constructor. OnEnter starts it at the bird
 * and resets the climb speed and frame tracking. Update advances the animation, moves the bird up,
 * keeps the animation on the bird and plays a wing flap. Leaving the state stops the animation.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	/// <summary>
	/// Chicken boss take-off: rises faster and faster, flaps its wings with sound, and switches to
	/// state BossFall on reaching height 300.
	/// </summary>
	class cState_Chicken_Boss_Flying : cState_Bird
	{
		GameEngine.cAnimation2D.ANIMATION_DEF Def;

		private float mSpeed;
		private int mPreviousFrame = 0;

		private GameEngine.cAnimationSpriteSheet2D mAnimation = new  GameEngine.cAnimationSpriteSheet2D();

		public 
			cState_Chicken_Boss_Flying(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.BossFly;
			mBird = Bird;

			// Each frame is its own texture, all drawn with the same 700x700 source rectangle.
			Rectangle FrameRectangle = new Rectangle(0, 0, 700, 700);

			mAnimation.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Fly_01"), FrameRectangle);
			mAnimation.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Fly_02"), FrameRectangle);
			mAnimation.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Fly_03"), FrameRectangle);
			mAnimation.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Fly_04"), FrameRectangle);
			mAnimation.AddFrame(cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Fly_05"), FrameRectangle);

			mAnimation.MaxSimultaniousAnimations = 1;
			mAnimation.FrameDelay = 6;
			mAnimation.Initialize();
		}

		public override void
			OnEnter()
		{
			base.OnEnter();
			mAnimation.Start(mBird.Position, Vector2.Zero, true, out Def);
			mSpeed = 0.0f;
			// Resetting this lets the flap sound play again on the first frame 3 after a new
			// entry.
			mPreviousFrame = 0;
		}

		public override void
			Update()
		{
			base.Update();

			mAnimation.Update();

			// The climb speed grows by 0.1 per update, so after n updates the bird has risen
			// 0.05·n·(n+1) units; after 10 updates that is 5.5.
			mSpeed += 0.1f;
			mBird.Position.Y -= mSpeed;

			Def.Position = mBird.Position;

			// Comparing with the previous frame makes the flap play once when frame 3 starts, not
			// on every update that stays on frame 3.
			if (Def.Frame == 3 && mPreviousFrame != Def.Frame)
			{
				cGameEngine.AudioManager.PlayQuick("fx_WingFlap");
			}

			mPreviousFrame = Def.Frame;

			// Y gets smaller going up; the bird is pinned at exactly 300 when it switches to
			// BossFall.
			if (mBird.Position.Y < 300)
			{
				mBird.Position.Y = 300;
				mParentStateMachine.SetStateById((int)BIRD_STATES.BossFall);
			}

		}

		public override void
			OnExit()
		{
			base.OnExit();

			// Stops the looping animation started in OnEnter.
			mAnimation.StopAll();
		}

		public override void Draw2D()
		{
			base.Draw2D();
			mAnimation.Draw();
		}
	}
}
