/*
 * Runs a bird shot down while flying right. The bird slows sideways, falls faster each update and
 * steps through three dying frames. It switches to Dead at ground level, and leaving the state
 * plays a body hit sound.
 */
using System;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Bird_Flying_Dying_Right : cState_Bird
	{

		const float mFrameSpeed = 0.1f;

		private Rectangle[] mFrames = new Rectangle[3];
		float mFrameIndex;

		float FallSpeed;

		public 
			cState_Bird_Flying_Dying_Right(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.FlyingDyingRight;
			mBird = Bird;

			int Offset = 0;
			// The three frames are squares placed side by side, each as wide as the texture is
			// tall; for a height of 64 they start at x 0, 64 and 128.
			Rectangle R = new Rectangle(Offset + 0, 0, Bird.BirdDyingGraphic.Height, Bird.BirdDyingGraphic.Height);
			mFrames[0] = R;
			Offset += Bird.BirdDyingGraphic.Height;
			R = new Rectangle(Offset+ 0, 0, Bird.BirdDyingGraphic.Height, Bird.BirdDyingGraphic.Height);
			mFrames[1] = R;
			Offset += Bird.BirdDyingGraphic.Height;
			R = new Rectangle(Offset + 0, 0, Bird.BirdDyingGraphic.Height, Bird.BirdDyingGraphic.Height);
			mFrames[2] = R;
		}

		public override void
			OnEnter()
		{
			base.OnEnter();
			mFrameIndex = 0;
			FallSpeed = 0.0f;
		}

		public override void OnExit()
		{
			base.OnExit();
			cGameEngine.AudioManager.PlayQuick("Body_Hit");
		}

		public override void
			Update()
		{
			base.Update();

			//Slow Bird
			mBird.Speed -= 0.01f;
			if (mBird.Speed < 0)
			{
				mBird.Speed = 0;
			}
			mBird.Position.X += mBird.Speed;
			

			// The fall speed grows by 0.1 each update, so the drop accelerates: 0.1, then 0.2,
			// then 0.3, which is 0.6 over three updates.
			FallSpeed += mFrameSpeed;
			mBird.Position.Y += FallSpeed;

			// At 0.1 per update each frame shows for about 10 updates, then the index holds at the
			// last frame, 2.
			mFrameIndex += mFrameSpeed;
			if (mFrameIndex >= mFrames.Count())
			{
				mFrameIndex = mFrames.Count() - 1;
			}

			if (mBird.Position.Y >= Global.GROUND_Y)
			{
				mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
			}
		}

		public override void
			Draw2D()
		{
			base.Draw2D();
            // The sheet is drawn mirrored for the right-facing fall.
            cGameEngine.SpriteBatch.Draw(mBird.BirdDyingGraphic, mBird.Position - mBird.CenterOffset, mFrames[(int)mFrameIndex], Color.White, 0, Vector2.Zero, 1.0f, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally, 0);
		}

	}
}
