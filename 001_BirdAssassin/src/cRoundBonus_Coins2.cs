/*
 * Builds a 30-second coin bonus round on top of cRoundBonus. Initialize runs the base setup first,
 * then sets the timer and picks one of three parallax backdrops from
 * Global.CurrentRound.RoundNumber. It then loads the intro image, passes a zero vector to
 * SetRoundSpeed and raises the active player's Speed to 1.25 times Global.Speed.X. Last, it
 * registers a fixed layout with ObstacleManager: 33 medium platforms and 198 ThreeCoinsHorizontal
 * coin groups in two alternating kinds of column from x 200 to 4400. Deinitialize sets Speed back
 * to Global.Speed.X, so the higher speed lasts from Initialize until Deinitialize runs.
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

namespace Bird_Assassin
{
    /// <summary>
    /// Overrides only Initialize and Deinitialize. The timer countdown, obstacle handling, parallax
    /// drawing and the fields used here (LevelTime, mParallax, mParallaxGrass, ObstacleManager,
    /// IntroMessage, MapPosition) are all inherited.
    /// </summary>
    class cRoundBonus_Coins2 : cRoundBonus
    {
        /// <summary>
        /// Builds the round in one straight pass with no loops or randomness, so every run of it
        /// yields the same backdrop for a given round number and the same obstacle layout. Every
        /// coordinate is a literal. Moving or respacing a column means editing each of its calls by
        /// hand, since nothing derives one column's values from another's.
        /// </summary>
        public override void Initialize()
        {
            // Runs before any assignment below. Any member the base also sets, such as the timer,
            // ends up with this method's value, because the later assignment wins.
            base.Initialize();

            // LevelTimeOrig keeps the starting length of 30 seconds. LevelTime gets its own copy
            // because TimeSpan is a value type, so counting LevelTime down leaves LevelTimeOrig at
            // 30 seconds.
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;

            //Set up the parallax background
            mParallax.Initialize();
            // The branches split on RoundNumber: below 4 uses the hills set, 4 to 6 the lake set,
            // and 7 or more the forest set. For example, RoundNumber 5 fails the first test (5 < 4
            // is false) and passes the second (5 >= 4 and 5 < 7). Each branch checks
            // Global.CurrentRound for null, so with no current round no layer is added,
            // mParallaxGrass.Initalize is never called, and no branch dereferences null.
            if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber < 4)
            {
                // Hills layers are added with a rising last argument: .05, .2, .4, .6 and then .8.
                // Each is 1280 wide and starts at Vector2.Zero.
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, .6f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, .8f);
                // The foreground grass is not added to mParallax. It goes to mParallaxGrass as an
                // already loaded Texture2D, with factor 1f and a reference to mParallax, while
                // AddLayer above takes only an asset path.
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 4 && Global.CurrentRound.RoundNumber < 7)
            {
                // The lake set has seven layers, the most of the three branches. Its last
                // arguments rise from .05 through .2, .3, .4, .7 and .8 to .9, with the Lake layer
                // at .3 fitted between the two hills and the mid trees.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, .3f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, .7f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, .8f);
                // This is the only layer in any branch with a width of 1800 instead of 1280. It
                // also has the highest factor passed to mParallax, .9, just under the grass at 1f.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, .9f);
                // Same grass pattern as the hills branch, using the lake foreground texture.
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 7)
            {
                // The forest set has four layers, with factors .05, .2, .5 and .8, alternating
                // hills and tree bands.
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, .5f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, .8f);
                // Same grass pattern as the other two branches, using the forest foreground
                // texture.
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }

            // IntroMessage is loaded whatever the round number, so it is set even when
            // Global.CurrentRound is null and no backdrop was built.
            IntroMessage = cGameEngine.Content.Load<Texture2D>("BonusRounds/BonusRound_Coins");
            // A fixed MapPosition for this round, independent of which backdrop branch ran.
            MapPosition = new Vector2(99, 215);
            // The zero vector is passed before the player speed is changed. The player speed on
            // the next line is derived from Global.Speed.X, not from the value given here.
            SetRoundSpeed(Vector2.Zero);
            // Worked example: if Global.Speed.X is 8, the player's Speed becomes 8 × 1.25 = 10.
            // Deinitialize resets Speed to Global.Speed.X itself, not to a saved copy. If
            // Global.Speed.X changes during the round, the restored value follows the new number.
            Global.ActivePlayer.Speed = Global.Speed.X * 1.25f;

            //Set up all of the Obstacles and their positions
            ObstacleManager.AddPlatformMedium(200, 0);
            // Platform columns stack three medium platforms 170 apart at y 0, -170 and -340. This
            // first one sits at x 200. Every later platform column repeats the same three y values
            // at x = 200 + 400k, for k from 0 to 10.
            ObstacleManager.AddPlatformMedium(200, -170);
            ObstacleManager.AddPlatformMedium(200, -340);
            // Each platform column also gets six coin rows 50 apart: 475, 425, 375, then 275, 225,
            // 175. The value 325 is skipped, leaving a double gap of 100 between the upper and
            // lower three. Every platform column uses these same six y values.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 200, 175);

            // Coin-only columns sit halfway between platform columns, at x = 400 + 400k. Each has
            // twelve rows from y 625 down to 75 in steps of 50, with no gap. This one at x 400 is
            // the first, k = 0.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 400, 75);

            // Second platform column, k = 1: x = 200 + 400 = 600. It has the same three platforms
            // and six coin rows as x 200.
            ObstacleManager.AddPlatformMedium(600, 0);
            ObstacleManager.AddPlatformMedium(600, -170);
            ObstacleManager.AddPlatformMedium(600, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 600, 175);

            // Second coin-only column, x 800. It has the same twelve rows from 625 to 75.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 800, 75);

            // Platform column k = 2 at x 1000.
            ObstacleManager.AddPlatformMedium(1000, 0);
            ObstacleManager.AddPlatformMedium(1000, -170);
            ObstacleManager.AddPlatformMedium(1000, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1000, 175);

            // Coin-only column at x 1200, the third of eleven.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1200, 75);

            // Platform column k = 3 at x 1400. Columns of each kind stay 400 apart, so each kind
            // alternates with the other every 200 units.
            ObstacleManager.AddPlatformMedium(1400, 0);
            ObstacleManager.AddPlatformMedium(1400, -170);
            ObstacleManager.AddPlatformMedium(1400, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1400, 175);

            // Coin-only column at x 1600.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1600, 75);

            // Platform column k = 4 at x 1800.
            ObstacleManager.AddPlatformMedium(1800, 0);
            ObstacleManager.AddPlatformMedium(1800, -170);
            ObstacleManager.AddPlatformMedium(1800, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 1800, 175);

            // Coin-only column at x 2000.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2000, 75);

            // Platform column k = 5 at x 2200, the middle one of the eleven platform columns.
            ObstacleManager.AddPlatformMedium(2200, 0);
            ObstacleManager.AddPlatformMedium(2200, -170);
            ObstacleManager.AddPlatformMedium(2200, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2200, 175);

            // Coin-only column at x 2400.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2400, 75);

            // Platform column k = 6 at x 2600.
            ObstacleManager.AddPlatformMedium(2600, 0);
            ObstacleManager.AddPlatformMedium(2600, -170);
            ObstacleManager.AddPlatformMedium(2600, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2600, 175);

            // Coin-only column at x 2800.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 2800, 75);

            // Platform column k = 7 at x 3000.
            ObstacleManager.AddPlatformMedium(3000, 0);
            ObstacleManager.AddPlatformMedium(3000, -170);
            ObstacleManager.AddPlatformMedium(3000, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3000, 175);

            // Coin-only column at x 3200.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3200, 75);

            // Platform column k = 8 at x 3400.
            ObstacleManager.AddPlatformMedium(3400, 0);
            ObstacleManager.AddPlatformMedium(3400, -170);
            ObstacleManager.AddPlatformMedium(3400, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3400, 175);

            // Coin-only column at x 3600.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3600, 75);

            // Platform column k = 9 at x 3800.
            ObstacleManager.AddPlatformMedium(3800, 0);
            ObstacleManager.AddPlatformMedium(3800, -170);
            ObstacleManager.AddPlatformMedium(3800, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 3800, 175);

            // Coin-only column at x 4000.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4000, 75);

            // Last platform column, k = 10: x = 200 + 400 × 10 = 4200. That brings the totals to
            // 11 × 3 = 33 platforms and 11 × 6 = 66 coin groups in platform columns.
            ObstacleManager.AddPlatformMedium(4200, 0);
            ObstacleManager.AddPlatformMedium(4200, -170);
            ObstacleManager.AddPlatformMedium(4200, -340);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4200, 175);

            // Last coin-only column, x = 400 + 400 × 10 = 4400, the rightmost point of the layout.
            // It adds the last of 11 × 12 = 132 coin-only groups, for 198 coin groups in all.
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 625);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 575);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 525);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 475);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 425);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 375);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 325);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 275);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 225);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 175);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 125);
            ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, 4400, 75);
        }

        /// <summary>
        /// Undoes the one change Initialize makes to shared player state. It must run after
        /// Initialize, or the player keeps the 1.25 times speed into whatever round follows.
        /// </summary>
        public override void Deinitialize()
        {
            // Sets Speed to Global.Speed.X directly instead of dividing by 1.25. This gives the
            // same value as the speed before the bonus only while Global.Speed.X is unchanged; for
            // example, 10 goes back to 8 when Global.Speed.X is still 8.
            Global.ActivePlayer.Speed = Global.Speed.X;
        }
        
    }
}
