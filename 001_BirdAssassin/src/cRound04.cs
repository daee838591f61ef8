/*
 * Defines round 4. The constructor sets up seven background layers plus a foreground grass layer,
 * the map position and the round number. Initialize sets a 30-second limit and places all of the
 * round's obstacles, coins and the end marker through ObstacleManager. Update spawns birds using
 * one counter and one threshold per bird type: when MovementAmountRemaining reaches
 * NextAllocation, one bird is allocated, the threshold is subtracted from the counter and a new
 * random threshold is drawn. Spawning stops once the end-of-level marker is visible on screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using GameEngine;

namespace Bird_Assassin
{
    class cRound04 : cRound
    {
        /// <summary>
        /// Layers are added back to front; the factor passed with each rises from 0.05 to 0.9, and
        /// the grass foreground uses 1.0. Only the trees layer uses a width of 1800 instead of
        /// 1280.
        /// </summary>
        public cRound04()
        {
            mParallax.Initialize();
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, 0.3f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, 0.4f);            
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, 0.7f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, 0.8f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, 0.9f);
            
            // The grass foreground is given mParallax itself, so it is tied to the layer set built
            // above.
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1.0f, mParallax);

            MapPosition = new Vector2(494, 219);
            RoundNumber = 4;
        }

        public override void  Initialize()
        {
            base.Initialize();

            // TimeSpan is a value type, so LevelTime is an independent copy of the 30-second
            // original and can count down separately.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            // Platform Y values are offsets from Global.GROUND_Y. Example: -240 places the
            // platform at GROUND_Y-240, and 0 places it on the ground.
            ObstacleManager.AddPlatformSmall(3237, -240);
            ObstacleManager.AddPlatformSmall(5654, -240);
            ObstacleManager.AddPlatformSmall(6848, -180);

            ObstacleManager.AddPlatformMedium(1102, -205);
            ObstacleManager.AddPlatformMedium(1304, 25);
            ObstacleManager.AddPlatformMedium(6821, 0);

            ObstacleManager.AddPlatformLarge(1073, 25);
            ObstacleManager.AddPlatformLarge(3243, 0);
            ObstacleManager.AddPlatformLarge(5630, -230);
            // Two large platforms share almost the same X: one is 230 above the ground and one is
            // at ground level.
            ObstacleManager.AddPlatformLarge(5631, 0);

            ObstacleManager.AddTelephonePole(2090, 0);
            ObstacleManager.AddTelephonePole(4320, 0);
            ObstacleManager.AddTelephonePole(6505, 0);
            ObstacleManager.AddTelephonePole(9016, 0);

            ObstacleManager.AddTreePine(1629, 0);
            ObstacleManager.AddTreePine(4089, 0);
            ObstacleManager.AddTreePine(8553, 0);

            ObstacleManager.AddTreeOak(4706, 0);
            // The oak's collision strip top sits at GROUND_Y-285, and this medium platform's
            // position is at GROUND_Y-284 and 69 units further right.
            ObstacleManager.AddPlatformMedium(4775, -284);

            // The single-argument rock and bush methods place each object at Global.GROUND_Y.
            ObstacleManager.AddRockSmall(2042);
            ObstacleManager.AddRockSmall(3180);
            ObstacleManager.AddRockSmall(7427);
            ObstacleManager.AddRockSmall(8462);

            ObstacleManager.AddRock(2162);
            ObstacleManager.AddRock(5949);
            ObstacleManager.AddRock(4505);
            ObstacleManager.AddRock(3371);

            ObstacleManager.AddBush(1875);
            ObstacleManager.AddBush(4648);            
            ObstacleManager.AddBush(7324);

            ObstacleManager.AddBushSmall(2634);
            ObstacleManager.AddBushSmall(7619);
            ObstacleManager.AddBushSmall(8267);

            ObstacleManager.AddBushGround(1485);
            ObstacleManager.AddBushGround(1609);
            ObstacleManager.AddBushGround(1737);

            ObstacleManager.AddBushGround(4121);
            ObstacleManager.AddBushGround(4242);
            ObstacleManager.AddBushGround(4371);

            ObstacleManager.AddBushGround(4648);
            ObstacleManager.AddBushGround(4784);
            ObstacleManager.AddBushGround(4910);
            ObstacleManager.AddBushGround(5038);
            ObstacleManager.AddBushGround(5167);

            ObstacleManager.AddBushGround(5796);
            ObstacleManager.AddBushGround(6089);

            ObstacleManager.AddTrap(2889);
            ObstacleManager.AddTrap(7934);

            // Absolute Y of 150, beside the telephone pole at X 4320.
            ObstacleManager.AddMiniGunBonusRound(4318, 150);
            
            // Mushrooms use fixed Y values set inside ObstacleManager, so only X is chosen here.
            ObstacleManager.AddMushroom1(1054);
            ObstacleManager.AddMushroom1(2397);
            ObstacleManager.AddMushroom1(2465);
            ObstacleManager.AddMushroom1(3075);
            ObstacleManager.AddMushroom1(3701);
            ObstacleManager.AddMushroom1(3840);
            ObstacleManager.AddMushroom1(3894);
            ObstacleManager.AddMushroom1(6476);
            ObstacleManager.AddMushroom1(6778);
            ObstacleManager.AddMushroom1(6853);
            ObstacleManager.AddMushroom1(7784);

            ObstacleManager.AddMushroom2(3034);
            ObstacleManager.AddMushroom2(3274);
            ObstacleManager.AddMushroom2(5621);
            ObstacleManager.AddMushroom2(6526);
            ObstacleManager.AddMushroom2(7520);
            ObstacleManager.AddMushroom2(8138);
            ObstacleManager.AddMushroom2(8668);
            ObstacleManager.AddMushroom2(8820);

            ObstacleManager.AddMushroom3(1962);
            ObstacleManager.AddMushroom3(4029);
            ObstacleManager.AddMushroom3(5248);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 2090, 117);

            // A cross centred at (6498, 121) yields coins from X 6448 to 6548 and from Y 71 to
            // 171.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6498, 121);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1310, 224);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3237, 162);
            
            // Two vertical sets at the same X form one column of six coins, from Y 212 to 463.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 9159, 262);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 9159, 413);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5210, 423);

            // Three vertical sets at Y 418 form a 3 by 3 block of nine coins, from Y 368 to 468.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3751, 418);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3801, 418);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3855, 418);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1066, 374);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4781, 133);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 5628, 124);

            // Update reads EndOfLevelObstable every frame, so Initialize must have run before the
            // first Update.
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(10000, "GameScreen/Obsticles/PlayerTruck");            
        }

        public override void Reset()
        {
            base.Reset();

            // After the base reset, the golden goose threshold is re-drawn between 2000 and 3000,
            // the same range Update uses.
            NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
        }

        public override void Update()
        {
            // The base update runs before any spawn checks.
            base.Update();

            if (EndOfLevelObstable.VisibleOnScreen == false)
            {
                // At most one bird of each type is allocated per Update, even when the counter
                // holds several thresholds. Example: counter 160 with threshold 100 allocates one
                // chicken, leaves 60 and draws a new threshold between 65 and 150.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    NextAllocation.Chicken = cGameEngine.RandomNum(65, 150);
                }

                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    NextAllocation.Pidgeon = cGameEngine.RandomNum(30, 75);
                }

                if (MovementAmountRemaining.Duck >= NextAllocation.Duck)
                {
                    MovementAmountRemaining.Duck -= NextAllocation.Duck;
                    Global.BirdManager.AllocateDuck();
                    NextAllocation.Duck = cGameEngine.RandomNum(75, 125);
                }

                if (MovementAmountRemaining.Turkey >= NextAllocation.Turkey)
                {
                    MovementAmountRemaining.Turkey -= NextAllocation.Turkey;
                    Global.BirdManager.AllocateTurkey();
                    NextAllocation.Turkey = cGameEngine.RandomNum(100, 175);
                }

                // Owl thresholds (1500 to 2000) and golden goose thresholds (2000 to 3000) are far
                // larger than those of the common birds, so these are allocated least often.
                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;
                    Global.BirdManager.AllocateOwl();
                    NextAllocation.Owl = cGameEngine.RandomNum(1500, 2000);
                }

                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    NextAllocation.Goose = cGameEngine.RandomNum(200, 300);
                }

                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    NextAllocation.ChickenSuicideBomber = cGameEngine.RandomNum(500, 800);
                }

                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = cGameEngine.RandomNum(500, 800);
                }

                if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                {
                    MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;
                    Global.BirdManager.AllocateGooseGold();
                    NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
                }
            }
        }
    }
}
