/*
 * Shows the between-rounds review screen. Initialize loads the scenery and sixteen truck textures
 * and adds the form's own state machine and a hidden Continue button. Activate picks a truck
 * texture from the round number and the player's kill count, restarts the machine at TruckEnter,
 * raises the player's highest completed round and sets the cursor. Update and Draw drive the
 * machine every frame, and Draw layers the scenery around the truck. Continue parks the machine in
 * its -1 state and moves on to the ending video or the GunMart form.
 */
using System.Windows.Forms;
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
    class cForm_RoundReview : cForm
    {
        public cForm_RoundReview(string Background, string Name)
            : base(Background, Name)
        {
        }

        #region Enums
        /// <summary>
        /// Ids for the screen's state machine; Activate always starts at TruckEnter.
        /// </summary>
        public enum STATES_STATS_SCREEN
        {
            TruckEnter,
            ShowStats
        }
        #endregion

        #region Variables
        /// <summary>
        /// Separate from the form's own update; its current state is updated after base.Update and
        /// drawn last, over every other layer.
        /// </summary>
        private cStateMachine SM = new cStateMachine();
        #endregion

        #region Textures
        Texture2D mBackgroundSky;
        Texture2D mForegroundGrass;
        Texture2D mForegroundHills;


        /// <summary>
        /// Stays null until Activate assigns one of the sixteen textures; Draw uses it every frame.
        /// </summary>
        public Texture2D TruckActive;
        Texture2D[] mTrucks = new Texture2D[8];
        Texture2D[] mTrucksWrecked = new Texture2D[8];

        #endregion

        #region Positions
        /// <summary>
        /// Public and never assigned in this class; the states built with this form can reach them.
        /// </summary>
        public Vector2 TruckPos;
        public Vector2 TruckVelocity;
        #endregion

        private void Button_Continue(cButton Button)
        {
            // Moves the machine to the -1 state before the form switch.
            SM.SetStateById(-1);

            // Round 9 leads to the ending video; every other round goes to the GunMart form.
            if (Global.CurrentRound.RoundNumber == 9)
            {
                cGameEngine.FormManager.TransitionToNewForm("VideoEnding", cFormManager.FORM_TRANSITIONS.ftNone);
            }
            else
            {
                cGameEngine.FormManager.TransitionToNewForm("GunMart", cFormManager.FORM_TRANSITIONS.ftNone);
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            mForegroundGrass = cGameEngine.Content.Load<Texture2D>("GameScreen/RoundHills/Background_Hills_GrassForeground");
            mForegroundHills = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/Background_Trailer");
            mBackgroundSky = cGameEngine.Content.Load<Texture2D>("GameScreen/Sky_Orange");

            // Slot i holds the textures whose names end in 0 and i, so slots 0 to 7 line up with
            // the kill-count tiers chosen in Activate.
            for (int i = 0; i < 8; i++)
            {
                mTrucks[i] = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/Truck_BirdPile_0" + i.ToString());
                mTrucksWrecked[i] = cGameEngine.Content.Load<Texture2D>("StatisticsScreen/Wrecked_Truck_BirdPile_0" + i.ToString());
            }

            // The state with id -1, which Button_Continue selects to park the machine.
            SM.Add(new cState(-1));

            SM.Add(new cState_Statistics_Truck_Enter(this));
            SM.Add(new cState_Statistics_Show_Stats(this));

            cButton Continue = new cButton(524, 614,
                cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_Continue"),
                cGameEngine.Content.Load<Texture2D>("StatisticsScreen/RoundReview_Continue_Active"));
            Continue.ClickableRegion = new Rectangle(548, 623, 207, 47);
            // Starts hidden.
            Continue.Visible = false;
            Continue.ButtonProc = Button_Continue;
            ButtonAdd(Continue);
        }

        public override void Activate()
        {
            base.Activate();

            cGameEngine.AudioManager.Play("Music_RoundReview");

            // Rounds 2 and 5 use the wrecked set; every other round uses the plain set.
            if (Global.CurrentRound.RoundNumber == 2 || Global.CurrentRound.RoundNumber == 5)
            {
                // Each 50 kills move one texture up, capped at slot 7: 120 kills fail the tests
                // for 50 and 100, pass the one for 150 and pick slot 2. 350 or more picks slot 7,
                // and any count below 50 picks slot 0.
                if (Global.ActivePlayer.KillCount.TotalAll < 50)
                {
                    TruckActive = mTrucksWrecked[0];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 100)
                {
                    TruckActive = mTrucksWrecked[1];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 150)
                {
                    TruckActive = mTrucksWrecked[2];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 200)
                {
                    TruckActive = mTrucksWrecked[3];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 250)
                {
                    TruckActive = mTrucksWrecked[4];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 300)
                {
                    TruckActive = mTrucksWrecked[5];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 350)
                {
                    TruckActive = mTrucksWrecked[6];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll >= 350)
                {
                    TruckActive = mTrucksWrecked[7];
                }
            }
            else
            {
                // The same thresholds, applied to the plain set.
                if (Global.ActivePlayer.KillCount.TotalAll < 50)
                {
                    TruckActive = mTrucks[0];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 100)
                {
                    TruckActive = mTrucks[1];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 150)
                {
                    TruckActive = mTrucks[2];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 200)
                {
                    TruckActive = mTrucks[3];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 250)
                {
                    TruckActive = mTrucks[4];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 300)
                {
                    TruckActive = mTrucks[5];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll < 350)
                {
                    TruckActive = mTrucks[6];
                }
                else if (Global.ActivePlayer.KillCount.TotalAll >= 350)
                {
                    TruckActive = mTrucks[7];
                }
            }

            // Runs on every Activate, so the truck's entry replays each time the form is shown.
            SM.SetStateById((int)STATES_STATS_SCREEN.TruckEnter);


            // Only raises the record and never lowers it.
            if (Global.ActivePlayer.RoundHigestCompleted < Global.CurrentRound.RoundNumber)
            {
                Global.ActivePlayer.RoundHigestCompleted = Global.CurrentRound.RoundNumber;
            }

            // The hot spot is set before the gun-hand cursor texture is swapped in.
            cMouse.CursorTextureHotSpot = new Vector2(19, 12);
            cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");
        }
        public override void Deactivate()
        {
            base.Deactivate();

            // Stops the music started in Activate.
            cGameEngine.AudioManager.Stop("Music_RoundReview", AudioStopOptions.AsAuthored);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            SM.Update();
        }
        public override void Draw(GameTime gameTime)
        {
            // Layers from back to front: sky, clouds, trailer background, the base form's drawing,
            // the truck, grass in front of the truck, then the state overlay. Moving a call
            // changes which layer covers which.
            cGameEngine.SpriteBatch.Draw(mBackgroundSky, Vector2.Zero, Color.White);
            Global.CloudManager.Draw();
            cGameEngine.SpriteBatch.Draw(mForegroundHills, Vector2.Zero, Color.White);
            
            base.Draw(gameTime);

            cGameEngine.SpriteBatch.Draw(TruckActive, TruckPos, Color.White);

            cGameEngine.SpriteBatch.Draw(mForegroundGrass, Vector2.Zero, Color.White);

            SM.Draw2D();
        }
    }
}
