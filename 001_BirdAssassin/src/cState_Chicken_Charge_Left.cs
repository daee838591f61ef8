/*
 * A chicken state that enters at the right edge of the screen with a random speed and full
 * hitpoints. It moves left while bouncing and hands over to an attack state once the player is
 * within damage range. Draw2D subtracts CenterOffset, so the bird's Position marks the center of
 * its graphic.
 */
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cState_Chicken_Charge_Left : cState_Bird
    {
        //============================================================
        //============================================================
        public cState_Chicken_Charge_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.ChargingLeft;

            mBird = Bird;
        }

        //============================================================
        //============================================================
        public override void OnEnter()
        {
            base.OnEnter();

            // Speed is the difficulty's base chicken speed times a factor. RandomNum gives a value
            // between 10 and 30, and dividing by 10 scales it, so 25 becomes 2.5 times the base.
            float TempSpeed = GameEngine.cGameEngine.RandomNum(10, 30);
            TempSpeed /= 10;
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Speed * TempSpeed;
            mBird.Position.Y = 618;
            mBird.Position.X = GameEngine.cGameEngine.SCREEN_W;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;
        }

        //============================================================
        //============================================================
        public override void Update()
        {
            base.Update();

            Bounce(20);

            // Horizontal movement happens only while mBounceDirection is nonzero, so the chicken
            // holds still whenever Bounce leaves it at 0. The same value also shifts it
            // vertically.
            if (mBounceDirection != 0)
            {
                mBird.Position.X -= mBird.Speed;
            }

            mBird.Position.Y += mBounceDirection;

            //===
            //===
            float Distance = Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter);
                
            // The distance runs from the bird's position to the player's center. Inside
            // AttackRangeToCauseDamage, the bounce is zeroed before the state change.
            if (Distance < mBird.AttackRangeToCauseDamage)
            {
                mBounceDirection = 0;

                // A player center to the left of the bird selects AttackingRight; otherwise
                // AttackingLeft is chosen.
                if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }
        }

        //============================================================
        //============================================================
        public override void Draw2D()
        {
            base.Draw2D();

            GameEngine.cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }

    }
}
