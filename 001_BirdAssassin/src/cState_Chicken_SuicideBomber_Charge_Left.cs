/*
 * Suicide-bomber chicken state: it spawns off the right edge, runs left with a bounce, clucks more
 * often as it nears the player, and switches to Explode once it comes within attack range or
 * passes the player. Every exit from the state plays the shot sound.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_SuicideBomber_Charge_Left : cState_Bird
    {
        int mFrame;
        int mModulator = 30;

        public cState_Chicken_SuicideBomber_Charge_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.ChargingLeft;
            mBird = Bird;
		}

        public override void OnEnter()
        {
            base.OnEnter();

            // level of difficulty a speed
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Damage;

            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Speed;

            mBird.Position.Y = 618;
            // The start X lies between one and two screen widths, so each bomber walks a different
            // distance before it comes into view.
            mBird.Position.X = cGameEngine.SCREEN_W + cGameEngine.RandomNum(0, cGameEngine.SCREEN_W);
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Hitpoints;
            mBird.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.AttackRangeToCauseDamage;
            mBird.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.AttackRangeToStartAttack;
            mFrame = 0;
            // Resets the sound interval, which Update may have lowered during a previous run.
            mModulator = 30;
        }

        public override void Update()
        {
            base.Update();
            
            // works for both charge directions since it operates on y
            Bounce(11);
            mFrame++;

            if (mBounceDirection != 0)
                mBird.Position.X -= mBird.Speed; ;

            // Every mModulator frames while the bird is on screen, the cluck depends on the gap to
            // the player: over 600 plays sound 1, 300 to 600 plays sound 2 and sets the interval
            // to 15, and anything closer plays sound 3 at interval 10. The interval is not raised
            // again until OnEnter.
            if (mFrame % mModulator == 0)
                if (mBird.Position.X < cGameEngine.SCREEN_W)
                {

                    float tDistance = mBird.Position.X - Global.ActivePlayer.PositionCenterX;
                    if (tDistance > 600)
                        cGameEngine.AudioManager.PlayQuick("fx_Bird_Suicide_Chicken_1");
                    else if (tDistance > 300 && tDistance <= 600)
                    {
                        cGameEngine.AudioManager.PlayQuick("fx_Bird_Suicide_Chicken_2");
                        mModulator = 15;
                    }
                    else
                    {
                        cGameEngine.AudioManager.PlayQuick("fx_Bird_Suicide_Chicken_3");
                        mModulator = 10;
                    }
                }

            mBird.Position.Y += mBounceDirection;

            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToStartAttack)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Explode);
            }

            // Passing the player's centre also detonates the bird, so a bomber that skips past the
            // range check still explodes; both checks can fire in the same update.
            if (mBird.Position.X < Global.ActivePlayer.PositionCenterX)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Explode);
            }

        }

        public override void OnExit()
        {
            base.OnExit();
            cGameEngine.AudioManager.PlayQuick("fx_Bird_Chicken_Shot");
        }

        public override void Draw2D()
        {
            base.Draw2D();

           cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic,
                mBird.Position - mBird.CenterOffset,
                Color.White);
        }
    }
}
