/*
 * Sets up the suicide-bomber pigeon and reacts to bullet hits. Initialize loads its flying, dead,
 * dying and attack textures and builds the left-moving and dying sprite sheets. It copies speed,
 * damage and attack ranges from the Birds table for the current difficulty and registers six
 * states, spawn first. Damage subtracts the bullet's damage and knocks an always-attacking pigeon
 * that survives into the plain attack state. On a kill it clamps Hitpoints to zero and sends an
 * airborne pigeon to the in-air explosion.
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
    class cBird_Pidgeon_SuiicideBomber : cBird
    {
        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/SuicidePidgeon");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pidgeon_dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/Pidgeon_dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Pidgeon/SuicidePidgeonAttack");
         
            // Five frames of 200 by 200 for moving left and three for dying are cut from the
            // loaded sheets.
            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 5, 200, 200, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 200, 200, true);

            // cState_Pidgeon_SuicideBomber_Spawn reads these same table values again on every
            // spawn and also sets Hitpoints, which is not set here.
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Speed;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Damage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToStartAttack;

            CenterOffset = new Vector2(100, 100);
            CenterOffsetDead = new Vector2(100, 115);

            HitBox.Width = 70;
            HitBox.Height = 60;


            SM.Add(new cState_Pidgeon_SuicideBomber_Spawn(this));   //0
            SM.Add(new cState_Pidgeon_SuicideBomber_AttackLeft(this));
            SM.Add(new cState_Pidgeon_SuicideBomberAlwaysAttack(this));
            SM.Add(new cState_Pidgeon_SuicideBomber_Flying_Left(this));
            SM.Add(new cState_Pidgeon_SuicideBomber_Explode_In_Air(this));
            SM.Add(new cState_SuicideBomber_Explode_On_Ground(this));
        }

        public override void Damage(cBullet Bullet)
        {
            Hitpoints -= Bullet.Damage;

            // This check runs before the kill check and needs Hitpoints above zero, so a killing
            // hit leaves the state as AlwaysAttackingLeft for the test below. Example: 3 hitpoints
            // and a 1-damage bullet leave 2, so the pigeon switches to AttackingLeft.
            if(SM.CurrentState().StateId == (int)BIRD_STATES.AlwaysAttackingLeft && Hitpoints > 0)
                SM.SetStateById((int)BIRD_STATES.AttackingLeft);

            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.PidgeonSuicideBomber += 1;
                Bullet.Player.KillCount.TotalAll += 1;
                // Clamping to zero stops a bullet that overshoots, say 5 damage on 2 hitpoints,
                // from leaving a negative value.
                Hitpoints = 0;

                if (SM.CurrentState().StateId == (int)BIRD_STATES.AlwaysAttackingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft)
                {
                    SM.SetStateById((int)BIRD_STATES.ExplodeInAir);
                }

                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsExplodingBird");
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Money;
            }
            else
            {
                TempBloodPos.X = Bullet.Ray.Direction.X;
                TempBloodPos.Y = Bullet.Ray.Direction.Y;

                Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Range, Vector2.Zero, Bullet.Angle, false);
            }
            // The pigeon sound plays on every hit, killing or not.
            cGameEngine.AudioManager.PlayQuick("fx_Bird_Pigeon_Normal");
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
