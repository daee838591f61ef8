/*
 * Plays the boss's gun-drawing animation once, then moves to the shooting state. Entering deals
 * one hit of the boss's damage to a player within 150 px. Each update turns the boss toward the
 * player, moves both hit boxes to match and steps the frame. Draw mirrors the sheet when the boss
 * faces right.
 */
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Pullout_Gun_Left : cState_Bird_Boss
    {
        private Texture2D mAttack;
        private float mFrameIndex;
        /// <summary>
        /// At 0.1 per update, the four frames take about 40 updates before the switch to shooting.
        /// </summary>
        private float mFrameSpeed = 0.1f;
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public  cState_Ostrich_Boss_Pullout_Gun_Left(cBird_Boss Bird)
		{
            mStateId = (int)BIRD_STATES.OstrichBossPulloutGun;
            mBird = Bird;
            mAttack = cGameEngine.Content.Load<Texture2D>(
				"Birds/Ostrich/Boss/Boss_Gun");

            mAni.AddAnimationSpriteSheet(mAttack, 4, 390, 390, false);
		}

		public override void OnEnter()
		{
			base.OnEnter();

            // This is checked only on entry, so a nearby player takes this damage once per gun
            // draw.
            if (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < 150)
            {
               Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }

			mFrameIndex = 0;
		}

		public override void Update()
		{
			base.Update();

            if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
            {
                mBird.Facing = cPlayer.PLAYER_FACING.Left;
                // The hit box sits on the side facing the player: 84 px left of Position when
                // facing left, 42 px right when facing right.
                mBird.HitBox.X = mBird.Position.X - 84;
                mBird.HitBox.Y = mBird.Position.Y - 159;
            }
            else
            {
                mBird.Facing = cPlayer.PLAYER_FACING.Right;
                mBird.HitBox.X = mBird.Position.X + 42;
                mBird.HitBox.Y = mBird.Position.Y + -159;
            }

            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

			mFrameIndex += mFrameSpeed;

            if (mFrameIndex >= 4)
			{
                // The index is clamped to 3 so that a Draw before the state change still asks for
                // a frame in the range 0 to 3.
                mFrameIndex = 3;
				mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossShootGun);
			}
		}

		public override void Draw2D()
		{
            base.Draw2D();

            if (mBird.Facing == cPlayer.PLAYER_FACING.Left)
            {
                cGameEngine.SpriteBatch.Draw(mAttack,
                    mBird.Position - mBird.CenterOffset,
                    mAni.GetFrameRectangle((int)mFrameIndex),
                    Color.White);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mAttack,
                    mBird.Position - mBird.CenterOffset,
                    mAni.GetFrameRectangle((int)mFrameIndex),
                    Color.White,
                    0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
            }
		}
    }
}
