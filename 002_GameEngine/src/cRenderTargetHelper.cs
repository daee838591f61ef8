/*
 * Owns one off-screen render target with an optional background image and wraps the SpriteBatch
 * calls for drawing into it. Initialize must run first to create the target. A frame then goes
 * StartRender, drawing, EndRender, and GetTexture returns the result for use on screen. The
 * variants without SpriteBatch Begin or End leave those calls to the caller, and Dispose releases
 * the target.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cRenderTargetHelper : IDisposable
    {
        private RenderTarget2D mRenderTarget;
        private Texture2D mCustomBackground;
        private int mTargetWidth;
        private int mTargetHeight;

        public int TargetWidth
        {
            get
            {
                return mTargetWidth;
            }
        }

        public int TargetHeight
        {
            get
            {
                return mTargetHeight;
            }
        }

        public void Initialize()
        {
            // An empty name loads no background, and zero sizes select the back buffer size.
            Initialize( "", 0, 0 );
        }

        public void Initialize( int TargetWidth, int TargetHeight )
        {
            Initialize( "", TargetWidth, TargetHeight );
        }

        public RenderTarget2D GetBaseRenderTarget()
        {
            return mRenderTarget;
        }

        public void Initialize( string CustomBackgroundGraphic, int TargetWidth, int TargetHeight )
        {
            mTargetWidth = TargetWidth;
            mTargetHeight = TargetHeight;
            // A background is loaded only for a non-empty name, and an earlier one is kept
            // otherwise, so re-initializing without a name does not remove it.
            if ( CustomBackgroundGraphic != "" )
                mCustomBackground = cGameEngine.Content.Load< Texture2D >( CustomBackgroundGraphic );

            // Disposing the previous target lets Initialize be called again, for instance to
            // change the size, without holding two targets.
            if ( mRenderTarget != null )
            {
                mRenderTarget.Dispose();
                mRenderTarget = null;
            }

            // Either size being 0 makes both come from the back buffer, so Initialize(640, 0)
            // yields a full back-buffer-sized target, not a 640-wide one.
            if ( TargetWidth == 0 || TargetHeight == 0 )
            {
                PresentationParameters Pp = cGameEngine.Graphics.GraphicsDevice.PresentationParameters;
                mRenderTarget = new RenderTarget2D( cGameEngine.Graphics.GraphicsDevice, Pp.BackBufferWidth, Pp.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24Stencil8 );
            }
            else
            {
                mRenderTarget = new RenderTarget2D( cGameEngine.Graphics.GraphicsDevice, TargetWidth, TargetHeight, false, SurfaceFormat.Color, DepthFormat.Depth24Stencil8 );
            }
        }

        /// <summary>
        /// The target is itself a texture, so it can be drawn once EndRender has switched the
        /// device back.
        /// </summary>
        public Texture2D GetTexture()
        {
            return mRenderTarget;
        }

        /// <summary>
        /// There is no Clear call here. Immediate sort mode sends each draw as it is made.
        /// </summary>
        public void StartRender()
        {
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( mRenderTarget );
            cGameEngine.SpriteBatch.Begin( SpriteSortMode.Immediate, BlendState.AlphaBlend );
        }

        public void StartRender( Color ClearColor )
        {
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( mRenderTarget );
            cGameEngine.Graphics.GraphicsDevice.Clear( ClearColor );
            cGameEngine.SpriteBatch.Begin( SpriteSortMode.Immediate, BlendState.AlphaBlend );
        }

        public void StartRenderWithoutSpriteBatchBegin( Color ClearColor )
        {
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( mRenderTarget );
            cGameEngine.Graphics.GraphicsDevice.Clear( ClearColor );
        }

        /// <summary>
        /// If a shader is given, it must declare Width and Height parameters, or the indexer fails.
        /// They receive the size of the target, the back buffer's with 0-sized initialization.
        /// </summary>
        public void StartRender( Color ClearColor, Effect Shader, Matrix Transform )
        {
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( mRenderTarget );
            cGameEngine.Graphics.GraphicsDevice.Clear( ClearColor );
            if ( Shader != null )
            {
                Shader.Parameters[ "Width" ].SetValue( mRenderTarget.Width );
                Shader.Parameters[ "Height" ].SetValue( mRenderTarget.Height );
            }
            // The null sampler, depth-stencil and rasterizer arguments leave those at SpriteBatch
            // defaults. Shader, which may be null, and Transform apply to every draw in the batch.
            cGameEngine.SpriteBatch.Begin( SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, Shader, Transform );
        }

        public void DrawCustomBackground()
        {
            if ( mCustomBackground != null )
                cGameEngine.SpriteBatch.Draw( mCustomBackground, Vector2.Zero, Color.White );
        }

        public void Draw( Texture2D Texture, Rectangle Position )
        {
            cGameEngine.SpriteBatch.Draw( Texture, Position, Color.White );
        }

        public void Draw( Texture2D Texture, Vector2 Position )
        {
            Draw( Texture, Position, Color.White );
        }

        public void Draw( Texture2D Texture, Vector2 Position, Color ShadingColor )
        {
            cGameEngine.SpriteBatch.Draw( Texture, Position, ShadingColor );
        }

        public void DrawString( SpriteFont Font, string Text, Vector2 Position, Color FontColor )
        {
            cGameEngine.SpriteBatch.DrawString( Font, Text, Position, FontColor );
        }

        /// <summary>
        /// Pairs only with a StartRender that called Begin. SetRenderTarget(null) sends later
        /// drawing back to the back buffer.
        /// </summary>
        public void EndRender()
        {
            cGameEngine.SpriteBatch.End();
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( null );
        }

        public void EndRenderWithoutSpriteBatchEnd()
        {
            cGameEngine.Graphics.GraphicsDevice.SetRenderTarget( null );
        }

        /// <summary>
        /// Only the render target is released; the background came from the content manager.
        /// </summary>
        public void Dispose()
        {
            if ( mRenderTarget != null )
                mRenderTarget.Dispose();
        }
    }
}
