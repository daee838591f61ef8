using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Bird_Flying_Attack_Left : cState_Bird
	{
		public cState_Bird_Flying_Attack_Left(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.AttackingLeft;
			mBird = Bird;
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Records the bird's height before the dive begins.
			mBird.OriginalAltitude = mBird.Position.Y;
		}

		public override void OnExit()
		{
			base.OnExit();
			// Damage is dealt on leaving this state, and only if the bird is then within
			// AttackRangeToCauseDamage of the player's centre.
			if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
			{
				Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
			}
		}


		public override void Update()
		{
			base.Update();

			//bird must fly to position 60 above player before it flies at you
			if (mBird.Position.Y < Global.ActivePlayer.PositionCenterY-60)
			{
				if (!Global.ActivePlayer.MP.SonicEmiter)
				{
					mBird.Position.X -= mBird.Speed;
					// Falls 1.5 times as fast as it moves sideways; the sonic emitter slows both
					// directions to 80 percent.
					mBird.Position.Y += mBird.Speed * 1.5f;
				}
				else if (Global.ActivePlayer.MP.SonicEmiter)
				{
					mBird.Position.X -= (mBird.Speed * 0.8f);
					mBird.Position.Y += (mBird.Speed* 0.8f) * 1.5f;

				}

			}
			else
			{
				// Clamps the bird to exactly 60 above the player so an overshoot from the last
				// step does not carry into the attack end.
				mBird.Position.Y = Global.ActivePlayer.PositionCenterY-60;
				mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeftEnd); //atttack the player
			}
		}

		public override void Draw2D()
		{
			base.Draw2D();

			cGameEngine.SpriteBatch.Draw(mBird.BirdAttackGraphic, mBird.Position - mBird.CenterOffset, Color.White);
		}

	}
}
