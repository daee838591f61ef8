using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cBird_Chicken : cBird
    {
        public override void Initialize()
        {
            base.Initialize();

            // Load the graphics

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/ChickenDead_Blood");

            // Default attribute settings

            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Speed;							// Set the birds walking speed									
            // Attack ranges and hitpoints are read from the same per-difficulty table as the
            // speed, so changing the difficulty option changes all of them together.
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToStartAttack;

            // Center the sprite

            CenterOffset = new Vector2(50, 50);                          // Shif the center by the half of size
            // The dead sprite uses its own, larger offset because the blood graphic is a different
            // size from the living one.
            CenterOffsetDead = new Vector2(140, 140);

            // (info: (f.e.) the great horned owl sprite is 700x320 but is actually only 252x178 so he has a padding that needs to be fixed that way)

            PowerOf2Offset = new Vector2(28, 0);

            // Fix the hitbox

            HitBox.Width = 50;
            HitBox.Height = 90;

            // Hitpoints

            Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;

            // State Mangement
            SM.Add(new cState_Chicken_Spawn(this));
            // Every state the chicken can enter must be added here; the state machine can only
            // switch to states registered in this list.
            SM.Add(new cState_Chicken_Spawn_BonusRound(this));
            SM.Add(new cState_Chicken_Charge_Left(this));
            SM.Add(new cState_Chicken_Charge_Right(this));
            SM.Add(new cState_Chicken_Attack_Left(this));
            SM.Add(new cState_Chicken_Attack_Right(this));
            SM.Add(new cState_Chicken_Walking_Left(this));
            SM.Add(new cState_Chicken_Walking_Right(this));
            SM.Add(new cState_Bird_Standing_Left(this));
            SM.Add(new cState_Bird_Standing_Right(this));
            SM.Add(new cState_BirdDying(this));
            SM.Add(new cState_BirdDead(this));
        }

        public override void Damage(cBullet Bullet)
        {
            base.Damage(Bullet);

            // Blood

            float Angle = cGameEngine.RandomNum(-100, 100) / 100.0f;
            // The blood splash gets a random rotation between -1.0 and 1.0 from the integer range
            // -100..100 divided by 100.
            Global.BloodAnimation.Start(Position, Vector2.Zero, Angle, false);

            // Give feedback

            cGameEngine.AudioManager.PlayQuick("fx_Bird_Chicken_Shot");

            // Kill count

            if (Hitpoints <= 0)
            {
                // Kill count, phrase and money are applied only on the hit that takes hitpoints to
                // zero or below, after base.Damage has lowered them.
                Bullet.Player.KillCount.Chicken += 1;
                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_Chicken");
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money;
            }

            // Feathers are spawned on every hit, not only on the killing hit.
            Global.BirdManager.FeathersChicken(Position);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Draw() { base.Draw(); }
    }
}
