using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Pidgeon_SuicideBomber_AttackLeft : cState_Bird
	{
		public cState_Pidgeon_SuicideBomber_AttackLeft(cBird Bird)
		{
			mStateId = 1;
            d = Bird;
		}

        public override void OnEnter()
        {
            base.OnEnter();

            // The altitude is stored on entry so that later states can return the bird to the
            // height it dived from.
            d.OriginalAltitude = d.Position.Y;
        }

        public override void OnExit()
        {
            base.OnExit();
        }

		public override void Update()
		{
            base.Update();

            if (d.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
            {
                mParentStateMachine.SetStateById(45);
            }
			
            // The dive ends once Y reaches 657, which switches to state 44.
            if (d.Position.Y < 657)
            {
                if (!Global.ActivePlayer.MP.SonicEmiter)
                {
                    d.Position.X -= d.Speed;
                    // The bird falls 1.5 times as fast as it moves left, so the dive is a steep
                    // diagonal.
                    d.Position.Y += d.Speed * 1.5f;
                }
                else if (Global.ActivePlayer.MP.SonicEmiter)
                {
                    d.Position.X -= d.Speed * .8f;
                    d.Position.Y += (d.Speed * .8f) * 1.5f;
                }
            }           
            else
            {
                mParentStateMachine.SetStateById(44);
            }
		}
		
		public override void Draw2D()
		{
            base.Draw2D();


            cGameEngine.SpriteBatch.Draw(d.BirdAttackGraphic, d.Position - d.CenterOffset, Color.White);
		}
	}
}
