/*
 * Money display state for the GunMart money state machine. Each Draw2D writes the active player's
 * current money, right-justified at (1071, 558) in white, using the font loaded once in the
 * constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
	class cState_MoneyNormal : cState
	{
		private SpriteFont mFont;
		private Vector2 mPos = new Vector2(1071, 558);
		private Color mColor = Color.White;

		public cState_MoneyNormal()
		{
			mStateId = (int)cForm_GunMart.STATE_MONEY.Normal;

			mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");
		}

		public override void Draw2D()
		{
			base.Draw2D();
			cGameEngine.DrawInt32(mFont, Global.ActivePlayer.Money, mPos, mColor, cGameEngine.NUMBER_JUSTIFICATION.Right);
		}
	}
}
