/*
 * Defines the sixth round, a lake level. Its constructor builds seven parallax background layers
 * and a separate foreground grass layer, then records the map position and the round number.
 * Initialize gives the level 30 seconds and places the platforms, poles, trees, rocks, bushes,
 * traps, pickups and coins by x position along the level. It ends with a boss spawn at 10500 and
 * the end-of-level obstacle at 11150. Reset seeds the golden goose threshold, and Update spawns
 * birds from movement-based counters until that end obstacle comes on screen. Initialize must run
 * before Update, because Update reads EndOfLevelObstable.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cRound06 : cRound
    {
        public cRound06()
        {
            mParallax.Initialize();
            // Layers are added in order, and the last argument rises from .05 for the first layer
            // to .9 for the last. Every layer uses width 1280 except the final tree layer, which
            // uses 1800.
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, .05f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, .2f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, .3f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, .4f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, .7f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, .8f);
            mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, .9f);
            // The foreground grass is kept apart from the seven layers above. It uses a
            // last-but-one value of 1 and receives mParallax as its final argument.
            mParallaxGrass.Initalize(GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1, mParallax);
           

            MapPosition = new Vector2(723, 205);

            RoundNumber = 6;

        }

        //===
        //===
        //===
        public override void Initialize()
        {
            // Base setup runs before anything is added here, so whatever it prepares is in place
            // when the obstacles below are registered.
            base.Initialize();

            // LevelTime starts as a copy of the 30-second original. TimeSpan is a value type, so
            // later changes to LevelTime leave LevelTimeOrig unchanged.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            //=== Platforms
            ObstacleManager.AddPlatformSmall(1133, 0);
            // The first number is an x position along the level, and the second is an extra value
            // passed with it. Two small platforms share x 4574, one with -120 and one with 0.
            ObstacleManager.AddPlatformSmall(4574, -120);
            ObstacleManager.AddPlatformSmall(4574, 0);

            ObstacleManager.AddPlatformMedium(4206, 0);
            
            ObstacleManager.AddPlatformLarge(1375, 0);
            ObstacleManager.AddPlatformLarge(7054, 0);
            ObstacleManager.AddPlatformLarge(7294, 0);
            ObstacleManager.AddPlatformLarge(7526, 0);

           
            //=== Telephone poles
            ObstacleManager.AddTelephonePole(2089, 0);
            // Three poles, at 4818, 5242 and 5668, use -50 instead of 0. The one at 5242 shares
            // its x with the bonus-round can, which is placed at a second value of 153.
            ObstacleManager.AddTelephonePole(3508, 0);
            ObstacleManager.AddTelephonePole(4818, -50);
            ObstacleManager.AddTelephonePole(5242, -50);
            ObstacleManager.AddTelephonePole(5668, -50);
            ObstacleManager.AddTelephonePole(8007, 0);

            //=== Tree  pine
            ObstacleManager.AddTreePine(1858, 0);
            ObstacleManager.AddTreePine(3049, 0);
            ObstacleManager.AddTreePine(6825, 0);
            ObstacleManager.AddTreePine(7782, 0);

            //=== Rocks
            ObstacleManager.AddRockSmall(1660);
            ObstacleManager.AddRockSmall(2195);
            ObstacleManager.AddRockSmall(3469);
            ObstacleManager.AddRockSmall(4023);
            ObstacleManager.AddRockSmall(5169);
            ObstacleManager.AddRockSmall(8316);
            ObstacleManager.AddRockSmall(8621);
            

            ObstacleManager.AddRock(2309);
            ObstacleManager.AddRock(3316);
            ObstacleManager.AddRock(3931);
            ObstacleManager.AddRock(5826);
            ObstacleManager.AddRock(6195);
            ObstacleManager.AddRock(8419);

            //=== Bush
            ObstacleManager.AddBush(2452);
            ObstacleManager.AddBush(2675);
            ObstacleManager.AddBush(2907);
            ObstacleManager.AddBush(3815);
            ObstacleManager.AddBush(4761);
            ObstacleManager.AddBush(5550);
            ObstacleManager.AddBush(6475);
            ObstacleManager.AddBush(8234);
            ObstacleManager.AddBush(8941);

            //=== Bush small
            ObstacleManager.AddBushSmall(1247);
            ObstacleManager.AddBushSmall(3212);
            ObstacleManager.AddBushSmall(4242);
            ObstacleManager.AddBushSmall(5087);
            ObstacleManager.AddBushSmall(5250);
            ObstacleManager.AddBushSmall(8060);

            //=== Bush ground
            ObstacleManager.AddBushGround(1557);
            ObstacleManager.AddBushGround(1776);
            ObstacleManager.AddBushGround(2084);
            ObstacleManager.AddBushGround(3578);
            ObstacleManager.AddBushGround(5972);
            ObstacleManager.AddBushGround(7038);
            ObstacleManager.AddBushGround(9154);

            //=== Trap
            ObstacleManager.AddTrap(435);
            // The first three traps come at 435, 712 and 990, before the earliest platform at
            // 1133.
            ObstacleManager.AddTrap(712);
            ObstacleManager.AddTrap(990);
            ObstacleManager.AddTrap(4537);
            ObstacleManager.AddTrap(7513);

            //=== Can
            ObstacleManager.AddCanBonusRound(5242, 153);

            //=== Mushroom 1
            ObstacleManager.AddMushroom1(1403);
            ObstacleManager.AddMushroom1(1934);
            ObstacleManager.AddMushroom1(2584);
            ObstacleManager.AddMushroom1(3114);
            ObstacleManager.AddMushroom1(4448);
            ObstacleManager.AddMushroom1(5003);
            ObstacleManager.AddMushroom1(6089);
            ObstacleManager.AddMushroom1(6886);
            ObstacleManager.AddMushroom1(7707);
            ObstacleManager.AddMushroom1(8742);
            ObstacleManager.AddMushroom1(9562);

            //=== Mushroom 2
            ObstacleManager.AddMushroom2(2998);
            ObstacleManager.AddMushroom2(4076);
            ObstacleManager.AddMushroom2(4664);
            ObstacleManager.AddMushroom2(6324);
            ObstacleManager.AddMushroom2(7982);
            ObstacleManager.AddMushroom2(9078);

            //=== Mushroom 3
            ObstacleManager.AddMushroom3(1303);
            ObstacleManager.AddMushroom3(2552);
            ObstacleManager.AddMushroom3(3411);
            ObstacleManager.AddMushroom3(4161);
            ObstacleManager.AddMushroom3(4885);
            ObstacleManager.AddMushroom3(5368);
            ObstacleManager.AddMushroom3(5435);
            ObstacleManager.AddMushroom3(7881);
            ObstacleManager.AddMushroom3(8558);
            // The last three Mushroom3 pickups sit at 10000 to 10080, shortly before the boss
            // spawn at 10500 and well before the end obstacle at 11150.
            ObstacleManager.AddMushroom3(10000);
            ObstacleManager.AddMushroom3(10025);
            ObstacleManager.AddMushroom3(10080);

            //=== Coins 5 cross
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 2088, 150);
            // Three of the four five-coin crosses sit within one unit of a telephone pole's x:
            // 2088 beside 2089, 4819 beside 4818 and 5667 beside 5668.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 3809, 150);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 4819, 150);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 5667, 150);

            //=== Coins verticle
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2299, 288);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5166, 473);
            // The vertical groups at 6960, 7011 and 7061 share the value 221 and are spaced about
            // 50 apart, forming a row of columns.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 6960, 221);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 7011, 221);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 7061, 221);

            //=== Coins Horizontal
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1377, 374);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3322, 480);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 7287, 495);


            // These two share x 7287 with the row at 495, giving three horizontal groups 52 apart,
            // at 495, 547 and 599.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 7287, 547);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 7287, 599);

            // This is a second three-group stack near x 8325, at 387, 334 and 283; the first group
            // is shifted by 3 in x.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8328, 387);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8325, 334);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8325, 283);

            //=== Boss
            ObstacleManager.AddBirdSpawn(10500, BIRD_TYPE.Boss, 1, null);

            //=== End of level
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(11150, "GameScreen/Obsticles/PlayerTruck");
        }

        //============================================================
        //============================================================
        public override void Reset()
        {
            // Base reset runs first. GooseGold's threshold is then drawn from 2000 to 3000, the
            // same range Update uses after each golden goose spawn.
            base.Reset();

            NextAllocation.GooseGold = GameEngine.cGameEngine.RandomNum(2000, 3000);
        }

        //============================================================
        //============================================================
        public override void Update()
        {
            base.Update();

            // Birds spawn only while the end-of-level obstacle is off screen and SpawnBirds is
            // set. Once that obstacle becomes visible, no new birds are allocated.
            if (EndOfLevelObstable.VisibleOnScreen == false && SpawnBirds == true)
            {
                // Each bird kind follows the same pattern. When its movement total reaches its
                // threshold, the threshold is subtracted and the surplus kept, one bird is
                // allocated and a new random threshold is drawn. For example, with Chicken at 150
                // and a threshold of 120, one chicken spawns, 30 carries over and the next
                // threshold is drawn from 80 to 200. At most one bird of a kind spawns per call,
                // even if the surplus already exceeds the new threshold.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;

                    Global.BirdManager.AllocateChicken();

                    NextAllocation.Chicken = GameEngine.cGameEngine.RandomNum(80, 200);
                }

                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;

                    Global.BirdManager.AllocatePidgeon();

                    // Pigeons have the smallest threshold range, 40 to 90; golden geese, at 2000
                    // to 3000, have the largest.
                    NextAllocation.Pidgeon = GameEngine.cGameEngine.RandomNum(40, 90);
                }

                if (MovementAmountRemaining.Duck >= NextAllocation.Duck)
                {
                    MovementAmountRemaining.Duck -= NextAllocation.Duck;

                    Global.BirdManager.AllocateDuck();

                    NextAllocation.Duck = GameEngine.cGameEngine.RandomNum(75, 125);
                }

                if (MovementAmountRemaining.Turkey >= NextAllocation.Turkey)
                {
                    MovementAmountRemaining.Turkey -= NextAllocation.Turkey;

                    Global.BirdManager.AllocateTurkey();

                    NextAllocation.Turkey = GameEngine.cGameEngine.RandomNum(100, 175);
                }

                if (MovementAmountRemaining.Ostrich >= NextAllocation.Ostrich)
                {
                    MovementAmountRemaining.Ostrich -= NextAllocation.Ostrich;


                    Global.BirdManager.AllocateOstrich();

                    // Ostriches use a wide range of 500 to 1000, so the distance between two
                    // ostrich spawns can vary by a factor of two.
                    NextAllocation.Ostrich = GameEngine.cGameEngine.RandomNum(500, 1000);
                }

                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;

                    Global.BirdManager.AllocateGoose();

                    NextAllocation.Goose = GameEngine.cGameEngine.RandomNum(150, 275);
                }

                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;

                    Global.BirdManager.AllocateOwl();

                    NextAllocation.Owl = GameEngine.cGameEngine.RandomNum(500, 700);

                }

                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;

                    Global.BirdManager.AllocateChickenSuicideBomber();
                    // The two suicide-bomber kinds use overlapping ranges, 400 to 750 for chickens
                    // and 400 to 700 for pigeons.
                    NextAllocation.ChickenSuicideBomber = GameEngine.cGameEngine.RandomNum(400, 750);
                }

                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;

                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = GameEngine.cGameEngine.RandomNum(400, 700);
                }

                if (MovementAmountRemaining.GooseGold >= NextAllocation.GooseGold)
                {
                    MovementAmountRemaining.GooseGold -= NextAllocation.GooseGold;

                    Global.BirdManager.AllocateGooseGold();

                    // The carried-over surplus counts toward the next golden goose. For example, a
                    // total of 2600 against a threshold of 2500 leaves 100 toward a threshold
                    // drawn from 2000 to 3000.
                    NextAllocation.GooseGold = GameEngine.cGameEngine.RandomNum(2000, 3000);
                }
            }
      
        }
    }
}
