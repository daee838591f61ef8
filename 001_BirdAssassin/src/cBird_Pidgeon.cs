/*
 * Sets up and runs a pigeon enemy built on cBird. Initialize loads the pigeon textures and sprite
 * sheets, copies its speed, attack ranges and damage from the table for the current difficulty,
 * and registers the ten states it can use with SM. Damage removes the bullet's damage from
 * Hitpoints. On a killing hit it credits the shooter, picks a dying state facing the same way the
 * bird was flying, and starts blood and the reward display. Update and Draw only pass through to
 * cBird.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cBird_Pidgeon : cBird
    {
        #region Initialize

        /// <summary>
        /// Calls base.Initialize first, then fills in the pigeon-specific fields before any of the
        /// states are constructed.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pidgeon_Fly");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pidgeon_dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pidgeon_dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pigeon_Attack");

            // The flying sheet has five frames, and cState_Bird_Flying_Attack_Left_End reads a
            // fifth frame only for pigeons to match this.
            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 5, 200, 200, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 200, 200, true);

            // Each stat is indexed by the current Difficulty, so changing the difficulty takes
            // effect only when Initialize runs again.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Speed;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.AttackRangeToCauseDamage;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Damage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.AttackRangeToStartAttack;

            CenterOffset = new Vector2(100, 100);
            CenterOffsetDead = new Vector2(100, 115);

            HitBox.Width = 070f;
            HitBox.Height = 060f;

            // The state objects are built after MoveLeft has its sheet, because a state
            // constructor such as cState_Bird_Flying_Attack_Left_End reads frame rectangles from
            // it.
            SM.Add(new cState_Pidgeon_Spawn(this));
            SM.Add(new cState_Bird_Flying_Attack_Left(this));
            SM.Add(new cState_Bird_Flying_Attack_Left_End(this));
            SM.Add(new cState_Bird_Flying_Attack_Right(this));
            SM.Add(new cState_Bird_Flying_Attack_Right_End(this));
            SM.Add(new cState_Bird_Flying_Left(this));
            SM.Add(new cState_Bird_Flying_Right(this));
            SM.Add(new cState_Bird_Flying_Dying_Left(this));
            SM.Add(new cState_Bird_Flying_Dying_Right(this));
            SM.Add(new cState_BirdDead(this));
        }
        #endregion

        #region Damage

        public override void Damage(cBullet Bullet)
        {
            // Hitpoints can drop below zero here; the branch below clamps it back to zero.
            Hitpoints -= Bullet.Damage;
            if (Hitpoints <= 0f)
            {
                // Kill counts go up on every hit that leaves Hitpoints at zero or less.
                Bullet.Player.KillCount.Pidgeon++;
                Bullet.Player.KillCount.TotalAll++;
                Hitpoints = 0f;
                // Only the three left-moving states lead to FlyingDyingLeft and only the three
                // right-moving states lead to FlyingDyingRight; in any other state the current
                // state is kept.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeftEnd)
                {
                    SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft);
                }
                else if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRightEnd)
                {
                    SM.SetStateById((int)BIRD_STATES.FlyingDyingRight);
                }

                //Boss talk smack
                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBird");

                //Draw blood!
                Vector2 RandomOffset = new Vector2(cGameEngine.RandomNum(-10, 10), cGameEngine.RandomNum(-10, 10));
                // Dividing a value between 0 and 314 by 100 gives a rotation of up to 3.14
                // radians, roughly half a turn.
                float RandomRotation = cGameEngine.RandomNum(0, 314) / 100f;
                Global.BloodAnimation.Start(Position + RandomOffset, Vector2.Zero, RandomRotation, false);

                // Shows this difficulty's pigeon reward as the last pickup on the HUD.
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Money;
            }

            // Feathers and the hit sound play on every hit, fatal or not.
            Global.BirdManager.FeathersPidgeon(Position);
            cGameEngine.AudioManager.PlayQuick("fx_Bird_Pigeon_Normal");
        }
        #endregion

        #region Update

        public override void Update()
        {
            base.Update();
        }
        #endregion

        #region Draw

        public override void Draw()
        {
            base.Draw();
        }
        #endregion
    }
}
