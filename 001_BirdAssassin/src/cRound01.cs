/*
 * Sets up round 1 on the hills map, with five parallax background layers and a grass foreground.
 * On Initialize it sets a 30-second timer and a fixed layout of platforms, rocks, bushes,
 * mushrooms, coins, a trap, a minigun bonus and the end-of-level truck at x 7500. Update spawns a
 * chicken, a pidgeon or a golden goose whenever the matching MovementAmountRemaining counter
 * reaches a randomly drawn threshold. Spawning stops once the end-of-level obstacle is visible on
 * screen. Reset redraws the first golden-goose threshold.
 */
using System;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static Bird_Assassin.cObstacle_Coin;

namespace Bird_Assassin
{
    class cRound01 : cRound
    {
        public cRound01()
        {
            mParallax.Initialize();
            // The layers are added in order with factors rising from 0.05 to 0.8.
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, 0.05f);                
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, 0.2f);                
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, 0.4f);                 
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, 0.6f);                 
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, 0.8f);

            // The grass foreground gets a factor of 1 and is handed the background parallax
            // object.
            mParallaxGrass.Initalize(GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);  

            MapPosition = new Vector2(92, 425);

            RoundNumber = 1;
        }

        public override void Initialize()
        {
            base.Initialize();

            LevelTimeOrig = new TimeSpan(0,0,30); //Changed this from 1 min to 30 seconds cause not going to be moving the level so no need for a full min.
            // LevelTime starts as a copy, so the original span stays available in LevelTimeOrig.
            LevelTime = LevelTimeOrig;

            //###### PLATFORM ##############################
            ObstacleManager.AddPlatformLarge(3508, 0);
            // This second large platform shares x 5234 with the minigun bonus placed above it at y
            // 200.
            ObstacleManager.AddPlatformLarge(5234, -20);
            
            // Two medium platforms are stacked at x 4750, at y -170 and y 0, with the five-coin
            // cross at the same x.
            ObstacleManager.AddPlatformMedium(4750, -170);
            ObstacleManager.AddPlatformMedium(4750, 0);





            //###### ROCK SMALL ##############################
            ObstacleManager.AddRockSmall(1139);
            ObstacleManager.AddRockSmall(1684);
            ObstacleManager.AddRockSmall(2315);

            ObstacleManager.AddRockSmall(4936);
            ObstacleManager.AddRockSmall(5144);
            ObstacleManager.AddRockSmall(5335);
            ObstacleManager.AddRockSmall(5534);

            ObstacleManager.AddRockSmall(6252);
            ObstacleManager.AddRockSmall(6417);
            


            //#### BONUS ROUND ##################
            ObstacleManager.AddMiniGunBonusRound(5234, 200);


            //#### TRAP ##################
            ObstacleManager.AddTrap(6672);


            //###### BUSH ##############################
            ObstacleManager.AddBush(2428); //BACK LAYER BUSH            

            ObstacleManager.AddBushGround(5035);
            ObstacleManager.AddBushGround(5434);
            ObstacleManager.AddBushGround(7008);

            ObstacleManager.AddBushSmall(2525); //FRONT LAYER BUSH SMALL


            //###### ROCK ##############################
            ObstacleManager.AddRock(1403);
            ObstacleManager.AddRock(3266);
            ObstacleManager.AddRock(3747);



            //###### CHICKEN ##############################
            ObstacleManager.AddBirdSpawn(4000, BIRD_TYPE.ChickenSuicideBomber, 1, null);

            //###### MUSHROOM ##############################
            ObstacleManager.AddMushroom1(1891);
            ObstacleManager.AddMushroom2(1959);

            ObstacleManager.AddMushroom2(3868);
            ObstacleManager.AddMushroom1(5212);
            ObstacleManager.AddMushroom1(5271);

            ObstacleManager.AddMushroom2(6533);
            ObstacleManager.AddMushroom1(7098);

            //###### COIN ##############################
            ObstacleManager.AddCoin(Coin_Type.FiveCoinsCross, 4750, 197);
            ObstacleManager.AddCoin(Coin_Type.ThreeCoinsVerticle, 1410, 351);
            
            // The four coin rows form two pairs at y 249 and 289, one pair on each side of the
            // large platform at x 3508.
            ObstacleManager.AddCoin(Coin_Type.ThreeCoinsHorizontal, 3423, 289);
            ObstacleManager.AddCoin(Coin_Type.ThreeCoinsHorizontal, 3423, 249);
            ObstacleManager.AddCoin(Coin_Type.ThreeCoinsHorizontal, 3570, 249);
            ObstacleManager.AddCoin(Coin_Type.ThreeCoinsHorizontal, 3570, 289);

            //###### END OF LEVEL ##############################
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(7500, "GameScreen/Obsticles/PlayerTruck");
        }

        public override void Reset()
        {
            base.Reset();
            // Only the golden-goose threshold is redrawn here, to 2000–3000, the same range Update
            // uses after each golden goose.
            NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
        }

        public override void Update()
        {
            base.Update();

            if (EndOfLevelObstable.VisibleOnScreen == false) //WHEN THE END OF THE LEVEL BECOMES SEEN STOP BIRD FROM SPAWNING
            {
                // The threshold is subtracted rather than the counter being zeroed, so any excess
                // carries over. For example, 400 against a threshold of 300 leaves 100 toward the
                // next chicken, whose threshold is then redrawn between 50 and 350. At most one
                // chicken spawns per Update.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;                   
                    Global.BirdManager.AllocateChicken();
                    NextAllocation.Chicken = cGameEngine.RandomNum(50, 350);
                }

                // Pidgeons use the smaller range of 20–100, so their thresholds are reached far
                // more often than the chickens'.
                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    NextAllocation.Pidgeon = cGameEngine.RandomNum(20, 100);
                }

                // Golden geese need 2000–3000 each, the largest of the three ranges.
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
