/*
 * A clickable button drawn either from two whole textures or from two source rectangles on one
 * sprite sheet, with a separate tint for the selected and unselected look. Callers set X and Y,
 * which change mPosOrig. Update copies that into mPos, which Draw uses, so a move shows after the
 * next Update. The callback in mButtonProc runs from Click, or from Update when the button is
 * selected and the menu A press is detected. Both paths play the selected cue first when one is
 * named.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cButton
    {
        /// <summary>
        /// SpriteSheet is the first member, so a field of this type that is never assigned holds
        /// SpriteSheet.
        /// </summary>
        protected enum Button_Mode
        {
            SpriteSheet,
            NormalTexture
        }

        protected Texture2D mButton_Graphic_SpriteSheet;
        protected Texture2D mButton_Graphic_Selected;
        protected bool mSelected;
        protected bool mEnabled = true;
        protected bool mVisible = true;
        protected Rectangle mRect;
        protected Rectangle mRectSelected;
        protected Vector2 mPos;
        /// <summary>
        /// mPosOrig is the position callers set. mPos is the drawn position and is refreshed from
        /// it at the start of each Update.
        /// </summary>
        protected Vector2 mPosOrig = new Vector2();
        protected Color mColorTintSelected = Color.White;
        protected Color mColorTintUnSelected = Color.White;
        protected Rectangle mClickableRegion = Rectangle.Empty;
        /// <summary>
        /// An empty name means no sound is played on activation.
        /// </summary>
        protected string mButtonSelectedCueName = "";
        protected Button_Mode mButtonMode;
        protected Button_Proc mButtonProc;
        protected Button_Proc_Detailed mButtonProcDetailed;
        protected Button_Proc mButtonHighlightProc;
        protected cForm mParentForm;

        public delegate void Button_Proc( cButton Button );
        public delegate void Button_Proc_Detailed( Microsoft.Xna.Framework.PlayerIndex PI, cInputManager.BUTTON GamePadButton, cButton Button );
        public Texture2D ToolTip;

        public Color ColorTintSelected
        {
            get
            {
                return mColorTintSelected;
            }
            set
            {
                mColorTintSelected = value;
            }
        }

        public Color ColorTintUnSelected
        {
            get
            {
                return mColorTintUnSelected;
            }
            set
            {
                mColorTintUnSelected = value;
            }
        }

        public Rectangle Rect
        {
            get
            {
                return mRect;
            }
            set
            {
                mRect = value;
            }
        }

        public Rectangle RectSelected
        {
            get
            {
                return mRectSelected;
            }
            set
            {
                mRectSelected = value;
            }
        }

        public Texture2D ButtonGraphic
        {
            get
            {
                return mButton_Graphic_SpriteSheet;
            }
            set
            {
                mButton_Graphic_SpriteSheet = value;
            }
        }

        public Texture2D ButtonGraphicHighlight
        {
            get
            {
                return mButton_Graphic_Selected;
            }
            set
            {
                mButton_Graphic_Selected = value;
            }
        }

        public cForm ParentForm
        {
            set
            {
                mParentForm = value;
            }
        }

        public Button_Proc ButtonProc
        {
            set
            {
                mButtonProc = value;
            }
        }

        public Button_Proc_Detailed ButtonProcDetailed
        {
            set
            {
                mButtonProcDetailed = value;
            }
        }

        public Button_Proc ButtonHighlightProc
        {
            set
            {
                mButtonHighlightProc = value;
            }
        }

        /// <summary>
        /// Passed to every draw call, so mirroring applies in both modes and both selection states.
        /// </summary>
        public SpriteEffects Flip;

        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                mEnabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
        }

        public Rectangle ClickableRegion
        {
            get
            {
                return mClickableRegion;
            }
            set
            {
                mClickableRegion = value;
            }
        }

        public string ButtonSelectedCueName
        {
            get
            {
                return mButtonSelectedCueName;
            }
            set
            {
                mButtonSelectedCueName = value;
            }
        }

        /// <summary>
        /// Whole-texture mode. mRect stays empty, so Width and Height report 0 for buttons built
        /// this way.
        /// </summary>
        public cButton( float X, float Y, Texture2D ButtonTexture, Texture2D ButtonTextureSelected )
        {
            mButton_Graphic_SpriteSheet = ButtonTexture;
            mButton_Graphic_Selected = ButtonTextureSelected;
            mPosOrig.X = X;
            mPosOrig.Y = Y;
            mPos = mPosOrig;
            mRect = Rectangle.Empty;
            mButtonMode = Button_Mode.NormalTexture;
        }

        /// <summary>
        /// mButtonMode is not set here and so keeps its default, SpriteSheet. ButtonRect supplies
        /// the unselected region and the Width and Height; RectSelected supplies the selected one.
        /// </summary>
        public cButton( float X, float Y, Texture2D SpriteSheet, Rectangle ButtonRect, Rectangle RectSelected )
        {
            mButton_Graphic_SpriteSheet = SpriteSheet;
            mPosOrig.X = X;
            mPosOrig.Y = Y;
            mPos = mPosOrig;
            mRect = ButtonRect;
            mRectSelected = RectSelected;
        }                       

        public bool Selected
        {
            get
            {
                return mSelected;
            }
            // The highlight callback fires on every assignment of true, even when the button was
            // already selected. Assigning false fires nothing.
            set
            {
                mSelected = value;
                if ( mSelected && mButtonHighlightProc != null )
                    mButtonHighlightProc( this );
            }
        }

        /// <summary>
        /// The cast truncates toward zero, so an X of 12.7 reads as 12 and -3.5 as -3. The setter
        /// writes mPosOrig, not the drawn position.
        /// </summary>
        public virtual int XAsInt
        {
            get
            {
                return ( int )mPosOrig.X;
            }
            set
            {
                mPosOrig.X = value;
            }
        }

        public virtual int YAsInt
        {
            get
            {
                return ( int )mPosOrig.Y;
            }
            set
            {
                mPosOrig.Y = value;
            }
        }

        public virtual float X
        {
            get
            {
                return mPosOrig.X;
            }
            set
            {
                mPosOrig.X = value;
            }
        }

        public virtual float Y
        {
            get
            {
                return mPosOrig.Y;
            }
            set
            {
                mPosOrig.Y = value;
            }
        }

        public int Height
        {
            get
            {
                return mRect.Height;
            }
        }

        public int Width
        {
            get
            {
                return mRect.Width;
            }
        }

        /// <summary>
        /// Fires only when a callback is set and the button is both enabled and visible. Selected
        /// is not checked here, unlike in Update.
        /// </summary>
        public virtual void Click()
        {
            if ( mButtonProc != null && mEnabled && mVisible )
            {
                if ( mButtonSelectedCueName.Length > 0 )
                    cGameEngine.AudioManager.Play( mButtonSelectedCueName );
                mButtonProc( this );
            }
        }                        

        public virtual void Draw()
        {
            if ( mVisible )
            {
                // Sprite-sheet mode picks a region of the one texture. The other mode passes a
                // null source rectangle, so the whole selected or unselected texture is drawn.
                if ( mButtonMode == Button_Mode.SpriteSheet )
                {
                    if ( mSelected )
                    {
                        cGameEngine.SpriteBatch.Draw( mButton_Graphic_SpriteSheet, mPos, mRectSelected, mColorTintSelected, 0.0f, Vector2.Zero, 1.0f, Flip, 0 );
                    }
                    else
                    {
                        cGameEngine.SpriteBatch.Draw( mButton_Graphic_SpriteSheet, mPos, mRect, mColorTintUnSelected, 0.0f, Vector2.Zero, 1.0f, Flip, 0 );
                    }
                }
                else
                {
                    if ( mSelected )
                    {
                        cGameEngine.SpriteBatch.Draw( mButton_Graphic_Selected, mPos, null, mColorTintSelected, 0.0f, Vector2.Zero, 1.0f, Flip, 0 );
                    }
                    else
                    {
                        cGameEngine.SpriteBatch.Draw( mButton_Graphic_SpriteSheet, mPos, null, mColorTintUnSelected, 0.0f, Vector2.Zero, 1.0f, Flip, 0 );
                    }
                }
            }
        }                

        public virtual void Update()
        {
            // Copying mPosOrig here is the point where any X or Y change since the last Update
            // takes effect for drawing.
            mPos = mPosOrig;
            // Pressing A on a selected, enabled, visible button with a callback activates it: the
            // same path as Click, with the extra Selected check.
            if (mButtonProc != null && mSelected && mEnabled && mVisible && cGameEngine.InputManager.MenuJustPressedA )
            {
                if (mButtonSelectedCueName.Length > 0)
                    cGameEngine.AudioManager.Play(mButtonSelectedCueName);
                 mButtonProc( this );
            }
		}
	}
}
