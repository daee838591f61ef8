/*
 * Charging state for an ostrich moving right at three times its speed for 1500 ms. Each Update
 * moves it, plays the charge sprite sheet backwards and adds the bounce offset. It leaves the
 * state only when mBounceDirection is zero. At that point it attacks right if the player is within
 * attack-start range; otherwise, once the time is up, it picks at random between attacking left,
 * charging left and walking right.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Ostrich_Charge_Right : cState_Bird
    {
        Texture2D mWalking;
        /// <summary>
        /// The index is fractional so the animation can step by 0.3 per update; it is cast to int
        /// when choosing the frame.
        /// </summary>
        float mFrameIndex = 0;
        const float mFrameSpeed = 0.1f;

        cAnimationSpriteSheet2D Ani = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Charge_Right(cBird Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Charge");
            Ani.AddAnimationSpriteSheet(mWalking, 6, 200, 200, true);
            mStateId = (int)BIRD_STATES.ChargingRight; mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0;
            // Update reads this as the remaining time; once it is zero or below, the state may
            // change.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 1500);
        }

        public override void Update()
        {
            base.Update();
            mBird.Position.X += mBird.Speed * 3;
            // The animation runs backwards and wraps. For example, with 6 frames, index 0 becomes
            // -0.3 and wraps to 5, then 4.7 draws frame 4.
            mFrameIndex -= mFrameSpeed * 3;
            if (mFrameIndex < 0)
            {
                mFrameIndex = Ani.FrameCount - 1;
            }

            BounceOstrich();
            mBird.Position.Y += mBounceDirectionOstrich;

            // Both exits wait for mBounceDirection to be 0, so the ostrich only changes state at
            // that point of its bounce.
            if (mBounceDirection == 0 && Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < mBird.AttackRangeToStartAttack)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
            }
            else if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                int rand = cGameEngine.RandomNum(0, 2);
                switch (rand)
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingLeft);
                        break;
                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            // The sheet is drawn flipped horizontally for this rightward charge.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - (mBird.CenterOffset), Ani.GetFrameRectangle((int)mFrameIndex), Color.White,
            0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
