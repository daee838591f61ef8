/*
 * Each update, the chicken bounces, moves right by its speed only while airborne, and checks its
 * distance to the active player. Within AttackRangeToCauseDamage it is grounded and sent to the
 * attack state facing the player. After the state's time runs out while it is grounded, it turns
 * to WalkingLeft. Draw2D mirrors the bird graphic horizontally.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Chicken hopping right, WalkingRight: it moves forward only while airborne.
    /// </summary>
    class cState_Chicken_Walking_Right : cState_Bird
    {
        /// <summary>
        /// Extra 28 px subtracted from the draw position; only the mirrored draw in Draw2D uses it.
        /// </summary>
        Vector2 PowerOf2Offset = new Vector2(28, 0);
        public cState_Chicken_Walking_Right(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.WalkingRight;
            this.mBird = Bird;
        }
        public override void Update()
        {
            base.Update();
            this.Bounce();
            if (mBounceDirection != 0)
            {
                mBird.Position.X += mBird.Speed;
            }
            mBird.Position.Y += mBounceDirection;
            // Distance is measured from the bird's position to the player's center.
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // Zeroing the bounce grounds the chicken before the attack state takes over.
                this.mBounceDirection = 0;
                // A player at or right of the bird's X, including exactly level with it, gets
                // AttackingRight.
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);   
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }
            if (mTimeInState.TotalMilliseconds <= 0 && mBounceDirection == 0)
            {
                // Every case of the random pick goes to WalkingLeft, so the number drawn does not
                // change the result.
                switch (cGameEngine.RandomNum(0, 2))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;

                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;

                    case 2:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;
                }
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            // Drawn at Position minus CenterOffset minus (28, 0), with no rotation, scale 1 and a
            // horizontal flip.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset - PowerOf2Offset, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
