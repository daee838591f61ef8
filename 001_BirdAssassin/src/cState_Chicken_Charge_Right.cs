/*
 * Chicken state that charges rightward along the ground at a randomised speed, bouncing as it
 * goes, and switches to an attack state once it is within damage range of the player.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Charge_Right : cState_Bird
    {

        public cState_Chicken_Charge_Right(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.ChargingRight;
            mBird = Bird;
		}

        public override void OnEnter()
        {
            base.OnEnter();

            // level of difficulty a speed
            float tRandomChangeFactor = cGameEngine.RandomNum(10, 30);
            // Dividing the random 10 to 30 by 10 gives a factor of 1.0 to 3.0; for example, a base
            // speed of 4 and a roll of 25 give Speed -10.
            tRandomChangeFactor = tRandomChangeFactor / 10;
            mBird.Speed = -(Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Speed * tRandomChangeFactor);

            mBird.Position.Y = 618;
            mBird.Position.X = 0;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;
        }

        public override void Update()
        {
            base.Update();

            // works for both charge directions since it operates on y
            Bounce(20);

            // Speed is negative, so subtracting it moves the bird right; with the -10 above, X
            // grows by 10 per update, but only while the bounce is moving.
            if (mBounceDirection != 0)
                mBird.Position.X -= mBird.Speed; ; 

            mBird.Position.Y += mBounceDirection;


            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // Zeroing the bounce stops the bird in place; the attack direction then depends on
                // which side of the bird the player is on.
                mBounceDirection = 0;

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

        public override void Draw2D()
        {
            base.Draw2D();



            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic,
                mBird.Position - mBird.CenterOffset,
                null,
                Color.White,
                0,
                Vector2.Zero,
                1.0f,
                SpriteEffects.FlipHorizontally,
                0);

        }
    }
}
