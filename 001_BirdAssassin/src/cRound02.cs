/*
 * Defines the second round, set among hills. The constructor builds five parallax background
 * layers and a grass foreground, each 1280 wide, with scroll factors rising from 0.05 to 1.00, and
 * sets the round's map position and number. Initialize starts a 30-second timer with the round
 * speed at zero and places obstacles, coins and the end-of-round truck spawn through two obstacle
 * managers. Reset gives the round a fresh ObstacleManager before the base reset. Update spends a
 * per-type running total to allocate chickens, pigeons, ducks, turkeys and golden geese from
 * Global.BirdManager until the end-of-round spawn appears on screen.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cRound02 : cRound
    {
        public cRound02()
            : base()
        {
            mParallax.Initialize();
            // Layers added later get larger factors, from 0.05 for the first hill up to 0.80 for
            // the trees, so in the usual parallax scheme they move more per unit of scrolling.
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, 0.05F);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, 0.20F);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, 0.40F);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, 0.60F);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, 0.80F);
            // The grass layer is tied to mParallax and uses factor 1.00.
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1.00F, mParallax);

            // Evaluates to (275, 512).
            MapPosition = new Vector2(512/2 + 19, 512);

            RoundNumber = 2;
        }
        public override void Initialize()
        {
            base.Initialize();

            // TimeSpan is a value type, so LevelTime gets its own copy and changing it leaves
            // LevelTimeOrig at 30 seconds.
            LevelTimeOrig = new TimeSpan(0, 0, 0, 30, 0);
            LevelTime = LevelTimeOrig;

            SetRoundSpeed(Vector2.Zero);

            // Every x here and in the B list below is a layout coordinate plus 208, which shifts
            // the whole layout 208 units right. The absolute values 5500 and 10000 get no shift.
            ObstacleManager.AddPlatformSmall(2388 + 208, 0);
            ObstacleManager.AddPlatformMedium(2184 + 208, 0);
            ObstacleManager.AddPlatformMedium(3736 + 208, 0);
            ObstacleManager.AddTelephonePole(4461 + 208, 10);
            ObstacleManager.AddTreeOak(4017 + 208, 0);
            // The bonus-round coin shares the oak tree's x and is given y 300.
            ObstacleManager.AddCoinBonusRound(4017 + 208, 300, cObstacleManager.BONUS_ROUND_COINS.Coins1);

            ObstacleManager.AddRockSmall(908 + 208);
            ObstacleManager.AddRockSmall(1268 + 208);
            ObstacleManager.AddRock(788 + 208);
            ObstacleManager.AddRock(1906 + 208);
            ObstacleManager.AddRock(3412 + 208);

            ObstacleManager.AddBushSmall(2680 + 208);
            ObstacleManager.AddBushSmall(4426 + 208);
            ObstacleManager.AddBush(1396 + 208);
            ObstacleManager.AddBushGround(3277 + 208);
            ObstacleManager.AddBushGround(3565 + 208);

            ObstacleManager.AddMushroom3(4520 + 208);
            ObstacleManager.AddMushroom1(2031 + 208);
            ObstacleManager.AddMushroom1(2143 + 208);
            ObstacleManager.AddMushroom1(2942 + 208);
            ObstacleManager.AddMushroom1(3017 + 208);
            ObstacleManager.AddMushroom1(4667 + 208);
            ObstacleManager.AddMushroom1(4771 + 208);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 4462 + 208, 166);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2372 + 208, 242);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1634 + 208, 545);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3735 + 208, 331);

            // The returned obstacle is kept because Update stops allocating birds once it is
            // visible on screen. It spawns one Truck1 and uses the parking sign texture.
            EndOfLevelObstable = ObstacleManager.AddBirdSpawn(5500, BIRD_TYPE.Truck1, 1, "GameScreen/Obsticles/ParkingSign");

            // ObstacleManagerB holds a second, longer list of scenery that runs to its
            // end-of-level marker at 10000.
            ObstacleManagerB.AddBushSmall(1636 + 208);
            ObstacleManagerB.AddBushSmall(2253 + 208);
            ObstacleManagerB.AddBushSmall(2716 + 208);
            ObstacleManagerB.AddBushSmall(5514 + 208);
            ObstacleManagerB.AddBushSmall(6485 + 208);
            ObstacleManagerB.AddBushSmall(6790 + 208);
            ObstacleManagerB.AddBush(3317 + 208);
            ObstacleManagerB.AddBush(4063 + 208);
            ObstacleManagerB.AddBush(5906 + 208);
            ObstacleManagerB.AddBush(7121 + 208);
            ObstacleManagerB.AddBush(8374 + 208);
            ObstacleManagerB.AddBushGround(2996 + 208);
            ObstacleManagerB.AddBushGround(4616 + 208);
            ObstacleManagerB.AddBushGround(4861 + 208);
            ObstacleManagerB.AddBushGround(7453 + 208);
            ObstacleManagerB.AddBushGround(7969 + 208);
            ObstacleManagerB.AddBushGround(8661 + 208);
            ObstacleManagerB.AddMushroom1(1322 + 208);
            ObstacleManagerB.AddMushroom1(1893 + 208);
            ObstacleManagerB.AddMushroom1(2339 + 208);
            ObstacleManagerB.AddMushroom1(2577 + 208);
            ObstacleManagerB.AddMushroom1(4734 + 208);
            ObstacleManagerB.AddMushroom1(5167 + 208);
            ObstacleManagerB.AddMushroom1(5278 + 208);
            ObstacleManagerB.AddMushroom1(6317 + 208);
            ObstacleManagerB.AddMushroom2(1546 + 208);
            ObstacleManagerB.AddMushroom2(3576 + 208);
            ObstacleManagerB.AddMushroom2(4158 + 208);
            ObstacleManagerB.AddMushroom2(6229 + 208);
            ObstacleManagerB.AddMushroom2(7204 + 208);
            ObstacleManagerB.AddMushroom3(3080 + 208);
            ObstacleManagerB.AddMushroom3(3402 + 208);
            ObstacleManagerB.AddMushroom3(4356 + 208);
            ObstacleManagerB.AddMushroom3(5987 + 208);
            ObstacleManagerB.AddMushroom3(7806 + 208);

            ObstacleManagerB.AddEndOfLevel(10000, "");
            ObstacleManagerB.AddRock(9231 + 208);
        }
        public override void Reset()
        {
            // A new manager replaces the old one before base.Reset runs, so the previous run's
            // obstacles are not kept in it.
            ObstacleManager = new cObstacleManager();
            base.Reset();
            // The first golden goose needs 2000 to 3000 accumulated units, and this is chosen
            // after base.Reset returns.
            NextAllocation.GooseGold = cGameEngine.RandomNum(1 * 2000, 1 * 3000);
        }
        public override void Update()
        {
            base.Update();
            // Allocation stops once the end-of-round truck spawn shows on screen, and it is also
            // skipped whenever SpawnBirds is false.
            if (EndOfLevelObstable.VisibleOnScreen == false)
            {
                if (SpawnBirds == true)
                {
                    // Each bird type keeps its own running total and threshold. When the total
                    // reaches the threshold, the threshold is subtracted and the remainder kept,
                    // one bird is allocated, and a new random threshold is drawn. For example, a
                    // total of 130 against a threshold of 100 gives one chicken and leaves 30, and
                    // the next chicken then needs 50 to 150. Because this is an if, each type gets
                    // at most one bird per update.
                    if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                    {
                        MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                        Global.BirdManager.AllocateChicken();
                        NextAllocation.Chicken = cGameEngine.RandomNum(1 * 50, 1 * 150);
                    }
                    if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                    {
                        MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                        Global.BirdManager.AllocatePidgeon();
                        // Pigeons have the shortest gaps, 30 to 75.
                        NextAllocation.Pidgeon = cGameEngine.RandomNum(1 * 30, 1 * 75);
                    }
                    if (MovementAmountRemaining.Duck >= NextAllocation.Duck)
                    {
                        MovementAmountRemaining.Duck -= NextAllocation.Duck;
                        Global.BirdManager.AllocateDuck();
                        NextAllocation.Duck = cGameEngine.RandomNum(1 * 100, 1 * 200);
                    }
                    if (MovementAmountRemaining.Turkey >= NextAllocation.Turkey)
                    {
                        MovementAmountRemaining.Turkey -= NextAllocation.Turkey;
                        Global.BirdManager.AllocateTurkey();
                        // Turkeys need 750 to 1000 and golden geese 2000 to 3000, so these come
                        // far less often than the others.
                        NextAllocation.Turkey = cGameEngine.RandomNum(1 * 750, 1 * 1000);
                    }
                    if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                    {
                        MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;
                        Global.BirdManager.AllocateGooseGold();
                        NextAllocation.GooseGold = cGameEngine.RandomNum(1 * 2000, 1 * 3000);
                    }
                }
            }
        }
    }
}
