/*
 * Keeps a fixed pool of coin obstacles split into inactive and active lists. SpawnCoins hands
 * coins out, and coins move back to the pool when they leave view. Update applies gravity, drag
 * and ground bounces to each active coin and checks it against the current round's obstacle
 * manager. Between rounds the pool is registered with a new obstacle manager, either keeping
 * active coins visible at shifted positions or first returning them all to the inactive list.
 * Initialize must run before any spawn, because an empty inactive list spawns nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cCoinManager
    {
        /// <summary>
        /// Pool size; once all 50 are active, further spawn requests are dropped.
        /// </summary>
        const int MAX_COINS = 50;
        List<cObstacle_Coin> mInactiveCoins = new List<cObstacle_Coin>();
        List<cObstacle_Coin> mActiveCoins = new List<cObstacle_Coin>();

        public void Initialize()
        {
            // Build up a bunch of coins for our level.
            for (int Loop = 0; Loop < MAX_COINS; Loop++)
            {
                cObstacle_Coin New = new cObstacle_Coin();

                New.ColorShader = Color.White;
                New.Initialize();
                New.Visible = false;
                New.Stopped = true;
                mInactiveCoins.Add(New);
            }
        }

        // Ahh another nasty little transfer between rounds so that at the
        // end of a round the user still sees the coins they didnt pick up.
        public void TransferActiveCoinsToNewObstacleManager(cObstacleManager OM)
        {
            for (int Loop = 0; Loop < mActiveCoins.Count(); Loop++ )
            {
                cObstacle_Coin Coin = mActiveCoins[Loop];
                // Adds the round offset back onto the coin. When PositionInRound.X is negative
                // this cancels the absolute offset from SpawnCoins, e.g. a coin at 1500 with
                // offset -1200 returns to 300.
                Coin.Position = Coin.Position + Global.CurrentRound.PositionInRound;
                OM.Add(Coin);
            }

            // Neither list is changed here, so these coins stay in this manager's pool after the
            // transfer.
            for (int Loop = 0; Loop < mInactiveCoins.Count(); Loop++)
            {
                cObstacle_Coin Coin = mInactiveCoins[Loop];
                OM.Add(Coin);
            }
        }

        // take everything in active, send it inactive. then add everything inactive to the
        // obstacle manager.
        public void AddToObstacleManager(cObstacleManager OM)
        {
            // First go through all the active ones, move them to inactive.
            for (int Loop = 0; Loop < mActiveCoins.Count(); Loop++)
            {
                mActiveCoins[Loop].Visible = false;
                mActiveCoins[Loop].Stopped = true;
                mInactiveCoins.Add(mActiveCoins[Loop]);
            }
            mActiveCoins.Clear();

            // Now add all the coins to the obstacle manager.
            for (int Loop = 0; Loop < mInactiveCoins.Count(); Loop++)
            {
                cObstacle_Coin Coin = mInactiveCoins[Loop];
                OM.Add(Coin);
            }
        }

        public void SpawnCoins(int NumberToSpawn, Vector2 Pos)
        {
            for (int Loop = 0; Loop < NumberToSpawn; Loop++)
            {
                if (mInactiveCoins.Count <= 0)
                    break;

                // Takes from the end of the list, so the RemoveAt below does not shift other
                // elements.
                cObstacle_Coin Coin = mInactiveCoins[mInactiveCoins.Count-1];
                // Example: spawning at X 300 while PositionInRound.X is -1200 places the coin at
                // 1500.
                Coin.Position.X = Pos.X + Math.Abs(Global.CurrentRound.PositionInRound.X);
                Coin.Position.Y = Pos.Y;
                Coin.Velocity = Vector2.Zero;
                // Random horizontal kick between -2.5 and 2.5 px per tick, e.g. -25 becomes -2.5;
                // no upward velocity is given.
                Coin.Velocity.X = (float)cGameEngine.RandomNum(-25, 25);
                Coin.Velocity.X /= 10.0f;
                Coin.Visible = true;
                Coin.PreviousCollision = false;
                Coin.VisibleOnScreen = true;
                Coin.Stopped = false;

                mInactiveCoins.RemoveAt(mInactiveCoins.Count - 1);
                mActiveCoins.Add(Coin);
            }
        }

        public void Update()
        {
            for (int Loop = 0; Loop < mActiveCoins.Count(); Loop++)
            {
                cObstacle_Coin Coin = mActiveCoins[Loop];
                // Hidden or off-screen coins go back to the pool. They leave the active list only
                // through RemoveAll below, so the indices in this loop stay valid.
                if (!Coin.Visible || !Coin.VisibleOnScreen)
                {
                    Coin.Visible = false;
                    mInactiveCoins.Add(Coin);
                    continue;
                }

                // Stopped coins stay active and visible but skip both movement and the collision
                // check.
                if (Coin.Stopped)
                    continue;

                // Gravity of 0.1 px per tick each tick, with 1% horizontal drag per tick.
                Coin.Velocity.Y += .10f;
                Coin.Velocity.X *= 0.99f;
                Coin.Position += Coin.Velocity;

                if (Coin.Position.Y >= Global.GROUND_Y_Coin)
                {
                    Coin.Position.Y = Global.GROUND_Y_Coin;
                    // The bounce reverses Y velocity at a third of its size, e.g. landing at 3.0
                    // rebounds at -1.0; once the rebound is under 0.02 the coin stops.
                    Coin.Velocity.Y = -(Coin.Velocity.Y / 3.0f);
                    if (Math.Abs(Coin.Velocity.Y) < 0.02f)
                    {
                        Coin.Velocity = Vector2.Zero;
                        Coin.Stopped = true;
                    }
                }

                Global.CurrentRound.ObstacleManager.CheckCollision(Coin, Coin.CollisionRect);
            }
            mActiveCoins.RemoveAll(C => C.Visible == false);
        }
    }
}
