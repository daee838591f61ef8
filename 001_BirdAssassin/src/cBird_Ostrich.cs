/*
 * Sets up and handles damage for the ostrich bird. Initialize loads the standing and dead
 * textures, sets speed, draw offsets and hit box size, then registers all of its states with the
 * state machine SM. Damage takes away the bullet's damage. A killing shot credits the shooter,
 * picks a dying direction from the current state and starts the kill sounds, blood, reward and
 * feathers. Any other hit turns the bird into a charge towards the active player, unless it is
 * attacking, and puts blood along the bullet's path. Update and Draw only pass on to the base
 * class.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
class cBird_Ostrich : cBird
{
public override void Initialize()
{
	// The base setup runs first, so any of the fields below that it also sets end up with the
	// ostrich values.
	base.Initialize();
	mBirdGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Ostrich/Ostrich_Standing");
	mBirdDeadGraphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Birds/Ostrich/Ostrich_Dead");
	// Walking states add Speed to Position.X on each update, so this is 2 units per update.
	Speed = 2.0f;
	// Drawing subtracts this from Position, so the 200x200 walk frames are centred on the bird's
	// position.
	CenterOffset = new Vector2(100, 100);
	CenterOffsetDead = new Vector2(100, 100);
	HitBox.Width = 100;
	HitBox.Height = 190;
	// Damage switches by id to ChargingLeft/Right and DyingLeft/Right, and casts the state with id
	// Dead to cState_BirdDead, so it relies on states with those ids being registered here.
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
	// A kill happens at zero or below: a 5-hitpoint bird hit for 3 keeps 2 and takes the else
	// branch, while a hit for 5 or more kills it.
	Hitpoints -= Bullet.Damage;
	if (Hitpoints <= 0)
	{
		// The kill is credited to the player who fired the bullet, both in the ostrich count and
		// in the total.
		Bullet.Player.KillCount.Ostrich++;
		Bullet.Player.KillCount.TotalAll++;

		// When the killing shot lands while the bird is in WalkingLeft, StandingLeft or ChargingLeft,
		// the corpse is set to face left and DyingLeft is entered.
		if (SM.CurrentState().StateId == (int)BIRD_STATES.WalkingLeft ||
			SM.CurrentState().StateId == (int)BIRD_STATES.StandingLeft ||
			SM.CurrentState().StateId == (int)BIRD_STATES.ChargingLeft)
		{
			// The Dead state object is fetched ahead of time so its Facing is set before the bird
			// enters its dying state.
			cState_BirdDead StateBirdDead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
			StateBirdDead.Facing = cPlayer.PLAYER_FACING.Left;
			SM.SetStateById((int)BIRD_STATES.DyingLeft);
		}
		// WalkingRight, StandingRight and ChargingRight mirror the checks above, giving a right-facing
		// corpse and DyingRight.
		if (SM.CurrentState().StateId == (int)BIRD_STATES.WalkingRight ||
			SM.CurrentState().StateId == (int)BIRD_STATES.StandingRight ||
			SM.CurrentState().StateId == (int)BIRD_STATES.ChargingRight)
		{
			cState_BirdDead StateBirdDead = (cState_BirdDead)SM.FindState((int)BIRD_STATES.Dead);
			StateBirdDead.Facing = cPlayer.PLAYER_FACING.Right;
			SM.SetStateById((int)BIRD_STATES.DyingRight);

		}

		// This and the lines below run on every kill, even when the current state matched neither
		// group above and was left unchanged.
		cGameEngine.AudioManager.PlayQuick("player_Game_Phrases_KillsBigBird");

		// Divides a random draw from -100 to 100 by 100 to get a rotation between -1.0 and 1.0; a
		// draw of 50 gives 0.5.
		float RandomRotation = ((float)cGameEngine.RandomNum(-100, 100)) / 100.0f;
		Global.BloodAnimation.Start(Position, Vector2.Zero, RandomRotation, false);

		cGameEngine.AudioManager.PlayQuick("fx_Bird_Ostrich_Normal");
		// The reward comes from the bird table row for the current difficulty, with the enum cast
		// to an index.
		Global.Hud.LastPickupMoney = Global.Birds[(int)(Global.Options.Difficulty)].BirdOstrich.Money;
		Global.BirdManager.FeathersOstrich(Position);

		
	}
	else
	{
		// AttackingLeft and AttackingRight are not interrupted when the bird is hurt, so a wounded bird
		// in them keeps its current state.
		if (SM.CurrentState().StateId != (int)BIRD_STATES.AttackingLeft && SM.CurrentState().StateId != (int)BIRD_STATES.AttackingRight)
		{
			// If the player is left of the bird it charges left, and if right it charges right; at
			// an equal X neither test passes and the state stays.
			if ((Global.ActivePlayer.PositionCenterX) < Position.X)
			{
				
				SM.SetStateById((int)BIRD_STATES.ChargingLeft);

			}
			if (Global.ActivePlayer.PositionCenterX > Position.X)
			{
				SM.SetStateById((int)BIRD_STATES.ChargingRight);

			}
		}
		// The splash goes along the bullet's ray direction from the bullet's position, scaled by
		// Range.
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
