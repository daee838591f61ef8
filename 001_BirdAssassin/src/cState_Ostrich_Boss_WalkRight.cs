/*
 * Walks the ostrich boss right, using the same sprite sheet as the left walk but mirrored. When
 * its random 1 to 2 second timer runs out, it picks a boss action at random: head in sand, a
 * charge toward the player, calling in other birds, or pulling out a gun. Passing MaxRight sends
 * it back to walking left. Its hitboxes follow its position each Update, using X offsets mirrored
 * from the left walk.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cState_Ostrich_Boss_WalkRight : cState_Bird_Boss
    {
        private Texture2D mWalking;
        private float mFrameIndex;
        private const float mFrameSpeed = 0.1f;
        
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Boss_WalkRight(cBird_Boss Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Walk");
            mAni.AddAnimationSpriteSheet(mWalking, 6, 390, 390, true);
            mStateId = (int)BIRD_STATES.WalkingRight;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mTimeInState = new TimeSpan(0, 0, 0, 0, cGameEngine.RandomNum(1000, 2000));
            mFrameIndex = 0;
            mBird.Facing = cPlayer.PLAYER_FACING.Right;
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X += mBird.Speed;

            // The frame counter runs backward, by 0.1 per Update.
            mFrameIndex -= mFrameSpeed;

            if (mFrameIndex < 0)
            {
                // On wrapping, the counter is set to FrameCount minus 0.1. Truncating that to a
                // whole number gives the last frame: with 6 frames, 5.9 becomes frame 5.
                mFrameIndex = mAni.FrameCount - mFrameSpeed;
            }

            // Because the sprite is mirrored, the head hitbox is 43 pixels right of the position
            // instead of 84 pixels left. The body hitbox is 47 pixels left.
            mBird.HitBox.X = mBird.Position.X + 43;
            mBird.HitBox.Y = mBird.Position.Y - 159;
            mBird.mBodyHitbox.X = mBird.Position.X - 47;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                int Rand = cGameEngine.RandomNum(0, 3);

                if (Rand == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossHeadInSand);
                }
                else if (Rand == 1)
                {
                    // The charge goes toward the side the player's centre is on, compared with the
                    // boss's X position.
                    if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingLeft);
                    }
                    else
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingRight);
                    }
                }
                else if (Rand == 2)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossCallInOtherBirds);
                }
                else if (Rand == 3)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossPulloutGun);
                }
            }

            // This bounds check runs after the timer's random pick, so when both apply, walking
            // left is requested last.
            if (mBird.Position.X > mBird.MaxRight)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The sheet frame is drawn with FlipHorizontally, so the same walk texture faces
            // right.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset,
                                         mAni.GetFrameRectangle((int)mFrameIndex), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
