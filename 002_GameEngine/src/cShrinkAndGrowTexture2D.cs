/*
 * Draws a texture in a rectangle that repeatedly shrinks toward its center and grows back,
 * optionally hidden for a number of updates first. The constructor fixes the step sizes from the
 * texture's proportions, and Initialize resets the counters and must run before Update. Update
 * moves the rectangle one step every InflateDelay calls and turns around after InflationMax steps.
 * Draw paints it at the set opacity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    internal class cShrinkAndGrowTexture2D
    {
        private enum INFLATE_DIRECTION
        {
            Increase,
            Decrease
        }

        private int mInflateDelay;
        private INFLATE_DIRECTION mInflateDirection;
        /// <summary>
        /// Counts the steps taken in the current direction; it is reset to 0 when the direction
        /// flips.
        /// </summary>
        private int mInflateAmount;
        private Texture2D mPulseGraphic;
        private float mYIncreaseAmount;
        private float mXIncreaseAmount;

        private float mX;
        private float mY;
        private float mOrigX;
        private float mOrigY;
        private float mWidth;
        private float mHeight;

        private Rectangle mRect = new Rectangle( 0, 0, 0, 0 );

        private int mDrawDelay;
        private int mInitInflateDelay;
        private int mInitDrawDelay;
        private bool mHide;

        private int INFLATION_MAX = 6;

        private float mScale = 1;
        private byte mTransparency;

        public cShrinkAndGrowTexture2D( Texture2D Graphic, int InflateDelay, int DrawDelay )
        {
            mPulseGraphic = Graphic;
            mRect.Width = mPulseGraphic.Width;
            mRect.Height = mPulseGraphic.Height;
            mWidth = mPulseGraphic.Width;
            mHeight = mPulseGraphic.Height;

            // The longer side steps by one pixel and the shorter by its proportion, keeping the
            // aspect ratio. A 200x100 texture steps X by 1 and Y by 0.5; a square one steps by 1
            // on both.
            if ( mRect.Width > mRect.Height )
            {
                mYIncreaseAmount = mHeight / mWidth;
                mXIncreaseAmount = 1;
            }
            else
            {
                mYIncreaseAmount = 1;
                mXIncreaseAmount = mWidth / mHeight;
            }
            mInitDrawDelay = DrawDelay;
            mInitInflateDelay = InflateDelay;
            mTransparency = 255;
        }

        public void Initialize()
        {
            // Update only acts when a counter reaches exactly zero, so these counters must be set
            // here before the first Update.
            mInflateDelay = mInitInflateDelay;
            mInflateDirection = INFLATE_DIRECTION.Increase;
            mDrawDelay = mInitDrawDelay;
            if ( mDrawDelay > 0 )
            {
                mHide = true;
            }
            else
            {
                mHide = false;
            }
        }

        public float Scale
        {
            get
            {
                return mScale;
            }
            // The value is clamped to 0.05..1 and multiplies the current size, so setting 0.5
            // twice leaves a quarter of the width. The step sizes and position are not rescaled.
            set
            {
                mScale = value;
                if ( mScale > 1 )
                    mScale = 1;
                if ( mScale < .05f )
                    mScale = .05f;

                mWidth *= mScale;
                mHeight *= mScale;
            }
        }

        public float X
        {
            get
            {
                return mX;
            }
            set
            {
                mX = value;
            }
        }

        public float Y
        {
            get
            {
                return mY;
            }
            set
            {
                mY = value;
            }
        }

        public int DrawDelay
        {
            get
            {
                return mDrawDelay;
            }
            set
            {
                mDrawDelay = value;
            }
        }

        public int InflationMax
        {
            get
            {
                return INFLATION_MAX;
            }
            set
            {
                INFLATION_MAX = value;
            }
        }

        public byte Opacity
        {
            get
            {
                return mTransparency;
            }
            set
            {
                mTransparency = value;
            }
        }

        public bool Hide
        {
            get
            {
                return mHide;
            }
            set
            {
                mHide = value;
            }
        }

        public void Update()
        {
            mDrawDelay--;
            // The draw counter keeps falling past zero, so the sprite unhides only once, on the
            // update where it hits exactly 0.
            if ( mDrawDelay == 0 )
            {
                mHide = false;
            }

            mInflateDelay--;
            if ( mInflateDelay == 0 )
            {
                // The Increase state moves the corner inward and trims both sides, so the
                // rectangle shrinks about its center; Decrease does the reverse.
                if ( mInflateDirection == INFLATE_DIRECTION.Increase )
                {
                    mX += mXIncreaseAmount;
                    mY += mYIncreaseAmount;
                    mWidth -= mXIncreaseAmount * 2;
                    mHeight -= mYIncreaseAmount * 2;
                }
                else
                {
                    mX -= mXIncreaseAmount;
                    mY -= mYIncreaseAmount;
                    mWidth += mXIncreaseAmount * 2;
                    mHeight += mYIncreaseAmount * 2;
                }
                mInflateAmount++;
                // With InflateDelay 3 and the default maximum of 6, the sprite shrinks over about
                // 18 updates, then grows for 18, back near its starting size.
                if ( mInflateAmount >= INFLATION_MAX )
                {
                    mInflateAmount = 0;
                    if ( mInflateDirection == INFLATE_DIRECTION.Increase )
                    {
                        mInflateDirection = INFLATE_DIRECTION.Decrease;
                    }
                    else
                    {
                        mInflateDirection = INFLATE_DIRECTION.Increase;
                    }
                }
                mInflateDelay = mInitInflateDelay;
            }
        }

        public void Draw()
        {
            if ( !mHide )
            {
                // The float position and size are truncated to whole pixels when drawn. mX and mY
                // are the top-left corner.
                mRect.X = ( int )mX;
                mRect.Y = ( int )mY;
                mRect.Width = ( int )mWidth;
                mRect.Height = ( int )mHeight;
                cGameEngine.SpriteBatch.Draw( mPulseGraphic, mRect, new Color( 255, 255, 255, ( int )mTransparency ) );
            }
        }
    }
}
