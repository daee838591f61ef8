/*
 * Runs a timed bonus-round screen in three phases driven by two countdowns: a 4-second intro with
 * a 3-2-1-GO overlay, a 10-second play window with a per-second timer graphic, and a 3-second
 * times-up display, after which it fades back to the "Game" form. Activate prepares the shared
 * Global player, bird, bullet and effect objects. Deactivate restores the player's saved position
 * and jump drop rate and sets Global.BonusRound to null, so Update and Draw depend on
 * Global.BonusRound being set between those calls. Each Update also rebuilds the round's money
 * total from the player's kill counts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cForm_BonusRound:cForm
    {
        /// <summary>
        /// Taken from Global.BonusRound.IntroMessage in Activate; when it is null, neither the
        /// intro image nor the 3-2-1-GO countdown is drawn.
        /// </summary>
        private Texture2D IntroTexture;
        TimeSpan StartDelayTime;
        /// <summary>
        /// Keeps falling below zero after the round ends; Update leaves the form once it reaches
        /// -3000 ms.
        /// </summary>
        TimeSpan RoundTime;
        private int mFrame;
        /// <summary>
        /// Indexed by whole seconds remaining minus one, so element 0 (Start_1) shows while 1000 to
        /// 1999 ms of intro remain.
        /// </summary>
        Texture2D[] m3SecondCountDown = new Texture2D[3];
        /// <summary>
        /// Indexed by whole seconds remaining, so element 9 (Timer_10) shows first and element 0
        /// (Timer_01) shows during the last second.
        /// </summary>
        Texture2D[] m10SecondCountDown = new Texture2D[10];
        Texture2D mTimesUp;
        Texture2D mGo;

        public cForm_BonusRound(String Background, String Name)
            : base(Background, Name)
        {
             
        }

        /// <summary>
        /// Draw reads these arrays, so Initialize must run before the first frame is drawn.
        /// </summary>
        override public void Initialize()
        {
            base.Initialize();
            
            
             m3SecondCountDown[0] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Start_1");
             m3SecondCountDown[1] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Start_2");
             m3SecondCountDown[2] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Start_3");
             m10SecondCountDown[0] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_01");
             m10SecondCountDown[1] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_02");
             m10SecondCountDown[2] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_03");
             m10SecondCountDown[3] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_04");
             m10SecondCountDown[4] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_05");
             m10SecondCountDown[5] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_06");
             m10SecondCountDown[6] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_07");
             m10SecondCountDown[7] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_08");
             m10SecondCountDown[8] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_09");
             m10SecondCountDown[9] = cGameEngine.Content.Load<Texture2D>("BonusRounds/Timer_10");
             mTimesUp = cGameEngine.Content.Load<Texture2D>("BonusRounds/TimesUp");
             mGo = cGameEngine.Content.Load<Texture2D>("BonusRounds/Start_GO");

        }

        override public void Activate()
        {
            base.Activate();
            
            Global.BirdManager.DeallocateAll(); 
            mFrame = 0;
            // The player stays in its Animating state through the intro; Update clears it only
            // while RoundTime is running.
            Global.ActivePlayer.Animating = true;
            
            // Initialize must run before IntroMessage is read on the next line but one.
            Global.BonusRound.Initialize();
            cGameEngine.AudioManager.Play("Music_Credits");
            IntroTexture = Global.BonusRound.IntroMessage;
            //set timers
            StartDelayTime = new TimeSpan(0, 0, 0, 0, 4000); 
            RoundTime = new TimeSpan(0, 0, 0, 0, 10000);
            Global.ActivePlayer.StopJump();
            // The player is put on the ground at x = 200 with a level aim; Deactivate moves it
            // back to PreviousPosition.
            Global.ActivePlayer.PositionCenterY = Global.ActivePlayer.GroundForPlayer;
            Global.ActivePlayer.PositionCenterX = 200;
            Global.ActivePlayer.mAimAngle[0] = 0;
            Global.ActivePlayer.mAimAngle[1] = 0;
            Global.CoinPickUpEffect.StopAll(); //stop existing animations
            Global.BloodAnimation.StopAll();
            Global.BloodAnimationSmallPlayer.StopAll();
            Global.BulletManager.DeallocateAll();
            cMouse.CursorTextureHotSpot = new Vector2(32, 32);
            cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunSight");
        }

        override public void Deactivate()
        {
            base.Deactivate();
            cGameEngine.AudioManager.Stop("Music_Credits", AudioStopOptions.AsAuthored);
            Global.BirdManager.DeallocateAll();
            Global.BonusRound.Deinitialize();
            Global.ActivePlayer.BonusRoundGoingTo = false;
            Global.BloodAnimation.StopAll();
            Global.BloodAnimationSmallPlayer.StopAll();
            Global.ActivePlayer.Animating = false;
            // After this, Global.BonusRound must be assigned again before the next Activate, which
            // calls Initialize on it.
            Global.BonusRound = null;

            Global.ActivePlayer.PositionCenter = Global.ActivePlayer.PreviousPosition;
            Global.ActivePlayer.mJumpForceDropOffRate = Global.ActivePlayer.PreviousJumpDropRate;
        }

        override public void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            Global.ActivePlayer.Update();
            Global.BirdManager.Update(Global.BonusRound);
            mFrame++;
            // The phase is chosen by the timers: intro while StartDelayTime > 0, play while
            // RoundTime > 0, otherwise the times-up tail.
            if (StartDelayTime.TotalMilliseconds > 0) //wait for this delay type to end
            {
                
                StartDelayTime -= cGameEngine.CurrentGameTimeElapsedUnPaused;
            }
            else if (RoundTime.TotalMilliseconds > 0)
            {
                Global.ActivePlayer.Animating = false;
                RoundTime -= cGameEngine.CurrentGameTimeElapsedUnPaused;
            }
            else
            {
                Global.ActivePlayer.Animating = true;
                RoundTime -= cGameEngine.CurrentGameTimeElapsedUnPaused;
                // RoundTime hits 0 after 10 s and keeps dropping, so the fade starts about 3 s
                // after time runs out. The TransitionInProgress check stops the transition from
                // being requested again on every frame until it completes.
                if (RoundTime.TotalMilliseconds <= -3000)
                {
                    if (!cGameEngine.FormManager.TransitionInProgress)
                    { 
                        cGameEngine.FormManager.TransitionToNewForm("Game", cFormManager.FORM_TRANSITIONS.ftFadeOut);
                    }
                }
            }
            Global.BloodAnimation.Update(Global.BonusRound.RoundSpeed);
            Global.BonusRound.Update();

            //calulate the money
            Global.CurrentRound.Money = 0;

            // Money is rebuilt from zero each frame as the sum of each kill count times its value.
            // Bird values come from Global.Birds indexed by difficulty; mushrooms, coins and cans
            // use fixed Global amounts. Example: 3 kills worth 10 plus 2 coins worth 5 gives 40.
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.ChickenSuicideBomber *
                Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.PidgeonSuicideBomber *
                Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Chicken *
                Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Pidgeon *
                Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Duck *
                Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Goose *
                Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Turkey *
                Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Owl *
                Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Ostrich *
                Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom1 *
               Global.MushRoom1Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom2 *
                Global.MushRoom2Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom3 *
                Global.MushRoom3Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Coin *
               Global.CoinMoney;


            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.ChickenBoss *
               Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.OstrichBoss *
                Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Money;
            Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Can *
                Global.CanMoney;

            Global.BonusRound.ObstacleManager.CheckCollision(Global.ActivePlayer, Global.ActivePlayer.CollisionRect);
        }

        override public void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // Draw order sets layering: round background, bullets, player, birds, then grass over
            // them, then blood. Overlays and the HUD come last so they sit on top.
            Global.BonusRound.Draw();
            Global.BulletManager.Draw();
            Global.ActivePlayer.Draw();
            Global.BirdManager.Draw();
            Global.BonusRound.DrawGrass();
            Global.BloodAnimation.Draw();
           
            //Draw Intro Message
            if ((IntroTexture != null) && (StartDelayTime.TotalMilliseconds > 0))
            {
                cGameEngine.SpriteBatch.Draw(IntroTexture, Vector2.Zero, Color.White);
                // Example: at 3500 ms the index is 3 - 1 = 2 (Start_3), and at 1500 ms it is 0
                // (Start_1). Below 1000 ms it is -1, so GO is drawn instead.
                if (StartDelayTime.TotalMilliseconds < 4000)
                {
                    int index = (int)(StartDelayTime.TotalMilliseconds / 1000)-1; 
                    if (index >= 0)
                    { 
                        cGameEngine.SpriteBatch.Draw(m3SecondCountDown[index], new Vector2(490, 385), Color.White);
                    }
                    else
                    {   
                        cGameEngine.SpriteBatch.Draw(mGo, new Vector2(490, 385), Color.White);
                    }
                }
                
            }
            else if ((StartDelayTime.TotalMilliseconds < 0) && (RoundTime.TotalMilliseconds < 10000) &&  (RoundTime.TotalMilliseconds > 0))
            { 
                // Example: 9500 ms gives index 9 (Timer_10) and 400 ms gives 0 (Timer_01). The <
                // 10000 test keeps the index at 9 or less.
                cGameEngine.SpriteBatch.Draw(m10SecondCountDown[(int)(RoundTime.TotalMilliseconds/1000)], new Vector2(540, 0), Color.White);
            }
            else if(RoundTime.TotalMilliseconds < 0)
            {
                // Shown through the whole negative tail until Update starts the fade at -3000 ms.
                cGameEngine.SpriteBatch.Draw(mTimesUp, new Vector2(340,285), Color.White); 
            }
            Global.Hud.Draw();
        }

       
    }
}
