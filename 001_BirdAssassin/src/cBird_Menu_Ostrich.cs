/*
 * Sets up a menu ostrich and handles bullet hits on it. Initialize loads its standing and dead
 * textures, fixes its speed, offsets and hitbox, and registers its states in order with the state
 * machine SM. Damage subtracts the bullet's damage and then steers SM by the current state. A
 * killing hit picks the left or right dying state and tells the shared cState_BirdDead which way
 * to face. A hit that does not kill turns a walking or standing ostrich into a charging one, and
 * every hit, killing or not, starts a blood effect where the bullet struck.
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
    class cBird_Menu_Ostrich : cBird
    {
        public override void Initialize()
        {
            base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Standing");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Dead");

            Speed = 2;

            CenterOffset = new Vector2(100, 100);
            CenterOffsetDead = new Vector2(100, 100);

            HitBox.Width = 100;
            HitBox.Height = 190;

            SM.Add(new cState_Ostrich_Spawn(this));         //0
            SM.Add(new cState_Ostrich_Walking_Left(this));  //1
            SM.Add(new cState_Ostrich_Walking_Right(this));
            SM.Add(new cState_Bird_Standing_Left(this));    //3
            SM.Add(new cState_Bird_Standing_Right(this));
            SM.Add(new cState_Ostrich_Walk_Left_Kill_Pa(this));     //5
            SM.Add(new cState_Ostrich_Animation_Charge_Left(this));
            SM.Add(new cState_Ostrich_Animation_Charge_Left_Attack_Pa(this));
            SM.Add(new cState_Ostrich_Animation_Attack_Pa(this));
            SM.Add(new cState_Ostrich_Charge_Right(this));
            SM.Add(new cState_Ostrich_Dying_Left(this));
            SM.Add(new cState_Ostrich_Dying_Right(this));

            SM.Add(new cState_BirdDead(this));
        }

        public override void Damage(cBullet Bullet)
        {
            Hitpoints -= Bullet.Damage;

            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Ostrich += 1;

                // A kill while charging, walking or standing toward the left leads to the left
                // dying animation; states in neither list, such as the dying ones themselves,
                // leave SM unchanged.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft)
                {
                    // The dead state is looked up and given its facing now, before the dying state
                    // runs, so the body is later drawn mirrored to match the side the ostrich
                    // faced when it was killed.
                    cState_BirdDead Dead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
                    Dead.Facing = cPlayer.PLAYER_FACING.Left;
                    SM.SetStateById((int)BIRD_STATES.DyingLeft);
                }   
                if (SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.ChargingRight)
                {
                    cState_BirdDead Dead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
                    Dead.Facing = cPlayer.PLAYER_FACING.Right;
                    SM.SetStateById((int)BIRD_STATES.DyingRight);
                }
                // RandomNum(-100, 100) divided by 100 gives a rotation of about -1 to 1 radians; a
                // roll of 50, for example, turns the body blood splash by 0.5 radians.
                float radians = (float)(cGameEngine.RandomNum(-100, 100)) / 100.0f;
                Global.BloodAnimation.Start(Position, Vector2.Zero, radians, false);
            }
            else
            {
                // Charging states are not in these tests, so a hit that does not kill a charging
                // ostrich leaves it charging.
                if(SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft)
                {
                    SM.SetStateById((int)BIRD_STATES.ChargingLeft);
                }
                if (SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight ||
                    SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight)
                {
                    SM.SetStateById((int)BIRD_STATES.ChargingRight);
                }
            }

            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;

            Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Range, Vector2.Zero, Bullet.Angle, false);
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
