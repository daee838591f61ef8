using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Scene is drawn into this fixed 1280x720 target first, then stretched onto the back
        /// buffer in Draw.
        /// </summary>
        GameEngine.cRenderTargetHelper RenderTarget = new GameEngine.cRenderTargetHelper();
        /// <summary>
        /// Keyboard state from the previous Update, so Escape triggers only on the frame it goes
        /// down, not every frame it is held.
        /// </summary>
        KeyboardState PKBS;

        public const string GAME_NAME = "BirdAssassin";
        public const string BUILD_NAME = "Windows";
        public const string BUNDLE_NAME = "Release";
        public const string DISTRIBUTER = "Steam";

        /// <summary>
        /// Destination of the final stretch; stays 1280x720 unless the options ask for fullscreen,
        /// then takes the display size.
        /// </summary>
        public Rectangle Rect = new Rectangle(0, 0, cGameEngine.SCREEN_W, cGameEngine.SCREEN_H);
      
        public Game1()
        {
            // The sign-in handlers are empty; subscribing only attaches them.
            Microsoft.Xna.Framework.GamerServices.SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(Player_SignedIn);
            Microsoft.Xna.Framework.GamerServices.SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(Player_SignedOut);

            // The device manager must be created in the constructor, before Initialize reads the
            // display mode through it.
            GameEngine.cGameEngine.Graphics = new GraphicsDeviceManager(this);

            // Options are written on exit so changes made during play persist without an explicit
            // save.
            this.Exiting += new EventHandler<EventArgs>(Game1_Exiting);
        }

        void Game1_Exiting(object sender, EventArgs e)
        {
            Global.OptionsSave();
        }

        void Player_SignedIn(object sender, SignedInEventArgs e)
        {
        }

        void Player_SignedOut(object sender, SignedOutEventArgs e)
        {
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The back buffer is sized to the whole display; the fixed-size scene is scaled to
            // Rect rather than rendered at this size.
            cGameEngine.Graphics.PreferredBackBufferHeight = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
            cGameEngine.Graphics.PreferredBackBufferWidth = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;

            // Engine setup runs before the mouse and base.Initialize, which rely on it;
            // base.Initialize then calls LoadContent.
            cGameEngine.Initialize(this, false, false, false);

            cMouse.Initialize();

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            cGameEngine.InitializeLoadContent(this);
            cGameEngine.InputManager.MouseAutoSleep = true;   
            
            cGameEngine.InitializeAudio("Audio/Bird_Assassin.w.xgs", "Audio/Wave Bank.w.xwb", "Audio/Sound Bank.w.xsb");
           

            // The bullet manager must exist before the players are created and before the muzzle
            // flash allocation near the end.
            Global.BulletManager = new cBulletManager();
            Global.BulletManager.Initialize();

            // Four player slots are always created, but only slot 0 is activated and used as the
            // active player.
            for (int i = 0; i < 4; i++)
            {
                Global.Player[i] = new cPlayer();
                Global.Player[i].Initialize();
            }

            Global.Player[0].Active = true;

            Global.ActivePlayer = Global.Player[0];


            // initialize birds
            Global.InitializeBirds();


            // create manager to run all birds
            Global.BirdManager = new cBirdManager();
            Global.BirdManager.Initialize();

            // create cloud manager
            Global.CloudManager = new cClouds();
            Global.CloudManager.Initialize();

            // create animation for player blood
            Global.BloodAnimation = new cAnimationSpriteSheet2D();
            // Arguments follow the engine's sprite sheet call: texture, frame count, frame width
            // and height, and a looping flag; the other effects use the same order.
            Global.BloodAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/BloodSplatter_Up"), 7, 200, 200, true); 
            Global.BloodAnimation.MaxSimultaniousAnimations = 50; 
            Global.BloodAnimation.FrameDelay = 3;
            Global.BloodAnimation.Initialize();

            // create animation for small player blood
            Global.BloodAnimationSmallPlayer = new cAnimationSpriteSheet2D();
            Global.BloodAnimationSmallPlayer.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/BloodSplatter_Small"), 7, 100, 100, true); 
            Global.BloodAnimationSmallPlayer.MaxSimultaniousAnimations = 5; 
            Global.BloodAnimationSmallPlayer.FrameDelay = 1;
            Global.BloodAnimationSmallPlayer.Initialize();

            // create animation for mushroom pick up
            Global.MushroomPickUpEffect = new cAnimationSpriteSheet2D();
            Global.MushroomPickUpEffect.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/MushroomPickup"), 28, 100, 100, false); 
            Global.MushroomPickUpEffect.MaxSimultaniousAnimations = 5; 
            Global.MushroomPickUpEffect.FrameDelay = 1;
            Global.MushroomPickUpEffect.Initialize();

            // create animation for coin pick up
            Global.CoinPickUpEffect = new cAnimationSpriteSheet2D();
            Global.CoinPickUpEffect.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/CoinCollection"), 24, 50, 50, false);
            Global.CoinPickUpEffect.MaxSimultaniousAnimations = 50;
            Global.CoinPickUpEffect.FrameDelay = 4;
            Global.CoinPickUpEffect.Initialize();


            // add a form with Name = Splash
            cGameEngine.FormManager.FormAdd(new cForm_Splash("IntroScreen_LorleZo", "Splash"));

            // add a form with Name = Menu
            cGameEngine.FormManager.FormAdd(new cForm_Menu("", "Menu"));

            // add a form with Name = Game
            cGameEngine.FormManager.FormAdd(new cForm_GameScreen("", "Game"));

            cGameEngine.FormManager.FormAdd(new cForm_GunMart("Marketplace/GunMart_Background", "GunMart"));

            cGameEngine.FormManager.FormAdd(new cForm_RoundReview("", "Stats"));

            cGameEngine.FormManager.FormAdd(new cForm_Map("Map/OverviewMap", "Map"));

            cGameEngine.FormManager.FormAdd(new cForm_PlayerDead("", "Dead"));

            cGameEngine.FormManager.FormAdd(new cForm_BonusRound("", "BonusRound"));

            cGameEngine.FormManager.FormAdd(new cForm_Video_Pa_Killed("", "PaKilled"));

            cGameEngine.FormManager.FormAdd(new cForm_Video_Ending("", "VideoEnding"));

            // add a pop up for our new screen
            Global.PopUpPurchase = new cPopUp_Purchase_Game("PurchaseScreen_PC", "Purchase");
            // Only the purchase pop-up is registered as a form; the load, save, options and
            // loading pop-ups are only stored in Global.
            cGameEngine.FormManager.FormAdd(Global.PopUpPurchase);
            
            // add font for use
            cGameEngine.FontAdd(cGameEngine.Content.Load<SpriteFont>("Kristen ITC"), "K", 20);

            Global.CollisionRectGraphic = cGameEngine.Content.Load<Texture2D>("Collision_Test");


            // Cleared here, then replaced with the final round a few lines below.
            Global.CurrentRound = null;


            // add a pop up for our load levels
            Global.PopUpLoad = new cPopUp_Load("Menu/Menu_LoadSaveBackground");

            // add a pop up for our save levels
            Global.PopUpSave = new cPopUp_Save("Menu/Menu_LoadSaveBackground");

            // add a pop up for our options
            Global.PopUpOptions = new cPopUp_Options("");

            // add a pop up for loading screen
            Global.Loading = new cPopUp_Loading("Menu/Loading");

            // The pause pop-up has to be set here so PauseToggle in Update has something to show.
            cGameEngine.PauseSetPopUp(new cPopUp_Pause("Menu/Pause"));

            // create the final round
            Global.CurrentRound = new cRound_PaKilled();
    

            // create coin manager
            Global.CoinManager = new cCoinManager();
            Global.CoinManager.Initialize();


            // Allocating one rifle flash at the origin means its graphic is ready before the first
            // real shot.
            Global.LaserSight = cGameEngine.Content.Load<Texture2D>("Effects/LaserSight");


            // create bullet muzzle flash graphic to be ready for use
            Global.BulletManager.Allocate(Global.ActivePlayer, Vector2.Zero, (float)-(Math.PI / 2f), 1f, cBulletManager.MUZZLE_FLASH_TYPE.Rifle);


            // Must match the 1280x720 scene size that every form draws in.
            RenderTarget.Initialize(cGameEngine.SCREEN_W, cGameEngine.SCREEN_H);


            // In windowed style Rect keeps 1280x720; fullscreen stretches to the display, so a
            // display with a different aspect ratio distorts the image.
            if (Global.Options.GraphicsStyle == GRAPHICS_STYLE.StretchToFit)
            {
                Rect.Width = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;
                Rect.Height = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
            }

            // Reclaims the temporary garbage left by loading before play starts.
            GC.Collect();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            KeyboardState KBS = Keyboard.GetState();

            cGameEngine.Update(gameTime);

            Global.BulletManager.Update();
            Global.CloudManager.Update();

            base.Update(gameTime);

            // Both the controller Start button and a fresh Escape press open the pause.
            if (cGameEngine.InputManager.ButtonJustPressedStart[(int)Global.ActivePlayer.ActiveController] || (KBS.IsKeyDown(Keys.Escape) && !PKBS.IsKeyDown(Keys.Escape)))
            {
                // Pausing is blocked while already paused and on the Menu, OtherGames and Splash
                // forms.
                if (!cGameEngine.IsPaused && cGameEngine.FormManager.CurrentForm.Name != "Menu" && cGameEngine.FormManager.CurrentForm.Name != "OtherGames" && cGameEngine.FormManager.CurrentForm.Name != "Splash")
                {
                    cGameEngine.PauseToggle();
                    
                    // Clears A so the press that opened the pause is not taken as a menu choice in
                    // the same frame.
                    cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                }
            }

            // Stored after the check so the next frame compares against this frame's keys.
            PKBS = KBS;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {

            // All engine drawing goes into the off-screen target first.
            RenderTarget.StartRenderWithoutSpriteBatchBegin(Color.Black);

            cGameEngine.Draw(gameTime, BlendState.NonPremultiplied);
            
            base.Draw(gameTime);

            // The target must be ended before its texture can be drawn to the back buffer.
            RenderTarget.EndRenderWithoutSpriteBatchEnd();
           
            cGameEngine.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            // Clears the bars left uncovered when Rect is smaller than the back buffer.
            base.GraphicsDevice.Clear(Color.Black);
            cGameEngine.SpriteBatch.Draw(RenderTarget.GetTexture(), Rect, Color.White);
            cGameEngine.SpriteBatch.End();
        }
    }
}
