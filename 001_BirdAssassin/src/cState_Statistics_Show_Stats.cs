/*
 * Round-review screen state that turns the round's kills into money with a timed count-up. OnEnter
 * shows the continue button and totals the special-kill bonus. Update waits, moves one bird kill
 * per update from the player's KillCount into DrawnKills while adding that bird's value to mMoney,
 * and after all seven bird kinds are empty and a further pause, streams mMoney and then
 * mMoneyBonus into the player's Money in growing steps. OnExit credits anything not yet counted
 * and clears the counters, so leaving early with button A still pays the full total.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Statistics_Show_Stats : cState
    {
        /// <summary>
        /// Text anchors for the per-bird counters. The left column at x 358 holds chicken, pigeon,
        /// duck and goose from top to bottom.
        /// </summary>
        Vector2 ChickenPos = new Vector2(358, 208);
        Vector2 PidgeonPos = new Vector2(358, 321);
        Vector2 DuckPos = new Vector2(358, 428);
        Vector2 GoosePos = new Vector2(358, 538);

        /// <summary>
        /// The right column at x 678 holds turkey, owl and ostrich, with y values close to those of
        /// the left column's first three rows.
        /// </summary>
        Vector2 TurkeyPos = new Vector2(678, 200);
        Vector2 OwlPos = new Vector2(678, 316);
        Vector2 OstrichPos = new Vector2(678, 428);

        /// <summary>
        /// This is the owning form, whose Buttons[0] this state shows, hides and reskins every
        /// update.
        /// </summary>
        cForm_RoundReview mForm;
        Texture2D mStatsOverlay;

        /// <summary>
        /// This 64 × 64 step tile is drawn 240 times in Draw2D to fill the screen behind the
        /// overlay.
        /// </summary>
        Texture2D mBackgroundTile;

        /// <summary>
        /// These are the counts printed on screen. Each field grows by one whenever the tally moves
        /// a kill out of the player's KillCount, so the numbers climb from 0 instead of appearing
        /// at once.
        /// </summary>
        cPlayer.KILL_COUNT DrawnKills;

        /// <summary>
        /// This font is used by every DrawInt32 call in Draw2D, for the kill counters and the money
        /// figures alike.
        /// </summary>
        SpriteFont mFont;

        /// <summary>
        /// Bird money that has been tallied but not yet added to the player's Money. It is drawn at
        /// (982, 248), grows during the kill tally and shrinks during the transfer.
        /// </summary>
        int mMoney;
        /// <summary>
        /// Special-kill bonus still to be paid out. OnEnter sets it, the transfer drains it after
        /// mMoney is empty, and it is drawn at (982, 384).
        /// </summary>
        int mMoneyBonus;
        /// <summary>
        /// Updates left before the bird tally starts. It keeps falling below zero afterwards and
        /// sets the rhythm of the tick sound during the tally.
        /// </summary>
        int mDelay;
        /// <summary>
        /// Pause, in updates, between the end of the bird tally and the start of the money
        /// transfer. Like mDelay, it keeps falling once past zero and sets the rhythm of the tick
        /// during the transfer.
        /// </summary>
        int mDelayMoney;

        /// <summary>
        /// Two pairs of continue-button images, normal and highlighted, one pair for mouse input
        /// and one for a controller. Update copies a pair into Buttons[0] on every call.
        /// </summary>
        Texture2D mButtonPC;
        Texture2D mButtonPCActive;
        Texture2D mButtonController;
        Texture2D mButtonControllerActive;

        /// <summary>
        /// Amount moved into the player's Money per update during the transfer. It rises by one on
        /// every update of that phase, so large totals drain faster the longer they run.
        /// </summary>
        int mIncrementSpeed = 5;

        public cState_Statistics_Show_Stats(cForm_RoundReview Form)
        {
            // The id comes from the form's ShowStats entry, so the form's state machine can select
            // this state by that number.
            mStateId = (int)cForm_RoundReview.STATES_STATS_SCREEN.ShowStats;
            mForm = Form;

            // Every texture and the font are loaded once, when the form builds this state, rather
            // than on each OnEnter.
            mStatsOverlay = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/Statistics_Overlay");
            mBackgroundTile = cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");
            mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");

            mButtonPC = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_Continue");
            mButtonPCActive = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_Continue_Active");
            mButtonController = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_ContinueXbox");
            mButtonControllerActive = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_ContinueXbox_Active");
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // The continue button is visible only while this state is active; OnExit hides it
            // again.
            mForm.Buttons[0].Visible = true;

            //get the extra money for special kills
            mMoneyBonus = 0;
            // Cans, mushrooms and coins pay flat Global rates, so 3 coins add 3 ×
            // Global.CoinMoney. These counts are never decremented by the tally; they stay in
            // KillCount until OnExit zeroes them.
            mMoneyBonus += (Global.ActivePlayer.KillCount.Can  * Global.CanMoney);
            mMoneyBonus += (Global.ActivePlayer.KillCount.Mushroom1 * Global.MushRoom1Money);
            mMoneyBonus += (Global.ActivePlayer.KillCount.Mushroom2 * Global.MushRoom2Money);
            mMoneyBonus += (Global.ActivePlayer.KillCount.Mushroom3 * Global.MushRoom3Money);
            mMoneyBonus += (Global.ActivePlayer.KillCount.Coin * Global.CoinMoney);

            // The three special bird kinds pay the per-difficulty rates from Global.Birds, indexed
            // by the difficulty's int value, just like ordinary birds do during the tally.
            mMoneyBonus += (Global.ActivePlayer.KillCount.ChickenBoss * Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Money);
            mMoneyBonus += (Global.ActivePlayer.KillCount.ChickenSuicideBomber * Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Money);
            mMoneyBonus += (Global.ActivePlayer.KillCount.PidgeonSuicideBomber * Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Money);

            // There are 180 updates before the tally, a 120-update pause before the transfer, and
            // a step back at 5. mMoney is not reset here; it relies on OnExit having left it at 0.
            mDelay = 180;
            mDelayMoney = 120;
            mIncrementSpeed = 5;
        }

        public override void OnExit()
        {
            base.OnExit();
            // The button is hidden first. The money work below does not depend on it.
            mForm.Buttons[0].Visible = false;

            // Bird kills the tally has not reached yet are valued at the same per-difficulty rates
            // and added to mMoney. For example, if the screen is left with 4 owls still uncounted,
            // those 4 are paid here, so leaving mid-count pays the same total as watching it
            // finish.
            mMoney += (Global.ActivePlayer.KillCount.Chicken * Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money);
            mMoney += (Global.ActivePlayer.KillCount.Pidgeon * Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Money);
            mMoney += (Global.ActivePlayer.KillCount.Turkey * Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Money);
            mMoney += (Global.ActivePlayer.KillCount.Duck * Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Money);
            mMoney += (Global.ActivePlayer.KillCount.Goose * Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money);
            mMoney += (Global.ActivePlayer.KillCount.Owl * Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Money);
            mMoney += (Global.ActivePlayer.KillCount.Ostrich * Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Money);

            // Counts are zeroed only after both money totals have used them. Zeroing them first
            // would drop the uncounted kills from the payout.
            Global.ActivePlayer.KillCount.Can = 0;
            Global.ActivePlayer.KillCount.Chicken = 0;
            Global.ActivePlayer.KillCount.ChickenBoss = 0;
            Global.ActivePlayer.KillCount.Duck = 0;
            Global.ActivePlayer.KillCount.Goose = 0;
            Global.ActivePlayer.KillCount.Mushroom1 = 0;
            Global.ActivePlayer.KillCount.Mushroom2 = 0;
            Global.ActivePlayer.KillCount.Mushroom3 = 0;
            Global.ActivePlayer.KillCount.Ostrich = 0;
            Global.ActivePlayer.KillCount.Owl = 0;
            Global.ActivePlayer.KillCount.Pidgeon = 0;
            Global.ActivePlayer.KillCount.Turkey = 0;
            Global.ActivePlayer.KillCount.Coin = 0;
            Global.ActivePlayer.KillCount.ChickenSuicideBomber = 0;
            Global.ActivePlayer.KillCount.PidgeonSuicideBomber = 0;

            // The displayed counters restart from zero so the next visit's count-up begins at 0 on
            // every bird row.
            DrawnKills.Can = 0;
            DrawnKills.Chicken = 0;
            DrawnKills.ChickenBoss = 0;
            DrawnKills.Duck = 0;
            DrawnKills.Goose = 0;
            DrawnKills.Mushroom1 = 0;
            DrawnKills.Mushroom2 = 0;
            DrawnKills.Mushroom3 = 0;
            DrawnKills.Ostrich = 0;
            DrawnKills.Owl = 0;
            DrawnKills.Pidgeon = 0;
            DrawnKills.Turkey = 0;
            DrawnKills.Coin = 0;

            // The remaining bird money and bonus are paid at once. Both are then cleared, so the
            // next visit starts with no leftover money of either kind.
            Global.ActivePlayer.Money += mMoney;
            Global.ActivePlayer.Money += mMoneyBonus;

            mMoney = 0;
            mMoneyBonus = 0;
        }

        public override void Update()
        {
            base.Update();

            // The button art follows the input mode: the controller images while cMouse.Sleeping
            // is true, and the PC images otherwise. Checking on every update lets the button
            // switch as soon as the input mode changes.
            if(cMouse.Sleeping == true)
            {
                mForm.Buttons[0].ButtonGraphic = mButtonController;
                mForm.Buttons[0].ButtonGraphicHighlight = mButtonControllerActive;
            }
            else
            {
                mForm.Buttons[0].ButtonGraphic = mButtonPC;
                mForm.Buttons[0].ButtonGraphicHighlight = mButtonPCActive;
            }

            // Button A on the active player's controller leaves the state with id -1 and starts a
            // fade to the next form. There is no return after it, so the tally below still runs
            // once on this update.
            if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController])
            {
                mParentStateMachine.SetStateById(-1);

                // After round 9 the "VideoEnding" form follows; any other round number leads to
                // the "GunMart" form.
                if (Global.CurrentRound.RoundNumber == 9)
                {
                    cGameEngine.FormManager.TransitionToNewForm("VideoEnding", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                }
                else
                {
                    cGameEngine.FormManager.TransitionToNewForm("GunMart", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                }

            }

            // This runs on every update. The first tally step happens on the 180th update, when
            // mDelay reaches 0 and the test below no longer returns.
            mDelay--;
            if (mDelay > 0)
            {
                return;
            }

            //the birds
            if (Global.ActivePlayer.KillCount.Chicken > 0)
            {
                // One chicken kill per update is moved into DrawnKills, and its per-difficulty
                // value is added to mMoney. The return makes the kinds count one after another:
                // chickens first, then pigeons, ducks, geese, turkeys, owls and ostriches.
                Global.ActivePlayer.KillCount.Chicken--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money;
                DrawnKills.Chicken++;

                // Here mDelay is 0 or already below zero and still falling. C#'s % gives 0 for
                // every multiple of 3, including negative ones, so the tick sounds on every third
                // step rather than on every kill.
                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }

                return;
            }

            if (Global.ActivePlayer.KillCount.Pidgeon > 0)
            {
                // Pigeons are reached only once chickens are empty. With 10 chickens and 4
                // pigeons, the chickens count on updates 180 to 189 and the pigeons on updates 190
                // to 193.
                Global.ActivePlayer.KillCount.Pidgeon--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Money;
                DrawnKills.Pidgeon++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            if (Global.ActivePlayer.KillCount.Duck > 0)
            {
                // A kind with no kills costs no update: its test fails, and the next kind is
                // checked in the same call.
                Global.ActivePlayer.KillCount.Duck--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Money;
                DrawnKills.Duck++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            if (Global.ActivePlayer.KillCount.Goose > 0)
            {
                // Each goose step raises DrawnKills.Goose, which Draw2D prints at GoosePos on the
                // next frame.
                Global.ActivePlayer.KillCount.Goose--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money;
                DrawnKills.Goose++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            if (Global.ActivePlayer.KillCount.Turkey > 0)
            {
                // Turkey is the first counter in the right column, so the count-up moves across to
                // x 678 from here.
                Global.ActivePlayer.KillCount.Turkey--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Money;
                DrawnKills.Turkey++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            if (Global.ActivePlayer.KillCount.Owl > 0)
            {
                // The owl count-up also draws its rate from the current difficulty's Birds entry
                // at the moment of each step.
                Global.ActivePlayer.KillCount.Owl--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Money;
                DrawnKills.Owl++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            if (Global.ActivePlayer.KillCount.Ostrich > 0)
            {
                // Ostrich is the last bird kind. Once all seven are zero, every later update falls
                // through to the money phase below.
                Global.ActivePlayer.KillCount.Ostrich--;
                mMoney += Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Money;
                DrawnKills.Ostrich++;

                if (mDelay % 3 == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("Tink");
                }
                return;
            }

            //only decrement the total when we have shown all the kills complete
            mDelayMoney--;

            // The pause ends on the 121st update after the birds are done, when mDelayMoney first
            // drops below 0. Until then, updates change nothing but this counter.
            if (mDelayMoney < 0)
            {
                //counter the money
                if (mMoney > 0)
                {
                    
                    // Bird money drains first, in steps of mIncrementSpeed. With mMoney at 20 and
                    // a step of 5, the transfer moves 5 (15 left, step 6), then 6 (9 left, step
                    // 7), then 7 (2 left, step 8), then the last 2.
                    if (mMoney >= mIncrementSpeed)
                    {
                        mMoney -= mIncrementSpeed;
                        Global.ActivePlayer.Money += mIncrementSpeed;
                    }
                    else if (mMoney > 0 && mMoney < mIncrementSpeed)
                    {
                        // A remainder smaller than the step is moved whole, so mMoney ends exactly
                        // at 0 and never goes below it.
                        Global.ActivePlayer.Money += mMoney;
                        mMoney = 0;
                    }

                    if (mMoney == 0)
                    {
                        // The step is reset to 5 here, then raised to 6 by the increment at the
                        // end of this update. The bonus transfer therefore starts with a step of
                        // 6.
                        mIncrementSpeed = 5;
                    }

                    // This is the same every-third-update tick, keyed to the falling, already
                    // negative mDelayMoney.
                    if (mDelayMoney % 3 == 0)
                    {
                        cGameEngine.AudioManager.PlayQuick("Tink");
                    }
                }
                else if (mMoneyBonus > 0)
                {
                    // The bonus starts draining only once mMoney is 0, using the same whole-step
                    // and remainder rule as the bird money.
                    if (mMoneyBonus >= mIncrementSpeed)
                    {
                        mMoneyBonus -= mIncrementSpeed;
                        Global.ActivePlayer.Money += mIncrementSpeed;
                    }
                    else if (mMoneyBonus > 0 && mMoneyBonus < mIncrementSpeed)
                    {
                        // A final amount smaller than the step is paid in one go, leaving
                        // mMoneyBonus at exactly 0.
                        Global.ActivePlayer.Money += mMoneyBonus;
                        mMoneyBonus = 0;
                    }

                    if (mDelayMoney % 3 == 0)
                    {
                        cGameEngine.AudioManager.PlayQuick("Tink");
                    }
                }

                // The step grows on every update past the pause, even after both amounts are
                // empty. Only the reset when mMoney empties brings it back down.
                mIncrementSpeed++;
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The background uses 64-pixel tiles: 20 per row at x 0 to 1216 and 12 rows at y 0 to
            // 704, covering 1280 × 768. This first row spans y 0 to 63 and has no text over it.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 0), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 0), Color.White);

            // The second row spans y 64 to 127. The overlay's top edge at y 75 falls inside it.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 64), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 64), Color.White);

            // The third row spans y 128 to 191, entirely under the overlay's upper area.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 128), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 128), Color.White);

            // The fourth row spans y 192 to 255. The chicken counter (y 208), the turkey counter
            // (y 200) and the tallied bird money (y 248) sit over it.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 192), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 192), Color.White);

            // The fifth row spans y 256 to 319, under the owl counter at y 316.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 256), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 256), Color.White);

            // The sixth row spans y 320 to 383, under the pigeon counter at y 321.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 320), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 320), Color.White);

            // The seventh row spans y 384 to 447. The bonus figure (y 384) and the duck and
            // ostrich counters (y 428) lie over it.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 384), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 384), Color.White);

            // The eighth row spans y 448 to 511; no counters start in this band.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 448), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 448), Color.White);

            // The ninth row spans y 512 to 575, under the goose counter (y 538) and the player's
            // total (y 550).
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 512), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 512), Color.White);

            // The tenth row spans y 576 to 639, below every number on the screen.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 576), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 576), Color.White);

            // The eleventh row spans y 640 to 703.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 640), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 640), Color.White);

            // The last row spans y 704 to 767, which brings the tiled area to the 768-pixel bottom
            // edge.
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(0, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(64, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(128, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(192, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(256, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(320, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(384, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(448, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(512, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(576, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(640, 704), Color.White);

           cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(704, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(768, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(832, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(896, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(960, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1024, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1088, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1152, 704), Color.White);
            cGameEngine.SpriteBatch.Draw(mBackgroundTile, new Vector2(1216, 704), Color.White);
            

            // The overlay comes after all the tiles in call order, and the numbers come after it,
            // so the numbers are drawn last of all.
            cGameEngine.SpriteBatch.Draw(mStatsOverlay, new Vector2(128, 75), Color.White);
            // The counters are left-justified at their anchors. They show DrawnKills rather than
            // KillCount, so they climb during the tally while the player's KillCount falls.
            cGameEngine.DrawInt32(mFont, DrawnKills.Chicken, ChickenPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);
            cGameEngine.DrawInt32(mFont, DrawnKills.Pidgeon, PidgeonPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);
            cGameEngine.DrawInt32(mFont, DrawnKills.Duck, DuckPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);
            cGameEngine.DrawInt32(mFont, DrawnKills.Goose, GoosePos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);

            cGameEngine.DrawInt32(mFont, DrawnKills.Turkey, TurkeyPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);
            cGameEngine.DrawInt32(mFont, DrawnKills.Owl, OwlPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);
            cGameEngine.DrawInt32(mFont, DrawnKills.Ostrich, OstrichPos, Color.White, cGameEngine.NUMBER_JUSTIFICATION.Left);

            // The money figures are right-justified to x 982 so their right edges line up.
            cGameEngine.DrawInt32(mFont, mMoneyBonus, new Vector2(982, 384), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right);
            cGameEngine.DrawInt32(mFont, mMoney, new Vector2(982, 248), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right);
            // The player's total rises as mMoney and mMoneyBonus fall, because during the transfer
            // each amount removed from those two is added to it.
            cGameEngine.DrawInt32(mFont, Global.ActivePlayer.Money, new Vector2(982, 550), Color.White, cGameEngine.NUMBER_JUSTIFICATION.Right);
        }
    }
}
