/*
 * Boss state that plays the four-frame gun sheet backwards, from the last frame to the first,
 * after hitting the player on entry if they are within 150 px. Each update turns the boss toward
 * the player and places the head and body hit boxes. When the animation runs out, it picks the
 * next state at random. Draw2D mirrors the sprite when the boss faces right.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cState_Ostrich_Boss_Putback_Gun_Left : cState_Bird_Boss
    {
        private Texture2D mAttack;
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        private float mFrameIndex = 0f;
        private float mFrameSpeed = 0.1f;

        public cState_Ostrich_Boss_Putback_Gun_Left( cBird_Boss Bird )
        {
            mStateId = (int)BIRD_STATES.OstrichBossPutbackGun;
            mBird = Bird;
            mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Gun");
            mAni.AddAnimationSpriteSheet(mAttack, 4, 390, 390, false);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            float lDist = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);
            if (lDist < 150)
            {
                // Damage is dealt once, on entry, not on each update.
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }

            // Starting at 3.9 shows frame 3 first; falling 0.1 per update, the index goes below
            // zero after about 40 updates.
            mFrameIndex = 3.9f;
        }

        public override void Update()
        {
            base.Update();

            if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
            {
                mBird.Facing = cPlayer.PLAYER_FACING.Left;
                mBird.HitBox.X = mBird.Position.X - 84f;
                mBird.HitBox.Y = mBird.Position.Y - 159f;
            }
            else
            {
                mBird.Facing = cPlayer.PLAYER_FACING.Right;
                // Facing right moves the head box 126 px right, to Position.X + 42; the body box
                // below is placed the same way for either facing.
                mBird.HitBox.X = mBird.Position.X + -84f + 126f;
                mBird.HitBox.Y = mBird.Position.Y - 159f;
            }

            mBird.mBodyHitbox.X = mBird.Position.X - 75f;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91f;

            mFrameIndex -= mFrameSpeed;
            if (mFrameIndex < 0)
            {
                mFrameIndex = 0;

                // Results 0 and 2 both lead to StandingLeft; result 1 walks toward the player's
                // side.
                int lMoveState = cGameEngine.RandomNum(0, 2);
                if (lMoveState == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                }
                else if (lMoveState == 1)
                {
                    if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                    }
                    else
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                    }
                }
                else if (lMoveState == 2)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // Both branches use the same top-left position; only the horizontal flip differs.
            if (mBird.Facing == cPlayer.PLAYER_FACING.Left)
                cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset, mAni.GetFrameRectangle((int)mFrameIndex), Color.White);
            else
                cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset, mAni.GetFrameRectangle((int)mFrameIndex), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
        }
    }
}
