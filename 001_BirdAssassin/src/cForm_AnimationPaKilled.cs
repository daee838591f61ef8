/*
 * Plays a scripted cutscene on the shared player, bird manager and blood animation, then moves to
 * the "Map" form. Activate clears the player, the birds, the music and the ghost, and rewinds the
 * frame counter. Each Update calls AnimateStuff, which fires events at fixed frame numbers:
 * chickens and an ostrich appear, the ostrich charges, and the player walks, changes weapon and
 * fires. Update then updates birds, player and blood. Draw uses the same counter to choose Pa's
 * sprites and to raise and fade in the ghost. Pressing A, or reaching frame 1301, fades to "Map",
 * and Deactivate undoes the script's changes to the shared player.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Bird_Assassin
{
    class cForm_AnimationPaKilled : cForm
    {
        /// <summary>
        /// Counts Update calls since Activate set it to 0. AnimateStuff increments it before
        /// testing, so the first scripted step sees 1, and Draw reads the same count to pick
        /// sprites.
        /// </summary>
        int mFrame = 0;
        Texture2D mPaAlive;
        Texture2D mPaDead;
        Texture2D mPaRifle;
        Texture2D mPaGhost;
        /// <summary>
        /// Set at frame 240 and read at frame 530. mFrame rises one step at a time from zero, so
        /// within one activation the assignment always comes first.
        /// </summary>
        cBird_Ostrich mOstrich;

        protected cParallax mParallax = new cParallax();
        protected cParallaxLayer mParallaxGrass = new cParallaxLayer();

        /// <summary>
        /// Reset in Activate but advanced in Draw, so the ghost rises and fades per drawn frame
        /// rather than per Update.
        /// </summary>
        Vector2 mPaGhostPos = Vector2.Zero;
        Color mPaGhostColor = new Color(0, 0, 0, 0);

        public cForm_AnimationPaKilled(string Background, string Name)
            : base(Background, Name)
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            mPaAlive = cGameEngine.Content.Load<Texture2D>("GameScreen/Grandpa_Alive");
            mPaDead = cGameEngine.Content.Load<Texture2D>("GameScreen/Grandpa_Dead");
            mPaRifle = cGameEngine.Content.Load<Texture2D>("GameScreen/Grandpa_Rifle");
            
            mParallax.Initialize();
            // Layers are added back to front with rising scroll factors, from 0.0 for the sky to
            // 0.8 for the nearest trees. The 1.0 grass layer is held separately so Draw can paint
            // it after the characters.
            mParallax.AddLayer("GameScreen/Sky_Blue", 1280, Vector2.Zero, 0.0f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill01", 1280, Vector2.Zero, 0.05f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill02", 1280, Vector2.Zero, 0.2f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_MidTrees", 1280, Vector2.Zero, 0.4f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Hill03", 1280, Vector2.Zero, 0.6f);
            mParallax.AddLayer("GameScreen/RoundHills/Background_Hills_Trees", 1280, Vector2.Zero, 0.8f);
            mParallaxGrass.Initalize(cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground"), 1280, Vector2.Zero, 1.0f, mParallax);

            SetButtonNavigateSound("fx_Menu_UpDown");

            mPaGhost = cGameEngine.Content.Load<Texture2D>("GameScreen/Grandpa_Ghost");
        }

        /// <summary>
        /// Makes the controller that pressed the menu button the player's controller and resets the
        /// Map form's state before fading to it.
        /// </summary>
        private void Button_NewGame()
        {
            // Reset Data
            Global.ActivePlayer.ActiveController = cGameEngine.InputManager.MenuPlayerIndexThatPressedButton;
            
            cForm_Map FormMap = (cForm_Map)cGameEngine.FormManager.FindFormByName("Map");
            FormMap.Reset();

            // Go to round.
            cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
        }

        private void Button_LoadGame()
        {
            PopUpAdd(Global.PopUpLoad);
        }

        private void Button_OtherGames()
        {
        }

        private void Button_Exit()
        {
        }

        public override void Activate()
        {
            base.Activate();
            // The player and the bird manager are globals shared with gameplay, so they are
            // cleared here before the script starts spawning and moving them.
            Global.ActivePlayer.Reset();
            Global.ActivePlayer.Animating = true;

            cGameEngine.AudioManager.Play("Music_Menu");

            // Delete all birds and level
            Global.BirdManager.DeallocateAll();
            Global.ActivePlayer.HudShow = false;


            // Rewinding the counter and the ghost replays the cutscene from the start on every
            // activation. The ghost starts fully transparent at the spot where Pa is drawn.
            mFrame = 0;
            mPaGhostColor = Color.Transparent;
            mPaGhostPos = new Vector2(564, 463);

            // Mouse Cursor
            cMouse.CursorTextureHotSpot = new Vector2(0.0f, 0.0f);
            cMouse.CursorTexture = null;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            Global.ActivePlayer.Animating = false;
            // Clears what the script left on the shared player: automation is stopped and the
            // weapon state is set to None, so the next form does not inherit the cutscene's
            // walking or rifle.
            Global.ActivePlayer.AutomationStop();
            cGameEngine.AudioManager.Stop("Music_Menu", AudioStopOptions.AsAuthored);
            Global.BloodAnimation.StopAll();
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.None);
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);

            // The script runs first, so birds spawned or state changes made on this tick are
            // updated in the same call.
            AnimateStuff();

            // Update Birds
            Global.BirdManager.Update(Global.CurrentRound);
            Global.ActivePlayer.Update();
            Global.BloodAnimation.Update(Vector2.Zero);

            // Skip animation and jump to round?
            if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] == true)
            {
                cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
        }


        public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Draw order is background, bullets, Pa, blood over him, the rifle, the ghost, birds
            // and player, with the grass layer last so it overlaps everything.
            mParallax.Draw();
            Global.BulletManager.Draw();

            // Pa switches to the dead sprite at 550, 20 frames after the ostrich starts charging
            // at 530.
            if (mFrame < 550)
                cGameEngine.SpriteBatch.Draw(mPaAlive, new Vector2(564, 463), Color.White);
            else if(mFrame >= 550)
                cGameEngine.SpriteBatch.Draw(mPaDead, new Vector2(564, 463), Color.White);

            // Blood
            Global.BloodAnimation.Draw();
            
            // The rifle prop disappears at frame 900, the same frame the player is given
            // RifleLight.
            if (mFrame < 900)
                cGameEngine.SpriteBatch.Draw(mPaRifle, new Vector2(564, 463), Color.White);

            // Alpha steps 0, 2, 4 … up to 252 and then stops, because 252 is not below 252. That
            // takes 126 drawn frames and keeps the byte from passing 255. Y rises one pixel per
            // draw from 463.
            if (mFrame > 530)
            {
                cGameEngine.SpriteBatch.Draw(mPaGhost, mPaGhostPos, mPaGhostColor);
                mPaGhostPos.Y -= 1;

                if (mPaGhostColor.A < 252)
                    mPaGhostColor.A += 2;
            }

            Global.BirdManager.Draw();

            Global.ActivePlayer.Draw();

            mParallaxGrass.Draw();
        }

        private void AnimateStuff()
        {
            mFrame++;

            if (mFrame == 1)
            {
                Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.None);
            }

            // Five chickens are spawned across the script, at frames 120, 125, 240, 300 and 420.
            if (mFrame == 120)
            {
                Global.BirdManager.AllocateChicken();
            }

            if (mFrame == 125)
            {
                Global.BirdManager.AllocateChicken();
            }

            if (mFrame == 240)
            {
                Global.ActivePlayer.AutomationWalkRight();
                // At 240 the player walks right while the ostrich enters walking left, so the two
                // close in. The player stops at 420.
                mOstrich = Global.BirdManager.AllocateOstrichForMenu(BIRD_STATES.WalkingLeftKillPa);

                Global.BirdManager.AllocateChicken();
            }


            if (mFrame == 300)
            {
                Global.BirdManager.AllocateChicken();
            }

            if (mFrame == 420)
            {
                Global.ActivePlayer.AutomationStop();
                Global.BirdManager.AllocateChicken();
            }

            // Ostrich changes state..
            if (mFrame == 530)
            {
                mOstrich.SM.SetStateById((int)BIRD_STATES.ChargingLeftToAttackPa);
            }
            
            // Grandpa drops gun
            if (mFrame == 620)
            {
                // The player holds this weapon state for frames 620 to 739, then switches to None
                // and walks.
                Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.Why);
            }

            // Grandpa starts walking.
            if (mFrame == 740)
            {
                Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.None);
                Global.ActivePlayer.AutomationWalkRight();
            }

            // Grandpa picks up gun.
            if (mFrame == 900)
            {
                Global.ActivePlayer.AutomationStop();
                Global.ActivePlayer.AutomationSetWeapon(cState_Weapon.WEAPON_TYPES.RifleLight);
            }

            // Walk and shoot.
            if (mFrame == 990)
            {
                Global.ActivePlayer.AutomationWalkRight();
            }

            // Point his head.
            if (mFrame >= 990 && mFrame <= 1010)
            {
                Global.ActivePlayer.AutomationPointDownSome();
            }

            // Ten shots are fired, one every 20 frames from 1020 through 1200.
            if (mFrame == 1020)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1040)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1060)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1080)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1100)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1120)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1140)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1160)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1180)
            {
                Global.ActivePlayer.AutomationShoot();
            }
            if (mFrame == 1200)
            {
                Global.ActivePlayer.AutomationShoot();
            }

            // Go to the map.
            if (mFrame == 1301)
            {
                cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
        }
    }
}
