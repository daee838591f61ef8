/*
 * Drives one shared running game through its forms by clicking screen coordinates, then checks the
 * static Global state (player money, owned items, current round, weapon) and the form that ends up
 * on top. Most tests set the Global fields they depend on before acting, because the game and
 * Global carry over from test to test. mGame.GoTo jumps to a form, Click sends a press at a point,
 * and RunUntil steps frames until a condition holds or its frame limit runs out, returning whether
 * the condition held. The gun mart helpers find the form by name and read its private money state
 * machine by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using Bird_Assassin;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;
using Xunit;

namespace Tests
{
    /// <summary>Play, part 1: new game, map, rounds, statistics, gun mart, death, exit.</summary>
    public partial class GameTests
    {
        /// <summary>
        /// Looks the form up by name on every use, so each test gets the live instance. The cast
        /// fails if that name holds another form type.
        /// </summary>
        private static cForm_GunMart GunMart
        {
            get { return (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart"); }
        }

        private static int GunMartMoneyState()
        {
            // Reads the private field mSMMoney through reflection. If the field is renamed,
            // GetField returns null and GetValue throws, so this helper must follow the field's
            // name.
            cStateMachine Money = (cStateMachine)typeof(cForm_GunMart).GetField("mSMMoney", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GunMart);
            return Money.CurrentState().StateId;
        }

        /// <summary>Opens the gun mart, waits for the truck to bring the market, and picks item Index.</summary>
        private void OpenGunMartAt(int Index)
        {
            mGame.GoTo("GunMart");
            // Waits up to 300 frames for the third button to show, taken here as the sign that the
            // market is on screen and can take clicks.
            Assert.True(mGame.RunUntil(() => GunMart.Buttons[2].Visible, 300));
            // Fifteen left clicks move back to the first item from wherever the last test left the
            // selection, as long as that was no more than fifteen steps away. Index then counts
            // right clicks: 1 is the heavy rifle and 2 the assault rifle in the tests below.
            for (int i = 0; i < 15; i++)
                mGame.Click(190, 180);                 // left arrow, back to the first item
            for (int i = 0; i < Index; i++)
                mGame.Click(1100, 180);                // right arrow
        }

        [Fact]
        public void NewGameClearsTheItemsThenPlaysTheMovieAndGoesToTheMap()
        {
            // Laser sight and 5 money are set before New Game so that the asserts show New Game
            // resetting them: laser sight off, money 100, light rifle equipped.
            mGame.GoTo("Menu");
            Global.ActivePlayer.MP.LaserSight = true;
            Global.ActivePlayer.Money = 5;
            mGame.Click(900, 150);                     // New Game

            Assert.True(mGame.RunUntil(() => mGame.FormName == "PaKilled", 60));
            Assert.False(Global.ActivePlayer.MP.LaserSight);
            Assert.Equal(100, Global.ActivePlayer.Money);
            Assert.Equal((int)cState_Weapon.WEAPON_TYPES.RifleLight, Global.ActivePlayer.mSMWeapons.CurrentState().StateId);
            // Unpaused time is read once the movie form is reached, so the gap to reaching the map
            // measures only the movie.
            TimeSpan MovieStart = cGameEngine.CurrentGameTimeUnPaused;
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Map", 400));
            Assert.True((cGameEngine.CurrentGameTimeUnPaused - MovieStart).TotalSeconds >= 3);   // the movie's length
        }

        [Fact]
        public void TheMapPicksARoundWithTheNextButtonAndGoHuntingStartsIt()
        {
            // With nothing completed, two Next clicks from Reset give RoundIndex 2 and round
            // number 1, so RoundIndex runs one ahead of RoundNumber. The round is chosen before Go
            // Hunting, and starting it leaves it unchanged.
            Global.ActivePlayer.RoundHigestCompleted = 0;
            mGame.GoTo("Map");
            cForm_Map Map = (cForm_Map)cGameEngine.FormManager.CurrentForm;
            Map.Reset();
            mGame.Click(600, 510);                     // Next
            mGame.Click(600, 510);                     // Next

            Assert.Equal(2, Map.RoundIndex);
            Assert.Equal(1, Global.CurrentRound.RoundNumber);
            mGame.Click(600, 590);                     // Go Hunting
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Game", 300));
            Assert.Equal(1, Global.CurrentRound.RoundNumber);
        }

        [Fact]
        public void TheMapLocksTheSignsPastTheHighestCompletedRound()
        {
            // With RoundHigestCompleted 1, Buttons[3] is the last enabled sign and Buttons[4] is
            // locked. Five Next clicks from Reset stop at RoundIndex 3, the index of that last
            // open sign.
            Global.ActivePlayer.RoundHigestCompleted = 1;
            mGame.GoTo("Map");
            cForm_Map Map = (cForm_Map)cGameEngine.FormManager.CurrentForm;

            Assert.True(Map.Buttons[3].Enabled);       // round 2
            Assert.False(Map.Buttons[4].Enabled);      // round 3
            Map.Reset();
            for (int i = 0; i < 5; i++)
                mGame.Click(600, 510);                 // Next stops at the last open round
            Assert.Equal(3, Map.RoundIndex);
        }

        [Fact]
        public void EveryRoundStartsFromItsSignAndItsEndLeadsToTheStatistics()
        {
            // A value of 9 opens all ten rounds, 0 through 9. Boss is cleared before each round
            // and again after the loop so no boss from an earlier round stays set for the next
            // round or a later test.
            Global.ActivePlayer.RoundHigestCompleted = 9;
            for (int Round = 0; Round < 10; Round++)
            {
                Global.Boss = null;
                mGame.StartRound(Round);
                Assert.Equal(Round, Global.CurrentRound.RoundNumber);
                Assert.True(Global.ActivePlayer.HudShow);
                mGame.CrossRound(600);
                // The message names the round and the form reached, so a failure shows which of
                // the ten rounds did not end on Stats.
                Assert.True(mGame.RunUntil(() => mGame.FormName == "Stats", 120), "round " + Round + " ended on " + mGame.FormName);
            }
            Global.Boss = null;
        }

        [Fact]
        public void TheTutorialLendsEveryGunAndTheJugAndGivesThemBackAtItsEnd()
        {
            // A fresh item set owns nothing. Round 0 is the tutorial, which turns on the minigun
            // and the jug, and after the round ends both are off again.
            Global.ActivePlayer.MP = new cPlayer.MARKET_PLACE_ITEMS();
            mGame.StartRound(0);
            Assert.True(Global.ActivePlayer.MP.GunMiniGun);
            Assert.True(Global.ActivePlayer.MP.HealthJug);

            mGame.CrossRound(600);
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Stats", 120));
            Assert.False(Global.ActivePlayer.MP.GunMiniGun);
            Assert.False(Global.ActivePlayer.MP.HealthJug);
        }

        [Fact]
        public void TheStatisticsCountTheKillsPayTheMoneyAndGoOnToTheGunMart()
        {
            // Entering Stats sets RoundHigestCompleted from 2 to 4, the index of this round in
            // Rounds.
            Global.CurrentRound = ((cForm_Map)cGameEngine.FormManager.FindFormByName("Map")).Rounds[4];
            Global.ActivePlayer.RoundHigestCompleted = 2;
            Global.ActivePlayer.Money = 10;
            Global.ActivePlayer.KillCount = new cPlayer.KILL_COUNT { Chicken = 3, Coin = 2 };
            // The payout is counted per kill at the current difficulty's price plus a fixed amount
            // per coin. With a chicken worth 5 and a coin worth 20, Expected would be 10 + 15 + 40
            // = 65.
            int Expected = 10 + 3 * Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money + 2 * Global.CoinMoney;

            mGame.GoTo("Stats");
            Assert.Equal(4, Global.ActivePlayer.RoundHigestCompleted);
            // The count-up drains KillCount to zero while it pays, so the chicken count reaching 0
            // shows it ran.
            Assert.True(mGame.RunUntil(() => Global.ActivePlayer.KillCount.Chicken == 0, 400));   // counted up
            Assert.True(mGame.RunUntil(() => Global.ActivePlayer.Money == Expected, 400));
            mGame.Click(600, 640);                     // Continue
            Assert.True(mGame.RunUntil(() => mGame.FormName == "GunMart", 60));
        }

        [Fact]
        public void LeavingTheStatisticsEarlyStillPaysAllTheRoundMoney()
        {
            // Money starts at 0, so Expected is exactly the payout. Mushroom1 is paid from the
            // single Global.MushRoom1Money and not from a per-difficulty table.
            Global.CurrentRound = ((cForm_Map)cGameEngine.FormManager.FindFormByName("Map")).Rounds[1];
            Global.ActivePlayer.Money = 0;
            Global.ActivePlayer.KillCount = new cPlayer.KILL_COUNT { Chicken = 4, Duck = 2, Mushroom1 = 1 };
            GameDifficulty Level = Global.Options.Difficulty;
            int Expected = 4 * Global.Birds[(int)Level].BirdChicken.Money + 2 * Global.Birds[(int)Level].BirdDuck.Money + Global.MushRoom1Money;

            mGame.GoTo("Stats");
            // The click waits for Buttons[0], the Continue button, to show, but is sent before the
            // count-up has paid anything. The full sum must still arrive.
            Assert.True(mGame.RunUntil(() => mGame.TopForm.Buttons[0].Visible, 300));
            mGame.Click(600, 640);                     // Continue before the count-up

            Assert.Equal(Expected, Global.ActivePlayer.Money);
        }

        [Fact]
        public void AfterTheLastRoundTheStatisticsGoToTheEndingMovieAndThenTheMap()
        {
            // Rounds[9] is the last of the ten rounds, so Continue leads to the ending movie and
            // not to the gun mart.
            Global.CurrentRound = ((cForm_Map)cGameEngine.FormManager.FindFormByName("Map")).Rounds[9];
            mGame.GoTo("Stats");
            Assert.True(mGame.RunUntil(() => mGame.TopForm.Buttons[0].Visible, 300));
            mGame.Click(600, 640);                     // Continue

            Assert.True(mGame.RunUntil(() => mGame.FormName == "VideoEnding", 60));
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Map", 400));
        }

        [Fact]
        public void BuyingAGunTakesItsPriceAndEquipsIt()
        {
            // Reset clears purchases made by earlier tests, and the heavy rifle flag is cleared so
            // this buy is a first purchase. 1000 minus the 500 price leaves 500.
            GunMart.Reset();
            Global.ActivePlayer.MP.GunRifleHeavy = false;
            Global.ActivePlayer.Money = 1000;
            OpenGunMartAt(1);                          // the heavy rifle, 500
            mGame.Click(250, 580);                     // Buy
            // Buy only opens a confirmation. Money is taken and the gun equipped only after its
            // Buy is clicked.
            Assert.IsType<cPopUp_PurchaseConfirmation>(mGame.TopForm);
            mGame.Click(500, 370);                     // Buy in the confirmation

            Assert.Equal(500, Global.ActivePlayer.Money);
            Assert.True(GunMart.mItems[1].Purchased);
            Assert.True(Global.ActivePlayer.MP.GunRifleHeavy);
            Assert.Equal((int)cState_Weapon.WEAPON_TYPES.RifleHeavy, Global.ActivePlayer.mSMWeapons.CurrentState().StateId);
            mGame.Click(500, 580);                     // Go Hunting
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Map", 60));
        }

        [Fact]
        public void CancellingAPurchaseKeepsTheMoney()
        {
            GunMart.Reset();
            Global.ActivePlayer.Money = 1000;
            OpenGunMartAt(1);
            mGame.Click(250, 580);                     // Buy
            mGame.Click(750, 370);                     // Cancel

            Assert.Equal(1000, Global.ActivePlayer.Money);
            Assert.False(GunMart.mItems[1].Purchased);
        }

        [Fact]
        public void AnItemWhosePrerequisiteIsMissingShakesTheLockAndTooLittleMoneyFlashesRed()
        {
            // Money is far above any price so the only reason to refuse is the missing heavy
            // rifle. The gun mart stays on top with no popup, and the money state shows ShakeLock.
            GunMart.Reset();
            Global.ActivePlayer.Money = 100000;
            OpenGunMartAt(2);                          // the assault rifle needs the heavy rifle
            mGame.Click(250, 580);
            Assert.IsType<cForm_GunMart>(mGame.TopForm);
            Assert.Equal((int)cForm_GunMart.STATE_MONEY.ShakeLock, GunMartMoneyState());

            // 499 is one short of the heavy rifle's 500. One left click moves from item 2 back to
            // item 1, and refusing the buy flashes red and keeps the money.
            Global.ActivePlayer.Money = 499;
            mGame.Click(190, 180);                     // the heavy rifle, 500
            mGame.Click(250, 580);
            Assert.IsType<cForm_GunMart>(mGame.TopForm);
            Assert.Equal((int)cForm_GunMart.STATE_MONEY.FlashingRed, GunMartMoneyState());
            Assert.Equal(499, Global.ActivePlayer.Money);
        }

        [Fact]
        public void AtZeroHealthThePlayerDiesAndTheDeadScreenLeadsToLoadOrTheMenu()
        {
            mGame.StartRound(0);
            // Waits until the player has stopped animating before dealing damage. Damage with no
            // source and the full HitPoints brings health to exactly zero.
            mGame.RunUntil(() => !Global.ActivePlayer.Animating, 300);
            Global.ActivePlayer.Damage(null, Global.ActivePlayer.HitPoints);

            Assert.Equal((int)cPlayer.STATES_PLAYER.Dying, Global.ActivePlayer.mPlayer.CurrentState().StateId);
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Dead", 600));
            // The condition is never true, so RunUntil runs its full 190 frames.
            mGame.RunUntil(() => false, 190);          // the buttons show after 180 frames
            mGame.Click(300, 450);                     // Load
            // Load opens the load popup over the dead screen, and its Cancel closes it so the Menu
            // button can be reached.
            Assert.IsType<cPopUp_Load>(mGame.TopForm);
            mGame.Click(700, 640);                     // Cancel
            mGame.Click(300, 510);                     // Menu
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Menu", 60));
        }

        /// <summary>
        /// Marked to run last, since Exit closes the game that every other test shares.
        /// </summary>
        [Fact]
        [Trait("Order", "Last")]
        public void TheExitButtonClosesTheGameAndWritesTheOptions()
        {
            mGame.GoTo("Menu");
            // Options.dat is deleted first, so finding it afterwards proves the exit wrote it. One
            // more frame lets the exit take effect.
            File.Delete(mGame.StorageFile("Options.dat"));
            mGame.Click(900, 450);                     // Exit
            mGame.Game.RunOneFrame();

            Assert.True(File.Exists(mGame.StorageFile("Options.dat")));
        }
    }
}
