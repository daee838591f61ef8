/*
 * Animates a texture that pulses by growing and shrinking its drawn rectangle around a fixed
 * centre, one step per timer tick. The constructor records the texture size and the per-step
 * growth that keeps its aspect ratio. Initialize must run before the first Update, because it
 * loads the inflate and draw countdowns; with them left at zero, the first decrement goes to −1
 * and the zero checks never fire. Each Update counts both delays down: the draw delay unhides the
 * sprite on reaching zero, and the inflate delay triggers one grow or shrink step and then
 * reloads. Draw places the rectangle at X/Y plus the accumulated offset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
	public class cGrowAndShrinkTexture2D
	{
	
		private float mScale = 1.0f;
		private Int32 mInflateDelay;
		private enum INFLATE_DIRECTION {Increase, Decrease}
		private INFLATE_DIRECTION mInflateDirection;
		private Int32 mInflateAmount;
		private Rectangle mRect = new Rectangle(0,0,0,0);
		private Texture2D mPulseGraphic;
		private Int32 INFLATION_MAX = 6;
		
		private float mYIncreaseAmount;
		private float mXIncreaseAmount;

		private float mX;
		private float mY;
		private float mOrigX;
		private float mOrigY;
		private float mWidth;
		private float mHeight;

		private Int32 mDrawDelay;
		private Int32 mInitInflateDelay;
		private Int32 mInitDrawDelay;
		
		private bool mHide;

		byte mTransparency;

		public cGrowAndShrinkTexture2D(Texture2D Graphic, Int32 InflateDelay, Int32 DrawDelay)
		{
			
			mPulseGraphic = Graphic;
			mRect.Width = mPulseGraphic.Width;
			mRect.Height = mPulseGraphic.Height;
			mWidth = mPulseGraphic.Width;
			mHeight = mPulseGraphic.Height;

			// The longer side grows by one pixel per step and the shorter side grows in
			// proportion; for example, a 64×32 texture gives X 1 and Y 0.5 per side.
			if (mRect.Width > mRect.Height)
			{
				this.mYIncreaseAmount = this.mHeight / this.mWidth;
				this.mXIncreaseAmount = 1.0f;
			}
			else
			{
				this.mYIncreaseAmount = 1.0f;
				this.mXIncreaseAmount = this.mWidth / this.mHeight;
			}

			mInitDrawDelay = DrawDelay;
			mInitInflateDelay = InflateDelay;
			mTransparency = 255;
		}

		public void Initialize()
		{
			mInflateDelay = mInitInflateDelay; 
			mInflateDirection = INFLATE_DIRECTION.Increase;
			mDrawDelay = mInitDrawDelay;
			if (mDrawDelay > 0)
			{
				mHide = true;
			}
			else
			{
				mHide = false;	
			}			
		}

		/// <summary>
		/// The value is clamped to [0.05, 1] and then multiplies the current width and height, so a
		/// 64-pixel-wide texture with Scale 0.5 draws 32 wide, and setting it again scales from
		/// that result.
		/// </summary>
		public float Scale
		{
			get { return mScale; }
			set
			{
				mScale = value;
				if (mScale > 1.0f)
					mScale = 1.0f;
				if (mScale < 0.05f)
					mScale = 0.05f;

				this.mWidth *= this.mScale;
				this.mHeight *= this.mScale;

			}
		}		

		/// <summary>
		/// X and Y are the base position; mX and mY hold only the offset built up by inflation
		/// steps and are added in Draw.
		/// </summary>
		public float X
		{
			get { return mOrigX; }
			set
			{
				mOrigX = value;
			}
		}

		public float Y
		{
			get { return mOrigY; }
			set
			{
				mOrigY = value;
			}
		}

		public Int32 DrawDelay
		{
			get { return mDrawDelay; }
			set { mDrawDelay = value; }
		}

		public Int32 InflationMax
		{
			get { return INFLATION_MAX; }
			set { INFLATION_MAX = value; }
		}

		public byte Opacity
		{
			get { return mTransparency; }
			set { mTransparency = value; }
		}

		public bool Hide
		{
			get { return mHide; }
			set { mHide = value; }
		}

		/// <summary>
		/// mDrawDelay keeps decreasing past zero, so the sprite is unhidden only on the single
		/// frame it hits exactly zero; Hide set later stays in effect.
		/// </summary>
		public void Update()
		{
			mDrawDelay--;
			if (mDrawDelay == 0)
			{
				mHide = false;
			}
			mInflateDelay--;
			if (mInflateDelay == 0)
			{
				if (mInflateDirection == INFLATE_DIRECTION.Increase)
				{
					// Moving the origin back by one step and widening by two steps keeps the
					// rectangle centred while it grows.
					mX -= mXIncreaseAmount;
					mY -= mYIncreaseAmount;
					mWidth += mXIncreaseAmount * 2;
					mHeight += mYIncreaseAmount * 2;
				}
				else
				{
					mX += mXIncreaseAmount;
					mY += mYIncreaseAmount;
					mWidth -= mXIncreaseAmount * 2;
					mHeight -= mYIncreaseAmount * 2;
				}

				mInflateAmount++;

				// The direction flips every INFLATION_MAX steps; with the default of 6 and an
				// InflateDelay of 5, a step lands every 5 updates, so a full grow-and-shrink cycle
				// takes 60 updates.
				if (mInflateAmount >= INFLATION_MAX)
				{
					mInflateAmount = 0;
					if (mInflateDirection == INFLATE_DIRECTION.Increase)
						mInflateDirection = INFLATE_DIRECTION.Decrease;
					else
						mInflateDirection = INFLATE_DIRECTION.Increase;
				}

				mInflateDelay = mInitInflateDelay;
			}
		}

		public void Draw()
		{
			if (!mHide)
			{
				// The float position and size are truncated to whole pixels only here, so
				// fractional growth builds up in the float fields between draws.
				mRect.X = (Int32)(mOrigX + mX);
				mRect.Y = (Int32)(mOrigY +  mY);
				mRect.Width = (Int32)mWidth;
				mRect.Height = (Int32)mHeight;
				// Opacity becomes the alpha of a white tint, so 255 draws the texture unchanged
				// and lower values fade it.
				cGameEngine.SpriteBatch.Draw(mPulseGraphic, mRect, new Color(255, 255, 255, (int)mTransparency));;			
			}
		}
	}
}
