/*
 * Invisible trigger placed in a round. Update keeps a 50-pixel-wide, full-screen-height column at
 * the trigger's scrolled X. When a player crosses it, it spawns BirdNumberToSpawn birds of
 * BirdType and then disables itself. The truck types also switch the round to ObstacleManagerB,
 * rebase the scroll to zero, stop bird spawning, move active coins across and re-add this trigger
 * to the new manager.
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
    class cObstacle_SpawnBird : cObstacle
    {
        public BIRD_TYPE BirdType;
        /// <summary>
        /// The number of loop passes in ProcessCollision, and so how many times the chosen BirdType
        /// case runs.
        /// </summary>
        public int BirdNumberToSpawn = 1;

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            // Don't trigger twice in 1 frame.
            if (PreviousCollision)
                return;

            // Don't collide with birds.
            if (Unit.GetType() == typeof(cBird))
                return;

            // If player touched it, spawn the birds.
            if (Unit.GetType() == typeof(cPlayer))
            {
                for (int i = 0; i < BirdNumberToSpawn; i++)
                {
                    switch (BirdType)
                    {
                        case BIRD_TYPE.ChickenSuicideBomber:
                            Global.BirdManager.AllocateChickenSuicideBomber();
                            break;

                        case BIRD_TYPE.Chicken:
                            Global.BirdManager.AllocateChicken();
                            break;

                        case BIRD_TYPE.Duck:
                            Global.BirdManager.AllocateDuck();
                            break;

                        case BIRD_TYPE.Goose:
                            Global.BirdManager.AllocateGoose();
                           break;

                        case BIRD_TYPE.Turkey:
                            Global.BirdManager.AllocateTurkey();
                            break;

                        case BIRD_TYPE.Owl:
                            Global.BirdManager.AllocateOwl();
                            break;

                        case BIRD_TYPE.Ostrich:
                            Global.BirdManager.AllocateOstrich();
                            break;

                        case BIRD_TYPE.Pidgeon:
                            Global.BirdManager.AllocatePidgeon();
                            break;

                        case BIRD_TYPE.Boss:
                            // Queues the boss-sighting phrase with a delay of 3000 before spawning
                            // the boss.
                            cGameEngine.AudioManager.PlayDelayed("player_Game_Phrases_SeesBoss", 3000);
                            Global.BirdManager.AllocateBoss();
                            break;

                        case BIRD_TYPE.BossOstrich:
                            Global.BirdManager.AllocateOstrichBoss(BIRD_STATES.Spawn);
                            break;

                        case BIRD_TYPE.Truck1:
                            cGameEngine.AudioManager.PlayQuick("player_Game_NoTruck");
                            // The position is made absolute before the scroll is zeroed, so the
                            // trigger keeps its screen spot. For example, Position.X 3000 with
                            // PositionInRound.X -2500 gives screen X 500, and afterwards 3000 + 0…
                            // becomes 500 + 0 = 500.
                            this.Position = this.Position + Global.CurrentRound.PositionInRound;
                            Global.CurrentRound.ObstacleManager = Global.CurrentRound.ObstacleManagerB;
                            // FindLastObstacle runs after the switch to manager B and before this
                            // trigger is added to it, so the truck gets B's last obstacle as it
                            // stood before.
                            Global.BirdManager.AllocateTruck1(Global.CurrentRound.ObstacleManager.FindLastObstacle());
                            Global.CoinManager.TransferActiveCoinsToNewObstacleManager(Global.CurrentRound.ObstacleManager);
                            Global.CurrentRound.PositionInRound = Vector2.Zero;
                            // Turns off the round's bird spawning once the truck takes over.
                            Global.CurrentRound.SpawnBirds = false;
                            Global.CurrentRound.ObstacleManagerB.Add(this);
                            break;
                        case BIRD_TYPE.Truck2:
                            cGameEngine.AudioManager.PlayQuick("player_Game_NoTruck");
                            this.Position = this.Position + Global.CurrentRound.PositionInRound;
                            Global.CurrentRound.ObstacleManager = Global.CurrentRound.ObstacleManagerB;
                            Global.BirdManager.AllocateTruck2(Global.CurrentRound.ObstacleManager.FindLastObstacle());
                            Global.CoinManager.TransferActiveCoinsToNewObstacleManager(Global.CurrentRound.ObstacleManager);
                            Global.CurrentRound.PositionInRound = Vector2.Zero;
                            Global.CurrentRound.SpawnBirds = false;
                            Global.CurrentRound.ObstacleManagerB.Add(this);
                            break;
                    }
                }

                // Disable it.
                this.Enabled = false;
            }
        }

        public override void Update(cRound Round)
        {
            // Figure out where the trigger is.
            CollisionRect.X = (int)Position.X - 20 + (int)Round.PositionInRound.X;
            CollisionRect.Y = 0;
            CollisionRect.Width = 50;
            CollisionRect.Height = cGameEngine.SCREEN_H;
        }
    }
}
