/*
 * Base for one page managed by a cPanelManager. The lifecycle hooks are empty for derived panels
 * to override. Draw paints an optional background region, and DrawOverlay draws the manager's left
 * and right navigation buttons according to its cycle style.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cPanel
    {
        private Texture2D mBackground;
        public Vector2 Position;
        protected SpriteFont mFont;

        protected cPanelManager mPanelManager;

        private Rectangle BackgroundRect;

        /// <summary>
        /// With no background and an empty rectangle, Draw paints nothing for this panel.
        /// </summary>
        public cPanel( cPanelManager PanelManager )
        {
            mPanelManager = PanelManager;
            mBackground = null;
            BackgroundRect = Rectangle.Empty;
        }

        public cPanel( cPanelManager PanelManager, Texture2D Background, Rectangle Rect )
        {
            mPanelManager = PanelManager;
            mBackground = Background;
            BackgroundRect = Rect;
        }

        public virtual void Initialize()
        {
        }

        public virtual void Activate()
        {
        }

        public virtual void Deactivate()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
            if ( mBackground != null && BackgroundRect != Rectangle.Empty )
                cGameEngine.SpriteBatch.Draw( mBackground, Position, BackgroundRect, Color.White );
        }

        public virtual void DrawOverlay()
        {
            if ( mPanelManager.ButtonLeft != null )
            {
                // In non-looping mode, the left button shows only while a later panel exists and
                // no change of panel is pending, which mNextPanelIndex marks as -1. The right
                // button needs an earlier panel. With three panels, index 0 shows only the left
                // button and index 2 only the right one.
                if ( mPanelManager.CycleStyle == cPanelManager.CYCLE_STYLE.Linear_Non_Looping )
                {
                    if ( mPanelManager.mPanelIndex < mPanelManager.mPanels.Count() - 1 && mPanelManager.mNextPanelIndex == -1 )
                    {
                        mPanelManager.ButtonLeft.Draw();
                    }
                }
                else
                {
                    // Looping mode always shows an existing button; any other cycle style draws
                    // neither.
                    if ( mPanelManager.CycleStyle == cPanelManager.CYCLE_STYLE.Looping )
                        mPanelManager.ButtonLeft.Draw();
                }
            }

            if ( mPanelManager.ButtonRight != null )
            {
                if ( mPanelManager.CycleStyle == cPanelManager.CYCLE_STYLE.Linear_Non_Looping )
                {
                    if ( mPanelManager.mPanelIndex > 0 && mPanelManager.mNextPanelIndex == -1 )
                    {
                        mPanelManager.ButtonRight.Draw();
                    }
                }
                else
                {
                    if ( mPanelManager.CycleStyle == cPanelManager.CYCLE_STYLE.Looping )
                        mPanelManager.ButtonRight.Draw();
                }
            }
        }
    }
}
