/*
 * Runs the main menu: Initialize adds four stacked buttons (New Game, Load Game, Options, Exit)
 * and loads the scenery textures. Each Activate resets the shared active player and the Map and
 * GunMart forms, clears all birds and starts the menu music. While the menu is shown, Update steps
 * a frame-counted attract script in which the player walks in, shoots a chicken, then runs left
 * from a charging ostrich. Deactivate halts that automation and the music. Initialize must run
 * before Draw, because Draw uses the textures it loads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
	class cForm_Menu : cForm
	{
		/// <summary>
		/// Full-screen layers, all drawn at Vector2.Zero; they are loaded in Initialize and stay
		/// null until then.
		/// </summary>
		Texture2D mLogo;
		Texture2D mBackgroundSky;
		Texture2D mForegroundGrass;
		Texture2D mForegroundHills;

		Vector2 mPurchaseButtonPos = new Vector2(90, 590);
		Texture2D mPurchaseButton;

		/// <summary>
		/// Counts Update calls since the last Activate, and AnimateStuff keys every scripted event
		/// to exact values of it.
		/// </summary>
		int mFrame;
		public static string UserGuid = "";
		/// <summary>
		/// Makes the stats thread start only on this instance's first Activate.
		/// </summary>
		bool StatsLoaded;

		public cForm_Menu(string Background, string Name) : base(Background, Name)
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			// Buttons sit 100 px apart at x 804, and each clickable region is 400x100, so the
			// regions tile without overlap (114–214, 214–314, 314–414, 414–514).
			cButton Button = new cButton(804, 114, cGameEngine.Content.Load<Texture2D>("Menu/Button_NewGame_Idle"),
				cGameEngine.Content.Load<Texture2D>("Menu/Button_NewGame_Active"));
			Button.ClickableRegion = new Rectangle(804, 114, 400, 100);
			Button.ButtonProc = Button_NewGame;
			Button.ButtonSelectedCueName = "fx_Menu_Select";
			ButtonAdd(Button);

			Button = new cButton(804, 214, cGameEngine.Content.Load<Texture2D>("Menu/Button_LoadGame_Idle"),
				cGameEngine.Content.Load<Texture2D>("Menu/Button_LoadGame_Active"));
			Button.ClickableRegion = new Rectangle(804, 214, 400, 100);
			Button.ButtonProc = Button_LoadGame;
			Button.ButtonSelectedCueName = "fx_Menu_Select";
			ButtonAdd(Button);

			Button = new cButton(804, 314, cGameEngine.Content.Load<Texture2D>("Menu/Button_Options_Idle"),
				cGameEngine.Content.Load<Texture2D>("Menu/Button_Options_Active"));
			Button.ClickableRegion = new Rectangle(804, 314, 400, 100);
			Button.ButtonProc = Button_Options;
			Button.ButtonSelectedCueName = "fx_Menu_Select";
			ButtonAdd(Button);

			Button = new cButton(804, 414, cGameEngine.Content.Load<Texture2D>("Menu/Button_Exit_Idle"),
				cGameEngine.Content.Load<Texture2D>("Menu/Button_Exit_Active"));
			Button.ClickableRegion = new Rectangle(804, 414, 400, 100);
			Button.ButtonProc = Button_Exit;
			Button.ButtonSelectedCueName = "fx_Menu_Select";
			ButtonAdd(Button);

			mPurchaseButton = cGameEngine.Content.Load<Texture2D>("Menu/PurchaseButton");
			mLogo = cGameEngine.Content.Load<Texture2D>("Menu/BirdAssassin_Logo");
			mForegroundGrass = cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground");
			mForegroundHills = cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_Hill01");
			mBackgroundSky = cGameEngine.Content.Load<Texture2D>("GameScreen/Sky_Blue");


			SetButtonNavigateSound("fx_Menu_UpDown");
		}

		/// <summary>
		/// Starts a fresh game: clears every upgrade flag, sets money to 100, equips the light
		/// rifle, zeroes round progress, resets the Map and GunMart forms, clears the boss, then
		/// fades to the form named "PaKilled".
		/// </summary>
		private void Button_NewGame(cButton Button)
		{
			//reset everything to start a new game
			Global.ActivePlayer.MP.ArmorPiercingRounds = false;
			Global.ActivePlayer.MP.GunMiniGun = false;
			Global.ActivePlayer.MP.GunRifleAssault = false;
			Global.ActivePlayer.MP.GunRifleHeavy = false;
			Global.ActivePlayer.MP.GunRifleLight = false;
			Global.ActivePlayer.MP.GunShotgunAuto = false;
			Global.ActivePlayer.MP.GunShotgunHeavy = false;
			Global.ActivePlayer.MP.GunShotgunLight = false;
			Global.ActivePlayer.MP.HealthJug = false;
			Global.ActivePlayer.MP.HollowPointRounds = false;
			Global.ActivePlayer.MP.KevlarVestHeavy = false;
			Global.ActivePlayer.MP.KevlarVestLight = false;
			Global.ActivePlayer.MP.LaserSight = false;
			Global.ActivePlayer.MP.SonicEmiter = false;
			Global.ActivePlayer.MP.SpeedLoader = false;
			Global.ActivePlayer.MP.SpeedLoaderUltra = false;
			Global.ActivePlayer.Money = 100;
			Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleLight); //start with the light rifle


			Global.ActivePlayer.RoundHigestCompleted = 0;
			// The gamepad that pressed New Game becomes the one that drives the player, and the
			// weapon states read their triggers through it.
			Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;

			// The form registered as "Map" must really be a cForm_Map, or this cast throws.
			cForm_Map FormMap = (cForm_Map)cGameEngine.FormManager.FindFormByName("Map");
			FormMap.Reset();

			cForm_GunMart FormGunMart = (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart");
			FormGunMart.Reset();

			Global.Boss = null;

			cGameEngine.FormManager.TransitionToNewForm("PaKilled", cFormManager.FORM_TRANSITIONS.ftFadeOut);

		}

		/// <summary>
		/// Load and Options only record the pressing controller and open a popup over the menu; the
		/// menu form itself stays active.
		/// </summary>
		private void Button_LoadGame(cButton Button)
		{
			Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
			PopUpAdd(Global.PopUpLoad);
		}

		private void Button_Options(cButton Button)
		{
			Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
			PopUpAdd(Global.PopUpOptions);
		}

		private void Button_OtherGames(cButton Button)
		{
			Global.BirdManager.DeallocateAll();
			Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
			cGameEngine.FormManager.TransitionToNewForm("OtherGames", cFormManager.FORM_TRANSITIONS.ftFadeOut);
		}


		private void Button_Exit(cButton Button)
		{
			cGameEngine.mGame.Exit();
		}

		/// <summary>
		/// Runs every time the menu is shown, so the attract script restarts from frame 0 with no
		/// leftover birds. CurrentRound is set here because Update passes it to the bird manager
		/// each frame.
		/// </summary>
		public override void Activate()
		{
			base.Activate();

			cGameEngine.AudioManager.Play("Music_Menu");

			mFrame = 0;

			//ititialize the game back
			Global.BirdManager.DeallocateAll();

			Global.ActivePlayer.AutomationSetFacing(cPlayer.PLAYER_FACING.Right);
			Global.ActivePlayer.mAimAngle[(int)cPlayer.PLAYER_FACING.Left] = 0;
			Global.ActivePlayer.mAimAngle[(int)cPlayer.PLAYER_FACING.Right] = 0;

			Global.ActivePlayer.MP.ArmorPiercingRounds = false;
			Global.ActivePlayer.MP.GunMiniGun = false;
			Global.ActivePlayer.MP.GunRifleAssault = false;
			Global.ActivePlayer.MP.GunRifleHeavy = false;
			Global.ActivePlayer.MP.GunRifleLight = false;
			Global.ActivePlayer.MP.GunShotgunAuto = false;
			Global.ActivePlayer.MP.GunShotgunHeavy = false;
			Global.ActivePlayer.MP.GunShotgunLight = false;
			Global.ActivePlayer.MP.HealthJug = false;
			Global.ActivePlayer.MP.HollowPointRounds = false;
			Global.ActivePlayer.MP.KevlarVestHeavy = false;
			Global.ActivePlayer.MP.KevlarVestLight = false;
			Global.ActivePlayer.MP.LaserSight = false;
			Global.ActivePlayer.MP.SonicEmiter = false;
			Global.ActivePlayer.MP.SpeedLoader = false;
			Global.ActivePlayer.MP.SpeedLoaderUltra = false;
			Global.ActivePlayer.Money = 100;

			Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;

			cForm_Map FormMap = (cForm_Map)cGameEngine.FormManager.FindFormByName("Map");
			FormMap.Reset();

			//update the gungmart window
			cForm_GunMart FormGunMart = (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart");
			FormGunMart.Reset();

			Global.CurrentRound = new cRound_PaKilled();

			// x = -240 puts the player off the left edge at ground height, so the scripted walk
			// right at frame 240 brings them on screen.
			Global.ActivePlayer.PositionCenter = new Vector2(-240, Global.ActivePlayer.GroundForPlayer);
			Global.ActivePlayer.mPlayingGame.SetStateById((int)cPlayer.STATES_PLAYING_GAME.NotInGame);
			Global.ActivePlayer.mPlayer.SetStateById((int)cPlayer.STATES_PLAYER.Normal);
			// The shotgun state's Update skips Shoot while Animating is true, so mouse and trigger
			// presses used on the menu don't fire the gun.
			Global.ActivePlayer.Animating = true;
			Global.ActivePlayer.HudShow = false;

			// The hotspot is the pixel offset inside the cursor texture that counts as the click
			// point.
			cMouse.CursorTextureHotSpot = new Vector2(19, 12);
			cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");

			// The flag is set before the thread starts, so later activations skip this block.
			if (StatsLoaded == false)
			{
				StatsLoaded = true;
				System.Threading.Thread SendStats = new System.Threading.Thread(SendStatsThreadStart);
				SendStats.Start();
			}
		}

		/// <summary>
		/// Stops the automation so the scripted movement does not carry into the next form.
		/// AsAuthored lets the music cue end the way it was authored instead of cutting off at
		/// once.
		/// </summary>
		public override void Deactivate()
		{
			base.Deactivate();
			Global.ActivePlayer.Animating = false;
			Global.ActivePlayer.AutomationStop();

			cGameEngine.AudioManager.Stop("Music_Menu", AudioStopOptions.AsAuthored);
		}

		private void SendStatsThreadStart()
		{
			SendStats("start");
		}

		private void SendStats(string Status)
		{
			
		}

		/// <summary>
		/// Order matters: the script step runs first, and its allocations and automation commands
		/// are then applied by the bird and player updates in the same frame.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			AnimateStuff();
			Global.BirdManager.Update(Global.CurrentRound);
			Global.ActivePlayer.Update();
			Global.BloodAnimation.Update(Vector2.Zero);
		}

		/// <summary>
		/// Drawn back to front. base.Draw comes after the hills and before the logo, so whatever
		/// the base form draws sits between them. Grass is drawn last so it covers the feet of the
		/// player and the birds.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			cGameEngine.SpriteBatch.Draw(mBackgroundSky, Vector2.Zero, Color.White);
			Global.CloudManager.Draw();

			cGameEngine.SpriteBatch.Draw(mForegroundHills, Vector2.Zero, Color.White);

			base.Draw(gameTime);

			cGameEngine.SpriteBatch.Draw(mLogo, Vector2.Zero, Color.White);

			Global.BirdManager.Draw();
			Global.BulletManager.Draw();
			Global.ActivePlayer.Draw();
			Global.BloodAnimation.Draw();

			cGameEngine.SpriteBatch.Draw(mForegroundGrass, Vector2.Zero, Color.White);
		}

		/// <summary>
		/// The timeline in Update calls: 120 equips the rifle, spawns the chicken and queues its
		/// shot sound with a delay; 240 walks right; 530 stops; 550–569 lowers the aim; 660 shoots;
		/// 780 walks right; 1280 turns and runs left; 1480 brings in the ostrich; 1800 and 1830
		/// shoot; 1900 stops and clears the birds. After 1900 nothing matches, so the script does
		/// not repeat until Activate sets mFrame back to 0.
		/// </summary>
		private void AnimateStuff()
		{
			mFrame++;

			if (mFrame == 120)
			{
				Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.RifleLight);
				Global.BirdManager.AllocateChickenForMenu();
				cGameEngine.AudioManager.PlayDelayed("fx_Bird_Chicken_Shot", 1800);
			}

			if (mFrame == 240)
				Global.ActivePlayer.AutomationWalkRight();

			if (mFrame == 530)
				Global.ActivePlayer.AutomationStop();

			// A range rather than one frame, so the aim is lowered once per frame for 20 frames
			// (550 through 569).
			if (mFrame >= 550 && mFrame < 570)
				Global.ActivePlayer.AutomationPointDownSome();

			if (mFrame == 660)
				Global.ActivePlayer.AutomationShoot();

			if (mFrame == 780)
				Global.ActivePlayer.AutomationWalkRight();

			if (mFrame == 1280)
			{
				Global.ActivePlayer.AutomationStop();
				Global.ActivePlayer.AutomationSetFacing(cPlayer.PLAYER_FACING.Left);
				Global.ActivePlayer.AutomationRunLeft();
				cGameEngine.AudioManager.PlayDelayed("player_Game_Phrases_OstrichMenu", 2500);
			}

			if (mFrame == 1480)
			{
				Global.BirdManager.AllocateOstrichForMenu(BIRD_STATES.AnimationChargeLeft);
			}

			if (mFrame == 1800)
			{
				Global.ActivePlayer.AutomationShoot();
			}
			if (mFrame == 1830)
			{
				Global.ActivePlayer.AutomationShoot();
			}
			if (mFrame == 1900)
			{
				Global.ActivePlayer.AutomationStop();
				Global.BirdManager.DeallocateAll();
			}
		}
	}
}
