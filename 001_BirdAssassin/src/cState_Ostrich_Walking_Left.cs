/*
 * The ostrich walking left: each update moves the bird left by its speed and cycles a six-frame
 * walk sheet, and once mTimeInState runs out it picks the next state at random. The constructor
 * loads the sheet and registers it with Ani, and Draw2D asks Ani for the source rectangle of the
 * current frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Ostrich_Walking_Left : cState_Bird
    {
        #region Field Region
        //Constant Declarations
        const float mFrameSpeed = 0.10f;

        Texture2D mWalking;
        float mFrameIndex;

        GameEngine.cAnimationSpriteSheet2D Ani = new GameEngine.cAnimationSpriteSheet2D();

        #endregion

        #region Constructor Region

        public cState_Ostrich_Walking_Left(cBird Bird)
        {
            mWalking = GameEngine.cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Walk");
            Ani.AddAnimationSpriteSheet(mWalking, 6, 200, 200, true);

            mStateId = (int)BIRD_STATES.WalkingLeft;

            mBird = Bird;
        }

        #endregion

        #region Method Region

        public override void OnEnter()
        {
            base.OnEnter();

            // Entering the state restarts the walk cycle at frame 0.
            mFrameIndex = 0;
        }
        #region Update Region


        public override void Update()
        {
            base.Update();

            mBird.Position.X -= mBird.Speed;

            // At 0.1 per update each of the six frames shows for ten updates, and the index
            // returns to 0 when it reaches 6.
            mFrameIndex += mFrameSpeed;
            if (mFrameIndex >= 6)
            {
                mFrameIndex = 0;
            }

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                // The number chooses walking right, standing facing left or standing facing right;
                // any other value leaves the state unchanged because the switch has no default.
                int Number = GameEngine.cGameEngine.RandomNum(0, 2);

                switch (Number)
                {
                    //victory lap
                    case 0:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        }
                        break;

                    //shoot a laser 1
                    case 1:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                        }
                        break;

                    //shoot a laser 2
                    case 2:
                        {
                            mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                        }
                        break;
                }
            }
        }
        #endregion

        #region Draw Region

        /// <summary>
        /// Unlike the flight states, no flip is applied; the sheet is drawn as loaded, offset by
        /// CenterOffset.
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();

            GameEngine.cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, 
                                    Ani.GetFrameRectangle((int)mFrameIndex), Color.White);
        }
        #endregion

        #endregion
    }
}
