using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    /// <summary>
    /// A set of background layers that scroll at fractions of one overall speed.
    /// </summary>
    public class cParallax
    {
        #region Instance Variables
        List<cParallaxLayer> mLayers = new List<cParallaxLayer>();
        internal Vector2 mSpeed = new Vector2(0, 0); // this is the overall move speed
        #endregion

        #region Public Functions
        /// <summary>
        /// Initializes the parallax with an overall speed of 0,0
        /// </summary>
        public void Initialize()
        {
            Initialize(Vector2.Zero);
        }

        /// <summary>
        /// Sets up the initial speed and clears its layers
        /// </summary>
        /// <param name="Speed"></param>
        public void Initialize(Vector2 Speed)
        {
            // A copy is taken, so later changes to the caller's value do not affect this parallax.
            mSpeed = new Vector2(Speed.X, Speed.Y);

            // Re-initializing removes every layer, so layers must be added again after this call.
            mLayers.Clear();
        }

        /// <summary>
        /// Sets the speed of the parallax
        /// </summary>
        /// <param name="Speed"></param>
        public void SetSpeed(Vector2 Speed)
        {
            mSpeed = new Vector2(Speed.X, Speed.Y);
        }

        /// <summary>
        /// Adds a layer to the parallax, specify the texture name, the width of the texture
        /// the starting possition of where the layer should be moved and draw and the movement speed percentage
        /// of the layer.  For example 25% will mean its moving at 1/4th the speed of the parallax
        /// </summary>
        /// <param name="LayerGraphicName">Name of the loaded XNA graphic</param>
        /// <param name="GraphicWidth">The width of the graphic</param>
        /// <param name="StartingPosition">Where to start it moving from</param>
        /// <param name="SpeedPercentage">0% - 100% - The speed it moves</param>
        public void AddLayer(string LayerGraphicName, int GraphicWidth, Vector2 StartingPosition, float SpeedPercentage)
        {
            cParallaxLayer Layer = new cParallaxLayer();

            // The texture is loaded through the shared content manager. Each layer gets this
            // parallax so it can read the overall mSpeed.
            Layer.Initalize(cGameEngine.Content.Load<Texture2D>(LayerGraphicName), GraphicWidth, StartingPosition, SpeedPercentage, this);

            mLayers.Add(Layer);
        }

        public void Update()
        {
            for (int i = 0; i < mLayers.Count; i++)
            {
                mLayers[i].Update();
            }
        }

        public void Draw()
        {
            // Layers draw in the order they were added, so add the farthest layer first for it to
            // appear behind the rest.
            for (int i = 0; i < mLayers.Count; i++)
            {
                mLayers[i].Draw();
            }
        }
        #endregion
    }
}
