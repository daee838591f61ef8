/*
 * Defines round 7, a forest level with four parallax background layers, a grass foreground and a
 * 30-second time limit. Platforms, scenery, traps, coins and a mini-gun bonus are placed at fixed
 * x positions along the level, up to an end-of-level truck at 9500. Update spawns birds through
 * Global.BirdManager from per-type movement budgets until that end marker becomes visible. Reset
 * seeds the first golden goose threshold, and Update renews it after each golden goose.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;
using Bird_Assassin;

namespace Bird_Assassin
{
    /// <summary>
    /// The round number and the map marker position are set in the constructor, so they exist
    /// before Initialize runs.
    /// </summary>
    class cRound07 : cRound
    {
        ///////////////////////////////////////////////////////////////////////
        #region Constructor(s)
        ///////////////////////////////////////////////////////////////////////
        public cRound07() : base()
        {
            // Create the parallax layers
            mParallax.Initialize();
            // Layers are added from back to front with rising factors 0.05, 0.2, 0.5 and 0.8, each
            // 1280 wide; the grass foreground uses 1.0 and is tied to mParallax.
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, 0.5f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, 0.8f);
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero
                                     , 1.0f, mParallax);
            // Where this round's marker sits on the map screen.
            MapPosition = new Vector2(972.0f, 126.0f);

            // This is the round number
            RoundNumber = 7;
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////
        #region Methods
        ///////////////////////////////////////////////////////////////////////
        public override void Initialize()
        {
            // Call the base
            base.Initialize();

            // How much time does the player have to clear this round?
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            // LevelTime starts as a copy of the 30-second limit, while LevelTimeOrig keeps that
            // limit unchanged.
            LevelTime = LevelTimeOrig;

            // Platforms
            ObstacleManager.AddPlatformSmall(1532, 0);
            // Platforms take an x position and a vertical offset; every small platform sits at 0
            // except the one at 7090, which uses -170.
            ObstacleManager.AddPlatformSmall(5354, 0);
            ObstacleManager.AddPlatformSmall(5564, 0);
            ObstacleManager.AddPlatformSmall(5776, 0);
            ObstacleManager.AddPlatformSmall(5990, 0);
            ObstacleManager.AddPlatformSmall(6285, 0);
            ObstacleManager.AddPlatformSmall(7090, -170);
            
            ObstacleManager.AddPlatformMedium(1908, 0);
            // Three medium platforms share x 3947 and are stacked at offsets -340, -170 and 0,
            // each 170 apart.
            ObstacleManager.AddPlatformMedium(3947, -340);
            ObstacleManager.AddPlatformMedium(3947, -170);
            ObstacleManager.AddPlatformMedium(3947, 0);
            ObstacleManager.AddPlatformMedium(4713, 0);
            ObstacleManager.AddPlatformMedium(7111, 0);
            ObstacleManager.AddPlatformMedium(8759, 0);
            
            ObstacleManager.AddPlatformLarge(1703, 0);
            ObstacleManager.AddPlatformLarge(4936, 0);

            // Telephone Pole
            ObstacleManager.AddTelephonePole(3565, -50);
            ObstacleManager.AddTelephonePole(6887, -50);

            // Trees
            ObstacleManager.AddTreeOak(2909, 0);

            // Ground Objects
            ObstacleManager.AddRockSmall(1640.0f);
            // Ground objects take only an x position.
            ObstacleManager.AddRockSmall(2855.0f);
            ObstacleManager.AddRockSmall(6629.0f);

            ObstacleManager.AddRock(1062.0f);
            ObstacleManager.AddRock(3032.0f);
            ObstacleManager.AddRock(6418.0f);
            ObstacleManager.AddRock(6771.0f);
            // The rocks at 7995 and 8336 line up with the vertical coin columns placed at 7994 and
            // 8337.
            ObstacleManager.AddRock(7995.0f);
            ObstacleManager.AddRock(8336.0f);

            ObstacleManager.AddBushSmall(2183.0f);
            ObstacleManager.AddBushSmall(5147.0f);
            ObstacleManager.AddBushSmall(5239.0f);
            ObstacleManager.AddBushSmall(5461.0f);
            ObstacleManager.AddBushSmall(5671.0f);
            ObstacleManager.AddBushSmall(5882.0f);
            ObstacleManager.AddBushSmall(9063.0f);
            
            ObstacleManager.AddBush(1743.0f);
            ObstacleManager.AddBush(1865.0f);
            ObstacleManager.AddBush(2542.0f);
            ObstacleManager.AddBush(3459.0f);
            ObstacleManager.AddBush(3958.0f);
            ObstacleManager.AddBush(4075.0f);
            ObstacleManager.AddBush(4175.0f);
            ObstacleManager.AddBush(5049.0f);
            ObstacleManager.AddBush(6991.0f);
            ObstacleManager.AddBush(7256.0f);
            ObstacleManager.AddBush(7368.0f);
            ObstacleManager.AddBush(8884.0f);
            ObstacleManager.AddBush(8985.0f);

            // Traps
            ObstacleManager.AddTrap(912.0f);
            // Traps are placed by x only, like the other ground objects.
            ObstacleManager.AddTrap(1219.0f);
            ObstacleManager.AddTrap(2003.0f);
            ObstacleManager.AddTrap(4317.0f);
            ObstacleManager.AddTrap(4712.0f);
            ObstacleManager.AddTrap(6134.0f);
            ObstacleManager.AddTrap(8166.0f);
            ObstacleManager.AddTrap(8588.0f);

            // Mushrooms Type1
            ObstacleManager.AddMushroom1(1576.0f);
            ObstacleManager.AddMushroom1(2686.0f);
            ObstacleManager.AddMushroom1(2732.0f);
            ObstacleManager.AddMushroom1(7740.0f);
            ObstacleManager.AddMushroom1(7795.0f);
            ObstacleManager.AddMushroom1(8462.0f);
            ObstacleManager.AddMushroom1(8721.0f);
            ObstacleManager.AddMushroom1(7620.0f);

            // Mushrooms Type2
            ObstacleManager.AddMushroom2(1342.0f);
            ObstacleManager.AddMushroom2(2306.0f);
            ObstacleManager.AddMushroom2(2352.0f);
            ObstacleManager.AddMushroom2(3332.0f);
            ObstacleManager.AddMushroom2(3721.0f);
            ObstacleManager.AddMushroom2(3763.0f);

            // Mushrooms Type3
            ObstacleManager.AddMushroom3(1474.0f);
            ObstacleManager.AddMushroom3(2481.0f);
            ObstacleManager.AddMushroom3(3145.0f);
            ObstacleManager.AddMushroom3(4438.0f);
            ObstacleManager.AddMushroom3(4958.0f);
            ObstacleManager.AddMushroom3(6525.0f);
            ObstacleManager.AddMushroom3(6909.0f);
            ObstacleManager.AddMushroom3(7452.0f);

            // Weapon Power Ups
            ObstacleManager.AddMiniGunBonusRound(2914, 200);

            // 5 Coins in the shape of a cross
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 3487, 160);
            // Each AddCoin call places one coin group of the given type at the given x and y.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 3644, 160);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6886, 160);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7530, 450);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7633, 402);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7733, 450);

            // 3 Coins verticle
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3221, 450);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4429, 431);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5458, 430);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5670, 430);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5878, 430);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 7994, 365);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 8337, 365);

            // 3 Coins horizontal
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1698, 360);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4707, 442);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8089, 265);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8240, 265);

            // Single Coins
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4102, 80);
            // Together with the coin at 4102 above, the seven single coins form a curved trail: x
            // rises from 4102 to 4423 while y rises from 80 to 320.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4175, 98);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4242, 130);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4304, 166);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4360, 213);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4400, 260);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4423, 320);

            // Add End of Level
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(9500.0f, "GameScreen/Obsticles/PlayerTruck");
        }
        /// <summary>
        /// Adds the golden goose threshold on top of the base reset. It is drawn from
        /// RandomNum(2000, 3000), the same range Update uses for renewals, so a golden goose needs
        /// far more accumulated movement than any other bird.
        /// </summary>
        public override void Reset()
        {
            // Call the base
            base.Reset();

            // Specifics
            NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
        }
        /// <summary>
        /// Spawning stops once the end-of-level obstacle is visible on screen. For each bird type,
        /// when the accumulated movement reaches that type's threshold, the threshold is
        /// subtracted, one bird is allocated and a new random threshold is drawn. For example, if
        /// Chicken has 230 remaining and a threshold of 180, one chicken spawns, 50 carries over,
        /// and the next threshold comes from RandomNum(100, 200).
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (EndOfLevelObstable.VisibleOnScreen == false)
            {
                // At most one bird of each type spawns per call; any surplus beyond one threshold
                // stays in MovementAmountRemaining for later calls.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    NextAllocation.Chicken = cGameEngine.RandomNum(100, 200);
                }

                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    // Ranges differ per bird. A small range such as the duck's 50 to 100 spawns
                    // more often than the owl's 400 to 600 or the suicide bombers' 400 to 750.
                    NextAllocation.Pidgeon = cGameEngine.RandomNum(60, 125);
                }

                if (MovementAmountRemaining.Duck >= NextAllocation.Duck)
                {
                    MovementAmountRemaining.Duck -= NextAllocation.Duck;
                    Global.BirdManager.AllocateDuck();
                    NextAllocation.Duck = cGameEngine.RandomNum(50, 100);
                }

                if (MovementAmountRemaining.Turkey >= NextAllocation.Turkey)
                {
                    MovementAmountRemaining.Turkey -= NextAllocation.Turkey;
                    Global.BirdManager.AllocateTurkey();
                    NextAllocation.Turkey = cGameEngine.RandomNum(75, 100);
                }

                if (MovementAmountRemaining.Ostrich >= NextAllocation.Ostrich)
                {
                    MovementAmountRemaining.Ostrich -= NextAllocation.Ostrich;
                    Global.BirdManager.AllocateOstrich();
                    NextAllocation.Ostrich = cGameEngine.RandomNum(250, 400);
                }

                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    NextAllocation.Goose = cGameEngine.RandomNum(125, 200);
                }

                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;
                    Global.BirdManager.AllocateOwl();
                    NextAllocation.Owl = cGameEngine.RandomNum(400, 600);
                }


                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    NextAllocation.ChickenSuicideBomber = cGameEngine.RandomNum(400, 750);
                }

                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = cGameEngine.RandomNum(400, 750);
                }

                // The first golden goose uses the threshold set by Reset.
                if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                {
                    MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;
                    Global.BirdManager.AllocateGooseGold();
                    NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
                }
            }
        }
        #endregion
    }
}
