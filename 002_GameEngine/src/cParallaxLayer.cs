/*
 * One layer of a scrolling background that moves at a fraction of its parent's speed and repeats
 * its texture horizontally across the screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cParallaxLayer
    {
        private Texture2D mGraphic;
        private float mSpeedPercentage;
        private cParallax mParentParallax;
        private Vector2 mPosition;
        private int mWidth;

        public void Initalize( Texture2D Graphic, int Width, Vector2 StartingPosition, float SpeedPercentage, cParallax ParentParallax )
        {
            mGraphic = Graphic;
            mSpeedPercentage = SpeedPercentage;
            mParentParallax = ParentParallax;
            mPosition = StartingPosition;
            mWidth = Width;
        }

        public float SpeedPercentage
        {
            get
            {
                return mSpeedPercentage;
            }
            set
            {
                mSpeedPercentage = value;
            }
        }

        public Texture2D Graphic
        {
            get
            {
                return mGraphic;
            }
            set
            {
                mGraphic = value;
            }
        }

        public void Update()
        {
            // Both axes move. A parent speed of (-4, 0) with 0.5 shifts the layer by -2 in X per
            // Update.
            mPosition += mParentParallax.mSpeed * mSpeedPercentage;
        }                        

        /// <summary>
        /// Tiles are placed at whole-pixel X. The first loop fills leftward from the position until
        /// a tile starts at or left of 0; the second fills rightward until past SCREEN_W. With X
        /// 100 and width 300, tiles land at -200, 100, 400 and so on. mWidth must be positive or
        /// the loops never end.
        /// </summary>
        public void Draw()
        {
            Vector2 Pos = mPosition;
            Pos.X = ( int )Pos.X;
            while ( Pos.X > 0 )
            {
                Pos.X -= mWidth;
                cGameEngine.SpriteBatch.Draw( mGraphic, Pos, Color.White );
            }
            Pos = mPosition;
            Pos.X = ( int )Pos.X;
            while ( Pos.X < cGameEngine.SCREEN_W )
            {
                cGameEngine.SpriteBatch.Draw( mGraphic, Pos, Color.White );
                Pos.X += mWidth;
            }
        }
    }
}
