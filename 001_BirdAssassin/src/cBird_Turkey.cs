/*
 * Runs a large walking bird. Initialize loads its graphics and difficulty tuning and registers
 * states from spawn through walking, attacking, charging and dying to dead. A lethal hit picks the
 * dying direction from the current state and pays out, while a non-lethal hit can provoke a charge
 * toward the player; every hit leaves blood and feathers. Update and Draw defer to cBird.
 */
using System;
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cBird_Turkey : cBird
	{
		public override void Initialize()
		{
			base.Initialize();

			mBirdGraphic = cGameEngine.Content.Load<Texture2D>(
				"Birds/Turkey/Turkey");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>(
				"Birds/Turkey/Turkey_Dead");

            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Speed;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Damage;

			CenterOffset = new Vector2(100, 100);
			CenterOffsetDead = new Vector2(100, 100);

			PowerOf2Offset = new Vector2(56, 0);

            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.AttackRangeToCauseDamage;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.AttackRangeToStartAttack;

			HitBox.Width = 100;
			HitBox.Height = 100;

            Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Hitpoints;

            SM.Add(new cState(-1));
            SM.Add(new cState_Turkey_Spawn(this));
            SM.Add(new cState_Chicken_Walking_Left(this));
            SM.Add(new cState_Chicken_Walking_Right(this));
            SM.Add(new cState_Turkey_Initial_Walking_Left(this));
            SM.Add(new cState_Turkey_Initial_Walking_Right(this));
            SM.Add(new cState_Turkey_Attack_Left(this));
            SM.Add(new cState_Turkey_Attack_Right(this));
            SM.Add(new cState_Bird_Standing_Left(this));
            SM.Add(new cState_Bird_Standing_Right(this));
            SM.Add(new cState_Turkey_Dying_Left(this));
            SM.Add(new cState_Turkey_Dying_Right(this));
            SM.Add(new cState_Turkey_Charge_Left(this));
            SM.Add(new cState_BirdDead(this));
		}

		public override void Damage(cBullet Bullet)
		{
            Hitpoints -= Bullet.Damage;
            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount.Turkey++;
                Bullet.Player.KillCount.TotalAll++;

                // Left-facing states, including ChargingLeft, lead to DyingLeft with the dead
                // state set to face left. In a state found in neither list, such as spawn, the
                // state is kept while the kill is still counted.
                if ((SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft) || (SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft) || (SM.CurrentState().StateId == (int)BIRD_STATES.TurkeyInitialWalkingLeft)
                    || (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft) || (SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft))
                {
                    // The facing is stored on the registered Dead state, found by id, rather than
                    // on the bird.
                    cState_BirdDead TempDeadState = (cState_BirdDead)SM.FindState(
                        (int)BIRD_STATES.Dead);
                    TempDeadState.Facing = cPlayer.PLAYER_FACING.Left;
                    SM.SetStateById((int)BIRD_STATES.DyingLeft);
                }
                // This is tested after the left branch, which has already switched to DyingLeft, a
                // state not in this list, so at most one branch runs.
                if ((SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight) || (SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight) || (SM.CurrentState().StateId == (int)BIRD_STATES.TurkeyInitialWalkingRight)
                    || (SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight))
                {
                    cState_BirdDead TempDeadState = (cState_BirdDead)SM.FindState(
                        (int)BIRD_STATES.Dead);
                    TempDeadState.Facing = cPlayer.PLAYER_FACING.Right;
                    SM.SetStateById((int)BIRD_STATES.DyingRight);
                }

                // Two extra blood bursts appear at the body, each at a random angle from -1 to 1;
                // e.g. a RandomNum result of 37 gives 0.37.
                float random = cGameEngine.RandomNum(-100, 100) / 100.0f;
                Global.BloodAnimation.Start(Position, Vector2.Zero, random, false);
                random = cGameEngine.RandomNum(-100, 100) / 100.0f;
                Global.BloodAnimation.Start(Position, Vector2.Zero, random, false);

                cGameEngine.AudioManager.PlayQuick("fx_Bird_Turkey_Death");

                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Money;

                cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBigBird");
            }
            else
            {
                // A surviving turkey to the right of the player's centre switches to ChargingLeft
                // from any walking or standing state; when it is left of the player, attacking or
                // already charging, its state is kept.
                if (Position.X > Global.ActivePlayer.PositionCenterX)
                {
                    if ((SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft) || (SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft) || (SM.CurrentState().StateId == (int)BIRD_STATES.TurkeyInitialWalkingLeft)
                        || (SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight) || (SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight) || (SM.CurrentState().StateId == (int)BIRD_STATES.TurkeyInitialWalkingRight))
                    {
                        SM.SetStateById((int)BIRD_STATES.ChargingLeft);
                    }
                }
            }

            // On every hit, lethal or not, blood spawns Range units along the bullet ray and
            // turkey feathers spawn at the body.
            TempBloodPos.X = Bullet.Ray.Direction.X;
            TempBloodPos.Y = Bullet.Ray.Direction.Y;
            Global.BloodAnimation.Start((Bullet.Position + (TempBloodPos * Range)), Vector2.Zero, Bullet.Angle, false);

            Global.BirdManager.FeathersTurkey(Position);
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
