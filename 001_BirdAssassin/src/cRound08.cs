/*
 * Round 8 in the forest setting. The constructor builds the parallax background. Initialize sets a
 * 30-second timer and places obstacles, coins and the end-of-level obstacle along x positions up
 * to 10000. Update spawns birds whenever an accumulated movement amount reaches a randomly rolled
 * threshold, and Reset re-rolls only the gold goose threshold after base.Reset. Spawning pauses
 * while the end-of-level obstacle is on screen, so Initialize must have assigned
 * EndOfLevelObstable before Update runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cRound08 : cRound
    {
        public cRound08()
        {
            // mParallax is initialized before any layer is added to it and before it is handed to
            // mParallaxGrass.
            mParallax.Initialize();

            // Adds hills to the scene which slowly parallax to the viewer as they walk to the right.
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, 0.05f);
            //Adds trees to the scene which slowly parallax to give a fake depth perception.
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, 0.2f);
            // Adds additional hills to the scene which parallax faster to give the scene a fake depth perception.
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, 0.5f);
            // Fourth and fastest background layer, at 0.8. Every layer is 1280 wide and anchored
            // at Vector2.Zero.
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, 0.8f);

            // The grass foreground uses factor 1.0, above the 0.05 to 0.8 background layers. It
            // receives mParallax itself and is built only after all four layers have been added.
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero, 1.0f, mParallax);


            MapPosition = new Vector2(1051, 285);
            // 08 is plain decimal 8 in C#, since C# has no octal literals.
            RoundNumber = 08;

            
        }

        public override void Initialize()
        {
            base.Initialize();

            // A 30-second limit. LevelTimeOrig keeps the starting value, and LevelTime gets its
            // own TimeSpan copy, because TimeSpan is a value type.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            // Obstacles are placed by x position. Where a second argument is passed, its value
            // varies by type: -80 for every telephone pole, for example, and mostly 0 for
            // platforms.
            ObstacleManager.AddTreeOak(2263, 0);
            ObstacleManager.AddTreeOak(7060, 0);

            // The poles at 1311, 1726, 7469 and 7931 sit within 5 units of the five-coin crosses
            // placed further down at x 1310, 1724, 7474 and 7928, all with 140 as the second
            // value.
            ObstacleManager.AddTelephonePole(1311, -80);
            ObstacleManager.AddTelephonePole(1726, -80);
            ObstacleManager.AddTelephonePole(4992, -80);
            ObstacleManager.AddTelephonePole(7469, -80);
            ObstacleManager.AddTelephonePole(7931, -80);

            // Two small platforms share x 1522, at -120 and 0. The medium platforms at 4762 are
            // paired the same way, at -170 and 0.
            ObstacleManager.AddPlatformSmall(1522, -120);
            ObstacleManager.AddPlatformSmall(1522, 0);
            ObstacleManager.AddPlatformSmall(5663, 0);
            ObstacleManager.AddPlatformSmall(6148, -230);
            ObstacleManager.AddPlatformSmall(8486, 0);


            ObstacleManager.AddPlatformMedium(3038, -230);
            ObstacleManager.AddPlatformMedium(4762, -170);
            ObstacleManager.AddPlatformMedium(4762, 0);
            // Four medium platforms from 8167 to 8814, all with second value 10. They share their
            // x span with the three-row coin grids at 8195, 8345, 8637 and 8787.
            ObstacleManager.AddPlatformMedium(8167, 10);
            ObstacleManager.AddPlatformMedium(8338, 10);
            ObstacleManager.AddPlatformMedium(8640, 10);
            ObstacleManager.AddPlatformMedium(8814, 10);

            // The large platform at 3037 is one unit from the medium platform at 3038. A trap is
            // also added at 3502, the same x as a large platform.
            ObstacleManager.AddPlatformLarge(3037, 0);
            ObstacleManager.AddPlatformLarge(3272, 0);
            ObstacleManager.AddPlatformLarge(3502, 0);
            ObstacleManager.AddPlatformLarge(4067, 0);
            ObstacleManager.AddPlatformLarge(4301, 0);
            ObstacleManager.AddPlatformLarge(5855, 0);
            ObstacleManager.AddPlatformLarge(6088, 0);

            ObstacleManager.AddBushGround(688);
            ObstacleManager.AddBushGround(1046);
            ObstacleManager.AddBushGround(1939);
            ObstacleManager.AddBushGround(3266);
            ObstacleManager.AddBushGround(5176);
            ObstacleManager.AddBushGround(5387);
            ObstacleManager.AddBushGround(6274);
            ObstacleManager.AddBushGround(7054);
            ObstacleManager.AddBushGround(7909);
            ObstacleManager.AddBushGround(9171);
            ObstacleManager.AddBushGround(9405);

            ObstacleManager.AddBushSmall(1686);
            ObstacleManager.AddBushSmall(1841);
            ObstacleManager.AddBushSmall(5938);
            ObstacleManager.AddBushSmall(7453);
            ObstacleManager.AddBushSmall(8462);
            ObstacleManager.AddBushSmall(8521);


            ObstacleManager.AddBush(1226);
            ObstacleManager.AddBush(2848);
            ObstacleManager.AddBush(3866);
            ObstacleManager.AddBush(4709);
            ObstacleManager.AddBush(4824);
            ObstacleManager.AddBush(7274);
            ObstacleManager.AddBush(9625);

            ObstacleManager.AddRockSmall(580);
            ObstacleManager.AddRockSmall(1137);
            ObstacleManager.AddRockSmall(1762);
            ObstacleManager.AddRockSmall(2105);
            ObstacleManager.AddRockSmall(3954);
            ObstacleManager.AddRockSmall(5273);
            ObstacleManager.AddRockSmall(5576);
            ObstacleManager.AddRockSmall(6355);
            ObstacleManager.AddRockSmall(7180);
            // Some rocks from here on use the two-argument overloads, with second values from 491
            // to 688. One-argument AddRock calls are mixed in among them.
            ObstacleManager.AddRockSmall(6698, 491);
            ObstacleManager.AddRockSmall(6893, 598);
            ObstacleManager.AddRockSmall(8066, 554);
            ObstacleManager.AddRockSmall(8924, 554);

            ObstacleManager.AddRock(472);
            ObstacleManager.AddRock(918);
            ObstacleManager.AddRock(8050);
            ObstacleManager.AddRock(8923);
            ObstacleManager.AddRock(2690, 582);
            ObstacleManager.AddRock(2587);
            ObstacleManager.AddRock(2724);
            ObstacleManager.AddRock(6824, 632);
            ObstacleManager.AddRock(6676, 588);
            ObstacleManager.AddRock(6544);
            ObstacleManager.AddRock(6653, 688);
            ObstacleManager.AddRock(6895, 685);
            ObstacleManager.AddRock(6740);


            ObstacleManager.AddRockSmall(2636);
            ObstacleManager.AddTrap(2334);
            ObstacleManager.AddTrap(3502);
            ObstacleManager.AddTrap(5700);
            ObstacleManager.AddTrap(7686);

            //Round Timer Rewards
            ObstacleManager.AddCoinBonusRound(4184, 290, cObstacleManager.BONUS_ROUND_COINS.Coins3);

            //Mushrooms
            ObstacleManager.AddMushroom1(2173);
            ObstacleManager.AddMushroom1(2479);
            ObstacleManager.AddMushroom1(3098);
            ObstacleManager.AddMushroom1(3670);
            ObstacleManager.AddMushroom1(3707);
            ObstacleManager.AddMushroom1(4230);
            ObstacleManager.AddMushroom1(4271);
            ObstacleManager.AddMushroom1(4484);
            ObstacleManager.AddMushroom1(5510);
            ObstacleManager.AddMushroom1(6136);

            ObstacleManager.AddMushroom2(1538);
            ObstacleManager.AddMushroom2(1589);
            ObstacleManager.AddMushroom2(2967);
            ObstacleManager.AddMushroom2(3750);
            ObstacleManager.AddMushroom2(4099);
            ObstacleManager.AddMushroom2(4351);
            ObstacleManager.AddMushroom2(4933);
            ObstacleManager.AddMushroom2(4985);
            ObstacleManager.AddMushroom2(6053);
            ObstacleManager.AddMushroom2(9043);
            ObstacleManager.AddMushroom2(9292);

            // The three mushroom variants take only an x position and are spread independently
            // between 798 and 9534.
            ObstacleManager.AddMushroom3(798);
            ObstacleManager.AddMushroom3(1410);
            ObstacleManager.AddMushroom3(2926);
            ObstacleManager.AddMushroom3(4625);
            ObstacleManager.AddMushroom3(5076);
            ObstacleManager.AddMushroom3(5831);
            ObstacleManager.AddMushroom3(7366);
            ObstacleManager.AddMushroom3(7806);
            ObstacleManager.AddMushroom3(9534);

            //Sets Of Three Coins
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4107, 185);
            // The three-coin rows at 4107 and 4257 each come in pairs at the same x, one at 185
            // and one at 386.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4107, 386);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4257, 185);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4257, 386);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 6146, 208);

            // A grid of three rows at 530, 575 and 622, roughly 45 to 47 apart, repeated at four x
            // positions. That gives 12 horizontal three-coin sets between 8195 and 8787.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8195, 530);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8195, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8195, 622);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8345, 530);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8345, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8345, 622);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8637, 530);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8637, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8637, 622);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8787, 530);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8787, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8787, 622);

            // Vertical three-coin columns. The first uses Coin_Ground rather than a literal value
            // for its height.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3035, Coin_Ground);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4057, 285);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4307, 285);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4553, 418);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5275, 295);

            //Sets Of 5 Coins
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 1310, 140);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 1724, 140);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 2936, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 3131, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 4919, 140);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 5071, 140);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7474, 140);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7928, 140);


            // The returned obstacle is kept because Update checks its VisibleOnScreen on every
            // call. At 10000 it lies beyond every other placement in this round; the farthest is
            // the bush at 9625.
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(10000, "GameScreen/Obsticles/PlayerTruck");


        }

        public override void Reset()
        {
            base.Reset();
            // Only the gold goose threshold is rolled here, using the same 2000 to 3000 range
            // Update uses after each gold goose spawns. The other thresholds keep whatever
            // base.Reset leaves.
            NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
        }

        /// <summary>
        /// base.Update runs first. After it, each bird type is tested once in a fixed order,
        /// chicken through gold goose, but only while the end obstacle is off screen.
        /// </summary>
        public override void Update()
        {
            base.Update();
            //Adjust the allocation rate to make increase the difficult
            if (EndOfLevelObstable.VisibleOnScreen == false)
            {
                // Every type follows the same pattern. When its accumulated amount reaches the
                // threshold, the threshold is subtracted and the remainder is kept, one bird is
                // allocated and a new threshold is rolled. For example, a chicken amount of 300
                // against a threshold of 200 spawns one chicken and carries 100 toward the next
                // roll of 125 to 250. An if is used, not a loop, so at most one bird of each type
                // spawns per Update.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    //Adjust likelyhood of spawn random number
                    NextAllocation.Chicken = cGameEngine.RandomNum(125, 250);
                }
                
                // Pidgeon thresholds are re-rolled in 100 to 175, a lower range than the chicken's
                // 125 to 250.
                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    NextAllocation.Pidgeon = cGameEngine.RandomNum(100, 175);
                }
                
                // Duck and Turkey share 50 to 100, the smallest re-roll range in this round.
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
                    NextAllocation.Turkey = cGameEngine.RandomNum(50, 100);
                }
                
                if (MovementAmountRemaining.Ostrich >= NextAllocation.Ostrich)
                {
                    MovementAmountRemaining.Ostrich -= NextAllocation.Ostrich;
                    Global.BirdManager.AllocateOstrich();
                    NextAllocation.Ostrich = cGameEngine.RandomNum(150, 300);
                }
                
                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    NextAllocation.Goose = cGameEngine.RandomNum(75, 125);
                }
                
                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;
                    Global.BirdManager.AllocateOwl();
                    NextAllocation.Owl = cGameEngine.RandomNum(325, 500);
                }
                
                
                //Add the Suicide Birds - slightly less
                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    NextAllocation.ChickenSuicideBomber = cGameEngine.RandomNum(400, 700);
                }
                
                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = cGameEngine.RandomNum(400, 700);
                }

                //Add the Golden Bird
                if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                {
                    // The gold goose has the largest range, 2000 to 3000. Because the overshoot is
                    // kept after subtraction, an amount of 2600 against a threshold of 2400 leaves
                    // 200 already counted toward the next one.
                    MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;
                    Global.BirdManager.AllocateGooseGold();
                    NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
                }
                    
                }
            }
        }
    }
