using System;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
/// <summary>
/// Ostrich bird: loads its own graphics and hit box, then registers every state it can enter with
/// its state machine.
/// </summary>
class cBird_Ostrich : cBird
{
public override void Initialize()
{
	// Runs first so the base setup exists before the fields below overwrite it.
	base.Initialize();
	mBirdGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Ostrich/Ostrich_Standing");
	mBirdDeadGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Ostrich/Ostrich_Dead");
	Speed = 2.0f;
	CenterOffset = new Vector2(100, 100);
	CenterOffsetDead = new Vector2(100, 100);
	HitBox.Width = 100;
	HitBox.Height = 190;
	SM.Add(new cState_Ostrich_Spawn(this));
	SM.Add(new cState_Ostrich_Walking_Left(this));
	SM.Add(new cState_Ostrich_Walking_Right(this));
	SM.Add(new cState_Bird_Standing_Left(this));
	SM.Add(new cState_Bird_Standing_Right(this));
	SM.Add(new cState_Ostrich_Charge_Left(this));
	SM.Add(new cState_Ostrich_Charge_Right(this));
	SM.Add(new cState_Ostrich_Dying_Left(this));
	SM.Add(new cState_Ostrich_Dying_Right(this));
	SM.Add(new cState_BirdDead(this));
	SM.Add(new cState_Ostrich_Walk_Left_Kill_Pa(this));
	SM.Add(new cState_Ostrich_Animation_Charge_Left(this));
	SM.Add(new cState_Ostrich_Animation_Charge_Left_Attack_Pa(this));
	SM.Add(new cState_Ostrich_Animation_Attack_Pa(this));
	SM.Add(new cState_Ostrich_Attack_Left(this));
	SM.Add(new cState_Ostrich_Attack_Right(this));
}

public override void Damage(cBullet Bullet)
{
	Hitpoints -= Bullet.Damage;
	if (Hitpoints <= 0)
	{
		Bullet.Player.KillCount.Ostrich++;
		Bullet.Player.KillCount.TotalAll++;

		// When the killing shot lands while the bird is in state 9, 24 or 27, the corpse is set to
		// face left and state 35 is entered.
		if (SM.CurrentState().StateId == 9 ||
			SM.CurrentState().StateId == 24 ||
			SM.CurrentState().StateId == 27)
		{
			cState_BirdDead StateBirdDead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
			StateBirdDead.Facing = cPlayer.PLAYER_FACING.Left;
			SM.SetStateById(35);
		}
		// States 11, 25 and 29 mirror the checks above, giving a right-facing corpse and state 36.
		if (SM.CurrentState().StateId == 11 ||
			SM.CurrentState().StateId == 25 ||
			SM.CurrentState().StateId == 29)
		{
			cState_BirdDead StateBirdDead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
			StateBirdDead.Facing = cPlayer.PLAYER_FACING.Right;
			SM.SetStateById(36);

		}

		cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBigBird");

		// Random rotation between -1.0 and 1.0, so RandomNum(-100,100) returning 50 gives 0.5.
		float RandomRotation = ((float)cGameEngine.RandomNum(-100, 100)) / 100.0f;
		Global.BloodAnimation.Start(Position, Vector2.Zero, RandomRotation, false);

		cGameEngine.AudioManager.PlayQuick("fx_Bird_Ostrich_Normal");
		// Reward is read from the bird table for the current difficulty, used as an array index.
		Global.Hud.LastPickupMoney = Global.Birds[(int)(Global.Options.Difficulty)].BirdOstrich.Money;
		Global.BirdManager.FeathersOstrich(Position);

		
	}
	else
	{
		// States 1 and 4 are not interrupted when the bird is hurt, so a wounded bird in them
		// keeps its current state.
		if (SM.CurrentState().StateId != 1 && SM.CurrentState().StateId != 4)
		{
			// Turns toward the player; when the player is exactly at the bird's X, neither branch
			// runs and the state stays as it is.
			if ((Global.ActivePlayer.PositionCenterX) < Position.X)
			{
				
				SM.SetStateById(27);

			}
			if (Global.ActivePlayer.PositionCenterX > Position.X)
			{
				SM.SetStateById(29);

			}
		}
		// Blood is placed along the bullet's ray direction, scaled by Range, from the bullet
		// position.
		TempBloodPos.X = Bullet.Ray.Direction.X;
		TempBloodPos.Y = Bullet.Ray.Direction.Y;
		Global.BloodAnimation.Start(Bullet.Position + (TempBloodPos * Range), Vector2.Zero, Bullet.Angle, false);
		Global.BirdManager.FeathersOstrich(Position);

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
