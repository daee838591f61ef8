/*
 * Tests options and save slots through the storage the harness provides, driving the same menus a
 * player uses. They then read the written files directly or load them back. A save file holds, in
 * order, the game name and a date as strings, then RoundHigestCompleted, money and the weapon
 * state id as 32-bit integers. Slots are Game1.dat to Game5.dat, and Game1.dat is the autosave.
 * Round start writes it and Continue on the dead screen reads it. Tests that change Global.Options
 * put back mGame.OptionsAtStart so later tests see the starting options.
 */
using System;
using System.IO;
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    /// <summary>Options and save games through the storage replacement, as the forms use them.</summary>
    public partial class GameTests
    {
        [Fact]
        public void TheSplashLoadsOptionsAndAMissingFileGivesTheDefaults()
        {
            // OptionsAtStart holds the options as the game started: Normal difficulty, Space to
            // jump, music at 0.8 and a user GUID that parses.
            Assert.NotNull(Global.StorageDev);
            Assert.Equal(GameDifficulty.Normal, mGame.OptionsAtStart.Difficulty);
            Assert.Equal(Keys.Space, mGame.OptionsAtStart.KeyMap.Jump);
            Assert.Equal(0.8f, mGame.OptionsAtStart.MusicVolume);
            Assert.True(Guid.TryParse(mGame.UserGuidAtStart, out _));
        }

        [Fact]
        public void AnUnreadableOptionsFileGivesTheDefaultsAndANewUserGuid()
        {
            // Three bytes cannot be read as options. Difficulty is set to Hard first, so finding
            // Normal afterwards proves the defaults replaced it, along with a new user GUID and
            // the default Music and Speech volumes.
            File.WriteAllBytes(mGame.StorageFile("Options.dat"), new byte[] { 1, 2, 3 });
            Global.Options.Difficulty = GameDifficulty.Hard;
            string Guid = cForm_Menu.UserGuid;

            Global.OptionsLoad();

            Assert.Equal(GameDifficulty.Normal, Global.Options.Difficulty);
            Assert.NotEqual(Guid, cForm_Menu.UserGuid);
            Assert.Equal(0.8f, CategoryVolume("Music"));
            Assert.Equal(1f, CategoryVolume("Speech"));
        }

        [Fact]
        public void SaveChangesWritesOptionsThatTheNextLoadReadsBack()
        {
            mGame.GoTo("Menu");
            mGame.Click(900, 350);                     // Options
            Assert.IsType<cPopUp_Options>(mGame.TopForm);
            Global.Options.Difficulty = GameDifficulty.Hard;
            Global.Options.AimStyle = AIM_OPTION.RaiseLowerAim;
            Global.Options.MusicVolume = 0.3f;
            Global.Options.VSync = false;
            Global.Options.KeyMap.Jump = Keys.W;
            // Saved keeps the edited options. Global.Options is then reset to the starting ones
            // before loading, so the equality check can only pass if every edited field was
            // written and read back.
            Global.OPTIONS Saved = Global.Options;
            mGame.Click(1100, 580);                    // Save Changes
            Assert.IsType<cForm_Menu>(mGame.TopForm);

            Global.Options = mGame.OptionsAtStart;
            Global.OptionsLoad();

            Assert.Equal(Saved, Global.Options);
            // Puts the starting options back for the tests that follow.
            Global.Options = mGame.OptionsAtStart;
        }

        [Fact]
        public void SavingFromTheMapWritesTheChosenSlot()
        {
            mGame.GoTo("Map");
            Global.ActivePlayer.RoundHigestCompleted = 4;
            Global.ActivePlayer.Money = 321;
            Global.ActivePlayer.MP.LaserSight = true;
            mGame.Click(600, 630);                     // Save
            mGame.Click(500, 400);                     // third slot: Game3.dat
            mGame.Click(500, 640);                     // Save
            Assert.IsType<cForm_Map>(mGame.TopForm);

            // Reads the slot in the layout described at the top. The game name is Guest and the
            // weapon id matches the weapon now equipped.
            using (BinaryReader Reader = new BinaryReader(File.OpenRead(mGame.StorageFile("Game3.dat"))))
            {
                Assert.Equal("Guest", Reader.ReadString());
                Assert.True(DateTime.TryParse(Reader.ReadString(), out _));
                Assert.Equal(4, Reader.ReadInt32());
                Assert.Equal(321, Reader.ReadInt32());
                Assert.Equal(Global.ActivePlayer.mSMWeapons.CurrentState().StateId, Reader.ReadInt32());
            }
            Assert.Equal("Guest", Global.GameExist("Game3.dat").GameName);
        }

        [Fact]
        public void StartingARoundAutosavesToTheFirstSlot()
        {
            // Game1.dat is deleted first, so the file read below can only come from the autosave
            // made when the round started.
            File.Delete(mGame.StorageFile("Game1.dat"));
            mGame.GoTo("Map");
            Global.ActivePlayer.Money = 77;
            mGame.Click(120, 260);                     // the first round's sign
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Game", 300));

            using (BinaryReader Reader = new BinaryReader(File.OpenRead(mGame.StorageFile("Game1.dat"))))
            {
                Assert.Equal("Guest", Reader.ReadString());
                // Skips the date and RoundHigestCompleted to reach money, the fourth field.
                Reader.ReadString();
                Reader.ReadInt32();
                Assert.Equal(77, Reader.ReadInt32());
            }
        }

        [Fact]
        public void LoadingFromTheMenuRestoresThePlayerAndTheGunMartAndGoesToTheMap()
        {
            Global.ActivePlayer.RoundHigestCompleted = 6;
            Global.ActivePlayer.Money = 555;
            Global.ActivePlayer.MP.GunShotgunHeavy = true;
            // Saves directly and then changes all three values, so the Map can only show 6 and 555
            // if the load restored them. The heavy shotgun flag comes back as gun mart item 4
            // marked purchased.
            Global.PopUpSave.Save("Game2.dat");
            Global.ActivePlayer.RoundHigestCompleted = 0;
            Global.ActivePlayer.Money = 1;
            Global.ActivePlayer.MP.GunShotgunHeavy = false;

            mGame.GoTo("Menu");
            mGame.Click(900, 250);                     // Load Game
            mGame.Click(500, 320);                     // second slot: Game2.dat
            mGame.Click(500, 640);                     // Load
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Map", 60));

            Assert.Equal(6, Global.ActivePlayer.RoundHigestCompleted);
            Assert.Equal(555, Global.ActivePlayer.Money);
            cForm_GunMart GunMart = (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart");
            Assert.True(GunMart.mItems[4].Purchased);
        }

        [Fact]
        public void LoadingAnEmptySlotKeepsThePopupOpen()
        {
            // Deleting Game5.dat makes the slot empty. Loading it does nothing, the popup stays
            // open and the slot reads "< Empty >". Cancel closes the popup so later tests do not
            // start under it.
            File.Delete(mGame.StorageFile("Game5.dat"));
            mGame.GoTo("Menu");
            mGame.Click(900, 250);                     // Load Game
            mGame.Click(500, 560);                     // fifth slot: Game5.dat, empty
            mGame.Click(500, 640);                     // Load

            Assert.IsType<cPopUp_Load>(mGame.TopForm);
            Assert.Equal("< Empty >", Global.GameExist("Game5.dat").GameName);
            mGame.Click(700, 640);                     // Cancel
        }

        [Fact]
        public void ContinueOnTheDeadScreenLoadsTheAutosaveAndGoesToTheMap()
        {
            // 999 is saved to the autosave and money then set to 0, so getting 999 back shows
            // Continue loaded Game1.dat.
            Global.ActivePlayer.Money = 999;
            Global.PopUpSave.Save("Game1.dat");
            Global.ActivePlayer.Money = 0;

            mGame.GoTo("Dead");
            mGame.RunUntil(() => false, 190);          // the buttons show after 180 frames
            mGame.Click(300, 390);                     // Continue
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Map", 60));

            Assert.Equal(999, Global.ActivePlayer.Money);
        }
    }
}
