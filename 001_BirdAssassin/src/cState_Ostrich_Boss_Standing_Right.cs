/*
 * Runs the boss ostrich while it stands facing right. On entry it waits a random time of about 1
 * to 2 seconds, and each update it moves its two hit boxes with its position. It switches to an
 * attack toward the player's side whenever the player is in range, and once the timer runs out it
 * walks left or right at random.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Standing_Right : cState_Bird_Boss
    {
        public cState_Ostrich_Boss_Standing_Right(cBird_Boss Bird)
        {
            mStateId = (int)BIRD_STATES.StandingRight;

            mBird = Bird;

            // Facing is set once, when the state is built, and not each time the state is entered.
            mBird.Facing = cPlayer.PLAYER_FACING.Right;
        }

        public override void OnEnter()
        {
            int Duration;

            base.OnEnter();

            Duration = cGameEngine.RandomNum(1000, 2000);
            mTimeInState = new TimeSpan(0, 0, 0, 0, Duration);
        }

        public override void Update()
        {
            base.Update();

            // Both boxes are offsets from Position, so they are refreshed every update as the bird
            // moves; a bird at (500, 600) puts its head box at (543, 441).
            mBird.HitBox.X = mBird.Position.X + 43;
            mBird.HitBox.Y = mBird.Position.Y - 159;

            mBird.mBodyHitbox.X = mBird.Position.X - 47;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // A player exactly level with the bird's X counts as being on the right.
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }

            // This check runs even after an attack was requested above, so with the player in
            // range and the timer out, the walk request is made last.
            if (mTimeInState.TotalMilliseconds <= 0)
            {
                switch (cGameEngine.RandomNum(0, 1))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;

                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            Vector2 Power_Of_2_Offset = new Vector2(122, 0);
            
            // The graphic is mirrored and drawn 122 pixels further left than Position minus
            // CenterOffset.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset - Power_Of_2_Offset, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
        }
    }
}
