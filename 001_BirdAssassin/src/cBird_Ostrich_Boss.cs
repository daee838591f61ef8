/*
 * Sets up the ostrich boss and applies bullet damage to it. Initialize loads the boss textures and
 * the health-bar images and sizes two separate hit areas. It also registers the boss states with
 * SM, starting with a plain cState whose id is -1. Damage ignores some bullets outright and
 * subtracts the rest from Hitpoints. On a kill it records both the boss count and the overall
 * total, picks a left or right dying state from the current one, and fires the death sounds,
 * blood, feathers and the HUD money value for the current difficulty. A hit that does not kill
 * only shows blood at the impact point.
 */
using System;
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
    class cBird_Ostrich_Boss : cBird_Boss
    {
        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Standing");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Dead");
            mHealthBarDark = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/BossHealthBar_Dark");
            mHealthBarLight = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/BossHealthBar_Light");

            Speed = 2;

            // Two offsets are kept because the dead texture is placed with CenterOffsetDead in
            // cState_BirdDead, not with CenterOffset.
            CenterOffset = new Vector2(195, 230);
            CenterOffsetDead = new Vector2(195, 195);

            // HitBox and mBodyHitbox are sized separately, 41 by 35 and 122 by 85.
            HitBox.Width = 41;
            HitBox.Height = 35;

            mBodyHitbox.Width = 122;
            mBodyHitbox.Height = 85;

            SM.Add(new cState(-1));
            SM.Add(new cState_Ostrich_Boss_Spawn(this));
            SM.Add(new cState_Ostrich_Boss_WalkLeft(this));
            SM.Add(new cState_Ostrich_Boss_WalkRight(this));
            SM.Add(new cState_Ostrich_Boss_Standing_Left(this));
            SM.Add(new cState_Ostrich_Boss_Standing_Right(this));
            SM.Add(new cState_Ostrich_Boss_Charge_Left(this));
            SM.Add(new cState_Ostrich_Boss_Charge_Right(this));
            SM.Add(new cState_Ostrich_Boss_Dying_Left(this));
            SM.Add(new cState_Ostrich_Boss_Dying_Right(this));
            SM.Add(new cState_Ostrich_Boss_Attack_Left(this));
            SM.Add(new cState_Ostrich_Boss_Attack_Right(this));

            SM.Add(new cState_Ostrich_Boss_CallInOtherBirds(this));
            SM.Add(new cState_Ostrich_Boss_AttackHeadInSand(this));
            SM.Add(new cState_Ostrich_Boss_Chicken_WalkingLeft(this));
            SM.Add(new cState_Ostrich_Boss_Chicken_StandingLeft(this));

            SM.Add(new cState_Ostrich_Boss_Pullout_Gun_Left(this));
            SM.Add(new cState_Ostrich_Boss_Shoot_Gun_Left(this));
            SM.Add(new cState_Ostrich_Boss_Putback_Gun_Left(this));
            SM.Add(new cState_Ostrich_Boss_Chicken_Run_Off_Screen_Right(this));
            SM.Add(new cState_BirdDead(this));

            DamageFromHead = 1;
            DamageFromBody = 0;
        }

        public override void Damage(cBullet Bullet)
        {
            // Bullets whose MaxBodiesToHit is above 5 do nothing to the boss: no damage, no blood
            // and no state change; a bullet with 5 or fewer hits normally.
            if (Bullet.MaxBodiesToHit > 5)
                return;

            Hitpoints -= Bullet.Damage;

            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.OstrichBoss += 1;

                // Unlike the menu ostrich, a boss kill also adds to TotalAll.
                Bullet.Player.KillCount.TotalAll += 1;

                // The left-facing states, with spawn and the call-in and head-in-sand states
                // (drawn facing left), pick the left dying state.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.Spawn ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossCallInOtherBirds ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossHeadInSand ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossStandingLeftWithChickenBoss ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossWalkingLeftWithChickenBoss ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossPulloutGun ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossPutbackGun ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossShootGun)
                {
                    cState_BirdDead Dead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
                    Dead.Facing = cPlayer.PLAYER_FACING.Left;
                    SM.SetStateById((int)BIRD_STATES.DyingLeft);
                }
                // A state in neither list, such as a dying state, keeps SM where it is, yet the
                // sounds, blood, feathers and money below still run for every hit that leaves
                // Hitpoints at zero or below.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.ChargingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.ChargingRightOffScreen)
                {
                    cState_BirdDead Dead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
                    Dead.Facing = cPlayer.PLAYER_FACING.Right;
                    SM.SetStateById((int)BIRD_STATES.DyingRight);
                }
                cGameEngine.AudioManager.PlayQuick("player_Menu_Phrases");
                // The body blood gets a random rotation of about -1 to 1 radians; a roll of -25
                // gives -0.25.
                float radians = (float)(cGameEngine.RandomNum(-100, 100)) / 100.0f;
                Global.BloodAnimation.Start(Position, Vector2.Zero, radians, false);
                cGameEngine.AudioManager.PlayQuick("fx_Bird_Ostrich_Normal");
                Global.BirdManager.FeathersOstrich(Position);
                // The HUD shows the boss money value from the Birds table row for the current
                // difficulty, indexed by the Difficulty enum's integer value.
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Money;
            }
            else
            {
                // Only a hit that does not kill places blood along the bullet's ray, Range units
                // past Bullet.Position in its Direction.
                TempBloodPos.X = Bullet.Ray.Direction.X;
                TempBloodPos.Y = Bullet.Ray.Direction.Y;

                Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Range, Vector2.Zero, Bullet.Angle, false);
            }
        }
        public override void Update()
        {
            base.Update();
        }
        public override void Draw()
        {
            base.Draw();
        }
    }
}
