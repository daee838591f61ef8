using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
#if WINDOWS || XBOX
    static class Program
    {
        #region Field Region

        private class CrashGame : Microsoft.Xna.Framework.Game
        {
            string StackTrace;
            string ExceptionMessage;

            //XNA Graphic Devices
            GraphicsDeviceManager mGraphics;

            SpriteBatch mSpriteBatch;
            SpriteFont mFont;

            #region Constructor Region
            public CrashGame(string ST, string EM)
            {
                StackTrace = ST;
                ExceptionMessage = EM;

                mGraphics = new GraphicsDeviceManager(this);
                mGraphics.PreferredBackBufferHeight = 720;
                mGraphics.PreferredBackBufferWidth = 1280;
                mGraphics.PreferredDepthStencilFormat = DepthFormat.Depth24Stencil8;

                Content.RootDirectory = "Content";
            }
            #endregion

            #region Load Content Method Region
            protected override void LoadContent()
            {
                base.LoadContent();
                mSpriteBatch = new SpriteBatch(GraphicsDevice);
                mFont = Content.Load<SpriteFont>("SpriteFont1");
            }
            #endregion

            #region Update Method Region
            //Allow the user to exit the game
            protected override void Update(GameTime gameTime)
            {
                //When the user presses the A button on the gamepad,
                //we will exit the game
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                    this.Exit();

                base.Update(gameTime);
            }

            #endregion

            #region Draw Method Region
            protected override void Draw(GameTime gameTime)
            {
                //This will clear the render
                GraphicsDevice.Clear(Color.Transparent);

                //Draw all of the sprites below here
                mSpriteBatch.Begin();

                mSpriteBatch.DrawString(mFont, "Main Game exception - " + ExceptionMessage + "\n\n" + StackTrace, new Vector2(60, 60), Color.White);

                //Finish drawing here, before End()
                mSpriteBatch.End();

                base.Draw(gameTime);
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                using (Game1 game = new Game1())
                {
                    game.Run();
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message + "\n\n" + Ex.StackTrace);
            }
        }
    }
#endif
}
