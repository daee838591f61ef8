/*
 * Configures a duck enemy on top of cBird and handles it being shot. Initialize loads four
 * textures, builds left-facing flying and dying sprite-sheet animations, copies speed, damage and
 * attack ranges for the current difficulty from Global.Birds, and registers ten states in the
 * bird's state machine SM. Damage runs for each bullet hit. It subtracts hitpoints, and on a kill
 * it credits the shooter, moves SM to the dying state for the current flight direction, and sets
 * off the money, blood and coin effects. Every hit, fatal or not, then adds blood, feathers and a
 * sound. Update and Draw defer to cBird.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cBird_Duck : cBird
    {
        public override void Initialize()
        {
            // base.Initialize runs first, so the values set below overwrite anything it assigns to
            // the same fields.
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Duck/Duck_Flying");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Duck/Duck_Dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Duck/Duck_Dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Duck/Duck_Attack");
            
            // The 200×200 frame size matches CenterOffset (100, 100) below, which is the middle of
            // one frame.
            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 4, 200, 200, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 200, 200, false);

            // Each stat comes from the Global.Birds entry indexed by the difficulty enum cast to
            // int, so every difficulty value must be a valid index into that table.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Speed;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Damage;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.AttackRangeToStartAttack;

            CenterOffset = new Vector2(100, 100);
            CenterOffsetDead = new Vector2(100, 120);
            HitBox.Width = 100;
            HitBox.Height = 50;

            // Each state gets a reference to this duck so it can move and draw it.
            SM.Add(new cState_Duck_Spawn(this));
            SM.Add(new cState_Bird_Flying_Left(this));
            SM.Add(new cState_Bird_Flying_Right(this));
            SM.Add(new cState_Bird_Flying_Attack_Left(this));
            SM.Add(new cState_Bird_Flying_Attack_Left_End(this));
            SM.Add(new cState_Bird_Flying_Attack_Right(this));
            SM.Add(new cState_Bird_Flying_Attack_Right_End(this));
            SM.Add(new cState_Bird_Flying_Dying_Left(this));
            SM.Add(new cState_Bird_Flying_Dying_Right(this));
            SM.Add(new cState_BirdDead(this));
        }
        public override void Damage(cBullet Bullet)
        {
            // Hitpoints are reduced here without calling base.Damage, and the kill branch runs
            // once they reach zero or below.
            this.Hitpoints -= Bullet.Damage;
            if (this.Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Duck += 1;
                Bullet.Player.KillCount.TotalAll += 1;
                // Clamped so that overkill does not leave negative hitpoints.
                this.Hitpoints = 0;
                // The dying direction follows the current state. Any left flying or attacking
                // state leads to FlyingDyingLeft, and any right one leads to FlyingDyingRight.
                // From any other state, such as spawn, SM is left unchanged.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeftEnd)
                {
                    SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft);
                }
                else
                {
                    if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingRight || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRightEnd)
                    {
                        SM.SetStateById((int)BIRD_STATES.FlyingDyingRight);
                    }
                }
                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBird");
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Money;
                // Blood lands within ±20 px of the duck on each axis and is rotated 0 to 3.14
                // radians, the RandomNum result divided by 100.
                Vector2 RandomPos = new Vector2(cGameEngine.RandomNum(-20, 20), cGameEngine.RandomNum(-20, 20)); 
                float Angle = (float)cGameEngine.RandomNum(0, 314) / 100.0F; 
                Global.BloodAnimation.Start(this.Position + RandomPos, Vector2.Zero, Angle, false);

                // No coin drops while the current form is the one named BonusRound.
                if (cGameEngine.FormManager.CurrentForm.Name != "BonusRound")
                {
                    Global.CoinManager.SpawnCoins(1, Position);
                }
            }
            // This runs on every hit. The bullet ray's direction, scaled by Range, offsets the
            // second blood splash from the bullet's position.
            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;
            Global.BloodAnimation.Start(Bullet.Position + (TempBloodPos * this.Range), Vector2.Zero, Bullet.Angle, false);
            Global.BirdManager.FeathersDuck(Position);
            cGameEngine.AudioManager.PlayQuick("fx_Bird_Duck_normal");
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
