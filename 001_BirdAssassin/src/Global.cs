/*
 * Holds the game's shared state as static members: tuning constants, the player slots, the bullet,
 * bird, coin and cloud managers, pop-ups, effect animations, the current round and the
 * per-difficulty bird stat tables. InitializeBirds fills those tables. It writes the Easy values
 * in full and builds Normal and Hard by whole-struct copies plus overrides, so it must run before
 * any code reads Birds. The file methods share the private Container and the public StorageDev.
 * ContainerOpen either opens the save container on a connected device or shows the device
 * selector, whose callback sets StorageDev for a later call. OptionsLoad and OptionsSave move
 * Options through Options.dat in one fixed field order, and GameExist reads a save file's header
 * through the same container.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Diagnostics;
using Microsoft.Xna.Framework.GamerServices;

namespace Bird_Assassin
{
    //Shared game state and settings
    class Global
    {
        #region Constant Struct and Member Declarations
        public const string GameName = "Bird Assassin";

        //weapon stats
        public const float Weapon_Damage_Rifle = 1;
        public const float Weapon_Damage_Rifle_Heavy = 2;
        public const float Weapon_Damage_Shotgun = 1;

        //Vector2
        public static Vector2 Speed = new Vector2(5, 0);

        //Y Coord of the base underlying ground.
        public const float GROUND_Y_Coin = 627;
        /// <summary>
        /// The coin ground line, GROUND_Y_Coin, sits 30 units above this value (627 against 657).
        /// </summary>
        public const float GROUND_Y = 657;

        //XY Gravity Modifier
        public const float Gravity = 0.10f;

        public const float ScrollPos = 440.0f;

        //stats of one bird
        public struct BIRD
        {
            public int Hitpoints;
            public float Speed;
            public int AttackRangeToCauseDamage;
            public int AttackRangeToStartAttack;
            public float Damage;
            public int Money;
        };

        //stats of every bird type
        public struct BIRDS
        {
            /// <summary>
            /// A struct of structs, so assigning one BIRDS value to another copies every stat by
            /// value; InitializeBirds relies on this to build Normal and Hard from Easy without
            /// changing Easy.
            /// </summary>
            public BIRD BirdChickenBoss;
            public BIRD BirdPidgeon;
            public BIRD BirdPidgeonSuicideBomber;
            public BIRD BirdChicken;
            public BIRD BirdChickenSuicideBomber;
            public BIRD BirdDuck;
            public BIRD BirdGoose;
            public BIRD BirdGooseGold;
            public BIRD BirdTurkey;
            public BIRD BirdOwl;
            public BIRD BirdOstrich;
            public BIRD BirdOstrichBoss;
            public BIRD BirdBomb;

        };

        public static int PlayerHitPointsMax = 100;

        public static int MushRoom1Money = 10;
        public static int MushRoom2Money = 20;
        public static int MushRoom3Money = 30;

        public static int CanMoney = 100;

        public static int CoinMoney = 5;

        public struct KEYBOARD_MAP
        {
            /// <summary>
            /// The declared order differs from the file order: OptionsLoad and OptionsSave handle
            /// Jump first, then MoveLeft, MoveRight, SwitchWeapon and HealthJug.
            /// </summary>
            public Keys MoveLeft;
            public Keys MoveRight;
            public Keys Jump;
            public Keys SwitchWeapon;

            public Keys HealthJug;
        };

        public struct OPTIONS
        {
            /// <summary>
            /// OptionsSave writes these fields in a fixed order that OptionsLoad reads back, with
            /// the three enums and five keys stored as Int32, the volumes as Single and VSync as a
            /// Boolean.
            /// </summary>
            public AIM_OPTION AimStyle;
            public GameDifficulty Difficulty;
            public GRAPHICS_STYLE GraphicsStyle;
            public float MusicVolume;
            public float VoiceVolume;
            public float EffectsVolume;
            public KEYBOARD_MAP KeyMap;
            public bool VSync;
        };
        #endregion

        #region Field Region
        /// <summary>
        /// Four player slots, all null until assigned; ActivePlayer also starts null, and the bird
        /// flight states read it on every update, so it must be set before birds update.
        /// </summary>
        public static cPlayer[] Player = new cPlayer[4];
        public static cPlayer ActivePlayer = null;

        //Combat Group, Singleton - There will only one of these across the game
        public static cBulletManager BulletManager;
        public static cBirdManager BirdManager;
        public static cCoinManager CoinManager;
        public static cClouds CloudManager;

        //Hud gameState
        public static cHud Hud = new cHud();

        /// <summary>
        /// Every field is zero or default until OptionsLoad either reads Options.dat or applies its
        /// defaults; if no container opens, neither happens.
        /// </summary>
        public static OPTIONS Options;

        public static cPopUp_Load PopUpLoad;
        public static cPopUp_Save PopUpSave;
        public static GameEngine.cPopUp Loading;
        public static cPopUp_Options PopUpOptions;
        public static cPopUp_Purchase_Game PopUpPurchase;

        public static GameEngine.cAnimationSpriteSheet2D BloodAnimation;
        public static GameEngine.cAnimationSpriteSheet2D BloodAnimationSmallPlayer;
        public static GameEngine.cAnimationSpriteSheet2D MushroomPickUpEffect = null;
        public static GameEngine.cAnimationSpriteSheet2D CoinPickUpEffect = null;

        //Define game objects here
        public static cRound CurrentRound;
        public static cRoundBonus BonusRound;

        /// <summary>
        /// Set by StorageSelected when the device selector completes; ContainerOpen and GameExist
        /// only open files while it is non-null and connected.
        /// </summary>
        public static StorageDevice StorageDev = null;
        /// <summary>
        /// The one container shared by ContainerOpen, ContainerClose, GameExist and
        /// ContainerOpenCallBack; ContainerOpen resets it to null at the start of every call.
        /// </summary>
        private static StorageContainer Container = null;

        public static int DoneLoadingStuff = 0;

        /// <summary>
        /// One table per difficulty, indexed by (int)GameDifficulty, so Easy, Normal and Hard must
        /// map to 0 to 2; every entry is zero until InitializeBirds runs.
        /// </summary>
        public static BIRDS[] Birds = new BIRDS[3];

        public static cBird_Boss Boss = null;

        //Bitmap of collision rect
        public static Texture2D CollisionRectGraphic;
        public static Texture2D LaserSight;

        #endregion

        #region Method Region

        //set up bird stats
        public static void InitializeBirds()
        {
            //Easy mode stuff
            #region Set Stats for Easy mode
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.Hitpoints = 1;
            // Easy is the only table written in full: all six stats of all 13 bird types are set
            // here, and Normal and Hard start as copies of it.
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.AttackRangeToStartAttack = 200;
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.Damage = 1.0f;
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdPidgeon.Money = 4;

            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.Hitpoints = 2;
            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.AttackRangeToStartAttack = 350;
            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage = 140;
            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.Damage = 20.0f;
            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdPidgeonSuicideBomber.Money = 8;


            Birds[(int)GameDifficulty.Easy].BirdChicken.Hitpoints = 1;
            Birds[(int)GameDifficulty.Easy].BirdChicken.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdChicken.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdChicken.Damage = 1.0f;
            Birds[(int)GameDifficulty.Easy].BirdChicken.Speed = 2.0f;
            Birds[(int)GameDifficulty.Easy].BirdChicken.Money = 3;

            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.Hitpoints = 100;
            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.Damage = 10.0f;
            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.Speed = 10.0f;
            Birds[(int)GameDifficulty.Easy].BirdChickenBoss.Money = 3000;

            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.Hitpoints = 3;
            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.AttackRangeToCauseDamage = 140;
            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.Damage = 20.0f;
            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdChickenSuicideBomber.Money = 5;

            Birds[(int)GameDifficulty.Easy].BirdDuck.Hitpoints = 2;
            Birds[(int)GameDifficulty.Easy].BirdDuck.AttackRangeToStartAttack = 300;
            Birds[(int)GameDifficulty.Easy].BirdDuck.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdDuck.Damage = 2.0f;
            Birds[(int)GameDifficulty.Easy].BirdDuck.Speed = 2.0f;
            Birds[(int)GameDifficulty.Easy].BirdDuck.Money = 10;

            Birds[(int)GameDifficulty.Easy].BirdGoose.Hitpoints = 3;
            Birds[(int)GameDifficulty.Easy].BirdGoose.AttackRangeToStartAttack = 300;
            Birds[(int)GameDifficulty.Easy].BirdGoose.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdGoose.Damage = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdGoose.Speed = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdGoose.Money = 25;

            Birds[(int)GameDifficulty.Easy].BirdGooseGold.Hitpoints = 3;
            Birds[(int)GameDifficulty.Easy].BirdGooseGold.AttackRangeToStartAttack = 300;
            Birds[(int)GameDifficulty.Easy].BirdGooseGold.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdGooseGold.Damage = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdGooseGold.Speed = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdGooseGold.Money = 25;

            Birds[(int)GameDifficulty.Easy].BirdTurkey.Hitpoints = 4;
            Birds[(int)GameDifficulty.Easy].BirdTurkey.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdTurkey.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdTurkey.Damage = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdTurkey.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdTurkey.Money = 50;


            Birds[(int)GameDifficulty.Easy].BirdOwl.Hitpoints = 5;
            Birds[(int)GameDifficulty.Easy].BirdOwl.AttackRangeToStartAttack = 800;
            Birds[(int)GameDifficulty.Easy].BirdOwl.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdOwl.Damage = 5.0f;
            Birds[(int)GameDifficulty.Easy].BirdOwl.Speed = 3.0f;
            Birds[(int)GameDifficulty.Easy].BirdOwl.Money = 80;

            Birds[(int)GameDifficulty.Easy].BirdBomb.Hitpoints = 1;
            Birds[(int)GameDifficulty.Easy].BirdBomb.AttackRangeToStartAttack = 200;
            Birds[(int)GameDifficulty.Easy].BirdBomb.AttackRangeToCauseDamage = 140;
            Birds[(int)GameDifficulty.Easy].BirdBomb.Damage = 30.0f;
            Birds[(int)GameDifficulty.Easy].BirdBomb.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdBomb.Money = 0;

            Birds[(int)GameDifficulty.Easy].BirdOstrich.Hitpoints = 7;
            Birds[(int)GameDifficulty.Easy].BirdOstrich.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdOstrich.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdOstrich.Damage = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdOstrich.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdOstrich.Money = 100;

            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.Hitpoints = 200;
            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.AttackRangeToStartAttack = 100;
            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.AttackRangeToCauseDamage = 100;
            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.Damage = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.Speed = 4.0f;
            Birds[(int)GameDifficulty.Easy].BirdOstrichBoss.Money = 5000;
            #endregion

            //Normal mode stuff
            #region Set Stats for Normal mode, based off of easy
            Birds[(int)GameDifficulty.Normal] = Birds[(int)GameDifficulty.Easy];

            Birds[(int)GameDifficulty.Normal].BirdPidgeon.Damage = 2.0f;
            Birds[(int)GameDifficulty.Normal].BirdChicken.Damage = 2.0f;
            Birds[(int)GameDifficulty.Normal].BirdDuck.Damage = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdGoose.Damage = 5.0f;
            Birds[(int)GameDifficulty.Normal].BirdGooseGold.Damage = 5.0f;
            Birds[(int)GameDifficulty.Normal].BirdTurkey.Damage = 6.0f;
            Birds[(int)GameDifficulty.Normal].BirdOwl.Damage = 8.0f;
            Birds[(int)GameDifficulty.Normal].BirdOstrich.Damage = 8.0f;

            // The chicken boss's 200 hitpoints and 20 damage also carry over to Hard, which does
            // not override them.
            Birds[(int)GameDifficulty.Normal].BirdChickenBoss.Hitpoints = 200;
            Birds[(int)GameDifficulty.Normal].BirdChickenBoss.Damage = 20.0f;

            Birds[(int)GameDifficulty.Normal].BirdDuck.Hitpoints = 3;
            Birds[(int)GameDifficulty.Normal].BirdGoose.Hitpoints = 4;
            Birds[(int)GameDifficulty.Normal].BirdGooseGold.Hitpoints = 4;
            Birds[(int)GameDifficulty.Normal].BirdTurkey.Hitpoints = 6;
            Birds[(int)GameDifficulty.Normal].BirdOwl.Hitpoints = 8;
            Birds[(int)GameDifficulty.Normal].BirdOstrich.Hitpoints = 10;
            Birds[(int)GameDifficulty.Normal].BirdChickenSuicideBomber.Hitpoints = 3;
            // Hard keeps this 3 because it sets no hitpoints for the pigeon suicide bomber.
            Birds[(int)GameDifficulty.Normal].BirdPidgeonSuicideBomber.Hitpoints = 3;

            Birds[(int)GameDifficulty.Normal].BirdChicken.Speed = 3.0f;
            Birds[(int)GameDifficulty.Normal].BirdPidgeon.Speed = 5.0f;
            Birds[(int)GameDifficulty.Normal].BirdDuck.Speed = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdGoose.Speed = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdGooseGold.Speed = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdTurkey.Speed = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdOwl.Speed = 4.0f;
            Birds[(int)GameDifficulty.Normal].BirdChickenSuicideBomber.Speed = 5.0f;
            Birds[(int)GameDifficulty.Normal].BirdPidgeonSuicideBomber.Speed = 5.0f;
            Birds[(int)GameDifficulty.Normal].BirdOstrich.Speed = 5.0f;
            #endregion

            //Hardest mode - Kamikazee missions
            #region Set Stats for Hard mode, based off of normal
            Birds[(int)GameDifficulty.Hard] = Birds[(int)GameDifficulty.Normal];

            Birds[(int)GameDifficulty.Hard].BirdPidgeon.Damage = 3.0f;
            Birds[(int)GameDifficulty.Hard].BirdChicken.Damage = 3.0f;
            Birds[(int)GameDifficulty.Hard].BirdDuck.Damage = 5.0f;
            Birds[(int)GameDifficulty.Hard].BirdGoose.Damage = 6.0f;
            Birds[(int)GameDifficulty.Hard].BirdGooseGold.Damage = 6.0f;
            Birds[(int)GameDifficulty.Hard].BirdTurkey.Damage = 7.0f;
            Birds[(int)GameDifficulty.Hard].BirdOwl.Damage = 10.0f;
            Birds[(int)GameDifficulty.Hard].BirdOstrich.Damage = 10.0f;


            Birds[(int)GameDifficulty.Hard].BirdDuck.Hitpoints = 4;
            Birds[(int)GameDifficulty.Hard].BirdGoose.Hitpoints = 6;
            Birds[(int)GameDifficulty.Hard].BirdGooseGold.Hitpoints = 6;
            Birds[(int)GameDifficulty.Hard].BirdTurkey.Hitpoints = 8;
            Birds[(int)GameDifficulty.Hard].BirdOwl.Hitpoints = 10;
            Birds[(int)GameDifficulty.Hard].BirdOstrich.Hitpoints = 14;
            Birds[(int)GameDifficulty.Hard].BirdChickenSuicideBomber.Hitpoints = 4;

            Birds[(int)GameDifficulty.Hard].BirdChicken.Speed = 4.0f;
            Birds[(int)GameDifficulty.Hard].BirdPidgeon.Speed = 6.0f;
            Birds[(int)GameDifficulty.Hard].BirdDuck.Speed = 4.0f;
            Birds[(int)GameDifficulty.Hard].BirdGoose.Speed = 5.0f;
            Birds[(int)GameDifficulty.Hard].BirdGooseGold.Speed = 5.0f;
            Birds[(int)GameDifficulty.Hard].BirdTurkey.Speed = 5.0f;
            Birds[(int)GameDifficulty.Hard].BirdOwl.Speed = 5.0f;
            Birds[(int)GameDifficulty.Hard].BirdPidgeonSuicideBomber.Speed = 6.0f;
            Birds[(int)GameDifficulty.Hard].BirdOstrich.Speed = 6.0f;
            #endregion
        }

        //linear interpolation
        public static float Lerp(float Desired, float Actual, float Percent)
        {
            // Moves Actual toward Desired by the given fraction of the gap: Desired 10, Actual 4
            // and Percent 0.5 give 7; Percent 0 returns Actual, 1 returns Desired, and values
            // outside 0 to 1 overshoot.
            float Distance = Desired - Actual;
            return Actual + (Distance * Percent);
        }
        
        
        #region File Methods Region

        /// <summary>
        /// Blocks the calling thread until the storage call finishes. With a connected device it
        /// opens the save container and returns it; otherwise it shows the device selector with SSD
        /// as the completion callback and returns null.
        /// </summary>
        public static StorageContainer ContainerOpen(AsyncCallback SSD)
        {
            // Clears any container from an earlier call, so a failed open below returns null
            // rather than an earlier, possibly disposed, container.
            Container = null;

            //Check if the StorageDevice is Active
            if (StorageDev != null && StorageDev.IsConnected)
            {
                try
                {
                    // Container is filled from EndOpenContainer once the wait ends, then returned.
                    IAsyncResult result = StorageDev.BeginOpenContainer("Bird Assassin Data", null, null);

                    //Run you game logic until the asynchronous call has a completed state.
                    while (!result.IsCompleted)
                    {
                        // Polls every 10 ms; the calling thread does nothing else while it waits.
                        System.Threading.Thread.Sleep(10);
                    }
                    Container = StorageDev.EndOpenContainer(result);
                }
                catch (Exception Ex)
                {
                    // A failure to open is only traced; Container stays null and callers skip
                    // their file work.
                    Trace.WriteLine(Ex.Message);
                }
            }
            else
            {
                // No usable device: show the selector and wait for it to close. Container is not
                // assigned on this branch, so the return value is null; the callback,
                // StorageSelected for the options methods, stores the chosen device in StorageDev
                // for the next call. Exceptions here are swallowed.
                try
                {
                    //Get / Display the Storage Device for this game
                    IAsyncResult Result = StorageDevice.BeginShowSelector(SSD, null);

                    //Run you game logic until the asynchronous call has a completed state.
                    while (!Result.IsCompleted)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }
                catch (Exception)
                {
                }

            }

            
            return Container;            
        }

        private static void StorageSelected(IAsyncResult result)
        {
            // Stores the device the player picked, so the next ContainerOpen call takes the
            // connected-device branch if that device is connected.
            StorageDev = StorageDevice.EndShowSelector(result);
        }

        private static void ContainerOpenCallBack(IAsyncResult result)
        {
            // Finishes an asynchronous BeginOpenContainer and stores its result in the shared
            // Container.
            Container = StorageDev.EndOpenContainer(result);
        }

        public static void ContainerClose()
        {
            try
            {
                // Disposes the shared container but keeps the reference; the next ContainerOpen
                // call replaces it. Errors during disposal are ignored.
                if (Container != null)
                    Container.Dispose();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns null when no connected device is set; otherwise a cSaveGame named FileName,
        /// filled from the file's header or given the GameName "&lt; Empty &gt;" when the file
        /// cannot be opened or read. It reads through the shared Container, so without an open
        /// container the read fails and the result is marked empty.
        /// </summary>
        public static cSaveGame GameExist(string FileName)
        {
            cSaveGame CurrentSaveGame = null;

            if ((StorageDev != null) && StorageDev.IsConnected)
            {
                CurrentSaveGame = new cSaveGame();
                CurrentSaveGame.FileName = FileName;

                try
                {
                    Stream SaveFile = Container.OpenFile(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    BinaryReader BReader = new BinaryReader(SaveFile);

                    CurrentSaveGame.FileSize = (int)SaveFile.Length;
                    // The header is two length-prefixed BinaryReader strings, the game name and
                    // then the last-save date text; FileSize is the whole file length in bytes.
                    CurrentSaveGame.GameName = BReader.ReadString();
                    CurrentSaveGame.LastSaveDateTime = BReader.ReadString();

                    BReader.Close();
                }
                catch (Exception)
                {
                    CurrentSaveGame.GameName = "< Empty >";
                }
            }

            return CurrentSaveGame;
        }

        /// <summary>
        /// Opens the container, reads Options.dat into Global.Options and cForm_Menu.UserGuid, and
        /// pushes the three volumes to the audio manager. If no container opens, the file step is
        /// skipped and the volumes come from whatever Options already holds.
        /// </summary>
        public static void OptionsLoad()
        {
            // Open a storage container.
            StorageContainer OpenContainer = Global.ContainerOpen(StorageSelected);

            if (OpenContainer != null)
            {
                //Options file - Options.dat
                try
                {
                    // Fields are read in exactly the order OptionsSave writes them; disposing the
                    // reader also closes PropertiesFile.
                    Stream PropertiesFile = OpenContainer.OpenFile("Options.dat", FileMode.Open, FileAccess.Read);
                    using (BinaryReader b = new BinaryReader(PropertiesFile))
                    {
                        Global.Options.AimStyle = (AIM_OPTION)b.ReadInt32();
                        Global.Options.Difficulty = (GameDifficulty)b.ReadInt32();
                        Global.Options.GraphicsStyle = (GRAPHICS_STYLE)b.ReadInt32();
                        Global.Options.MusicVolume = b.ReadSingle();
                        Global.Options.VoiceVolume = b.ReadSingle();
                        Global.Options.EffectsVolume = b.ReadSingle();
                        Global.Options.VSync = b.ReadBoolean();
                        Global.Options.KeyMap.Jump = (Keys)b.ReadInt32();
                        Global.Options.KeyMap.MoveLeft = (Keys)b.ReadInt32();
                        Global.Options.KeyMap.MoveRight = (Keys)b.ReadInt32();
                        Global.Options.KeyMap.SwitchWeapon = (Keys)b.ReadInt32();
                        Global.Options.KeyMap.HealthJug = (Keys)b.ReadInt32();

                        // The user GUID is the last field, stored as a length-prefixed string.
                        cForm_Menu.UserGuid = b.ReadString();
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a missing file or one too short for every field,
                    // resets all options to these defaults, even fields that were already read.
                    Global.Options.AimStyle = AIM_OPTION.DirectAim;
                    Global.Options.Difficulty = GameDifficulty.Normal;
                    Global.Options.GraphicsStyle = GRAPHICS_STYLE.StretchToFit;
                    Global.Options.MusicVolume = 0.8f;
                    Global.Options.VoiceVolume = 1.0f;
                    Global.Options.EffectsVolume = 1.0f;
                    Global.Options.VSync = true;
                    Global.Options.KeyMap.Jump = Keys.Space;
                    Global.Options.KeyMap.MoveLeft = Keys.A;
                    Global.Options.KeyMap.MoveRight = Keys.D;
                    Global.Options.KeyMap.SwitchWeapon = Keys.Tab;
                    Global.Options.KeyMap.HealthJug = Keys.LeftControl;

                   // A new GUID is generated each time the file cannot be read, so the identifier
                   // only stays the same across runs once OptionsSave has written it.
                   cForm_Menu.UserGuid = System.Guid.NewGuid().ToString();
                    
                }
            }

            // Runs whether or not a container opened; the groups Music, Speech and Default take
            // the music, voice and effects volumes.
            GameEngine.cGameEngine.AudioManager.Volume("Music", Options.MusicVolume);
            GameEngine.cGameEngine.AudioManager.Volume("Speech", Options.VoiceVolume);
            GameEngine.cGameEngine.AudioManager.Volume("Default", Options.EffectsVolume);
        }

        /// <summary>
        /// Writes the options in the order OptionsLoad expects. Unlike the load, it catches no
        /// exceptions, and it writes nothing when no container opens.
        /// </summary>
        public static void OptionsSave()
        {
            // Open a storage container.
            StorageContainer OpenContainer = Global.ContainerOpen(StorageSelected);
            if (OpenContainer != null)
            {
                // OpenOrCreate with ReadWrite opens an existing file or creates a new one, and
                // writing starts at offset 0.
                Stream PropertiesFile = OpenContainer.OpenFile("Options.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                using (BinaryWriter b = new BinaryWriter(PropertiesFile))
                {
                    b.Write((int)Global.Options.AimStyle);
                    b.Write((int)Global.Options.Difficulty);
                    b.Write((int)Global.Options.GraphicsStyle);
                    b.Write(Global.Options.MusicVolume);
                    b.Write(Global.Options.VoiceVolume);
                    b.Write(Global.Options.EffectsVolume);
                    b.Write(Global.Options.VSync);
                    b.Write((int)Global.Options.KeyMap.Jump);
                    b.Write((int)Global.Options.KeyMap.MoveLeft);
                    b.Write((int)Global.Options.KeyMap.MoveRight);
                    b.Write((int)Global.Options.KeyMap.SwitchWeapon);
                    b.Write((int)Global.Options.KeyMap.HealthJug);

                    b.Write(cForm_Menu.UserGuid);
                }
            }

        }
        #endregion

        #endregion
    }
}
