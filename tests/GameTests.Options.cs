/*
 * Tests the pause popup and the options popup by driving the one shared game as a player would:
 * clicks at screen points and key presses go through the fixture, and each step runs real frames.
 * Where the visible result is not enough, private fields are read by reflection: the audio
 * engine's category volumes, the cues the audio manager tracks and the options popup's panel
 * manager. The tests run in name order on the same game, so a test that changes a setting puts it
 * back at the end or leaves through Cancel, and each test starts from the Menu through
 * OpenOptionsFromTheMenu or a round start.
 */
using System;
using System.Collections;
using System.Reflection;
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    /// <summary>Pause, and the options popup with its four panels.</summary>
    public partial class GameTests
    {
        /// <summary>
        /// Reads the volume the category actually holds, not the option value. It takes the audio
        /// manager's private engine, then the first element of that category's private _volume
        /// array. This shows whether a changed option reached the sound.
        /// </summary>
        private static float CategoryVolume(string Category)
        {
            AudioEngine Engine = (AudioEngine)typeof(cAudioManager).GetField("mAudioEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cGameEngine.AudioManager);
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Engine.GetCategory(Category)))[0];
        }

        /// <summary>
        /// The element type of mActiveCues is not reachable from here, so its AudioCue field is
        /// read by reflection. The result is false when no cue is tracked, so a test needs a
        /// playing cue for a false result to mean anything.
        /// </summary>
        private static bool AnyCuePaused()
        {
            foreach (object Tracked in (IList)typeof(cAudioManager).GetField("mActiveCues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cGameEngine.AudioManager))
            {
                Cue AudioCue = (Cue)Tracked.GetType().GetField("AudioCue").GetValue(Tracked);
                if (AudioCue.IsPaused)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Ending on the Gameplay tab makes every test start on the same panel, whichever panel a
        /// previous test left showing.
        /// </summary>
        private void OpenOptionsFromTheMenu()
        {
            mGame.GoTo("Menu");
            mGame.Click(900, 350);                     // Options
            mGame.Click(150, 270);                     // Gameplay
        }

        [Fact]
        public void EscapePausesPlayAndTheSoundThenContinueResumes()
        {
            StartRoundWithControl(1);
            // A cue must be playing, or AnyCuePaused would be false with or without the pause.
            cGameEngine.AudioManager.Play("Music_Texas");
            mGame.PressKey(Keys.Escape);
            Assert.True(cGameEngine.IsPaused);
            Assert.IsType<cPopUp_Pause>(mGame.TopForm);
            Assert.True(AnyCuePaused());

            mGame.Click(600, 360);                     // Continue
            Assert.False(cGameEngine.IsPaused);
            Assert.IsType<cForm_GameScreen>(mGame.TopForm);
            Assert.False(AnyCuePaused());
        }

        [Fact]
        public void ThePauseOpensTheOptionsAndLeavesForTheMenu()
        {
            StartRoundWithControl(1);
            mGame.PressKey(Keys.Escape);
            mGame.Click(600, 400);                     // Options
            Assert.IsType<cPopUp_Options>(mGame.TopForm);
            mGame.Click(1100, 650);                    // Cancel
            Assert.IsType<cPopUp_Pause>(mGame.TopForm);

            mGame.Click(600, 440);                     // Main Menu
            // Leaving for the menu goes through a form transition, so frames are run until the
            // Menu form is current.
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Menu", 60));
            Assert.False(cGameEngine.IsPaused);
        }

        [Fact]
        public void TheOptionsPagesThroughTheGameplayGraphicsAudioAndKeyMapPanels()
        {
            OpenOptionsFromTheMenu();
            mGame.Click(150, 350);                     // Graphics
            Assert.IsType<cPanel_Options_Graphics>(OptionsPanels.Panel);
            mGame.Click(150, 430);                     // Audio
            Assert.IsType<cPanel_Options_Audio>(OptionsPanels.Panel);
            mGame.Click(150, 270);                     // Gameplay
            Assert.IsType<cPanel_Options_GamePlay>(OptionsPanels.Panel);
            mGame.Click(450, 450);                     // the keyboard icon
            Assert.IsType<cPanel_Options_KeyMap>(OptionsPanels.Panel);
            mGame.Click(1100, 680);                    // Done
            Assert.IsType<cPanel_Options_GamePlay>(OptionsPanels.Panel);
            mGame.Click(1100, 650);                    // Cancel
        }

        /// <summary>
        /// The panel manager's Panel is the panel the options popup shows now.
        /// </summary>
        private static cPanelManager OptionsPanels
        {
            get { return (cPanelManager)typeof(cPopUp_Options).GetField("mPanelManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Global.PopUpOptions); }
        }

        [Fact]
        public void TheDifficultyStepsFromEasyToHardAndTheNextBirdUsesIt()
        {
            OpenOptionsFromTheMenu();
            // Three clicks reach Easy from any of the three values only if stepping stops at the
            // end instead of wrapping. From Normal, for example, the second click already gives
            // Easy and the third must leave it there.
            for (int i = 0; i < 3; i++)
                mGame.Click(650, 200);                 // previous
            Assert.Equal(GameDifficulty.Easy, Global.Options.Difficulty);
            for (int i = 0; i < 3; i++)
                mGame.Click(900, 200);                 // next
            Assert.Equal(GameDifficulty.Hard, Global.Options.Difficulty);
            mGame.Click(1100, 580);                    // Save Changes

            // The bird is allocated after Save Changes, so its hit points come from the table of
            // the saved difficulty. (int)GameDifficulty.Hard is 2, by the enum's order.
            cBird Chicken = Global.BirdManager.AllocateChicken();
            mGame.Game.RunOneFrame();
            Assert.Equal(Global.Birds[(int)GameDifficulty.Hard].BirdChicken.Hitpoints, Chicken.Hitpoints);
            // The game is shared with later tests, so the birds are released and the difficulty
            // goes back to Normal.
            Global.BirdManager.DeallocateAll();
            Global.Options.Difficulty = GameDifficulty.Normal;
        }

        [Fact]
        public void EachVolumeStepsByATenthWithinZeroAndOneAndGoesToItsCategory()
        {
            OpenOptionsFromTheMenu();
            mGame.Click(150, 430);                     // Audio
            // Setting the value to 1 directly makes the next click a test of the upper bound.
            Global.Options.EffectsVolume = 1f;
            mGame.Click(970, 280);                     // Sfx up, already at the top
            Assert.Equal(1f, Global.Options.EffectsVolume);
            // From 1.0 in tenths, ten clicks reach 0 and the last two check that it stays there.
            // Effects are expected in the Default category.
            for (int i = 0; i < 12; i++)
                mGame.Click(690, 280);                 // Sfx down past the bottom
            Assert.Equal(0f, Global.Options.EffectsVolume);
            Assert.Equal(0f, CategoryVolume("Default"));

            Global.Options.VoiceVolume = 0.5f;
            mGame.Click(690, 360);                     // Voice down
            // 0.5f minus a tenth is not exactly 0.4f in float arithmetic, so the value is compared
            // to three decimal places.
            Assert.Equal(0.4f, Global.Options.VoiceVolume, 3);
            Assert.Equal(0.4f, CategoryVolume("Speech"), 3);
            Global.Options.MusicVolume = 0.5f;
            mGame.Click(970, 450);                     // Music up
            Assert.Equal(0.6f, CategoryVolume("Music"), 3);
            mGame.Click(1100, 650);                    // Cancel
        }

        [Fact]
        public void TheGraphicsPanelSetsStretchOrLetterboxAndVSyncAtOnce()
        {
            OpenOptionsFromTheMenu();
            mGame.Click(150, 350);                     // Graphics
            Game1 Game = mGame.Game;
            mGame.Click(840, 330);                     // next: letterbox
            Assert.Equal(GRAPHICS_STYLE.LetterBoxed, Global.Options.GraphicsStyle);
            // Letterboxing is expected to keep the full display height, and stretching the full
            // display width.
            Assert.Equal(Game.GraphicsDevice.DisplayMode.Height, Game.Rect.Height);
            mGame.Click(450, 330);                     // previous: stretch
            Assert.Equal(GRAPHICS_STYLE.StretchToFit, Global.Options.GraphicsStyle);
            Assert.Equal(Game.GraphicsDevice.DisplayMode.Width, Game.Rect.Width);

            bool VSync = Global.Options.VSync;
            mGame.Click(600, 220);                     // the VSync box
            Assert.Equal(!VSync, Global.Options.VSync);
            // The VSync change reaches the graphics device manager before Save or Cancel is
            // clicked.
            Assert.Equal(!VSync, cGameEngine.Graphics.SynchronizeWithVerticalRetrace);
            mGame.Click(1100, 650);                    // Cancel
        }

        [Fact]
        public void ARemappedKeyIsUsedInPlay()
        {
            OpenOptionsFromTheMenu();
            mGame.Click(450, 450);                     // the keyboard icon
            mGame.Click(1000, 340);                    // change Jump
            // PressKey holds W down for one frame and then releases it for one, which is the key
            // the Jump slot is waiting for.
            mGame.PressKey(Keys.W);
            Assert.Equal(Keys.W, Global.Options.KeyMap.Jump);
            mGame.Click(1100, 680);                    // Done
            mGame.Click(1100, 580);                    // Save Changes

            StartRoundWithControl(1);
            float Ground = Global.ActivePlayer.PositionCenterY;
            mGame.PressKey(Keys.W);
            // The condition is never true, so exactly five frames run.
            mGame.RunUntil(() => false, 5);
            // Screen y grows downward, so a smaller centre y means the player has left the ground.
            Assert.True(Global.ActivePlayer.PositionCenterY < Ground);
            // Set back so that later tests on the shared game find Jump on Space.
            Global.Options.KeyMap.Jump = Keys.Space;
        }

        [Fact]
        public void AKeyAlreadyInUseOrEscapeLeavesTheKeyAsItWas()
        {
            OpenOptionsFromTheMenu();
            mGame.Click(450, 450);                     // the keyboard icon
            Keys Jump = Global.Options.KeyMap.Jump;
            mGame.Click(1000, 340);                    // change Jump
            // MoveLeft's key is already bound, so giving it to Jump must be refused.
            mGame.PressKey(Global.Options.KeyMap.MoveLeft);
            Assert.Equal(Jump, Global.Options.KeyMap.Jump);
            mGame.Click(1000, 340);
            // Escape while the slot waits for a key must give up the change rather than bind
            // Escape.
            mGame.PressKey(Keys.Escape);
            Assert.Equal(Jump, Global.Options.KeyMap.Jump);
            mGame.Click(1100, 680);                    // Done
            mGame.Click(1100, 650);                    // Cancel
        }

        [Fact]
        public void CancelRestoresTheOptionsAsTheyWereWhenThePopupOpened()
        {
            // A known starting value makes the next click give Hard, and gives Cancel a known
            // value to restore.
            Global.Options.Difficulty = GameDifficulty.Normal;
            OpenOptionsFromTheMenu();
            mGame.Click(900, 200);                     // next: Hard
            mGame.Click(1100, 650);                    // Cancel

            Assert.Equal(GameDifficulty.Normal, Global.Options.Difficulty);
            // Cancel closes the popup and returns input to the Menu form.
            Assert.IsType<cForm_Menu>(mGame.TopForm);
        }
    }
}
