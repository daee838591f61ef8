/*
 * A two-state button that flips between checked and unchecked each time it is clicked, and draws a
 * different image for each state. It supports both drawing modes of the base button: separate
 * textures or rectangles cut from one sprite sheet. The two constructors each fill only the fields
 * their mode reads. A click flips the state first and then fires the matching toggle callback,
 * followed by the ordinary button callback, so both callbacks already see the new state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace GameEngine
{
	public class cButton_Toggle : cButton
	{
		public enum CHECK_STATE
		{
			Checked,
			UnChecked
		}
		/// <summary>
		/// Used only in texture mode; the sprite-sheet constructor leaves these null.
		/// </summary>
		protected Texture2D mCheckedIdle;
		protected Texture2D mCheckedActive;
		/// <summary>
		/// Source rectangles on the sprite sheet; they are used only in sprite-sheet mode and left
		/// empty by the texture constructor.
		/// </summary>
		protected Rectangle mCheckedIdleRect;
		protected Rectangle mCheckedActiveRect;
		public delegate void Button_Toggle_Proc(cButton_Toggle Button);
        /// <summary>
        /// Optional callbacks, fired after the state has changed to checked or to unchecked
        /// respectively.
        /// </summary>
        public Button_Toggle_Proc ButtonToggleChecked = null;
        public Button_Toggle_Proc ButtonToggleUnChecked = null;
		private CHECK_STATE mCheckState = CHECK_STATE.UnChecked;

		public cButton_Toggle(float X, float Y, Texture2D ButtonTexture, Texture2D ButtonTextureSelected, Texture2D CheckedIdle, Texture2D CheckedActive):base(X,Y,ButtonTexture,ButtonTextureSelected)
		{
			mCheckedIdle = CheckedIdle;
			mCheckedActive = CheckedActive;
		}
		public cButton_Toggle(float X, float Y, Texture2D SpriteSheet, Rectangle ButtonRect, Rectangle RectSelected, Rectangle CheckedIdleRect, Rectangle CheckedActiveRect)
			:base(X,Y,SpriteSheet,ButtonRect,RectSelected)
		{
			mCheckedIdleRect = CheckedIdleRect;
			mCheckedActiveRect = CheckedActiveRect;
		}
		public CHECK_STATE Checked
		{
			get { return mCheckState; }
			set { mCheckState = value; }
		}
		/// <summary>
		/// Boolean view of Checked: true maps to CHECK_STATE.Checked and false maps to UnChecked,
		/// in both directions.
		/// </summary>
		public bool CheckedAsBoolean
		{
			get {
				if(mCheckState==CHECK_STATE.Checked)
				{
					return true;
				}
				return false;
			}
			set {
				if (value)
				{
					mCheckState = CHECK_STATE.Checked;
				}
				else
				{
					mCheckState = CHECK_STATE.UnChecked;
				}
			}
		}


		/// <summary>
		/// Disabled or hidden buttons ignore clicks entirely: no sound, no state change and no
		/// callbacks.
		/// </summary>
		public override void Click()
		{
			if (mEnabled && mVisible)
			{
                // The selection cue plays only when a cue name is set.
                if (this.mButtonSelectedCueName.Length > 0)
                {
                    cGameEngine.AudioManager.Play(mButtonSelectedCueName);
                }

				// The state flips before any callback runs, so a handler reading Checked sees the
				// new value.
				if (mCheckState == CHECK_STATE.Checked)
				{
					mCheckState = CHECK_STATE.UnChecked;
					if (ButtonToggleUnChecked != null) { ButtonToggleUnChecked(this); }
				}
				else
				{
					mCheckState = CHECK_STATE.Checked;
					if (ButtonToggleChecked != null) { ButtonToggleChecked(this); }
				}

				// The general button callback runs after the toggle-specific one, whatever the new
				// state is.
				if (mButtonProc != null) { mButtonProc(this); }
			}
		}

		/// <summary>
		/// The position is restored to its original each frame. Keyboard or pad activation clicks
		/// only while the button is selected and the parent form allows button navigation.
		/// </summary>
		public override void Update()
		{
			mPos = mPosOrig;
			if (mSelected && cGameEngine.InputManager.MenuJustPressedA && mParentForm.NavigateButtons)
			{
				Click();
			}
		}

		/// <summary>
		/// Four images are chosen from selection times checked state. Selected buttons use the
		/// selected tint and unselected ones use the unselected tint.
		/// </summary>
		public override void Draw()
		{
			if (mVisible)
			{
				if (mButtonMode == Button_Mode.SpriteSheet)
				{
					if (mSelected)
					{
						if (mCheckState == CHECK_STATE.Checked)
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mCheckedActiveRect, mColorTintSelected);
						}
						else
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mRectSelected, mColorTintSelected);
						}
					}
					else
					{
						if (mCheckState == CHECK_STATE.Checked)
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mCheckedIdleRect, mColorTintUnSelected);
						}
						else
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mRect, mColorTintUnSelected);
						}
					}
				}
				//If we are using a Graphics Verses a SpriteSheet 
				if (mButtonMode != Button_Mode.SpriteSheet)
				{
					if (mSelected)
					{
						if (mCheckState == CHECK_STATE.Checked)
						{
							cGameEngine.SpriteBatch.Draw(mCheckedActive, mPos, mColorTintSelected);
						}
						else
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_Selected, mPos, mColorTintSelected);
						}
					}
					else
					{
						if (mCheckState == CHECK_STATE.Checked)
						{
							cGameEngine.SpriteBatch.Draw(mCheckedIdle, mPos, mColorTintUnSelected);
						}
						else
						{
							cGameEngine.SpriteBatch.Draw(mButton_Graphic_SpriteSheet, mPos, mColorTintUnSelected);
						}
					}
				}

			}
		}

	}
}
