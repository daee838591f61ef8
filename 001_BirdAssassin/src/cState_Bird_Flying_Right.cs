/*
 * A bird's flight to the right: each update moves the bird right by its speed and steps a mirrored
 * animation backwards through its frames. After the 1500 ms set on entry, it may hand control to
 * the AttackingRight state. Frames are square cells cut from the bird's sheet, and a fifth cell is
 * used only for pigeons. The attack decision reads Global.ActivePlayer, so a player must be active
 * while this state updates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Bird_Flying_Right : cState_Bird
    {
        #region Field Region
        //Constant Declarations
        const float mFrameSpeed = 0.10f;

        //Animation state
        float mFrameIndex;
        int mFrameCount = 4;
        Rectangle[] mWalkingFrames = new Rectangle[5];
        #endregion

        #region Constructor Region

        public cState_Bird_Flying_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.FlyingRight;

            // Each cell is as wide as the sheet is tall, laid out left to right: with a 64-high
            // sheet the cells start at X 0, 64, 128 and 192.
            int X = 0;
            mWalkingFrames[0] = new Rectangle(X, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            X += Bird.BirdGraphic.Height;
            mWalkingFrames[1] = new Rectangle(X, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            X += Bird.BirdGraphic.Height;
            mWalkingFrames[2] = new Rectangle(X, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            X += Bird.BirdGraphic.Height;
            mWalkingFrames[3] = new Rectangle(X, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            if (Bird.GetType() == typeof(cBird_Pidgeon))
	        {
                X += Bird.BirdGraphic.Height;
                mWalkingFrames[4] = new Rectangle(X, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
                // Other birds leave slot 4 empty, and a frame count of 4 keeps the index from
                // reaching it.
                mFrameCount = 5;
	        }

            mBird = Bird;
        }

        #endregion

        #region Method Region

        public override void OnEnter()
        {
            base.OnEnter();

            mFrameIndex = 0.0f;
            // The attack check below waits until mTimeInState drops below zero.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 1500);
        }
        #region Update Region


        public override void Update()
        {
            base.Update();

            // With the player's SonicEmiter active the bird moves at 85% speed, so a speed of 4
            // becomes 3.4 per update.
            if (!Global.ActivePlayer.MP.SonicEmiter)
                mBird.Position.X += mBird.Speed;
            else if (Global.ActivePlayer.MP.SonicEmiter)
                mBird.Position.X += mBird.Speed * .85f ;

            //---------
            mFrameIndex -= mFrameSpeed;

            // The index counts down and wraps to just under mFrameCount: from 0 the first update
            // gives 3.9 (frame 3 of 4), and each frame shows for about ten updates.
            if (mFrameIndex < 0)
            {
                mFrameIndex = mFrameCount - mFrameSpeed;
            }
            //---------
            // As in the left flight, a gold goose never leaves flight for an attack.
            if (mTimeInState.TotalMilliseconds < 0 && mBird.GetType() != typeof(cBird_Goose_Gold))
            {
                // An attack starts only when the bird is above and to the left of the player's
                // centre and within AttackRangeToStartAttack; a bird at (300, 400) and a player
                // centre at (500, 600) are about 283 apart, inside a range of 800 but not of 200.
                if (mBird.Position.Y < Global.ActivePlayer.PositionCenterY)
                {
                    if (mBird.Position.X < Global.ActivePlayer.PositionCenterX)
                    {
                        float Distance = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);
                        if (Distance < mBird.AttackRangeToStartAttack)
                        {
                            if (Distance >= (Global.ActivePlayer.PositionCenterY - mBird.Position.Y))
                                mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                        }
                    }
                }
            }
        }
        #endregion

        #region Draw Region

        /// <summary>
        /// Draws the current cell at Position minus CenterOffset, flipped horizontally; the float
        /// index is truncated to pick the cell.
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();

            //Draw base mBird graphic
            GameEngine.cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset,
                                    mWalkingFrames[(int)mFrameIndex], Color.White,
                                    0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
        }
        #endregion

        #endregion
    }
}
