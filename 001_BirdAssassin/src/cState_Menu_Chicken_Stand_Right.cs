/*
 * Menu version of a chicken standing right: no movement, it only draws the bird's standing graphic
 * mirrored to face right.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
	class cState_Menu_Chicken_Stand_Right : cState_Bird
	{
		/// <summary>
		/// An extra 28-unit shift left, added to CenterOffset when drawing.
		/// </summary>
		private Vector2 PowerOf2Offset = new Vector2(28, 0);

		public 
			cState_Menu_Chicken_Stand_Right(cBird Bird)
		{
			mStateId = (int)BIRD_STATES.StandingRight;
			mBird = Bird;
		}

		public override void
			Update()
		{
			base.Update();
		}

		public override void Draw2D()
		{
			base.Draw2D();
			// FlipHorizontally mirrors the graphic so it faces right.
			cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset - (PowerOf2Offset), null, Color.White, 0, Vector2.Zero, 1.0f, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally, 0);
		}

	}
}
