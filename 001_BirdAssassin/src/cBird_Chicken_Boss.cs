/*
 * Sets up the chicken boss. Initialize loads its normal, dead and health bar textures, reads
 * speed, damage and attack ranges from the per-difficulty table, sizes two hitboxes and registers
 * the boss's behaviour states with the state machine. Damage runs after the base class has taken
 * the hit: it places blood along the bullet's direction, and when the hit leaves no hitpoints it
 * credits the shooter, scatters feathers, plays death audio and records the reward. Update
 * re-anchors both hitboxes to the current position every frame.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cBird_Chicken_Boss : cBird_Boss
    {
        public cBird_Ostrich_Boss OstrichBoss;

        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Normal");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_08");
            mHealthBarDark = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/BossHealthBar_Dark");
            mHealthBarLight = cGameEngine.Content.Load<Texture2D>("GameScreen/HUD/BossHealthBar_Light");

            // All four combat values come from one table entry indexed by the difficulty enum cast
            // to int, so Options.Difficulty must be set before Initialize runs.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Speed;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Damage;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.AttackRangeToStartAttack;

            CenterOffset = new Vector2(350, 350);
            CenterOffsetDead = new Vector2(350, 350);
            // With the offsets in Update, the hit box covers X-160 to X-40 and Y-200 to Y, while
            // the body box covers X-100 to X+100 and Y-50 to Y+350.
            HitBox.Width = 120;
            HitBox.Height = 200;
            mBodyHitbox.Width = 200;
            mBodyHitbox.Height = 400;

            // States are registered in this order, starting with one whose id is -1; each of the
            // other states sets its own id in its constructor.
            SM.Add(new cState(-1));
            SM.Add(new cState_Chicken_Boss_Spawn(this));
            SM.Add(new cState_Chicken_Boss_Idle(this));
            SM.Add(new cState_Chicken_Boss_Idle_Before_Fly(this));
            SM.Add(new cState_Chicken_Boss_Walking_Left_Enter(this));
            SM.Add(new cState_Chicken_Boss_Walking_Left(this));
            SM.Add(new cState_Chicken_Boss_Walking_Right(this));
            SM.Add(new cState_Chicken_Boss_Peck_Attack(this));
            SM.Add(new cState_Chicken_Boss_Charge(this));
            SM.Add(new cState_Chicken_Boss_Dying(this));
            SM.Add(new cState_Chicken_Boss_Dead(this));
            SM.Add(new cState_Chicken_Boss_Flying(this));
            SM.Add(new cState_Chicken_Boss_Falling(this));
            SM.Add(new cState_Chicken_Boss_GroundBump(this));
            cGroundBump.Initialize();
        }

        public override void Damage(cBullet Bullet)
        {
            base.Damage(Bullet);

            float x = cGameEngine.RandomNum(-100, 100) / 100.0f;
            // The blood is placed along the bullet's direction, at a distance of the base class's
            // Range plus a random -10 to 80, measured from the bullet's position.
            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;
            float Distance = Range + cGameEngine.RandomNum(-10, 80);
            Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Distance, Vector2.Zero, Bullet.Angle, false);

            cGameEngine.AudioManager.PlayQuick("fx_Bird_Chicken_Boss");

            // Hitpoints is read after base.Damage, so this branch sees the value left by this hit.
            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.ChickenBoss++;
                Global.BirdManager.FeathersChicken(Position);
                cGameEngine.AudioManager.PlayQuick("fx_Bird_Chicken_Boss_Death");
                cGameEngine.AudioManager.PlayDelayed("player_Game_Phrases_KillsChickenBoss", 3000);
                // The reward shown is this boss's money value for the current difficulty.
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Money;
            }
        }

        public override void Update()
        {
            base.Update();
            // Set after base.Update, so the boxes use the position as it stands once the base
            // update has run.
            HitBox.X = (int)Position.X - 160;
            HitBox.Y = (int)Position.Y - 200;

            mBodyHitbox.X = Position.X - 100;
            mBodyHitbox.Y = Position.Y - 50;
        }
    }
}
