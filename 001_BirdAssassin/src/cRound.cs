/*
 * Tracks one round's scrolling world: how far it has moved, this frame's scroll speed, money, a
 * countdown timer and per-bird distance counters. Update works out a scroll speed from how far the
 * active player stands past Global.ScrollPos, or zero while a boss exists. It then pushes that
 * speed into the parallax layers, coin effect, player position and obstacles, and adds the
 * distance scrolled to every bird counter. Reset clears birds, obstacles and money, calls
 * Initialize to zero the counters, then sets starting allocations. Draw paints the scene back to
 * front, and DrawGrass draws the grass layer separately so callers can place it elsewhere in their
 * draw order.
 */
using System;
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
    class cRound
    {
        protected const float Platform_LargeY = -230f;
        protected const float Platform_MediumY = -170f;
        protected const float Platform_SmallY = -120f;

        protected const float Rock_LargeY = 0f;
        protected const float Rock_SmallY = 0f;

        protected const float Tree_OakY = -292f;
        protected const float Tree_PineY = -25f;

        protected const float TelephoneY = -30f;

        protected const float Coin_Ground = 550f;
        protected const float Coin_Bush_SmallY = 500f;
        protected const float Coin_Bush_LargeY = 450f;
        protected const float Coin_Tree_PineY = 380f;
        protected const float Coin_Tree_OakY = 315f;

        protected const float Coin_Rock_SmallY = 500f;
        protected const float Coin_Rock_LargeY = 450f;

        protected const float Coin_TelephonePoleY = 150f;

        protected const float Coin_Platform_LargeY = 350f;
        protected const float Coin_Platform_MediumY = 440f;
        protected const float Coin_Platform_SmallY = 500f;

        public Vector2 PositionInRound = Vector2.Zero;
        /// <summary>
        /// Per bird type, grows each Update by the whole-pixel distance the world scrolled that
        /// frame.
        /// </summary>
        protected cPlayer.KILL_COUNT MovementAmountRemaining;
        /// <summary>
        /// Per bird type; Initialize zeroes every entry and Reset then sets ChickenSuicideBomber,
        /// PidgeonSuicideBomber and Owl to 1.
        /// </summary>
        protected cPlayer.KILL_COUNT NextAllocation;
        /// <summary>
        /// Holds PositionInRound.X from the start of Update, so the frame's scroll distance can be
        /// taken once the position has moved.
        /// </summary>
        protected float mPreviousRoundPos;
        protected TimeSpan LevelTimeOrig;
        /// <summary>
        /// Counts down by unpaused elapsed time every Update; FindDegrees compares it against
        /// LevelTimeOrig.
        /// </summary>
        protected TimeSpan LevelTime;

        protected cParallax mParallax = new cParallax();
        protected cParallaxLayer mParallaxGrass = new cParallaxLayer();

        protected Texture2D Sky;
        public Vector2 RoundSpeed;
        public int Money;
        public Vector2 MapPosition;
        public int RoundNumber;
        protected int mFrame;

        public cObstacleManager ObstacleManager = new cObstacleManager();
        public cObstacleManager ObstacleManagerB = new cObstacleManager();

        protected cObstacle EndOfLevelObstable;

        public bool SpawnBirds = true;

        /// <summary>
        /// Keeps RoundSpeed and the parallax speed in step; assigning RoundSpeed alone would leave
        /// the background scrolling at its old speed.
        /// </summary>
        public void SetRoundSpeed(Vector2 Speed)
        {
            RoundSpeed = Speed;
            mParallax.SetSpeed(Speed);
        }

        public virtual void Reset()
        {
            Money = 0;
            PositionInRound = Vector2.Zero;
            Global.BirdManager.DeallocateAll();
            ObstacleManager.RemoveAll();
            ObstacleManagerB.RemoveAll();
            mFrame = 0;
			// Initialize zeroes NextAllocation, so the starting allocations below must come after
			// this call or they would be wiped.
			Initialize();
            SpawnBirds = true;

            // Coins are added only after both obstacle managers were emptied, so the removals
            // above cannot drop them.
            Global.CoinManager.AddToObstacleManager(ObstacleManager);

            NextAllocation.Chicken = 0;
            NextAllocation.ChickenSuicideBomber = 1;
            NextAllocation.PidgeonSuicideBomber = 1;
            NextAllocation.Duck = 0;
            NextAllocation.Goose = 0;
            NextAllocation.GooseGold = 0;
            NextAllocation.Ostrich = 0;
            NextAllocation.Owl = 1;
            NextAllocation.Pidgeon = 0;
            NextAllocation.Turkey = 0;
        }

        public virtual void Initialize()
        {
            ObstacleManager.RemoveAll();          
            // Reloads the sky texture on every Initialize, including each Reset.
            Sky = cGameEngine.Content.Load<Texture2D>("GameScreen/Sky_Blue");            
            Money = 0;

            MovementAmountRemaining.ChickenSuicideBomber = 0;
            MovementAmountRemaining.PidgeonSuicideBomber = 0;
            MovementAmountRemaining.Chicken = 0;
            MovementAmountRemaining.Goose = 0;
            MovementAmountRemaining.GooseGold = 0;
            MovementAmountRemaining.Duck = 0;
            MovementAmountRemaining.Ostrich = 0;
            MovementAmountRemaining.Owl = 0;
            MovementAmountRemaining.Pidgeon = 0;
            MovementAmountRemaining.Turkey = 0;

            NextAllocation.ChickenSuicideBomber = 0;
            NextAllocation.PidgeonSuicideBomber = 0;
            NextAllocation.Chicken = 0;
            NextAllocation.Goose = 0;
            NextAllocation.GooseGold = 0;
            NextAllocation.Duck = 0;
            NextAllocation.Ostrich = 0;
            NextAllocation.Owl = 0;
            NextAllocation.Pidgeon = 0;
            NextAllocation.Turkey = 0;
        }

        public virtual void Deinitialize()
        {
           
        }

        public virtual void Update()
        {
            mPreviousRoundPos = PositionInRound.X;

            if (Global.Boss == null)
            {
                // Past the scroll position the world scrolls left instead of the player moving on.
                if (Global.ActivePlayer.Position.X > Global.ScrollPos)
                {

                    Vector2 roundSpeed = Vector2.Zero;
                    // Negative speed scrolls the world left. Example: ScrollPos 400, player X 412,
                    // Speed 5 gives -12, clamped below to -5, so the world never scrolls faster
                    // per frame than the player moves.
                    roundSpeed.X = Global.ScrollPos - Global.ActivePlayer.Position.X;
                    if (roundSpeed.X < -Global.ActivePlayer.Speed)
                    {
                        roundSpeed.X = -Global.ActivePlayer.Speed;
                    }
                    SetRoundSpeed(roundSpeed);
                }
                else
                {
                    SetRoundSpeed(Vector2.Zero);
                }
            }
            else
            {
                // While a boss exists the world stays still whatever the player does.
                SetRoundSpeed(Vector2.Zero);
            }

            mFrame++;
            LevelTime -= cGameEngine.CurrentGameTimeElapsedUnPaused;
            // PositionInRound.X only falls while scrolling, since the speed is never positive.
            PositionInRound += RoundSpeed;
            
            mParallax.Update();

            mParallaxGrass.Update();

            Global.CoinManager.Update();

            // Moves the player by the same speed, pulling them back toward ScrollPos; in the
            // example above the player goes from 412 to 407.
            Global.ActivePlayer.PositionCenter += RoundSpeed;

            Global.CoinPickUpEffect.Update(RoundSpeed);

            ObstacleManager.Update(this);

            // mPreviousRoundPos minus the new X equals -RoundSpeed.X, so 5 is added for a speed of
            // -5; the int cast truncates, so a speed of -2.7 adds only 2.
            MovementAmountRemaining.Chicken += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Duck += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Goose += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.GooseGold += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Ostrich += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Owl += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Pidgeon += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.Turkey += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.ChickenSuicideBomber += (int)(mPreviousRoundPos - PositionInRound.X);
            MovementAmountRemaining.PidgeonSuicideBomber += (int)(mPreviousRoundPos - PositionInRound.X);
        }

        /// <summary>
        /// Maps remaining time onto an angle. Above half time it runs 360 down to 270: with 60000
        /// ms original and 45000 left, 270 + (15000/30000)*90 = 315. Below half it runs 90 down to
        /// 0: 15000 left gives 45. Exactly half returns 0.
        /// </summary>
        private int FindDegrees()
        {
            int answer = 0;

            double currTime = LevelTime.TotalMilliseconds;
            double origTime = LevelTimeOrig.TotalMilliseconds;
            double half = origTime / 2;

            if (currTime > half)
            {
                answer = (int)(270 + ((currTime - half) / half) * 90);
            }
            else if (currTime == half)
            {
                answer = 0;
            }
            else
            {
                answer = (int)((currTime / half) * 90);
            }

            return answer;
        }

        public virtual void Draw()
        {
            // Sky goes first at the origin so every later layer draws over it.
            cGameEngine.SpriteBatch.Draw(Sky, Vector2.Zero, Color.White);

            Global.CloudManager.Draw();

            mParallax.Draw();

            ObstacleManager.Draw(this);

            Global.CoinPickUpEffect.Draw();
        }

        public virtual void DrawGrass()
        {
            mParallaxGrass.Draw();
        }
    }
}
