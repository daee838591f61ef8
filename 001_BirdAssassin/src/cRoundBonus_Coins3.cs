/*
 * Sets up a thirty-second coin bonus round. It picks a hills, lake or forest parallax backdrop
 * from the current round number, loads the intro image, makes the player a quarter faster than
 * Global.Speed.X, and fills a grid of coin groups through the obstacle manager. Deinitialize pairs
 * with Initialize and undoes the speed boost.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cRoundBonus_Coins3 : cRoundBonus
    {
        public override void Initialize()
        {
            base.Initialize();

            // TimeSpan is a value type, so LevelTime gets its own copy, and later changes to
            // LevelTime leave LevelTimeOrig at thirty seconds.
            LevelTimeOrig = new TimeSpan(0,0,30);
            LevelTime = LevelTimeOrig;
            mParallax.Initialize();
            // Rounds 1 to 3 use hills, 4 to 6 lake and 7 and up forest, so round 5 gets the lake
            // set. If Global.CurrentRound is null, no branch runs and no layers or foreground
            // grass are set up.
            if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber < 4)
            {
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, .6f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, .8f);
                mParallaxGrass.Initalize(GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 4 && Global.CurrentRound.RoundNumber < 7)
            {
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, .3f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, .7f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, .8f);
                // This lake tree layer is the only one given a width of 1800 instead of 1280.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, .9f);
                mParallaxGrass.Initalize(GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 7)
            {
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, .5f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, .8f);
                mParallaxGrass.Initalize(GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }

            IntroMessage = GameEngine.cGameEngine.Content.Load<Texture2D>("BonusRounds/BonusRound_Coins");
            MapPosition = new Vector2(99, 215);
            SetRoundSpeed(Vector2.Zero);
            // The player runs at 1.25 times the base horizontal speed, so a Global.Speed.X of 8
            // gives 10.
            Global.ActivePlayer.Speed = Global.Speed.X * 1.25f;

            // Each entry is an x position for one column of coins. Most steps are 150 apart, but
            // the step from 2500 to 2600 is 100.
            float[] coinColumns = new float[]
            {
                400f, Coin_Ground, 700f, 850f, 1000f, 1150f, 1300f, 1450f, 1600f, 1750f, 1900f, 2050f, 2200f,
                2350f, 2500f, 2600f, 2750f, 2900f, 3050f, 3200f, 3350f, 3500f, 3650f, 3800f, 3950f, 4100f
            };

            foreach (float coinX in coinColumns)
            {
                // This gives 12 rows, from 625 down to 75. With 26 columns, that makes 312 AddCoin
                // calls, each placing a three-coin horizontal group.
                for (float coinY = 625f; coinY >= 75f; coinY -= 50f)
                {
                    ObstacleManager.AddCoin(cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal, coinX, coinY);
                }
            }
        }

        public override void Deinitialize()
        {
            // This sets the speed back to the unscaled base value, removing the 1.25 factor
            // applied in Initialize.
            Global.ActivePlayer.Speed = Global.Speed.X;
        }
    }
}
