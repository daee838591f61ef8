/*
 * Holds two turkey states for the bird state machine, both acting on the cBird passed to their
 * constructor. The first is a hopping walk to the right that, after a random delay, attacks a
 * nearby player or picks another move. The second is a leftward dying animation that moves the
 * bird to the Dead state when it finishes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// TurkeyTransform
    /// </summary>
    class cState_Turkey_Initial_Walking_Right : cState_Bird
    {
        /// <summary>
        /// TurkeyTransform
        /// </summary>
        public cState_Turkey_Initial_Walking_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.TurkeyInitialWalkingRight;

            mBird = Bird;
        }

        /// <summary>
        /// TurkeyTransform
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();

            // Adds a random time from RandomNum(2000, 3000) milliseconds to mTimeInState. Update
            // only leaves this state once that value is zero or below.
            int iTime = cGameEngine.RandomNum(2000, 3000);

            mTimeInState = mTimeInState.Add(new TimeSpan(0, 0, 0, 0, iTime));
        }

        /// <summary>
        /// TurkeyTransform
        /// </summary>
        public override void Update()
        {
            base.Update();

            Bounce();

            // The turkey advances horizontally only while mBounceDirection is nonzero, so it moves
            // forward during a hop and stays in place between hops.
            if (mBounceDirection != 0)
            {
                mBird.Position.X += mBird.Speed;
            }

            mBird.Position.Y += mBounceDirection;

            // Both conditions are required. Even with the timer spent, the turkey finishes its
            // current hop, so the next state always starts with mBounceDirection at zero.
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                float fDist = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);

                // Close to the player the bird attacks straight away (state AttackingRight) rather than
                // choosing at random.
                if (fDist < mBird.AttackRangeToCauseDamage)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else 
                {
                    // Otherwise RandomNum(0, 2) picks the next state from walking left, standing
                    // left and standing right.
                    switch (cGameEngine.RandomNum(0, 2))
                    {
                        case 0:
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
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

        /// <summary>
        /// TurkeyTransform
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();

            // Mirrored so the turkey faces right while it walks right.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, null, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
        }
    }

    class cState_Turkey_Dying_Left : cState_Bird
    {
        cAnimationSpriteSheet2D mAnimation = new cAnimationSpriteSheet2D();
        cAnimation2D.ANIMATION_DEF Def;

        public cState_Turkey_Dying_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.DyingLeft;

            mBird = Bird;

            // Each instance loads the dying sheet: 3 frames of 200 by 200 pixels, shown with a
            // frame delay of 5.
            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Turkey/Turkey_Dying"), 3, 200, 200, true);
            // When the animation finishes, AnimationDone moves the bird to the Dead state.
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;
            mAnimation.Initialize();
        }

        /// <summary>
        /// TurkeyDying
        /// </summary>
        private void AnimationDone()
        {
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mAnimation.Start(mBird.Position, Vector2.Zero, false, out Def);
        }

        public override void Update()
        {
            base.Update();

            // Def comes from Start in OnEnter and is checked for null before use. Copying the
            // bird's Position into it each update makes the dying animation follow the bird if it
            // is still moving.
            if (Def != null)
            {
                Def.Position = mBird.Position;
            }

            mAnimation.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();

            mAnimation.Draw();
        }
    }
}
