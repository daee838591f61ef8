/*
 * Sets up the owl enemy and handles what happens when a bullet hits it. Initialize loads the owl's
 * textures and animations, copies speed, damage and attack ranges from the per-difficulty settings
 * table, and registers the owl's states with its state machine. Damage drives the rest of the
 * owl's life from outside the state machine: each hit can force the owl to drop its bomb, and a
 * fatal hit moves it to the dying state. A fatal hit also updates the player's kill counts and the
 * HUD money display, and spawns blood and feathers.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cBird_Owl : cBird
    {
        public override void Initialize()
        {
            // The base call runs first so that the animation objects, HitBox and SM used below are
            // ready before they are filled in.
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Owl/Owl_Flight");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Owl/Owl_dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Owl/Owl_Dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Owl/Owl_Attack");

            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 4, 250, 250, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 250, 250, false);

            //Fine tune owl
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Speed;
            // All four tuning values come from the same row, indexed by the current difficulty. A
            // difficulty change therefore only takes effect for owls initialized after it.
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdOwl.AttackRangeToCauseDamage;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Damage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdOwl.AttackRangeToStartAttack;
            CenterOffset = new Vector2(125, 125);
            CenterOffsetDead = new Vector2(125, 145);

            HitBox.Width = 150;
            HitBox.Height = 70;

            // States are found later by the StateId each one sets for itself, not by the order
            // they are added in.
            SM.Add(new cState_Owl_Spawn(this)); //0
            SM.Add(new cState_Bird_Flying_Left(this)); //1
            SM.Add(new cState_Bird_Flying_Attack_Left(this)); //2
            SM.Add(new cState_Bird_Flying_Attack_Left_End(this)); //3
            SM.Add(new cState_Bird_Flying_Dying_Left(this)); //4
            SM.Add(new cState_Owl_Flying_Left_With_Bomb(this)); //5
            SM.Add(new cState_Owl_Flying_Left_Bombs_Away(this)); //6
            SM.Add(new cState_BirdDead(this));
        }

        /// <summary>
        /// Subtracts the bullet's damage, then reacts in order: drop any carried bomb, handle death
        /// if hit points reach zero, then play the per-hit blood, feathers and sound.
        /// </summary>
        public override void Damage(cBullet Bullet)
        {
            Hitpoints -= Bullet.Damage;

            // Any hit while carrying a bomb drops it, even a hit that does not kill. The bomb
            // starts at the owl's position plus (22, 37) and moves left at the owl's own speed.
            if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeftWithBomb)
            {
                Global.BirdManager.AllocateBomb(this.Position + new Vector2(22, 37), new Vector2(-Speed, 0));
                SM.SetStateById((int)BIRD_STATES.FlyingLeftBombsAway);
            }

            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Owl++;
                Bullet.Player.KillCount.TotalAll++;
                // Hit points are clamped so that overkill damage never leaves them negative.
                Hitpoints = 0;

                if (SM.CurrentState().StateId == (int)(BIRD_STATES.FlyingLeftBombsAway) ||
                       SM.CurrentState().StateId == (int)(BIRD_STATES.FlyingLeft) ||
                       SM.CurrentState().StateId == (int)(BIRD_STATES.AttackingLeft))
                {
                    this.SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft);
                }
                else if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeftWithBomb ||
                         SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft ||
                         SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft)
                {
                    this.SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft);
                }

                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBird");

                Vector2 BloodOffset = new Vector2(cGameEngine.RandomNum(-20, 20),
                                     cGameEngine.RandomNum(-20, 20));
                // RandomNum(0, 314) / 100 gives an angle between 0 and 3.14 radians. For example,
                // 157 becomes 1.57, about a quarter turn.
                float BloodAngle = cGameEngine.RandomNum(0, 314) / 100f;
                Global.BloodAnimation.Start(this.Position + BloodOffset, Vector2.Zero, BloodAngle, false);

                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Money;
            }

            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;

            Global.BirdManager.FeathersOwl(Position);
            // This second blood splash is placed along the bullet's ray direction, scaled by Range
            // from the bullet's position, and turned to the bullet's angle.
            Global.BloodAnimation.Start(Bullet.Position + (TempBloodPos * Range), Vector2.Zero, Bullet.Angle, false);

            cGameEngine.AudioManager.PlayQuick("fx_Bird_Owl_normal");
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
