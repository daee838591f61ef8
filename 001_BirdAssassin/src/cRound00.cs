/*
 * Builds round 0, the tutorial: a hill parallax backdrop, a 30-second timer and a fixed course of
 * tutorial signs, rocks, bushes, traps, platforms, coins and bird spawns ending at x 10000.
 * Initialize saves the player's market items and weapon state, then unlocks every gun and the
 * health jug. Deinitialize puts both back. Update swaps three signs between their default and PC
 * graphics each time the mouse sleep state changes.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cRound00 : cRound
    {
        cPlayer.MARKET_PLACE_ITEMS mMP;
        int mWeaponStateID;

        cObstacle_Text mTut1;
        cObstacle_Text mTut3;
        cObstacle_Text mTut11;

        Texture2D mTut1_Other;
        Texture2D mTut3_Other;
        Texture2D mTut11_Other;

        bool mMousePreviousSleepState;

        /// <summary>
        /// The parallax layers and grass are set up in the constructor, not in Initialize, so they
        /// are built once per cRound00 object.
        /// </summary>
        public cRound00()
            : base()
        {
            //Setup Parallax
            mParallax.Initialize();
            // Layers go from far to near, with scroll factors from 0.05 to 0.8. The grass
            // foreground uses 1 and is tied to mParallax.
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, 0.4f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, 0.6f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, 0.8f);

            //Setup Parallax Grass
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);

            // Sets this round's position on the map and round number 0.
            MapPosition = new Vector2(99, 215);
            RoundNumber = 0;
            
        }

        public override void Initialize()
        {
            base.Initialize();

            // Stored in LevelTimeOrig as well as LevelTime, presumably so the round can go back to
            // the full 30 seconds.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            // Zero speed keeps the round from scrolling on its own.
            SetRoundSpeed(Vector2.Zero);

            // Starts at true, so if the mouse is not sleeping on the first Update, the three signs
            // switch to the PC graphics at once.
            mMousePreviousSleepState = true;

            // These are the alternate graphics that Update swaps in for the three signs kept in
            // fields below.
            mTut1_Other = cGameEngine.Content.Load<Texture2D>("Tutorial/New/Tutorial_01_Movement_PC");
            mTut3_Other = cGameEngine.Content.Load<Texture2D>("Tutorial/New/Tutorial_03_Jumping_PC");
            mTut11_Other = cGameEngine.Content.Load<Texture2D>("Tutorial/New/Tutorial_11_HealthJug_PC");

            // Only signs 1, 3 and 11 are kept, because they are the ones with PC alternates. The
            // other signs need no later access.
            mTut1 = ObstacleManager.AddText(800f, 210, "Tutorial/New/Tutorial_01_Movement");
            ObstacleManager.AddText(1755, 210, "Tutorial/New/Tutorial_02_KillBirds");
            mTut3 = ObstacleManager.AddText(2371, 210, "Tutorial/New/Tutorial_03_Jumping");
            ObstacleManager.AddText(3255, 210, "Tutorial/New/Tutorial_04_Bushes");
            
            

            ObstacleManager.AddText(6659, 210, "Tutorial/New/Tutorial_05_Traps");
            ObstacleManager.AddText(9484, 210, "Tutorial/New/Tutorial_06_Final");
            ObstacleManager.AddText(5123, 210, "Tutorial/New/Tutorial_07_BirdsAreDicks");
            ObstacleManager.AddText(4283, 210, "Tutorial/New/Tutorial_08_GroundVines");
            ObstacleManager.AddText(5860, 210, "Tutorial/New/Tutorial_09_Mushrooms");
            ObstacleManager.AddText(7456, 210, "Tutorial/New/Tutorial_10_Platforms");
            mTut11 = ObstacleManager.AddText(8137, 210, "Tutorial/New/Tutorial_11_HealthJug");
            ObstacleManager.AddText(8827, 210, "Tutorial/New/Tutorial_12_AimChange");

            ObstacleManager.AddHurtPlayer(8000);


            ObstacleManager.AddChickenSpawn(800);

            ObstacleManager.AddRockSmall(2117);
            ObstacleManager.AddRockSmall(2412);
            ObstacleManager.AddRock(2551);

            ObstacleManager.AddBushSmall(3199);
            ObstacleManager.AddBushSmall(3676);

            ObstacleManager.AddRockSmall(4059);
            ObstacleManager.AddBushGround(4189);
            ObstacleManager.AddBushGround(4518);
            ObstacleManager.AddBush(4841);

            // Four spawns at the same x of 5100 give 4 chickens, 3 ducks, 2 geese and 10 pigeons.
            ObstacleManager.AddBirdSpawn(5100, BIRD_TYPE.Chicken, 4, null);
            ObstacleManager.AddBirdSpawn(5100, BIRD_TYPE.Duck, 3, null);
            ObstacleManager.AddBirdSpawn(5100, BIRD_TYPE.Goose, 2, null);
            ObstacleManager.AddBirdSpawn(5100, BIRD_TYPE.Pidgeon, 10, null);

            ObstacleManager.AddRockSmall(5293);
            ObstacleManager.AddRockSmall(5575);

            ObstacleManager.AddMushroom1(5741);
            ObstacleManager.AddMushroom2(5871);
            ObstacleManager.AddMushroom3(5974);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 5779, 476);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 5928, 476);

            ObstacleManager.AddPlatformMedium(7242, 0);
            ObstacleManager.AddPlatformMedium(7434, 0);
            ObstacleManager.AddPlatformMedium(7631, 0);

            ObstacleManager.AddRock(6128);
            ObstacleManager.AddRockSmall(6250);

            // The last three traps share x with the three medium platforms placed above.
            ObstacleManager.AddTrap(6670);
            ObstacleManager.AddTrap(7242);
            ObstacleManager.AddTrap(7434);
            ObstacleManager.AddTrap(7631);

            ObstacleManager.AddBushSmall(8264);
            ObstacleManager.AddBushSmall(8497);

            // The weapon state and MP are saved here, before the flags below change them, so that
            // Deinitialize can assign them back.
            mWeaponStateID = Global.ActivePlayer.mSMWeapons.CurrentState().StateId;

            mMP = Global.ActivePlayer.MP;
            Global.ActivePlayer.MP.GunMiniGun = true;
            Global.ActivePlayer.MP.GunRifleAssault = true;
            Global.ActivePlayer.MP.GunRifleHeavy = true;
            Global.ActivePlayer.MP.GunRifleLight = true;
            Global.ActivePlayer.MP.GunShotgunAuto = true;
            Global.ActivePlayer.MP.GunShotgunHeavy = true;
            Global.ActivePlayer.MP.GunShotgunLight = true;
            Global.ActivePlayer.MP.HealthJug = true;
            
            //Activate End Of Level
            ObstacleManager.AddEndOfLevel(10000f, @"GameScreen/Obsticles/PlayerTruck");
        }

        /// <summary>
        /// Restores the saved market items and weapon state before base.Deinitialize runs.
        /// </summary>
        public override void Deinitialize()
        {
            Global.ActivePlayer.MP = mMP;
            Global.ActivePlayer.mSMWeapons.SetStateById(mWeaponStateID);

            base.Deinitialize();
        }

        public override void Update()
        {
            base.Update();

            // Swapping each field with its alternate toggles the graphics: one change shows the PC
            // art, the next change brings the default back.
            if (mMousePreviousSleepState != cMouse.Sleeping)
            {
                Texture2D Temp = mTut1.Graphic;
                mTut1.Graphic = mTut1_Other;
                mTut1_Other = Temp;

                Temp = mTut3.Graphic;
                mTut3.Graphic = mTut3_Other;
                mTut3_Other = Temp;

                Temp = mTut11.Graphic;
                mTut11.Graphic = mTut11_Other;
                mTut11_Other = Temp;
            }

            // Recorded after the comparison, so a swap happens only once per change and not on
            // every frame.
            mMousePreviousSleepState = cMouse.Sleeping;
        }
    }
}
