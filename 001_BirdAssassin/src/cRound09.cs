/*
 * Sets up round 9: forest parallax layers, a 30-second timer, a hand-placed layout of obstacles,
 * coins, two boss spawns, and an end-of-level truck at 12000. Update spends the movement stored in
 * MovementAmountRemaining, with each bird type handled on its own. Whenever a type's remaining
 * amount reaches its NextAllocation threshold, the threshold is subtracted, one bird of that type
 * is allocated, and a new random threshold is drawn. Reset seeds only the gold goose threshold
 * here. Spawning stops while the end-of-level obstacle is visible, when SpawnBirds is false, or
 * once the round has scrolled past a fixed point.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cRound09 : cRound
    {
        public cRound09()
            : base()
        {
            // The parallax is initialized before any layer is added. Layers go from the farthest
            // hill at 0.05 to the nearest trees at 0.8.
            mParallax.Initialize();
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, 0.5f);
            mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, 0.8f);
            // The grass foreground scrolls at 1.0 and is given mParallax, so it is linked to the
            // layer set built above.
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>( "GameScreen/RoundForest/Background_Forest_GrassForeground"),1280,Vector2.Zero,1.0f,mParallax);
            MapPosition = new Vector2(1019, 499);

            RoundNumber = 9;
        }

        public override void Initialize()
        {
            base.Initialize();

            // LevelTimeOrig keeps the full 30 seconds. LevelTime starts as a copy of it, since
            // TimeSpan is a value type.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;


            //skull pile
            ObstacleManager.AddSkullPile( 9200 );
            ObstacleManager.AddSkullPile( 9700 );

            //bosses at the end
            ObstacleManager.AddBirdSpawn(9900, BIRD_TYPE.Boss, 1, null);
            ObstacleManager.AddBirdSpawn(11100, BIRD_TYPE.BossOstrich, 1, null);

            //Tree Add
            ObstacleManager.AddTreeOak( 4210, 0 );
            ObstacleManager.AddTreeOak( 6985, 0 );

            //Power Line Poles
            ObstacleManager.AddTelephonePole( 1200, -30 );
            ObstacleManager.AddTelephonePole( 2400, -30 );
            ObstacleManager.AddTelephonePole( 3600, -30 );

            //Platform Add
            ObstacleManager.AddPlatformSmall( 1400, 0 );

            ObstacleManager.AddPlatformMedium( 1896, 0 );
            ObstacleManager.AddPlatformMedium( 3088, -230 );
            ObstacleManager.AddPlatformMedium( 4676, 0 );
            ObstacleManager.AddPlatformMedium( 5382, -230 );
            ObstacleManager.AddPlatformMedium( 6484, 0 );

            ObstacleManager.AddPlatformLarge( 1688, 0 );
            ObstacleManager.AddPlatformLarge( 2876, 0 );
            ObstacleManager.AddPlatformLarge( 3328, 0 );
            ObstacleManager.AddPlatformLarge( 3096, 0 );
            ObstacleManager.AddPlatformLarge( 4892, 0 );
            ObstacleManager.AddPlatformLarge( 5120, 0 );
            ObstacleManager.AddPlatformLarge( 5344, 0 );

            //BushGround
            ObstacleManager.AddBushGround( 896 );
            ObstacleManager.AddBushGround( 1527 );
            ObstacleManager.AddBushGround( 4236 );
            ObstacleManager.AddBushGround( 4904 );
            ObstacleManager.AddBushGround( 6500 );

            //BushSmall
            ObstacleManager.AddRockSmall(1012);

            ObstacleManager.AddBushSmall( 1808 );
            ObstacleManager.AddBushSmall( 1976 );
            ObstacleManager.AddBushSmall( 2180 );
            ObstacleManager.AddBushSmall( 2620 );
            ObstacleManager.AddBushSmall( 3128 );
            ObstacleManager.AddBushSmall( 5124 );
            ObstacleManager.AddBushSmall( 6260 );
            ObstacleManager.AddBushSmall( 6604 );
            ObstacleManager.AddBushSmall( 7472 );
            ObstacleManager.AddBushSmall( 7878 );
            ObstacleManager.AddBushSmall( 8068 );
            ObstacleManager.AddBushSmall( 8148 );
            ObstacleManager.AddBushSmall( 8363 );
            ObstacleManager.AddBushSmall( 8447 );
            ObstacleManager.AddBushSmall( 8652 );
            ObstacleManager.AddBushSmall( 8830 );

            //Backgground
            ObstacleManager.AddBush( 7687 );
            ObstacleManager.AddBush( 9181 );

            // Small platforms from 7574 to 9061 line up with the single coins at 7580, 7960, 8262
            // and 8560 and the horizontal coin rows at 8933 and 9077, all at a Y around 475 to
            // 480.
            ObstacleManager.AddPlatformSmall( 7574, 0 );
            ObstacleManager.AddPlatformSmall( 7957, 0 );
            ObstacleManager.AddPlatformSmall( 8253, 0 );
            ObstacleManager.AddPlatformSmall( 8550, 0 );
            ObstacleManager.AddPlatformSmall( 8936, 0 );
            ObstacleManager.AddPlatformSmall( 9061, 0 );

            ObstacleManager.AddBush( 2468 );
            ObstacleManager.AddBush( 2880 );
            ObstacleManager.AddBush( 4016 );
            ObstacleManager.AddBush( 4124 );
            ObstacleManager.AddBush( 5416 );

            //Rock Add
            ObstacleManager.AddRockSmall(2552);
            ObstacleManager.AddRockSmall(3744);
            ObstacleManager.AddRockSmall(3192);
            ObstacleManager.AddRockSmall(5032);
            ObstacleManager.AddRockSmall(7064);

            ObstacleManager.AddRockSmall(5224);
            ObstacleManager.AddRockSmall(5284);

            ObstacleManager.AddRock(724);
            ObstacleManager.AddRock(2744);
            ObstacleManager.AddRock(3532);
            ObstacleManager.AddRock(3836);
            ObstacleManager.AddRock(7172);
            ObstacleManager.AddRock(6348);
            ObstacleManager.AddRock(6804);

            //Students Rock Cluster 1
            ObstacleManager.AddRockSmall(5972, 392);
            ObstacleManager.AddRock(5955, 491);
            ObstacleManager.AddRock(5967, 557);
            ObstacleManager.AddRock(5805, 598);
            ObstacleManager.AddRock(5888, 602);
            ObstacleManager.AddRock(5724);
            ObstacleManager.AddRock(5848, 692);
            ObstacleManager.AddRock(5990);

            // Trap placements
            ObstacleManager.AddTrap(1912);
            ObstacleManager.AddTrap(3336);
            ObstacleManager.AddTrap(4526);
            ObstacleManager.AddTrap(6156);
            ObstacleManager.AddTrap(5546);

            //mushroom1
            ObstacleManager.AddMushroom1(415);
            ObstacleManager.AddMushroom1(548);
            ObstacleManager.AddMushroom1(1088);
            ObstacleManager.AddMushroom1(1145);
            ObstacleManager.AddMushroom1(2242);
            ObstacleManager.AddMushroom1(2281);
            ObstacleManager.AddMushroom1(4764);
            ObstacleManager.AddMushroom1(7291);
            ObstacleManager.AddMushroom1(7351);
            ObstacleManager.AddMushroom1(9332);
            ObstacleManager.AddMushroom1(9381);
            ObstacleManager.AddMushroom1(9624);
            ObstacleManager.AddMushroom1(9782);

            //mushroom2
            ObstacleManager.AddMushroom2(1307);
            ObstacleManager.AddMushroom2(1672);
            ObstacleManager.AddMushroom2(2369);
            ObstacleManager.AddMushroom2(3011);
            ObstacleManager.AddMushroom2(3052);
            ObstacleManager.AddMushroom2(4404);
            ObstacleManager.AddMushroom2(6922);
            ObstacleManager.AddMushroom2(7813);

            //mushroom3
            ObstacleManager.AddMushroom3(1620);
            ObstacleManager.AddMushroom3(2052);
            ObstacleManager.AddMushroom3(2963);
            ObstacleManager.AddMushroom3(3942);
            ObstacleManager.AddMushroom3(4814);
            ObstacleManager.AddMushroom3(5340);
            ObstacleManager.AddMushroom3(6685);
            ObstacleManager.AddMushroom3(7013);
            ObstacleManager.AddMushroom3(7768);
            ObstacleManager.AddMushroom3(8751);
            ObstacleManager.AddMushroom3(9294);
            ObstacleManager.AddMushroom3(9443);
            ObstacleManager.AddMushroom3(9484);
            ObstacleManager.AddMushroom3(9659);
            ObstacleManager.AddMushroom3(9854);

            // coin placements
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 7580, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 7960, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 8262, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 8560, 475);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 5251, 514);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 5419, 223);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 8933, 480);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 9077, 480);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2850, 309);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2900, 309);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3308, 309);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3359, 309);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4667, 583);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4718, 583);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5642, 468);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 5970, 180);

            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 1228, 150);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 2395, 150);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 3604, 150);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6402, 367);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6602, 367);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 6501, 418);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 7206, 150);

            
            // The returned obstacle is kept because Update reads its VisibleOnScreen. Initialize
            // must therefore run before Update.
            EndOfLevelObstable = ObstacleManager.AddEndOfLevel(12000, "GameScreen/Obsticles/PlayerTruck");

        }

        public override void Reset()
        {
            base.Reset();

            // Only the gold goose threshold is reseeded here. Its 2000 to 3000 range makes it the
            // rarest spawn; the other thresholds keep their current values.
            NextAllocation.GooseGold = cGameEngine.RandomNum(2000, 3000);

        }

        public override void Update()
        {
            base.Update();

            // PositionInRound.X falls as the round scrolls, so the limit 1280 - 9980 = -8700 ends
            // spawning after about 8700 units. For example, -8000 still spawns and -8800 does not.
            if (EndOfLevelObstable.VisibleOnScreen ==false && SpawnBirds==true && Global.CurrentRound.PositionInRound.X> (1280f-9980f))
            {
                // Only one chicken is allocated per update, even if the stored amount covers
                // several thresholds. For example, 420 remaining with a threshold of 300 leaves
                // 120 for later updates.
                if (MovementAmountRemaining.Chicken >= NextAllocation.Chicken)
                {
                    MovementAmountRemaining.Chicken -= NextAllocation.Chicken;
                    Global.BirdManager.AllocateChicken();
                    // Chickens need 200 to 350 units of movement. Pidgeons need 150 to 225, ducks
                    // and geese 50 to 100, turkeys 25 to 150, and ostriches 150 to 200.
                    NextAllocation.Chicken = cGameEngine.RandomNum(200,350);
                }

                if (MovementAmountRemaining.Pidgeon >= NextAllocation.Pidgeon)
                {
                    MovementAmountRemaining.Pidgeon -= NextAllocation.Pidgeon;
                    Global.BirdManager.AllocatePidgeon();
                    NextAllocation.Pidgeon = cGameEngine.RandomNum(150, 225);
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
                    NextAllocation.Turkey = cGameEngine.RandomNum(25,150);
                }

                if (MovementAmountRemaining.Ostrich >= NextAllocation.Ostrich)
                {
                    MovementAmountRemaining.Ostrich -= NextAllocation.Ostrich;
                    Global.BirdManager.AllocateOstrich();
                    NextAllocation.Ostrich = cGameEngine.RandomNum(150, 200);
                }

                if (MovementAmountRemaining.Goose >= NextAllocation.Goose)
                {
                    MovementAmountRemaining.Goose -= NextAllocation.Goose;
                    Global.BirdManager.AllocateGoose();
                    NextAllocation.Goose = cGameEngine.RandomNum(50, 100);
                }

                if (MovementAmountRemaining.Owl >= NextAllocation.Owl)
                {
                    MovementAmountRemaining.Owl -= NextAllocation.Owl;
                    Global.BirdManager.AllocateOwl();
                    // Owls need 300 to 400 units and both suicide bombers 400 to 600, so these
                    // appear far less often than ducks or geese.
                    NextAllocation.Owl = cGameEngine.RandomNum(300, 400);
                }

                if (MovementAmountRemaining.ChickenSuicideBomber >= NextAllocation.ChickenSuicideBomber)
                {
                    MovementAmountRemaining.ChickenSuicideBomber -= NextAllocation.ChickenSuicideBomber;
                    Global.BirdManager.AllocateChickenSuicideBomber();
                    NextAllocation.ChickenSuicideBomber = cGameEngine.RandomNum(400, 600);
                }

                if (MovementAmountRemaining.PidgeonSuicideBomber >= NextAllocation.PidgeonSuicideBomber)
                {
                    MovementAmountRemaining.PidgeonSuicideBomber -= NextAllocation.PidgeonSuicideBomber;
                    Global.BirdManager.AllocatePidgeonSuicideBomber();
                    NextAllocation.PidgeonSuicideBomber = cGameEngine.RandomNum(400, 600);
                }

                // The gold goose uses the same 2000 to 3000 range here as in Reset, so every gap
                // between gold geese is drawn from that range.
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
