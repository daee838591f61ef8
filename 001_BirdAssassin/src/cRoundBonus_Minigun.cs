/*
 * Runs a 30-second bonus round that keeps the screen still and spawns birds on every update.
 * Initialize picks a hills, lake or forest parallax scene from the current round number. It then
 * stores the player's weapon state, switches to the shotgun and locks gun changes; Deinitialize
 * unlocks them and restores the stored weapon, so it must follow Initialize. Update chooses the
 * bird type from the same round ranges as the scenery and paces spawns with mFrame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
   using GameEngine;

    /// <summary>
    /// The benefit round for the shotiguns, cant be easier than this
    /// </summary>
    class cRoundBonus_Minigun : cRoundBonus
    {
        /// <summary>
        /// Stays -1 until Initialize records the weapon state id.
        /// </summary>
        int mPreviousWeapon = -1;

        public override void Initialize()
        {
            base.Initialize();

            //Setup time
            LevelTimeOrig = new TimeSpan(0, 0, 30);
            // The timer starts full, at the 30-second original.
            LevelTime = LevelTimeOrig;

            mParallax.Initialize();

            //Setup the parallax background
            if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber < 4)
            {
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, .6f);
                mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, .8f);
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 4 && Global.CurrentRound.RoundNumber < 7)
            {
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Hill02", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Lake", 1280, Vector2.Zero, .3f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_MidTrees", 1280, Vector2.Zero, .4f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_GrassMidground", 1280, Vector2.Zero, .7f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Rocks", 1280, Vector2.Zero, .8f);
                mParallax.AddLayer("GameScreen/RoundLake/Background_Lake_Trees", 1800, Vector2.Zero, .9f);
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundLake/Background_Lake_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }
            else if (Global.CurrentRound != null && Global.CurrentRound.RoundNumber >= 7)
            {
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill01", 1280, Vector2.Zero, .05f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_01", 1280, Vector2.Zero, .2f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Hill02", 1280, Vector2.Zero, .5f);
                mParallax.AddLayer("GameScreen/RoundForest/Background_Forest_Trees_02", 1280, Vector2.Zero, .8f);
                mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundForest/Background_Forest_GrassForeground"), 1280, Vector2.Zero, 1f, mParallax);
            }

            //Setup bonus round intro message
            IntroMessage = cGameEngine.Content.Load<Texture2D>("BonusRounds/BonusRound_Birds");
            MapPosition = new Vector2(99, 215);

            //Setup the Round movement speed
            SetRoundSpeed(Vector2.Zero);

            // Recorded before the switch so Deinitialize can put it back.
            mPreviousWeapon = Global.ActivePlayer.mSMWeapons.CurrentState().StateId;
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.Shotgun);
            Global.ActivePlayer.GunChangeEnabled = false;
        }



        public override void Deinitialize()
        {
            // Gun changes are enabled again before the stored weapon is restored.
            Global.ActivePlayer.GunChangeEnabled = true;
            Global.ActivePlayer.mSMWeapons.SetStateById(mPreviousWeapon);
        }

        public override void Update()
        {



            // Below round 4 one pigeon is added per update; from 4 to 6 a duck, and from 7 a
            // goose, on every fourth frame. Over frames 0 to 59 that makes 60 pigeons, or 15 ducks
            // or geese (frames 0, 4 ... 56).
            if (Global.CurrentRound.RoundNumber < 4)
            {
                Global.BirdManager.AllocatePidgeon();
            }
            else if (Global.CurrentRound.RoundNumber < 7)
            {
                if (mFrame % 4 == 0)
                {
                    Global.BirdManager.AllocateDuck();
                   
                }
            }
            else
            {
                if (mFrame % 4 == 0)
                {
                    Global.BirdManager.AllocateGoose();
                   
                }
                
            }

             //spawn chickens
             if (mFrame % 15 == 0)
             {
                 Global.BirdManager.AllocateChickenBonusRound();
             }
                
            
        }
    }
}
