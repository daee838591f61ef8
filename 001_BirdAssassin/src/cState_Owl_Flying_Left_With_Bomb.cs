/*
 * Owl flying left while carrying a bomb, on a four-frame looping sprite sheet. Each update it
 * moves left by its speed, reduced to 80 percent when the player's SonicEmiter is on, and advances
 * the animation. After the entry delay has run out, it drops a bomb only on animation frame 2, and
 * only when it is above and to the right of the player and within AttackRangeToStartAttack. It
 * then switches to plain FlyingLeft.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Owl carrying a bomb. After half a second it drops the bomb when above and ahead of the
    /// player, then changes to state FlyingLeft.
    /// </summary>
    class cState_Owl_Flying_Left_With_Bomb : cState_Bird
    {
        private const float mFrameSpeed = 0.1f;
        private Texture2D mFlying;
        private float mFrameIndex;
        /// <summary>
        /// Must match the 4 frames registered on the 250 by 250 sprite sheet below.
        /// </summary>
        private int mFrameCount = 4;
        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Owl_Flying_Left_With_Bomb(cBird Bird)
            : base()
        {
            mFlying = cGameEngine.Content.Load<Texture2D>(@"Birds/Owl/Owl_Flight_Bomb");
            mAni.AddAnimationSpriteSheet(mFlying, 4, 250, 250, true);
            mStateId = (int)BIRD_STATES.FlyingLeftWithBomb;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mFrameIndex = 0;

            // Delay before the owl may drop its bomb; the check below requires it to be strictly
            // below zero.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 500);
        }

        public override void Update()
        {
            base.Update();

            if (!Global.ActivePlayer.MP.SonicEmiter)
            {
                mBird.Position.X -= mBird.Speed;
            }
            else if(Global.ActivePlayer.MP.SonicEmiter)
            {
                mBird.Position.X -= mBird.Speed * 0.8f;
            }

            // Advancing 0.1 per update gives 10 updates per frame and a 40-update loop.
            mFrameIndex += mFrameSpeed;

            if (mFrameIndex >= mFrameCount)
            {
                mFrameIndex = 0;
            }

            if (mTimeInState.TotalMilliseconds < 0)
            {

                // Y grows downward, so a smaller Y than the player's center means the owl is above
                // the player.
                if ((int)mFrameIndex == 2 && 
                    mBird.Position.Y < Global.ActivePlayer.PositionCenterY && 
                    mBird.Position.X > Global.ActivePlayer.PositionCenterX)
                {
                    float dist = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);

                    if (dist < mBird.AttackRangeToStartAttack && dist >= (Global.ActivePlayer.PositionCenterY - mBird.Position.Y))
                    {
                        // Bomb starts 22 right and 37 below the owl's position and moves left at
                        // the owl's full speed, whether or not SonicEmiter is on.
                        Global.BirdManager.AllocateBomb(
                                        mBird.Position + new Vector2(22, 37),
                                        new Vector2(-mBird.Speed, 0));

                        mParentStateMachine.SetStateById((int)BIRD_STATES.FlyingLeft);
                    }
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mFlying,
                                            mBird.Position - mBird.CenterOffset,
                                            mAni.GetFrameRectangle((int)mFrameIndex),
                                            Color.White);
       }
    }
}
