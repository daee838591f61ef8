using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using System.Linq;

namespace Bird_Assassin
{
	class cState_Bird : cState //this is the base stuff for a bird, shared by each bird type
	{
		protected cBird mBird;
		protected int mBounceIndex;
		protected int mBounceIdleDelay;
		protected float mBounceDirection;
		protected int mBounceIndexOstrich;
		protected int mBounceIdleDelayOstrich;
		protected float mBounceDirectionOstrich;

		public TimeSpan mTimeInState;

		private const int mBounceStopTime = 40;

		/// <summary>
		/// Each table sums to zero so a bird returns to the height it started from after one
		/// bounce.
		/// </summary>
		protected float[] mBounceArray = { -2, -2, -2, -2, -2, 2, 2, 2, 2, 2 };
		protected float[] mBounceArrayOstrich = { -1, -1, -1, -1, -1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
		protected float[] mBounceArrayBoss = { -5, -5, -5, -5, -5, 5, 5, 5, 5, 5 };


		//each bird type has their own private bounce samples, and this function handles the bouncing each frame
		protected void Bounce()
		{
			Bounce(cGameEngine.RandomNum(10, 120));
		}

		/// <summary>
		/// The bounce table is played one entry per frame, followed by a pause of FrameDelay frames
		/// before it starts again.
		/// </summary>
		protected void Bounce(int FrameDelay)
		{
			mBounceDirection = 0;			//if the bounce sample has ended, and they are still idling
			if (mBounceIndex >= mBounceArray.Count())
			{
				mBounceIdleDelay--;
				// The counter reaches -1 on the first frame after the table ends, which loads the
				// pause; reaching 0 later restarts the table at index 0.
				if (mBounceIdleDelay == -1)
				{
					mBounceIdleDelay = FrameDelay;
				}
				else if (mBounceIdleDelay == 0)
				{
					mBounceIndex = 0;
					mBounceDirection = mBounceArray[mBounceIndex];
				}
			}
			else
			{ //they are bouncing, so apply bounce value to the bird
				mBounceDirection = mBounceArray[mBounceIndex];
			}

			// The index is bumped even while paused so it stays past the end, which keeps the idle
			// branch running until it is reset.
			mBounceIndex++;
		}


		protected void BounceBoss()
		{
			mBounceDirection = 0;			//if the bounce sample has ended, and they are still idling
			if (mBounceIndex >= mBounceArrayBoss.Count())
			{
				mBounceIdleDelay--;
				if (mBounceIdleDelay == -1)
				{
					mBounceIdleDelay = mBounceStopTime;
				}
				else if (mBounceIdleDelay == 0)
				{
					mBounceIndex = 0;
					mBounceDirection = mBounceArrayBoss[mBounceIndex];
				}
			}
			else
			{ //they are bouncing, so apply bounce value to the bird
				mBounceDirection = mBounceArrayBoss[mBounceIndex];
			}

			mBounceIndex++;

		}

		protected void BounceOstrich()
		{
			mBounceDirectionOstrich = 0;			//if the bounce sample has ended, and they are still idling
			if (mBounceIndexOstrich >= mBounceArrayOstrich.Count())
			{
				mBounceIdleDelayOstrich--;
				if (mBounceIdleDelayOstrich == -1)
				{
					// The ostrich pauses only one frame; its table already ends with five zero
					// entries that act as a rest.
					mBounceIdleDelayOstrich = 1;
				}
				else if (mBounceIdleDelayOstrich == 0)
				{
					mBounceIndexOstrich = 0;
					mBounceDirectionOstrich = mBounceArrayOstrich[mBounceIndexOstrich];
				}
			}
			else
			{ //they are bouncing, so apply bounce value to the bird
				mBounceDirectionOstrich = mBounceArrayOstrich[mBounceIndexOstrich];
			}

			mBounceIndexOstrich++;

		}

		public override void OnEnter()
		{
			base.OnEnter();

			int RandTime = cGameEngine.RandomNum(3000, 5000);
			// Adds 3 to 5 seconds on top of any time left over, rather than setting the value.
			mTimeInState += new TimeSpan(0, 0, 0, 0, RandTime);

			mBounceIndex = 0;
			mBounceIdleDelay = 0;
			mBounceDirection = 0;
		}

		public override void Update()
		{
			base.Update();
			mTimeInState -= cGameEngine.CurrentGameTimeElapsedUnPaused;

		}

	}
}
