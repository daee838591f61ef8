/*
 * A transition that fades the screen to black, switches to the target form at full darkness, and
 * then fades back in. The alpha changes by 15 per update, so each half takes 17 updates (255 /
 * 15).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
	class cTransition_FadeOutReallyFast : cTransition
	{
		Texture2D mFadeOut = null;
		int mFadeAmount = 0;

        public override void Initilize()
		{
            mFadeOut = cGameEngine.BlackSquare;
            mFadeAmount = 0;
			base.Initilize();
		}

		public override void Update(GameTime gameTime)
		{
			if (Direction == TRANSITION_DIRECTION.tdTransitionOut)
			{
				// 17 steps of 15 reach 255, at which point the target form is set and the fade
				// reverses.
				mFadeAmount += 15;
				if (mFadeAmount >= 255)
				{
					Direction = TRANSITION_DIRECTION.tdTransitionIn;
					cGameEngine.FormManager.SetCurrentForm(TransitionToForm);
				}
			}
			else
			{
				mFadeAmount -= 15;
				if (mFadeAmount<=0)
				{
					Done = true;
				}
			}
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);

			// A full-screen quad using the black texture, with alpha equal to the fade amount
			// clamped to the range 0 to 255.
			cGameEngine.SpriteBatch.Draw(mFadeOut, new Rectangle(0, 0, cGameEngine.SCREEN_W, cGameEngine.SCREEN_H),
				new Color(255, 255, 255, (int)MathHelper.Clamp(mFadeAmount, 0, 255))
				);
		}

	}
}
