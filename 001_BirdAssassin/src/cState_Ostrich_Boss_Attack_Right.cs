/*
 * The ostrich boss's right-facing attack. On entry it damages the active player once if close
 * enough, faces right and sets a 20-update delay. Update moves the head and body hit boxes to the
 * attack pose and counts down, then switches randomly to walking. Draw shows the attack texture
 * mirrored.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Ostrich_Boss_Attack_Right : cState_Bird_Boss
	{
		int mDelay;

		/// <summary>
		/// An extra 122-unit shift left when drawing the attack texture.
		/// </summary>
		private Vector2 PowerOf2Offset = new Vector2(122, 0);

		private Microsoft.Xna.Framework.Graphics.Texture2D mAttack;
		public 
			cState_Ostrich_Boss_Attack_Right(cBird_Boss Bird)
		{
			mStateId = (int)BIRD_STATES.AttackingRight;
			mBird = Bird;
			mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Attack");
		}

		public override void
			OnEnter()
		{
			base.OnEnter();

			// The distance is checked only once, on entry, from the player's centre to the bird;
			// at 149 the player is hit, at 150 they are not.
			if (Vector2.Distance(Global.ActivePlayer.PositionCenter , mBird.Position) < 150.0f)
			{
				Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
			}

			mBird.Facing = cPlayer.PLAYER_FACING.Right;
			// Counts update calls, so the attack pose holds for 20 updates.
			mDelay = 20;
		}

		public override void
			Update()
		{
			base.Update();

			// The hit boxes are moved every update so they follow the attack pose, the head box
			// mirrored from the left attack.
			mBird.HitBox.X = mBird.Position.X + 146;
			// The head box sits 146 right of and 116 above the bird's position.
			mBird.HitBox.Y = mBird.Position.Y - 116;

			// The body box sits 75 left of and 91 above the bird's position.
			mBird.mBodyHitbox.X = mBird.Position.X - 75;
			mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

			mDelay--;

			if (mDelay <= 0)
			{

				// Randomly picks state WalkingRight or state WalkingLeft when the delay ends.
				switch (cGameEngine.RandomNum(0, 1))
				{
					case 0:
						mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
						break;

					case 1:
						mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
						break;

				}

			}



		}

		public override void Draw2D()
		{
			base.Draw2D();

			cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset - (PowerOf2Offset), null, Color.White, 0, Vector2.Zero, 1.0f, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally, 0);

		}
	}
}
