/*
 * Defines a goose bird that loads its own fly, dying, dead and attack textures, takes speed,
 * damage and attack ranges from the per-difficulty table, and registers its spawn, flying, dying
 * and dead states with the bird's state machine. Damage lowers hitpoints per bullet. On the
 * killing hit it switches to the dying state that matches the current direction, plays death
 * effects and scatters coins. Every hit also spawns blood and two coins. Update emits a periodic
 * sparkle through the shared coin pick-up effect until the bird is dead.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cBird_Goose_Gold : cBird
    {
        private int mFrame;

        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Goose/Goose_Gold_Fly");
            mBirdDeadGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Goose/Goose_Gold_Dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Goose/Goose_Gold_Dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Goose/Goose_Attack");

            // The fly sheet is cut into 4 frames of 200x200 pixels and the dying sheet into 3; the
            // final flag is true only for the flying sheet.
            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 4, 200, 200, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 200, 200, false);

            // The difficulty enum value is used directly as an index into Global.Birds, so each
            // difficulty needs an entry there.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Speed;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.AttackRangeToCauseDamage;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Damage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.AttackRangeToStartAttack;
            // Half of the 200x200 frame, so drawing at Position - CenterOffset centres the sprite
            // on Position; the dead offset sits 20 pixels lower.
            CenterOffset = new Vector2(100.0f, 100.0f);
            CenterOffsetDead = new Vector2(100.0f, 120.0f);
            HitBox.Width = 150.0f;
            HitBox.Height = 60.0f;

            SM.Add(new cState_Goose_Spawn(this));
            SM.Add(new cState_Bird_Flying_Left(this));
            SM.Add(new cState_Bird_Flying_Right(this));
            SM.Add(new cState_Bird_Flying_Dying_Left(this));
            SM.Add(new cState_Bird_Flying_Dying_Right(this));
            SM.Add(new cState_BirdDead(this));
        }

        public override void Damage(cBullet Bullet)
        {
            // On a kill Hitpoints is clamped to 0 below, so a hit of 30 with 10 remaining leaves 0
            // rather than -20.
            Hitpoints -= Bullet.Damage;
            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Goose++;
                Bullet.Player.KillCount.TotalAll++;
                Hitpoints = 0;
                // A state matching neither group causes no state change.
                if ((SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft) ||
                    (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft) ||
                    (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeftEnd))
                    SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft);
                else if ((SM.CurrentState().StateId == (int)BIRD_STATES.FlyingRight) ||
                    (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight) ||
                    (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRightEnd))
                    SM.SetStateById((int)BIRD_STATES.FlyingDyingRight);

                // Calc random direction.
                Vector2 dir = new Vector2(cGameEngine.RandomNum(-20, 20), cGameEngine.RandomNum(-20, 20));
                // Random angle in radians from 0 to about 3.14, e.g. 157 gives 1.57, a quarter
                // turn.
                float angle = (cGameEngine.RandomNum(0, 314)) / 100.0f;

                Global.BloodAnimation.Start(Position + dir, Vector2.Zero, angle, false);
                cGameEngine.AudioManager.PlayQuick("fx_Bird_Goose_Death");

                Global.BirdManager.FeathersGoose(Position);
                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBird");

				// Set the last pickup.
				Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money;
                // Kill bonus of 5 to 10 coins, on top of the 2 that every hit spawns below.
                int CoinsToSpawn = cGameEngine.RandomNum(5, 10);
                Global.CoinManager.SpawnCoins(CoinsToSpawn, this.Position);
            }

            // Blood is shown for every hit, fatal or not, at the bullet position pushed along the
            // bullet's ray direction scaled by Range.
            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;

            Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Range, Vector2.Zero, Bullet.Angle, false);
            Global.CoinManager.SpawnCoins(2, this.Position);
        }

        public override void Update()
        {
            base.Update();

            mFrame++;
            // One sparkle every 10 frames, drifting at 0.5 pixels per tick in a random direction,
            // stopping once the Dead state is reached.
            if ((mFrame % 10) == 0)
            {
                if (SM.CurrentState().StateId != (int)BIRD_STATES.Dead)
                {
                    // A random whole-degree heading turned into a unit vector, e.g. 90 degrees
                    // gives about (0, 1), which is scaled to (0, 0.5) and drifts straight down in
                    // screen coordinates.
                    int Dir = cGameEngine.RandomNum(0, 360);
                    float ang = MathHelper.ToRadians(Dir);

                    Vector2 vel = new Vector2((float)Math.Cos(ang), (float)Math.Sin(ang));
                    vel.Normalize();
                    vel *= 0.5f;
                    Global.CoinPickUpEffect.Start(Position, vel, false);
                }
            }
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}
