/*
 * Defines round 3, a hill-themed level. The constructor builds the parallax background and sets
 * the round's map position and number. Initialize sets a 30-second timer and places the fixed
 * obstacles, coins, a boss spawn and the end-of-level truck at X positions along the level. Update
 * spawns the ordinary birds by distance travelled, and stops spawning once the end-of-level
 * obstacle is visible on screen. Reset re-rolls the gold goose threshold.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cRound03 : cRound
    {
        public cRound03()
        {
            //Initialize background
            this.mParallax.Initialize();

            // The layers are added from farthest to nearest, with scroll factors rising from 0.05
            // to 0.8. A layer with a lower factor moves more slowly as the round scrolls.
            this.mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, new Vector2(), 0.05f);
            this.mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, new Vector2(), 0.2f);
            this.mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, new Vector2(), 0.4f);
            this.mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, new Vector2(), 0.6f);
            this.mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, new Vector2(), 0.8f);

            // The grass foreground scrolls at factor 1, the full scroll speed, and is given
            // mParallax as an argument.
            this.mParallaxGrass.Initalize(cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, new Vector2(), 1, mParallax);

            this.MapPosition = new Vector2(290, 214);

            this.RoundNumber = 3;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The original duration is stored separately from LevelTime, so the running countdown
            // can be set back to the full 30 seconds.
            this.LevelTimeOrig = new TimeSpan(0, 0, 30);
            this.LevelTime = this.LevelTimeOrig;

            this.ObstacleManager.AddCanBonusRound(6700, 153);
            this.ObstacleManager.AddPlatformSmall(6004, -250);
            this.ObstacleManager.AddPlatformMedium(2602, 0);
            this.ObstacleManager.AddPlatformLarge(5945, 0);
            this.ObstacleManager.AddTelephonePole(6338, 0);
            this.ObstacleManager.AddTelephonePole(6701, 25);
            this.ObstacleManager.AddTelephonePole(7054, 0);
            this.ObstacleManager.AddTreeOak(7489, 0);
            this.ObstacleManager.AddRockSmall(2372);
            this.ObstacleManager.AddRockSmall(3859);
            this.ObstacleManager.AddRockSmall(7067);
            this.ObstacleManager.AddRockSmall(7135);
            this.ObstacleManager.AddRockSmall(7942);
            this.ObstacleManager.AddRock(2266);
            this.ObstacleManager.AddRock(5621);
            this.ObstacleManager.AddRock(9022);
            this.ObstacleManager.AddBushSmall(2875);
            this.ObstacleManager.AddBushSmall(6179);
            this.ObstacleManager.AddBushSmall(6986);
            this.ObstacleManager.AddBushSmall(8027);
            this.ObstacleManager.AddBush(691);
            this.ObstacleManager.AddBush(1049);
            this.ObstacleManager.AddBush(3254);
            this.ObstacleManager.AddBush(4895);
            this.ObstacleManager.AddBush(9158);
            this.ObstacleManager.AddBushGround(2128);
            this.ObstacleManager.AddBushGround(3761);
            this.ObstacleManager.AddBushGround(3969);
            this.ObstacleManager.AddBushGround(5771);
            this.ObstacleManager.AddBushGround(5989);
            this.ObstacleManager.AddBushGround(6357);
            this.ObstacleManager.AddBushGround(6636);
            this.ObstacleManager.AddBushGround(8872);
            this.ObstacleManager.AddTrap(1423);
            this.ObstacleManager.AddTrap(4311);
            this.ObstacleManager.AddTrap(8420);
            this.ObstacleManager.AddMushroom1(1691);
            this.ObstacleManager.AddMushroom1(1772);
            this.ObstacleManager.AddMushroom1(1824);
            this.ObstacleManager.AddMushroom1(2733);
            this.ObstacleManager.AddMushroom1(3482);
            this.ObstacleManager.AddMushroom1(5134);
            this.ObstacleManager.AddMushroom1(6497);
            this.ObstacleManager.AddMushroom1(6797);
            this.ObstacleManager.AddMushroom1(6844);
            this.ObstacleManager.AddMushroom1(7786);
            this.ObstacleManager.AddMushroom1(9302);
            this.ObstacleManager.AddMushroom2(1212);
            this.ObstacleManager.AddMushroom2(1715);
            this.ObstacleManager.AddMushroom2(2512);
            this.ObstacleManager.AddMushroom2(3664);
            this.ObstacleManager.AddMushroom2(4459);
            this.ObstacleManager.AddMushroom2(5022);
            this.ObstacleManager.AddMushroom3(5873);
            this.ObstacleManager.AddMushroom3(6096);
            this.ObstacleManager.AddMushroom3(6240);
            this.ObstacleManager.AddMushroom3(6268);
            this.ObstacleManager.AddMushroom3(6923);
            this.ObstacleManager.AddMushroom3(8314);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6338, 205);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7054, 206);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3864, 397);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 6503, 464);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2591, 419);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 6002, 213);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 7479, 324);
            this.ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 9259, 401);
            // The boss spawn at 10500 lies before the end-of-level truck at 11150, so the boss is
            // met before the truck.
            this.ObstacleManager.AddBirdSpawn(10500, BIRD_TYPE.Boss, 1, null);
            // The returned obstacle is kept because Update checks whether it is visible to decide
            // when to stop spawning birds.
            this.EndOfLevelObstable = this.ObstacleManager.AddEndOfLevel(11150, "GameScreen/Obsticles/PlayerTruck");
        }

        public override void Reset()
        {
            base.Reset();
            // A fresh random gold goose threshold between 2000 and 3000 is drawn on every reset.
            this.NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
        }

        public override void Update()
        {
            base.Update();

            // Each bird type has its own distance counter and its own random threshold. Spawning
            // stops once the end-of-level truck is on screen or SpawnBirds is false.
            if (!this.EndOfLevelObstable.VisibleOnScreen && this.SpawnBirds)
            {
                if (this.MovementAmountRemaining.ChickenSuicideBomber >= this.NextAllocation.ChickenSuicideBomber)
                {
                    // The threshold is subtracted instead of setting the counter to zero, so any
                    // overshoot carries into the next interval. For example, a counter of 130
                    // against a threshold of 120 leaves 10, and a new threshold between 50 and 150
                    // is drawn. At most one bird of each type spawns per Update, even if the
                    // counter is more than twice the threshold.
                    this.MovementAmountRemaining.ChickenSuicideBomber -= this.NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    this.NextAllocation.ChickenSuicideBomber = cGameEngine.RandomNum(600, 800);
                }

                if (this.MovementAmountRemaining.Chicken >= this.NextAllocation.Chicken)
                {
                    this.MovementAmountRemaining.Chicken -= this.NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    // The ranges set how often each type appears. Pigeons, with thresholds from 30
                    // to 75, come most often. Gold geese, from 2000 to 3000, come most rarely.
                    this.NextAllocation.Chicken = cGameEngine.RandomNum(50, 150);
                }

                if (this.MovementAmountRemaining.Pidgeon >= this.NextAllocation.Pidgeon)
                {
                    this.MovementAmountRemaining.Pidgeon -= this.NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    this.NextAllocation.Pidgeon = cGameEngine.RandomNum(30, 75);
                }

                if (this.MovementAmountRemaining.PidgeonSuicideBomber >= this.NextAllocation.PidgeonSuicideBomber)
                {
                    this.MovementAmountRemaining.PidgeonSuicideBomber -= this.NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    this.NextAllocation.PidgeonSuicideBomber = cGameEngine.RandomNum(600, 800);
                }

                if (this.MovementAmountRemaining.Duck >= this.NextAllocation.Duck)
                {
                    this.MovementAmountRemaining.Duck -= this.NextAllocation.Duck;
                    Global.BirdManager.AllocateDuck();
                    this.NextAllocation.Duck = cGameEngine.RandomNum(100, 200);
                }

                if (this.MovementAmountRemaining.Goose >= this.NextAllocation.Goose)
                {
                    this.MovementAmountRemaining.Goose -= this.NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    this.NextAllocation.Goose = cGameEngine.RandomNum(250, 350);
                }

                if (this.MovementAmountRemaining.GooseGold >= this.NextAllocation.GooseGold)
                {
                    this.MovementAmountRemaining.GooseGold -= this.NextAllocation.GooseGold;
                    Global.BirdManager.AllocateGooseGold();
                    this.NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);
                }
            }
        }
    }
}
