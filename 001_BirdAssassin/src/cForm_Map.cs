/*
 * Runs the map screen, where the player picks the gun mart or a hunting round, and moves a truck
 * sprite along a path read from Content/TruckPath.dat. Initialize adds the buttons in a fixed
 * order so that a button's index in Buttons equals RoundIndex: 0 is the gun mart, 1 to 10 are the
 * round signs, and the Next, Previous, Go Hunting, Save and Load buttons follow. Mouse highlights,
 * the navigation buttons and the thumbstick all go through SetRoundIndex, which sets
 * Global.CurrentRound and the truck's target path point. Update then steps the truck one path
 * point per call toward that target and turns it, and Draw renders the truck, the open or closed
 * signs and the glow on the current choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cForm_Map : cForm
    {
        Texture2D mTruck;
        Texture2D mOpenSign;
        Texture2D mClosedSign;
        Texture2D mLakeGrey;
        Texture2D mForestGrey;
        Texture2D mSignGlow;
        Texture2D mOptionsXBox;
        /// <summary>
        /// Recomputed by Update from the direction of travel and used as the truck's rotation in
        /// Draw.
        /// </summary>
        float mTruckRotation;

        /// <summary>
        /// Screen points the truck drives through, filled by Load; mTruckPathIndex and
        /// mDesiredTruckPathIndex both index into this list.
        /// </summary>
        List<Vector2> mTruckPath = new List<Vector2>();
        public List<cRound> Rounds = new List<cRound>();
        /// <summary>
        /// Path point for each RoundIndex. Entry 0 is the gun mart and entries 1 to 10 are the
        /// rounds, so this list has one more entry than Rounds. For example, RoundIndex 3 sends the
        /// truck to point 111.
        /// </summary>
        public List<int> RoundIndexes = new List<int> { 2, 30, 74, 111, 170, 224, 262, 344, 412, 461, 501 };
        /// <summary>
        /// mTruckPathIndex is where the truck is drawn, and it moves one point per Update toward
        /// mDesiredTruckPathIndex. mFirstTime stays 1 until the intro drive to the first round has
        /// run.
        /// </summary>
        int mDesiredTruckPathIndex = 2, mFirstTime = 1, mTruckPathIndex = 2;
        /// <summary>
        /// Added to the heading taken from the path direction. It is PiOver2 when moving forward
        /// along the path and three PiOver2 when moving back, a half turn more, so the sprite faces
        /// the way it travels.
        /// </summary>
        float mTruckHeadingOffset = MathHelper.PiOver2;
        Texture2D mGunMartGlow;
        /// <summary>
        /// 0 selects the gun mart and 1 to 10 select Rounds[RoundIndex - 1]; SetRoundIndex pulls a
        /// step past the last round back to 10.
        /// </summary>
        public int RoundIndex;

        /// <summary>
        /// Number of Update calls since creation or Reset; it times the intro drive and the wave
        /// spawns.
        /// </summary>
        int mFrame;
        cAnimationSpriteSheet2D mWaveAnimation = new cAnimationSpriteSheet2D();
        List<Vector2> mWavePositions = new List<Vector2>();
        /// <summary>
        /// Next entry of mWavePositions to start a wave at; it wraps back to 0.
        /// </summary>
        int mWaveIndex = 0;

        bool SaveSuccess = false;
        int SaveCount = 0;

        Texture2D mButtonBackground;
        Vector2 mButtonBackgroundPos = new Vector2(517, 469);


        public cForm_Map(string Background, string Name) : base(Background, Name)
        {
            // The base form's own button navigation is turned off; controller left and right are
            // read in Update instead.
            NavigateButtons = false;
        }
        
        // Called when a button is highlighted.  The active round is set to the index of the highlighted button.
        private void Button_Highlighted(cButton Button)
        {
            // Initialize wires this handler only to the gun-mart and sign buttons, so index is 0
            // to 10 and equals the RoundIndex it selects.
            int index = Buttons.IndexOf(Button);

            // SetRoundIndex replaces this with RoundIndexes[index], since index is always within 0
            // to 10 here.
            mDesiredTruckPathIndex = index;
            SetRoundIndex(index);

            // The truck moves and the round becomes current even for a disabled, closed sign; only
            // the engine sound depends on Enabled.
            if (Button.Enabled == true)
                cGameEngine.AudioManager.Play("fx_Auto_DirtRoad");

        }
        // Called when the gun mart or a round sign is pressed.
        private void Button_StartRound(cButton Button)
        {
            int index = Buttons.IndexOf(Button);

            // Button 0 is the gun mart. Any other index is a round sign, which only adds the
            // Loading pop-up; the round itself is the one SetRoundIndex stored in
            // Global.CurrentRound.
            if (index == 0)
            {
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                cGameEngine.FormManager.TransitionToNewForm("GunMart", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
            else
            {
                PopUpAdd(Global.Loading);
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            }
        }

        /// <summary>
        /// Steps to the next round only if it is unlocked. Moving on from RoundIndex r needs
        /// RoundHigestCompleted &gt; r - 2, the same rule Activate uses to open signs; at r = 1 it
        /// needs at least 0. At r = 10 the increment to 11 is pulled back to 10 by SetRoundIndex.
        /// </summary>
        private void Button_NextLevel(cButton Button)
        {
            if (RoundIndex < RoundIndexes.Count)
            {
                ButtonsUnSelectAll();
                if(Global.ActivePlayer.RoundHigestCompleted > (RoundIndex - 2))
                {
                    cGameEngine.AudioManager.Play("fx_Auto_DirtRoad");
                    // The pre-increment already updates RoundIndex, and SetRoundIndex assigns the
                    // same value again.
                    SetRoundIndex(++RoundIndex);
                }
            }
        }

        private void Button_PrevLevel(cButton Button)
        {
            // No unlock check is made when moving back; the lower limit is the gun mart at 0.
            if (RoundIndex > 0)
            {
                ButtonsUnSelectAll();
                cGameEngine.AudioManager.Play("fx_Auto_DirtRoad");
                SetRoundIndex(--RoundIndex);
            }
        }

        private void Button_GoHunting(cButton Button)
        {
            // Acts on the current RoundIndex, not on which button was pressed. 0 opens the gun
            // mart and anything else adds the Loading pop-up, the same as the A button in Update.
            if (RoundIndex == 0)
            {
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                cGameEngine.FormManager.TransitionToNewForm("GunMart", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
            else
            {
                PopUpAdd(Global.Loading);
                cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            }
        }

        private void Button_SaveGame(cButton Button)
        {

            // Save and Load only open their pop-ups; the X and Y controller buttons in Update do
            // the same.
            cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");

            PopUpAdd(Global.PopUpSave);
        }

        private void Button_LoadGame(cButton Button)
        {
            cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
            PopUpAdd(Global.PopUpLoad);
        }

        // Called when the form is created.  Do all loading here.
        public override void Initialize()
        {
            base.Initialize();

            mButtonBackground = cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Background");

            mTruck = cGameEngine.Content.Load<Texture2D>("Map/Truck");
            mOpenSign = cGameEngine.Content.Load<Texture2D>("Map/Sign_Open");
            mClosedSign = cGameEngine.Content.Load<Texture2D>("Map/Sign_Closed");

            mLakeGrey = cGameEngine.Content.Load<Texture2D>("Map/Lake_Grayout");
            mForestGrey = cGameEngine.Content.Load<Texture2D>("Map/Forest_Grayout");
            mSignGlow = cGameEngine.Content.Load<Texture2D>("Map/Sign_Glow");
            mOptionsXBox = cGameEngine.Content.Load<Texture2D>("Map/New/MapScreen_ButtonIcons");
            mGunMartGlow = cGameEngine.Content.Load<Texture2D>("Map/Store_Glow");

            mWaveAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Map/Waves"), 60, 50, 50, false);
            // Up to 20 waves can play at once, each frame held for 3 updates.
            mWaveAnimation.MaxSimultaniousAnimations = 20;
            mWaveAnimation.FrameDelay = 3;
            mWaveAnimation.Initialize();

            // A 1x1 texture created without pixel data is the normal graphic of the gun-mart and
            // sign buttons. Activate swaps in the open or closed sign art, and Draw draws the
            // signs and glows itself.
            Texture2D texture = new Texture2D(cGameEngine.Graphics.GraphicsDevice, 1, 1);

            // The gun mart must be added first so that it sits at index 0 of Buttons, which the
            // handlers treat as RoundIndex 0.
            cButton button = new cButton(220, 32, texture, mGunMartGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            button.ClickableRegion = new Rectangle(220, 32, 210, 180);
            button.Enabled = false;
            ButtonAdd(button);
            button.Enabled = true;


            // Fourteen spots where Update starts a wave, one every 30 updates, in this order.
            mWavePositions.Add(new Vector2(0 + 542, 407 + 41));
            mWavePositions.Add(new Vector2(291 + 476, 35 + 375));
            mWavePositions.Add(new Vector2(208 + 479, 417 + 452));
            mWavePositions.Add(new Vector2(177 + 485, -74 + 392));
            mWavePositions.Add(new Vector2(142 + 489, 88 + 392));
            mWavePositions.Add(new Vector2(278 + 492, -364 + 441));
            mWavePositions.Add(new Vector2(235 + 486, -326 + 437));
            mWavePositions.Add(new Vector2(171 + 486, -72 + 491));
            mWavePositions.Add(new Vector2(0 + 483, 42 + 532));
            mWavePositions.Add(new Vector2(175 + 493, 65 + 383));
            mWavePositions.Add(new Vector2(55 + 497, 128 + 382));
            mWavePositions.Add(new Vector2(143 + 503, 162 + 383));
            mWavePositions.Add(new Vector2(98 + 503, 215 + 382));
            mWavePositions.Add(new Vector2(145 + 484, 229 + 383));

            // Rounds are added in order with one sign button each, so Rounds[n] has button n + 1
            // and is RoundIndex n + 1. Each clickable area is 75 by 125 from the round's
            // MapPosition.
            cRound round = new cRound00();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound01();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound02();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound03();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound04();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound05();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound06();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound07();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound08();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            round = new cRound09();
            Rounds.Add(round);
            button = new cButton(round.MapPosition.X, round.MapPosition.Y, texture, mSignGlow);
            button.ButtonHighlightProc = new cButton.Button_Proc(this.Button_Highlighted);
            button.ClickableRegion = new Rectangle((int)round.MapPosition.X, (int)round.MapPosition.Y, 75, 125);
            button.ButtonProc = new cButton.Button_Proc(this.Button_StartRound);
            ButtonAdd(button);

            // The navigation and menu buttons come after the ten signs, at indexes 11 to 15. They
            // have no highlight handler, so highlighting them never moves the truck.
            button = new cButton(518, 482, cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Next"), cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Next_Active"));
            button.ButtonProc = this.Button_NextLevel;
            button.ClickableRegion = new Rectangle(539, 496, 215, 35);
            ButtonAdd(button);

            button = new cButton(518, 522, cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Previous"), cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Previous_Active"));
            button.ButtonProc = this.Button_PrevLevel;
            button.ClickableRegion = new Rectangle(539, 536, 215, 35);
            ButtonAdd(button);

            button = new cButton(518, 562, cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_GoHunting"), cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_GoHunting_Active"));
            button.ButtonProc = this.Button_GoHunting;
            button.ClickableRegion = new Rectangle(539, 576, 215, 35);
            ButtonAdd(button);

            button = new cButton(518, 602, cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Save"), cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Save_Active"));
            button.ButtonProc = this.Button_SaveGame;
            button.ClickableRegion = new Rectangle(539, 616, 215, 35);
            ButtonAdd(button);

            button = new cButton(518, 642, cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Load"), cGameEngine.Content.Load<Texture2D>("Map/New/Map_Button_Load_Active"));
            button.ButtonProc = this.Button_LoadGame;
            button.ClickableRegion = new Rectangle(539, 656, 215, 35);
            ButtonAdd(button);

            ButtonsUnSelectAll();
       }

        // Called at the start of a new game.
        public void Reset()
        {
            // Puts the truck back at the gun mart point (2) and sets mFrame and mFirstTime so that
            // the intro drive to the first round replays 90 updates later.
            mFrame = 0;
            mDesiredTruckPathIndex = 2;
            mTruckPathIndex = 2;
            mTruckHeadingOffset = MathHelper.PiOver2;

            mFirstTime = 1;

            RoundIndex = 0;
        }

        // Activate the form from another form.
        public override void Activate()
        {
            base.Activate();


            cGameEngine.AudioManager.Play("Music_Map");

            Global.ActivePlayer.HudShow = false;

            // Snaps the truck to its target, so it appears at the selected place instead of
            // driving there from where it was when the form was left.
            mTruckPathIndex = mDesiredTruckPathIndex;

            // Load fills mTruckPath, which Update and Draw index into.
            Load();

            // Covers buttons 2 to 10. A sign opens when i - 2 <= RoundHigestCompleted; for
            // example, with 3 completed, buttons up to 5 are open. Button 1, the first round, is
            // left as Initialize set it.
            for(int i = 2; i < Rounds.Count + 1; ++i)
            {
                cButton button = mButtons[i];

                if ((i - 2) <= Global.ActivePlayer.RoundHigestCompleted)
                {
                    button.ButtonGraphic = mOpenSign;

                    button.Enabled = true;
                }
                else
                {
                    button.ButtonGraphic = mClosedSign;
                    button.Enabled = false;
                }
            }

            // Switches to the gun-hand cursor, with its hot spot at (19, 12) in the texture.
            cMouse.CursorTextureHotSpot = new Vector2(19, 12);
            cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");
        }

        // Deactivate the form before another form is shown.
        public override void Deactivate()
        {
            base.Deactivate();

            // Stops the map music, then every other sound such as the truck engine, and closes any
            // pop-up left open.
            cGameEngine.AudioManager.Stop("Music_Map", AudioStopOptions.AsAuthored);
            cGameEngine.AudioManager.StopAll();

            PopUpRemove();
        }

        // Called next to update any ingame logic.
        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);

            ++mFrame;

            // Runs once after creation or Reset: 90 updates in, and only if the player is still at
            // the gun mart, it selects the first round so the truck drives to its sign.
            if (mFirstTime == 1 && mFrame == 90 && RoundIndex == 0)
            {
                SetRoundIndex(1);
                mFirstTime = 0;
            }

            // Update the water waves!
            if (mFrame % 30 == 0)
            {

                // Starts one wave every 30 updates at the next of the 14 positions, cycling back
                // to the first after the last.
                mWaveAnimation.Start(mWavePositions[mWaveIndex], Vector2.Zero, false);
                ++mWaveIndex;
                if (mWaveIndex > (mWavePositions.Count - 1)) mWaveIndex = 0;
            }

            // Controller input is ignored while a pop-up is open.
            if (!PopUpIsShowing)
            {

                // A acts like Go Hunting: the Loading pop-up for a round, or the gun mart for
                // RoundIndex 0. RoundIndex does not change between the two checks, so only one of
                // them fires.
                if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] && RoundIndex > 0)
                {
                    PopUpAdd(Global.Loading);
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                }
                if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] && RoundIndex == 0)
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                    cGameEngine.FormManager.TransitionToNewForm("GunMart", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                }
                if (cGameEngine.InputManager.ButtonJustPressedY[(int)Global.ActivePlayer.ActiveController])
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                    PopUpAdd(Global.PopUpLoad);
                }
                if (cGameEngine.InputManager.ButtonJustPressedX[(int)Global.ActivePlayer.ActiveController])
                {
                    cGameEngine.AudioManager.PlayQuick("fx_Menu_Select");
                    PopUpAdd(Global.PopUpSave);
                }

                // Thumbstick right and left mirror Button_NextLevel and Button_PrevLevel. They
                // also put the mouse to sleep, which makes Draw show the controller icons.
                if (cGameEngine.InputManager.ThumbstickLeftJustPressedRight[(int)Global.ActivePlayer.ActiveController] && RoundIndex < RoundIndexes.Count)
                {
                    cMouse.Sleeping = true;
                    ButtonsUnSelectAll();
                    if(Global.ActivePlayer.RoundHigestCompleted > (RoundIndex - 2))
                    {
                        cGameEngine.AudioManager.Play("fx_Auto_DirtRoad");
                        SetRoundIndex(++RoundIndex);
                    }
                }
                if (cGameEngine.InputManager.ThumbstickLeftJustPressedLeft[(int)Global.ActivePlayer.ActiveController] && RoundIndex > 0)
                {
                    cMouse.Sleeping = true;
                    ButtonsUnSelectAll();
                    cGameEngine.AudioManager.Play("fx_Auto_DirtRoad");
                    SetRoundIndex(--RoundIndex);
                }
            }

            // Move the truck based on the desired path (moving left or right), at the same time turn it in
            // the direction it's moving in (moving left or right).  The smaller the difference between
            // angles the smooth the movement/rotation looks.
            if (mTruckPathIndex < mDesiredTruckPathIndex)
            {
                ++mTruckPathIndex;
                mTruckHeadingOffset = MathHelper.PiOver2;
            }
            if (mTruckPathIndex > mDesiredTruckPathIndex)
            {
                --mTruckPathIndex;
                mTruckHeadingOffset = (MathHelper.PiOver2 + MathHelper.PiOver2 + MathHelper.PiOver2);
            }

            // The engine sound started by a selection stops once the truck reaches its target.
            if (mTruckPathIndex == mDesiredTruckPathIndex)
                cGameEngine.AudioManager.Stop("fx_Auto_DirtRoad", AudioStopOptions.AsAuthored);

            // Make sure the truck stasys within the bounds the truck path array.
            if (mTruckPathIndex < 0)
                mTruckPathIndex = 0;

            // Keeps mTruckPathIndex + 2 inside the path. With 600 points, the largest allowed
            // index is 597, whose look-ahead point is 599. This needs at least three loaded
            // points.
            if (mTruckPathIndex >= (mTruckPath.Count - 2))
                mTruckPathIndex = mTruckPath.Count - 3;

            // The heading looks two points ahead, always in forward path order, so
            // mTruckHeadingOffset supplies the extra half turn when reversing.
            Vector2 direction = mTruckPath[mTruckPathIndex + 2] - mTruckPath[mTruckPathIndex];
            direction.Normalize();

            float angle = ((float)Math.Atan2(direction.Y, direction.X)) + mTruckHeadingOffset;
            // Global.Lerp with 0.1 blends the new angle with the current rotation, so the truck
            // turns over several updates instead of snapping.
            mTruckRotation = Global.Lerp(angle, mTruckRotation, 0.1f);

            mWaveAnimation.Update();

        }

        // Index 0 = Gun Mart, the following indexes are the rounds.
        private void SetRoundIndex(int Index)
        {
            RoundIndex = Index;

            // Example: Index 3 makes Global.CurrentRound Rounds[2] and the target path point
            // RoundIndexes[3] = 111. Index 0 clears CurrentRound.
            if(RoundIndex > 0 && RoundIndex < Rounds.Count+1)
                Global.CurrentRound = Rounds[RoundIndex-1];
            else if(RoundIndex == 0)
                Global.CurrentRound = null;

            if (RoundIndex >= 0 && RoundIndex < RoundIndexes.Count)
                mDesiredTruckPathIndex = RoundIndexes[RoundIndex];

            // Index 11, reached by stepping past the last round, leaves CurrentRound and the truck
            // target unchanged above and is clamped back to 10, so the selection stays on the last
            // round.
            if (RoundIndex == Rounds.Count + 1)
                RoundIndex = Rounds.Count;
        }

        // Called next to draw 2d objects on the screen.
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // The Lake_Grayout image covers the map until RoundHigestCompleted reaches 3, and
            // Forest_Grayout until it reaches 6.
            if (Global.ActivePlayer.RoundHigestCompleted < 3)
                cGameEngine.SpriteBatch.Draw(mLakeGrey, Vector2.Zero, Color.White);

            if (Global.ActivePlayer.RoundHigestCompleted < 6)
                cGameEngine.SpriteBatch.Draw(mForestGrey, Vector2.Zero, Color.White);


            // The truck is drawn at its current path point, rotating about (50, 75) in its
            // texture.
            cGameEngine.SpriteBatch.Draw(mTruck, mTruckPath[mTruckPathIndex], null, Color.White, mTruckRotation, new Vector2(50, 75), 1.0f, SpriteEffects.None, 0);

            // Starts at 1, so Rounds[0]'s sign is not drawn here. Rounds[i] is closed while
            // RoundHigestCompleted + 1 < i, the same rule Activate uses for its button i + 1.
            for(int i = 1; i < Rounds.Count; ++i)
            {
                cRound round = Rounds[i];

                if (Global.ActivePlayer.RoundHigestCompleted + 1 < i)
                {
                    cGameEngine.SpriteBatch.Draw(mClosedSign, round.MapPosition, Color.White);
                }
                else
                {
                    cGameEngine.SpriteBatch.Draw(mOpenSign, round.MapPosition, Color.White);
                }
            }


            // For RoundIndex above 0, this relies on SetRoundIndex having set Global.CurrentRound.
            if (RoundIndex == 0)
                cGameEngine.SpriteBatch.Draw(mGunMartGlow, new Vector2(220, 32), Color.White);
            else
                cGameEngine.SpriteBatch.Draw(mSignGlow, Global.CurrentRound.MapPosition, Color.White);

            mWaveAnimation.Draw();

            cGameEngine.SpriteBatch.Draw(mButtonBackground, mButtonBackgroundPos, Color.White);

            // cMouse.Sleeping is set by thumbstick use in Update, and the controller button icons
            // show only then.
            if (cMouse.Sleeping)
            {
                cGameEngine.SpriteBatch.Draw(mOptionsXBox, new Vector2(440, 463), Color.White);
            }
        }

        /// <summary>
        /// Reads 32-bit integer x, y pairs from Content/TruckPath.dat and appends them to
        /// mTruckPath. An exception stops reading and keeps the points already added.
        /// </summary>
        public void Load()
        {
            try
            {
                string fileName = "Content/TruckPath.dat";
                FileStream inFile = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(inFile);

                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    float x = (float)reader.ReadInt32();
                    float y = (float)reader.ReadInt32();

                    // A point equal to the one before it is dropped, so consecutive path points
                    // always differ.
                    if (mTruckPath.Count > 0)
                    {
                        if ((mTruckPath[mTruckPath.Count - 1].X != x) || (mTruckPath[mTruckPath.Count - 1].Y != y))
                                mTruckPath.Add(new Vector2(x, y));
                    }
                    else
                        mTruckPath.Add(new Vector2(x, y));


                    // Each record stores two points; the second one is skipped.
                    if (reader.BaseStream.Position >= reader.BaseStream.Length)
                        break;

                    x = (float)reader.ReadInt32();
                    y = (float)reader.ReadInt32();
                }

                reader.Close();
                inFile.Dispose();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
    }
}
