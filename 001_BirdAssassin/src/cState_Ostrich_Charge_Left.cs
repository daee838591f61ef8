/*
 * Each Update moves the ostrich left by three times its speed, steps a six-frame sprite index, and
 * applies the ostrich bounce to Y. While grounded and within AttackRangeToStartAttack of the
 * player, it switches to AttackingLeft. Once the OnEnter timer has run out and it is grounded, it
 * picks WalkingRight, StandingLeft or StandingRight at random. Ani is used only to turn the frame
 * index into a source rectangle for Draw2D.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Ostrich charge state, ChargingLeft: runs left at three times the bird's speed for 1.5 seconds of
    /// hops, then picks another state.
    /// </summary>
    class cState_Ostrich_Charge_Left : cState_Bird
    {
        const float mFrameSpeed = 0.1f;
        Texture2D mWalking;
        float mFrameIndex;
        cAnimationSpriteSheet2D Ani = new cAnimationSpriteSheet2D();
        public cState_Ostrich_Charge_Left(cBird Bird)
            : base()
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Charge");
            Ani.AddAnimationSpriteSheet(mWalking, 6, 200, 200, true);
            mStateId = (int)BIRD_STATES.ChargingLeft;
            this.mBird = Bird;
        }
        public override void OnEnter()
        {
            base.OnEnter();
            // Each entry restarts the animation at frame 0.
            mFrameIndex = 0;
            mTimeInState = new TimeSpan(0, 0, 0, 0, 1500);
        }
        public override void Update()
        {
            base.Update();

            mBird.Position.X -= mBird.Speed * 3;
            // The index grows by 0.3 per update and wraps to 0 at 6, so a full cycle takes 20
            // updates, about 3.3 per frame.
            mFrameIndex += 6 * 0.05F;
            if (mFrameIndex >= 6)
            {
                mFrameIndex = 0;
            }
            // Y follows mBounceDirectionOstrich, while the attack and timeout checks below read
            // mBounceDirection.
            BounceOstrich();
            mBird.Position.Y += mBounceDirectionOstrich;
            // The attack check comes first, so a nearby player takes priority over the timeout.
            if (mBounceDirection == 0 && Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < mBird.AttackRangeToStartAttack)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
            }
            else
            {
                if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
                {
                    switch (cGameEngine.RandomNum(0, 2))
                    {
                        case 0:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                            break;

                        case 1:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                            break;

                        case 2:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                            break;
                    }
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            // Truncating mFrameIndex picks one of the six frames, 0 to 5, whose 200×200 source
            // rectangle comes from Ani.
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, new Rectangle?(Ani.GetFrameRectangle((int)(mFrameIndex))), Color.White);
        }
    }
}
