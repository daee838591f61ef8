/*
 * Defines the fifth round, a lake stage. The constructor builds seven parallax background layers
 * plus a foreground grass layer and sets the map marker and round number. Initialize sets a
 * 30-second level time and places obstacles, pickups and spawns by horizontal position in two
 * obstacle managers. Update spawns birds from per-type movement budgets, but only while SpawnBirds
 * is true and the end-of-level truck spawn at x = 11000 is off screen, so birds stop appearing
 * once that marker scrolls into view. Reset swaps in a fresh primary obstacle manager before the
 * base reset and re-seeds the golden-goose spacing.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cRound05 : cRound
    {
        public cRound05()
        {
            // Layers are added from the back, with the last argument rising from 0.05 for the far
            // hill to 0.9 for the trees. The trees layer uses 1800 where the others use 1280.
            mParallax.Initialize();
            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_Hill01",
                1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_Hill02",
                1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_Lake",
                1280, Vector2.Zero, 0.3f);
            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_MidTrees",
                1280, Vector2.Zero, 0.4f);
            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_GrassMidground",
                1280, Vector2.Zero, 0.7f);

            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_Rocks",
                1280, Vector2.Zero, 0.8f);

            mParallax.AddLayer(
                "GameScreen/RoundLake/Background_Lake_Trees",
                1800, Vector2.Zero, 0.9f);

            // The foreground grass uses a factor of 1 and is handed mParallax, the same object the
            // background layers were added to.
            mParallaxGrass.Initalize(
                cGameEngine.Content.Load<Texture2D>(
                "GameScreen/RoundLake/Background_Lake_GrassForeground"),
                1280, Vector2.Zero, 1f, mParallax);
            MapPosition = new Vector2(565, 42);
            RoundNumber = 5;
        }

        override public void Initialize()
        {
            base.Initialize();

            // LevelTimeOrig keeps the 30 s starting value and LevelTime is the copy that changes.
            // TimeSpan is a value type, so later changes to LevelTime leave LevelTimeOrig intact.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            //Bird Spawns
            ObstacleManager.AddBirdSpawn(4868, BIRD_TYPE.Ostrich, 1, "");
            //Obstace Spawns
            //Small Platforms
            ObstacleManager.AddPlatformSmall(971, 0);
            // The second argument is a vertical offset from the default placement; 0 keeps the
            // default.
            ObstacleManager.AddPlatformSmall(3832, -230);
            //Medium Platforms
            ObstacleManager.AddPlatformMedium(1418, 0);
            ObstacleManager.AddPlatformMedium(6527, 0);
            ObstacleManager.AddPlatformMedium(6705, 0);
            // Two medium platforms share x = 8702 and differ only by their offsets of -170 and 0.
            ObstacleManager.AddPlatformMedium(8702, -170);
            ObstacleManager.AddPlatformMedium(8702, 0);
            //Large Platfroms
            ObstacleManager.AddPlatformLarge(1169, 0);
            ObstacleManager.AddPlatformLarge(3381, 0);
            ObstacleManager.AddPlatformLarge(3779, 0);
            ObstacleManager.AddPlatformLarge(4154, 0);
            ObstacleManager.AddPlatformLarge(4154, 0);
            ObstacleManager.AddPlatformLarge(6924, 0);
            //Telephone poles
            ObstacleManager.AddTelephonePole(2537, 10);
            // Poles take an offset too; this one uses -30, while the pole at 2537 uses 10.
            ObstacleManager.AddTelephonePole(2901, -30);
            ObstacleManager.AddTelephonePole(5761, 0);
            ObstacleManager.AddTelephonePole(6075, 0);
            ObstacleManager.AddTelephonePole(7210, 0);
            //Trees
            ObstacleManager.AddTreePine(2248, 0);
            ObstacleManager.AddTreePine(4867, 0);
            ObstacleManager.AddTreePine(5135, -25);
            ObstacleManager.AddTreePine(5413, 0);
            ObstacleManager.AddTreePine(7972, 0);
            ObstacleManager.AddTreeOak(1804, 0);
            ObstacleManager.AddTreeOak(4510, 0);
            ObstacleManager.AddTreeOak(7673, 0);
            ObstacleManager.AddTreeOak(8278, 0);
            //Ground Bushes
            ObstacleManager.AddBushGround(1350);
            // Ground bushes take only an x position and mostly come in runs 150 apart, such as
            // 1350 to 1800, 4050 to 4800 and 7300 to 7750.
            ObstacleManager.AddBushGround(1500);
            ObstacleManager.AddBushGround(1650);
            ObstacleManager.AddBushGround(1800);

            ObstacleManager.AddBushGround(3414);
            ObstacleManager.AddBushGround(3729);
            ObstacleManager.AddBushGround(4050);
            ObstacleManager.AddBushGround(4200);
            ObstacleManager.AddBushGround(4350);
            ObstacleManager.AddBushGround(4500);
            ObstacleManager.AddBushGround(4650);
            ObstacleManager.AddBushGround(4800);
            ObstacleManager.AddBushGround(5313);
            ObstacleManager.AddBushGround(5471);
            ObstacleManager.AddBushGround(5864);
            ObstacleManager.AddBushGround(6000);
            ObstacleManager.AddBushGround(7300);
            ObstacleManager.AddBushGround(7450);
            ObstacleManager.AddBushGround(7600);
            ObstacleManager.AddBushGround(7750);
            ObstacleManager.AddBushGround(8850);
            ObstacleManager.AddBushGround(9150);
            //Rock
            ObstacleManager.AddRockSmall(1935);
            ObstacleManager.AddRock(2069);
            ObstacleManager.AddRock(3575);
            ObstacleManager.AddRock(9000);
            //Trap
            ObstacleManager.AddTrap(2540);
            // Traps sit at 2540, 6287 and 9605.
            ObstacleManager.AddTrap(6287);
            ObstacleManager.AddTrap(9605);
            //Small Bushes in Midground
            ObstacleManager.AddBushSmall(2185);
            ObstacleManager.AddBushSmall(4887);
            ObstacleManager.AddBushSmall(5881);
            ObstacleManager.AddBushSmall(8011);
            ObstacleManager.AddBushSmall(9390);
            //Group Bushes
            ObstacleManager.AddBush(1196);
            ObstacleManager.AddBush(2899);
            ObstacleManager.AddBush(3086);
            ObstacleManager.AddBush(6597);
            ObstacleManager.AddBush(6720);
            ObstacleManager.AddBush(7025);
            ObstacleManager.AddBush(8193);
            
            //Bonus Coins
            ObstacleManager.AddCoinBonusRound(2900, 150, cObstacleManager.BONUS_ROUND_COINS.Coins2);
            //Mushroom1
            ObstacleManager.AddMushroom1(700);
            // Mushrooms are placed by x only; 5015, 5091 and 5171 form a close cluster.
            ObstacleManager.AddMushroom1(857);
            ObstacleManager.AddMushroom1(5015);
            ObstacleManager.AddMushroom1(5091);
            ObstacleManager.AddMushroom1(5171);
            ObstacleManager.AddMushroom1(5652);
            ObstacleManager.AddMushroom1(7884);
            ObstacleManager.AddMushroom1(8447);
            //Mushroom2
            ObstacleManager.AddMushroom2(1100);
            ObstacleManager.AddMushroom2(2306);
            ObstacleManager.AddMushroom2(6130);
            ObstacleManager.AddMushroom2(6851);
            ObstacleManager.AddMushroom2(6911);
            ObstacleManager.AddMushroom2(7155);
            //Mushroom3
            ObstacleManager.AddMushroom3(2985);
            ObstacleManager.AddMushroom3(3853);
            ObstacleManager.AddMushroom3(3914);
            ObstacleManager.AddMushroom3(8093);
            ObstacleManager.AddMushroom3(9338);
            //Coins
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 2539, 156f);
            // Coin groups take a layout, an x and a y height. Several line up with poles placed
            // above: the crosses at 5761 and 6078 match the poles at 5761 and 6075.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 5761, 192f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6078, 192f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7591, 192f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7747, 192f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4443, 196f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4507, 196f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4572, 196f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 8990, 252f);
            // This horizontal row is placed at height 420, much lower on screen than the other
            // coin groups, which use heights of 126 to 261.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1411, 420f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4146, 126f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 6924, 357f);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8696, 261f);
            // This Truck1 spawn at 11000, with a parking-sign texture, is the farthest placement
            // in the round. It is kept in EndOfLevelObstable so that Update can stop spawning when
            // it becomes visible.
            EndOfLevelObstable = ObstacleManager.AddBirdSpawn(11000, BIRD_TYPE.Truck1, 1, "GameScreen/Obsticles/ParkingSign");
            //Other Stuff
            ObstacleManagerB.AddBushSmall(3067);
            ObstacleManagerB.AddBushSmall(3326);
            ObstacleManagerB.AddBushSmall(4299);
            ObstacleManagerB.AddBushSmall(4779);
            ObstacleManagerB.AddBushSmall(5517);
            ObstacleManagerB.AddBushSmall(7091);
            ObstacleManagerB.AddBushSmall(7331);
            ObstacleManagerB.AddBushSmall(7726);
            ObstacleManagerB.AddBushSmall(8175);
            ObstacleManagerB.AddBushSmall(9010);

            ObstacleManagerB.AddBush(1438);
            ObstacleManagerB.AddBush(2689);
            ObstacleManagerB.AddBush(3683);
            ObstacleManagerB.AddBush(5752);
            ObstacleManagerB.AddBush(6150);

            ObstacleManagerB.AddBushGround(1845);
            ObstacleManagerB.AddBushGround(2096);
            ObstacleManagerB.AddBushGround(2358);
            ObstacleManagerB.AddBushGround(4860);
            ObstacleManagerB.AddBushGround(5199);

            ObstacleManagerB.AddBushGround(8644);



            ObstacleManagerB.AddMushroom1(3494);
            ObstacleManagerB.AddMushroom1(4535);
            ObstacleManagerB.AddMushroom1(4640);
            ObstacleManagerB.AddMushroom1(5078);
            ObstacleManagerB.AddMushroom1(7236);
            ObstacleManagerB.AddMushroom1(7475);
            ObstacleManagerB.AddMushroom1(7920);
            ObstacleManagerB.AddMushroom1(8493);

            ObstacleManagerB.AddMushroom2(2608);
            ObstacleManagerB.AddMushroom2(3585);
            ObstacleManagerB.AddMushroom2(5651);
            ObstacleManagerB.AddMushroom2(6236);
            ObstacleManagerB.AddMushroom2(8266);


            ObstacleManagerB.AddMushroom3(1195);
            ObstacleManagerB.AddMushroom3(1248);
            ObstacleManagerB.AddMushroom3(1320);
            ObstacleManagerB.AddMushroom3(2009);
            ObstacleManagerB.AddMushroom3(3824);
            ObstacleManagerB.AddMushroom3(5456);
            ObstacleManagerB.AddMushroom3(6411);
            ObstacleManagerB.AddMushroom3(6733);
            ObstacleManagerB.AddMushroom3(8922);

            // The end-of-level marker sits at 10000, ahead of the truck spawn at 11000 in the
            // primary manager.
            ObstacleManagerB.AddEndOfLevel(10000, "");
            ObstacleManagerB.AddRock(9500);
        }

        public override void Reset()
        {
            // A new primary manager is created before base.Reset runs, so the reset works on an
            // empty manager. Only ObstacleManager is replaced here; ObstacleManagerB is not.
            ObstacleManager = new cObstacleManager();
            base.Reset();
            // This is set after base.Reset, so the 2000 to 3000 spacing is the value in effect for
            // the first golden goose.
            NextAllocation.GooseGold = GameEngine.cGameEngine.RandomNum(2000, 3000);
        }

        public override void Update()
        {
            base.Update();
            if ((EndOfLevelObstable.VisibleOnScreen == false) && (SpawnBirds == true))
            {
                // Each bird type works as a budget. When its accumulated movement reaches the
                // threshold, the threshold is subtracted, one bird is allocated and a new random
                // threshold is drawn. Example: Chicken at 180 with a threshold of 150 leaves 30,
                // spawns one chicken and draws a new threshold from 65 to 175.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    // Subtracting instead of zeroing carries the overshoot forward. Because each
                    // type uses if rather than a loop, at most one bird of each type spawns per
                    // Update, even when the budget covers several thresholds.
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    NextAllocation.Chicken = GameEngine.cGameEngine.RandomNum(65, 175);
                }
                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    // Pigeons use the smallest range, 30 to 75, so they come at the shortest
                    // spacing of any type here.
                    NextAllocation.Pidgeon = GameEngine.cGameEngine.RandomNum(30, 75);
                }
                if (MovementAmountRemaining.Duck >= NextAllocation.Duck)
                {
                    MovementAmountRemaining.Duck -= NextAllocation.Duck;
                    Global.BirdManager.AllocateDuck();
                    NextAllocation.Duck = GameEngine.cGameEngine.RandomNum(75, 125);
                }
                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    NextAllocation.Goose = GameEngine.cGameEngine.RandomNum(200, 300);
                }
                if (MovementAmountRemaining.Turkey >= NextAllocation.Turkey)
                {
                    MovementAmountRemaining.Turkey -= NextAllocation.Turkey;
                    Global.BirdManager.AllocateTurkey();
                    NextAllocation.Turkey = GameEngine.cGameEngine.RandomNum(150, 250);
                }
                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;
                    Global.BirdManager.AllocateOwl();
                    // Owls use 800 to 1800, far sparser than the common birds.
                    NextAllocation.Owl = GameEngine.cGameEngine.RandomNum(800, 1800);
                }
                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    NextAllocation.ChickenSuicideBomber = GameEngine.cGameEngine.RandomNum(500, 750); 
                }
                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = GameEngine.cGameEngine.RandomNum(500, 750);
                }
                // Ostriches are not allocated in this method; this round places one through the
                // bird spawn at 4868 in Initialize. The golden goose redraws from the same 2000 to
                // 3000 range that Reset seeds.
                if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                {
                    MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;
                    Global.BirdManager.AllocateGooseGold();
                    NextAllocation.GooseGold = GameEngine.cGameEngine.RandomNum(2000, 3000);
                }
            }
        }
    }
}
