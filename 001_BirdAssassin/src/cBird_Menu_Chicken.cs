/*
 * Sets up the chicken used on the menu. It loads living and dead textures, takes damage, attack
 * ranges and hitpoints from the difficulty table but uses a fixed speed of 2, and registers a
 * state with id -1 followed by spawn, stand, dying and dead states. Damage lets cBird apply the
 * hit, then adds blood, and once hitpoints are at zero or below it counts the kill for the
 * shooting player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cBird_Menu_Chicken : cBird
    {
        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Chicken");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/ChickenDead_Blood");

            Speed = 2.0F;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Damage;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.AttackRangeToStartAttack;

            CenterOffset = new Vector2(50, 50);
            CenterOffsetDead = new Vector2(140, 140);
            // The left-facing dead offset moves X a further 92 px, to 232, and sets Y to 0.
            CenterOffsetDeadLeftFacing = new Vector2(140 + 92, 0);

            HitBox.Width = 50;
            HitBox.Height = 90;

            Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;

            SM.Add(new cState(-1));
            SM.Add(new cState_Menu_Chicken_Spawn(this));
            SM.Add(new cState_Menu_Chicken_Stand_Right(this));
            SM.Add(new cState_BirdDying(this));
            SM.Add(new cState_BirdDead(this));
        }
        public override void Damage(cBullet Bullet)
        {
            base.Damage(Bullet);

            // The blood angle is between -1 and 1 radians.
            float Angle = (float)(cGameEngine.RandomNum(-100, 100)) / 100.0F;
            Global.BloodAnimation.Start(this.Position, Vector2.Zero, Angle, false);

            // Hitpoints is read after base.Damage, so this check sees whatever value that call
            // left.
            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Chicken += 1;
                // The menu phrase, delayed 1000, plays only for bullets whose MaxBodiesToHit is 2
                // or less.
                if (Bullet.MaxBodiesToHit <= 2)
                {
                    cGameEngine.AudioManager.PlayDelayed("player_Menu_Phrases", 1000);
                }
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
