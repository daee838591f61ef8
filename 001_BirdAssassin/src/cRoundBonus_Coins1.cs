/*
 * Sets up a 30-second coin bonus round. Initialize picks one of three parallax backdrops from the
 * current round number, loads the intro texture and map position, and sets the round speed to
 * zero. It then speeds the active player up by a quarter and places a fixed layout of coins and
 * two medium platforms through ObstacleManager. Deinitialize undoes only the player speed change.
 * The two methods share Global.ActivePlayer.Speed, so Deinitialize has to follow Initialize for
 * the player to go back to normal speed.
 */
using System;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

using GameEngine.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cRoundBonus_Coins1:cRoundBonus
    {
        /// <summary>
        /// Fills the round in a fixed order: timer, background, intro art and map marker, speeds,
        /// then obstacles. Every coin group and platform is added here with literal coordinates,
        /// and the layout does not change with round number or difficulty.
        /// </summary>
        override public void Initialize()
        {
            // The base setup runs first, so any field it also assigns ends up with the values set
            // below.
            base.Initialize();

            // The round lasts 30 seconds. LevelTime takes a copy of LevelTimeOrig, and because
            // TimeSpan is a value type, later changes to LevelTime leave LevelTimeOrig at 30
            // seconds.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            // The parallax is initialized before any layers are added. The grass foreground below
            // is given this same mParallax only after its layers are in place.
            mParallax.Initialize();
            // The backdrop depends on the round number: below 4 gives the hills set, 4 to 6 the
            // lake set, and 7 and above the forest set. For example, round 5 fails this test and
            // passes 5 >= 4 && 5 < 7, so it gets the lake. If Global.CurrentRound is null, none of
            // the three branches runs, so no layers are added and mParallaxGrass is not
            // initialized here.
            if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber < 4)
            {
                // Layers are added in rising order of their last argument, here from 0.05 up to
                // 0.8, and the grass foreground at 1.0 follows them. Every branch keeps this
                // ordering.
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, new Vector2(0, 0), 0.05f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, new Vector2(0, 0), 0.2f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, new Vector2(0, 0), 0.4f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, new Vector2(0, 0), 0.6f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, new Vector2(0, 0), 0.8f);

                // The foreground grass texture is loaded directly through the content manager and
                // gets 1.0 as its fourth argument, plus the mParallax built just above.
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, new Vector2(0, 0), 1.0f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 4 && Global.CurrentRound.RoundNumber < 7)
            {
                // The lake set has seven layers, the most of the three branches, and adds a 0.3
                // layer between the second hill and the mid trees.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, new Vector2(0, 0), 0.05f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, new Vector2(0, 0), 0.2f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, new Vector2(0, 0), 0.3f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, new Vector2(0, 0), 0.4f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, new Vector2(0, 0), 0.7f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, new Vector2(0, 0), 0.8f);
                // This is the one layer in any branch that passes 1800 instead of 1280 as its
                // second argument.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, new Vector2(0, 0), 0.9f);

                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, new Vector2(0, 0), 1.0f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 7)
            {
                // The forest set has four layers that alternate hill and tree assets at 0.05, 0.2,
                // 0.5 and 0.8.
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, new Vector2(0, 0), 0.05f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, new Vector2(0, 0), 0.2f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, new Vector2(0, 0), 0.5f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, new Vector2(0, 0), 0.8f);

                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, new Vector2(0, 0), 1.0f, mParallax);
            }


            // The intro art and map position are the same whichever backdrop branch ran.
            IntroMessage = cGameEngine.Content.Load<Texture2D>("BonusRounds/BonusRound_Coins");
            MapPosition = new Vector2(99, 215);

            // The round speed is zero on both axes. The player speed on the next line reads
            // Global.Speed.X only after this call.
            SetRoundSpeed(new Vector2(0, 0));

            // The player runs 25% faster than Global.Speed.X for this round. For example, with
            // Global.Speed.X at 8 the speed becomes 10.
            Global.ActivePlayer.Speed = Global.Speed.X * 1.25f;

            //Row 1 (above awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 400, 400);
            // The first row is six FiveCoinsCross groups at y 400. Its literal x values step by
            // 150 from 700 to 1150, while this second entry takes its x from Coin_Ground instead
            // of a literal.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, Coin_Ground, 400);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 700, 400);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 850, 400);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 1000, 400);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.FiveCoinsCross, 1150, 400);
            //Row 2 (on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 627);
            // The second row repeats the first row's x positions at y 627, including the
            // Coin_Ground entry, using ThreeCoinsHorizontal groups.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, Coin_Ground, 627);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 700, 627);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 850, 627);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 627);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1150, 627);
            //Row 3 (Column 1 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1300, 577);
            //Row 4 (Column 2 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1300, 427);
            //Row 5 (Column 3 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1300, 277);
            //Row 6 (Column 4 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1300, 127);
            //Scoot over rest of awning
            ObstacleManager.AddPlatformMedium(1325, 0);
            //Row 3 (Column 1 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1350, 577);
            //Row 4 (Column 2 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1350, 427);
            //Row 5 (Column 3 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1350, 277);
            //Row 6 (Column 4 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1350, 127);




            //Row 3 (Column 1 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1700, 577);
            //Row 4 (Column 2 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1700, 427);
            //Row 5 (Column 3 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1700, 277);
            //Row 6 (Column 4 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1700, 127);
            //Scoot over rest of awning
            ObstacleManager.AddPlatformMedium(1725, 0);
            //Row 3 (Column 1 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1750, 577);
            //Row 4 (Column 2 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1750, 427);
            //Row 5 (Column 3 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1750, 277);
            //Row 6 (Column 4 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1750, 127);
            
            //Long running lines
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1900, 577);
            // Before this run, two stacks (x 1300/1350 and 1700/1750) each put four
            // ThreeCoinsVerticle groups at y 577, 427, 277 and 127, 150 apart, with a medium
            // platform at y 0 between the pair. From x 1900 to 4000, a ThreeCoinsVerticle group is
            // placed every 50 units at y 577, 43 groups in all. The run starts 150 units past the
            // 1750 stack.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 1950, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2000, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2050, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2100, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2150, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2200, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2250, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2300, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2350, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2400, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2450, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2500, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2550, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2600, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2650, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2700, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2750, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2800, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2850, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2900, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 2950, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3000, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3050, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3100, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3150, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3200, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3250, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3300, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3350, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3400, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3450, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3500, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3550, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3600, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3650, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3700, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3750, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3800, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3850, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3900, 577);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 3950, 577);
            // The run ends at x 4000, the largest x of any object placed in this round.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsVerticle, 4000, 577);

            //Row 1 (Column 1 on awning)
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 1900, 377);
            // A line of SingleCoin pickups at y 377 matches the y 577 run x for x, from 1900 to
            // 4000 in steps of 50, for 43 coins. It sits 200 units higher on screen.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 1950, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2000, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2050, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2100, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2150, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2200, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2250, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2300, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2350, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2400, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2450, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2500, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2550, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2600, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2650, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2700, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2750, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2800, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2850, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2900, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 2950, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3000, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3050, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3100, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3150, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3200, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3250, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3300, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3350, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3400, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3450, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3500, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3550, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3600, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3650, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3700, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3750, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3800, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3850, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3900, 377);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 3950, 377);
            // This last coin lines up with the final ThreeCoinsVerticle group at x 4000.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.SingleCoin, 4000, 377);
        }

        /// <summary>
        /// Undoes the 25% boost by assigning Global.Speed.X directly instead of dividing the
        /// current speed. The player therefore ends at whatever Global.Speed.X holds at that
        /// moment.
        /// </summary>
        override public void Deinitialize()
        {
            Global.ActivePlayer.Speed = Global.Speed.X;
        }
    }
}
