/*
 * Runs a chicken variant that charges left and blows up when shot down while charging. Initialize
 * loads its graphics and its tuning for the current difficulty, and registers only its charge and
 * ground-explosion states. Damage either triggers the explosion with kill bookkeeping, or speeds
 * the bird up and sprays blood. Update runs the state machine first, then places or parks the hit
 * box according to the resulting state.
 */
using System;
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cBird_Chicken_SuicideBomber : cBird_Chicken
    {
        public override void Initialize()
        {
            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken_SuicideBomber");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/ChickenDead_Blood");

            // Speed and damage come from the suicide bomber entry, while the attack ranges and
            // hitpoints below are read from the plain chicken entry for the same difficulty.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Speed;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Damage;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToStartAttack;

            CenterOffset = new Vector2(50, 50);
            CenterOffsetDead = new Vector2(140, 140);

            HitBox.Width = 50;
            HitBox.Height = 90;

            Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;

            SM.Add(new cState_Chicken_SuicideBomber_Charge_Left(this));
            SM.Add(new cState_SuicideBomber_Explode_On_Ground(this));
        }

        /// <summary>
        /// Damage always lowers hitpoints, but the blow-up happens only when they drop to zero
        /// while in state ChargingLeft.
        /// </summary>
        public override void Damage(cBullet Bullet)
        {
            Hitpoints -= Bullet.Damage;
            if ((Hitpoints <= 0) && (SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft))
            {
                SM.SetStateById((int)BIRD_STATES.Explode);

                Bullet.Player.KillCount.ChickenSuicideBomber++;
                Bullet.Player.KillCount.TotalAll++;
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Money;

                // The first round plays its own voice line; every later round plays the general
                // one.
                if (Global.CurrentRound.RoundNumber == 1)
                {
                    cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_FirstTerrorist");
                }
                else
                {
                    cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsExplodingBird");
                }
            }
            else
            {
                // Each hit that does not set off the explosion makes the bird faster, e.g. a speed
                // of 4 becomes 6 after one such hit; this includes a lethal hit taken outside
                // ChargingLeft.
                Speed += 2;
                TempBloodPos.X = Bullet.Ray.Direction.X;
                TempBloodPos.Y = Bullet.Ray.Direction.Y;
                // Blood is placed Range units along the bullet's ray from the bullet position, at
                // the bullet's angle.
                Global.BloodAnimation.Start((Bullet.Position + (TempBloodPos * Range)), Vector2.Zero, Bullet.Angle, false);
            }
        }

        public override void Update()
        {
            SM.Update();
            // Outside state ChargingLeft the hitbox is parked at (1600, 1600), off screen, so the bird
            // cannot be hit again.
            if (SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft)
            {
                HitBox.X = (int)Position.X - HitBox.Width / 2;
                HitBox.Y = (int)Position.Y - HitBox.Height / 2;

                // The off-screen release is checked only while in state ChargingLeft.
                if ((Position.X < -500) || (Position.Y > 820) || (Position.Y < -100))
                {
                    InUse = false;
                }
            }
            else
            {
                HitBox.X = 1600;
                HitBox.Y = 1600;
            }
        }
    }
}
