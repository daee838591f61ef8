/*
 * Runs the can-shooting bonus round. The round lasts 30 seconds. The scenery is chosen by the
 * current round number, and the gallery image is drawn under the foreground grass. The player is
 * pinned to a fixed spot, holds the light rifle, and cannot change guns. Six cans are set out at
 * fixed coordinates. Initialize saves the player's weapon and Deinitialize restores it, so the two
 * must be paired in that order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace Bird_Assassin
{
    class cRoundBonus_CanShooting : cRoundBonus
    {
        private Texture2D mShootingGallery;
        /// <summary>
        /// Stays -1 until Initialize records the weapon state id that Deinitialize gives back.
        /// </summary>
        private int mPreviousWeapon = -1;
        /// <summary>
        /// The centre that Update forces the player to on every update.
        /// </summary>
        private Vector2 PlayerPos = new Vector2(156, 607);

        public cRoundBonus_CanShooting()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            //Set up backgrounds and foreground
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            LevelTime = LevelTimeOrig;
            mParallax.Initialize();
            // Scenery follows Global.CurrentRound.RoundNumber. Below 4 gives hills, 4 to 6 gives
            // the lake, and 7 or more gives the forest; round 5, for example, gets the lake. If
            // CurrentRound is null, no layers are added and the grass is not initialized.
            if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber < 4)
            {
                // Layer factors rise from 0.05 for the farthest hill to 0.8 for the nearest trees.
                // The grass foreground uses 1 and is tied to this parallax.
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, 0.05f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, .6f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, .8f);

                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 4 && Global.CurrentRound.RoundNumber < 7)
            {
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, 0.05f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, .3f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, .7f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, .8f);
                // This one lake layer is 1800 wide; every other layer is 1280.
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, .9f);

                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 7)
            {
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, 0.05f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, .5f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, .8f);

                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero, 1, mParallax);
            }

            mShootingGallery = cGameEngine.Content.Load<Texture2D>("GameScreen/Environment_BonusRound_CanShooting");
            MapPosition = new Vector2(99, 215);

            // A zero round speed keeps the scene still for the whole bonus round.
            SetRoundSpeed(Vector2.Zero);

            //Configure player.
            mPreviousWeapon = Global.ActivePlayer.mSMWeapons.CurrentState().StateId;
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleLight);
            IntroMessage = cGameEngine.Content.Load<Texture2D>("BonusRounds/BonusRound_Cans");

            //Configure the Cans.
            cBird_Can Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 349;
            Can.Position.Y = 591;

            Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 615;
            Can.Position.Y = 544;

            Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 736;
            Can.Position.Y = 418;

            Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 774;
            Can.Position.Y = 88;

            Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 912;
            Can.Position.Y = 114;

            Can = Global.BirdManager.AllocateCan();
            Can.Position.X = 1109;
            Can.Position.Y = 229;
            // Only this last can is given a non-zero angle.
            Can.Angle = -0.5f;

            // Gun changing stays off until Deinitialize turns it back on.
            Global.ActivePlayer.GunChangeEnabled = false;

        }

        public override void Deinitialize()
        {
            Global.ActivePlayer.GunChangeEnabled = true;
            Global.ActivePlayer.mSMWeapons.SetStateById(mPreviousWeapon);
        }

        public override void Update()
        {
            // Writing the position on every update overrides any other movement of the player
            // during the round.
            Global.ActivePlayer.PositionCenter = PlayerPos;
        }

        public override void DrawGrass()
        {
            // The gallery is drawn first, so the base grass drawing lands on top of it.
            cGameEngine.SpriteBatch.Draw(mShootingGallery, Vector2.Zero, Color.White);
            base.DrawGrass();
        }
    }
}
