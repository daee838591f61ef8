/*
 * Ostrich boss gun state driven by a timer and an inner two-value state. It waits between
 * groupings, then fires the bullets of a grouping at a fixed interval in the direction the boss
 * faces. Each Update keeps the facing and the head and body hitboxes aligned to the player's side,
 * advances the timer, and tests each tracked bullet against the player's collision rectangle.
 * After the third grouping it hands over to the put-gun-back state. The bullet animation draws the
 * bullets, while mBullets keeps the definition returned by each Start for hit checks.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    /// <summary>
    /// The boss fires 3 groupings of 3 bullets each, with 10 ticks between shots and 120 ticks
    /// before each grouping, and then puts the gun back.
    /// </summary>
    class cState_Ostrich_Boss_Shoot_Gun_Left : cState_Bird_Boss
    {
		private const int BULLETS = 3;

		// The different states within this state.
		private enum SHOOT_STATE
		{
			/// <summary>
			/// The zero value, so the mState field starts here before any assignment.
			/// </summary>
			BetweenGroupings = 0,
			BetweenFirings = 1
		}

		// Our state.
		SHOOT_STATE mState;
        cAnimationSpriteSheet2D Bullet = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF[] mBullets = new cAnimation2D.ANIMATION_DEF[BULLETS];
        Texture2D mAttack;
        int mDelay;
        Vector2 BulletVelocity;
        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        /// <summary>
        /// Stays at 3 in this state, so Draw2D always shows the fourth and last frame of the
        /// 4-frame gun sheet.
        /// </summary>
        float mFrameIndex;
        int mGrouping;
        int mFireCount;
        /// <summary>
        /// Muzzle offsets from the bird's position, mirrored in X for the two facings.
        /// </summary>
        Vector2 BulletStartOffsetLeft = new Vector2(-145, -61);
        Vector2 BulletStartOffsetRight = new Vector2(145, -61);
        int mDelayBetweenFirings = 10;
        int mDelayBetweenGroupings = 120;

        public cState_Ostrich_Boss_Shoot_Gun_Left(cBird_Boss Bird)
        {
            mStateId = (int)BIRD_STATES.OstrichBossShootGun;
            mBird = Bird;

            mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Gun");
            mAni.AddAnimationSpriteSheet(mAttack, 4, 390, 390, false);

            Bullet.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Bullet"), 5, 70, 70, false);
            Bullet.MaxSimultaniousAnimations = BULLETS;
            Bullet.FrameDelay = 5;
            Bullet.Initialize();
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // A one-off close-range hit on entry, using a fixed 150 px instead of the bird's
            // damage range.
            if (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < 150.0f)
            {
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }

            mDelay = mDelayBetweenGroupings;
            mFrameIndex = 3;
            mFireCount = 0;
            mGrouping = 0;
            Bullet.StopAll();
        }

        public override void Update()
        {
            base.Update();

            // Update the direction we are facing, 
            // this way we can fix up the hitbox.
            if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
            {
                // The head hitbox jumps between X-84 and X+42 with facing while the body hitbox
                // stays fixed, e.g. a boss at X 600 facing right puts the head box at X 642.
                mBird.Facing = cPlayer.PLAYER_FACING.Left;
                mBird.HitBox.X = mBird.Position.X + -84;
                mBird.HitBox.Y = mBird.Position.Y + -159;
            }
            else
            {
                mBird.Facing = cPlayer.PLAYER_FACING.Right;
                mBird.HitBox.X = mBird.Position.X + 42;
                mBird.HitBox.Y = mBird.Position.Y + -159;
            }
            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;


            mDelay--;
            // Trace from entry: bullets fire at ticks 120, 130 and 140, then 260, 270 and 280,
            // then 400, 410 and 420. Since the first if can switch mState, the same tick falls
            // through to fire at once.
            if (mDelay == 0)
            {
                if (mState == SHOOT_STATE.BetweenGroupings)
                {
                    mState = SHOOT_STATE.BetweenFirings;
                    // Clears the previous grouping's bullets, so no more than three are alive,
                    // matching MaxSimultaniousAnimations.
                    Bullet.StopAll();

                    mGrouping++;
                }

                if (mState == SHOOT_STATE.BetweenFirings)
                {
                    // Random vertical drift for this bullet.
                    float R = cGameEngine.RandomNum(0, 10);
                    // Downward drift of 0 to 1 px per tick, e.g. 7 gives 0.7, against 8 px per
                    // tick horizontally.
                    R = R / 10.0f;

                    if (mBird.Facing == cPlayer.PLAYER_FACING.Left)
                    {
                        BulletVelocity = new Vector2(-8.0f, R);
                        Bullet.Start(mBird.Position + BulletStartOffsetLeft, BulletVelocity, true, out mBullets[mFireCount]);
                    }
                    else
                    {
                        BulletVelocity = new Vector2(8.0f, R);
                        Bullet.Start(mBird.Position + BulletStartOffsetRight, BulletVelocity, 0.0f, true, SpriteEffects.FlipHorizontally, out mBullets[mFireCount]);
                    }

                    mDelay = mDelayBetweenFirings;
                    mFireCount++;
                    // After the third shot the timer restarts at 120 and mFireCount returns to 0,
                    // so the next grouping reuses the same mBullets slots.
                    if (mFireCount >= BULLETS)
                    {
                        mDelay = mDelayBetweenGroupings;
                        mState = SHOOT_STATE.BetweenGroupings;
                        mFireCount = 0;
                    }
                }
            }

            // Go through the bullets, keep updating them.
            // Check if they hit the player.
            for (int Loop = 0; Loop < BULLETS; Loop++)
            {
                if (mBullets[Loop] != null)
                {
                    if (Global.ActivePlayer.CollisionRect.Intersects(mBullets[Loop].Position))
                    {
                        // A hit clears its slot, so one bullet damages the player only once, for
                        // ten times DamageFromHead.
                        Bullet.Stop(Loop);
                        Global.ActivePlayer.Damage(mBird, mBird.DamageFromHead * 10);
                        mBullets[Loop] = null;
                    }
                }
            }

            // Check if we are done with our crazy little functions.
            if (mGrouping >= 3 && mState == SHOOT_STATE.BetweenGroupings)
            {
                // After the last shot of the third grouping, mGrouping is 3 and mState is already
                // back at BetweenGroupings, so the handover happens on the same tick as that shot.
                mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossPutbackGun);
            }

            // Update the bullets.
            Bullet.Update();
        }

        public override void OnExit()
        {
            base.OnExit();
            // Stops any bullets still in flight when the state is left.
            Bullet.StopAll();
        }

        public override void Draw2D()
        {
            base.Draw2D();
            if (mBird.Facing == cPlayer.PLAYER_FACING.Left)
            {
                // mAni is never started; it only supplies the source rectangle of the chosen frame
                // in the gun sheet.
                cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset,
                    mAni.GetFrameRectangle((int)mFrameIndex),
                    Color.White);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset,
                    mAni.GetFrameRectangle((int)mFrameIndex),
                    Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
            }
            Bullet.Draw();
        }
    }
}
