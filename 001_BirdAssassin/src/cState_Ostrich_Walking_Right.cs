/*
 * Walks the ostrich right. Each update adds Speed to X and steps backwards through a six-frame
 * 200x200 walk sheet. When the time in the state runs out it picks the next state at random. The
 * frames are drawn mirrored so the bird faces right.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Ostrich_Walking_Right : cState_Bird
	{
		const float mFrameSpeed = 0.1f;
		private Microsoft.Xna.Framework.Graphics.Texture2D mWalking;
		float mFrameIndex;

		private GameEngine.cAnimationSpriteSheet2D Ani = new  GameEngine.cAnimationSpriteSheet2D();
		public
			
			cState_Ostrich_Walking_Right(cBird Bird)
				
		{

			mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Walk");
			// Only the frame layout of this sheet is used; drawing reads its rectangles through
			// GetFrameRectangle.
			Ani.AddAnimationSpriteSheet(mWalking, 6, 200, 200, true);

			mStateId = (int)BIRD_STATES.WalkingRight;

			mBird = Bird;

		}

		public override void
			OnEnter()
		{
			base.OnEnter();
			mFrameIndex = 0;
		}

		public override void
			Update()
		{
			base.Update();

			mBird.Position.X += mBird.Speed;

			// The index runs backwards: on the first update 0 - 0.1 wraps to 6 - 0.1 = 5.9,
			// showing frame 5, and each frame then lasts about 10 updates.
			mFrameIndex -= mFrameSpeed;
			if (mFrameIndex < 0)
			{
				mFrameIndex = Ani.FrameCount - mFrameSpeed;
			}


			// The next state is chosen only once the remaining time in the state reaches zero or
			// below.
			if (mTimeInState.TotalMilliseconds <= 0)
			{

				// RandomNum(0, 2) picks one of three outcomes: walking right again, state StandingLeft or
				// state StandingRight.
				switch (cGameEngine.RandomNum(0, 2))
				{
					case 0:
						mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
						break;
					case 1:
						mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
						break;

					case 2:
						mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
						break;
				}

			}

		}

		public override void Draw2D()
		{
			base.Draw2D();
			// The truncated index picks the frame rectangle, and mirroring turns the sheet to face
			// right.
			cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, Ani.GetFrameRectangle((int)mFrameIndex), Color.White, 0, Vector2.Zero, 1.0f, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally, 0);

		}

	}
}
