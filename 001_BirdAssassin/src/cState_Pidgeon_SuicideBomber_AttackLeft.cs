/*
 * Runs a suicide-bomber pigeon's diagonal dive to the left. Entering the state records its current
 * Y as OriginalAltitude. Each update moves it left by Speed and down by 1.5 times Speed until it
 * reaches Global.GROUND_Y, where it switches to Explode. Touching the player's collision box
 * switches it to ExplodeInAir.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Pidgeon_SuicideBomber_AttackLeft : cState_Bird
	{
		public cState_Pidgeon_SuicideBomber_AttackLeft(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.AttackingLeft;
            mBird = Bird;
		}

        public override void OnEnter()
        {
            base.OnEnter();

            mBird.OriginalAltitude = mBird.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();
        }

		public override void Update()
		{
            base.Update();

            // There is no return after this switch, so the dive step below still runs in this same
            // update.
            if (mBird.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.ExplodeInAir);
            }
			
            // The dive ends once Y reaches 657, which switches to state Explode.
            if (mBird.Position.Y < Global.GROUND_Y)
            {
                // While the player's SonicEmiter is on, both movement components are scaled by
                // 0.8. At Speed 4 the bird normally moves 4 left and 6 down, but only 3.2 left and
                // 4.8 down.
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X -= mBird.Speed;
                    mBird.Position.Y += mBird.Speed * 1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    mBird.Position.X -= mBird.Speed * .8f;
                    mBird.Position.Y += (mBird.Speed * .8f) * 1.5f;
                }
            }           
            else
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Explode);
            }
		}
		
		public override void Draw2D()
		{
            base.Draw2D();


            cGameEngine.SpriteBatch.Draw(mBird.BirdAttackGraphic, mBird.Position - mBird.CenterOffset, Color.White);
		}
	}
}
