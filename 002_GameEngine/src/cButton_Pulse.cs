/*
 * Draws a button whose selected look is a pulsing texture. A cGrowAndShrinkTexture2D, built from
 * the selected texture, stands in for the static selected image. The base class keeps the
 * unselected graphic and the selection state. This class keeps the animation's position in step
 * with the button's and advances the animation every frame.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

using GameEngine.Input;

namespace GameEngine
{
    public class cButton_Pulse : cButton
    {
        cGrowAndShrinkTexture2D mSelectedButton;

        public cButton_Pulse(int X, int Y, Texture2D ButtonTexture,
                        Texture2D ButtonTextureSelected)
            : base(X, Y, ButtonTexture, ButtonTextureSelected)
        {
            // The grow-and-shrink animation is placed at the button's position, limited to an
            // inflation of 10, and initialized after those settings are made.
            mSelectedButton = new cGrowAndShrinkTexture2D(ButtonTextureSelected,
                3, 0);
            mSelectedButton.X = X;
            mSelectedButton.Y = Y;
            mSelectedButton.InflationMax = 10;
            mSelectedButton.Initialize();
        }

        public override void Update()
        {
            base.Update();
            // The pulse is advanced on every Update whether or not the button is selected.
            mSelectedButton.Update();
        }

        public override float X
        {
            get
            {
                return mPosOrig.X;
            }
            set
            {
                // Each setter moves both the base position and the animation, so the two never
                // drift apart.
                mPosOrig.X = value;
                mSelectedButton.X = value;
            }
        }

        public override float Y
        {
            get
            {
                return mPosOrig.Y;
            }
            set
            {
                mPosOrig.Y = value;
                mSelectedButton.Y = value;
            }
        }

        public override void Draw()
        {
            if (mVisible)
            {
                if (mSelected)
                {
                    mSelectedButton.Draw();
                }
                else
                {
                    // When unselected, the plain texture is drawn untinted at the button's
                    // position.
                    cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, new Vector2(X, Y), Color.White);
                }
            }
        }
    }
}
