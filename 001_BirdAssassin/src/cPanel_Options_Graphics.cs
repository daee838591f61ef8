/*
 * Options panel for graphics. Its constructor loads the resolution-mode labels, creates a vsync
 * toggle and previous/next arrows, and registers all three with the parent form while they are
 * hidden. Activate shows them and syncs the toggle with the saved vsync setting, and Deactivate
 * hides them again. The toggle handlers write the vsync option and apply it to the graphics device
 * at once. The arrows switch GraphicsStyle between stretch and letterbox and recompute the
 * rectangle in Game1.Rect from the display size, while Draw shows the label and description for
 * the current style.
 */
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

using Bird_Assassin;

namespace Bird_Assassin
{
    class cPanel_Options_Graphics : cPanel
    {
        Texture2D mResolutionTextTexture;

        /// <summary>
        /// Draw indexes these by (int)Global.Options.GraphicsStyle, so slot 0 must match
        /// StretchToFit's enum value and slot 1 must match LetterBoxed's.
        /// </summary>
        Texture2D[] mResolution = new Texture2D[2];
        Texture2D[] mResolutionDesc = new Texture2D[2];

        cButton mButtonPrevious;
        cButton mButtonNext;
        cButton_Toggle mButtonVSync;

        Vector2 mResolutionTextPos = new Vector2(453, 262);
        Vector2 mResolutionPos = new Vector2(400, 310);
        Vector2 mResolutionDescPos = new Vector2(400, 380);
        
        public cPanel_Options_Graphics(cPanelManager PanelManager) : base(PanelManager)
        {
            mResolutionTextTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/ResolutionOptions");
            mResolution[0] = cGameEngine.Content.Load<Texture2D>("Menu/New/Res_StretchToFit");
            mResolution[1] = cGameEngine.Content.Load<Texture2D>("Menu/New/Res_LetterBox");
            mResolutionDesc[0] = cGameEngine.Content.Load<Texture2D>("Menu/New/Res_StretchToFit_Desc");
            mResolutionDesc[1] = cGameEngine.Content.Load<Texture2D>("Menu/New/Res_LetterBox_Desc");

            // Each button is created and added to the parent form once, here; after that the panel
            // only switches its Visible flag.
            mButtonVSync = new cButton_Toggle(383, 170, cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Vsynch"), cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Vsynch_Active"), cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Vsynch_Checked"), cGameEngine.Content.Load<Texture2D>("Menu/New/Options_Vsynch_Checked_Active"));
            mButtonVSync.ButtonToggleChecked = Button_Checked;
            mButtonVSync.ButtonToggleUnChecked = Button_UnChecked;
            mButtonVSync.ClickableRegion = new Rectangle(419, 200, 449, 52);
            mButtonVSync.Visible = false;
            mButtonVSync.ToolTip = cGameEngine.Content.Load<Texture2D>("Menu/New/ToolTip_Vsynch");
            mPanelManager.ParentForm.ButtonAdd(mButtonVSync);
            
            mButtonPrevious = new cButton(422, 315, cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left"));
            mButtonPrevious.ButtonProc = Button_Previous;
            mButtonPrevious.ClickableRegion = new Rectangle(432, 315, 50, 50);
            mButtonPrevious.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonPrevious);

            mButtonNext = new cButton(812, 315, cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right"));
            mButtonNext.ButtonProc = Button_Next;
            mButtonNext.ClickableRegion = new Rectangle(822, 315, 50, 50);
            mButtonNext.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonNext);
        }

        public void Button_Checked(cButton_Toggle Button)
        {
            Global.Options.VSync = true;
            // ApplyChanges pushes the new vsync flag to the device; setting the property alone
            // does not take effect.
            cGameEngine.Graphics.SynchronizeWithVerticalRetrace = Global.Options.VSync;
            cGameEngine.Graphics.ApplyChanges();
        }

        public void Button_UnChecked(cButton_Toggle Button)
        {
            Global.Options.VSync = false;
            cGameEngine.Graphics.SynchronizeWithVerticalRetrace = Global.Options.VSync;
            cGameEngine.Graphics.ApplyChanges();
        }
        
        public void Button_Previous(cButton Button)
        {
            // The handler only acts when the style actually changes, so pressing the arrow again
            // while already stretched leaves the rectangle unchanged.
            if (Global.Options.GraphicsStyle != GRAPHICS_STYLE.StretchToFit)
            {
                Global.Options.GraphicsStyle = GRAPHICS_STYLE.StretchToFit;
                Game1 g = cGameEngine.mGame as Game1;
                g.Rect.X = 0;
                g.Rect.Y = 0;
                // Stretch mode fills the whole display from the origin, for example 1920x1080 at
                // (0, 0).
                g.Rect.Width = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;
                g.Rect.Height = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
            }
        }

        public void Button_Next(cButton Button)
        {
            // Letterboxing fits the 1280x720 frame inside the display using the smaller of the two
            // scale factors. The branches below cover the four cases of each dimension being at
            // least, or below, 1280 and 720.
            if (Global.Options.GraphicsStyle != GRAPHICS_STYLE.LetterBoxed)
            {
                Global.Options.GraphicsStyle = GRAPHICS_STYLE.LetterBoxed;
                Game1 g = cGameEngine.mGame as Game1;
                
                //screen isnt the native resolution.
                if (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width >= 1280 && cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height >= 720)
                {
                    float WidthScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width / 1280.0f;
                    float HeightScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height / 720.0f;
                    // For example, 1920x1200 gives WidthScale 1.5 and HeightScale about 1.667.
                    // Width limits, so the rectangle is 1920x1080 at Y = (1200 - 1080) / 2 = 60.
                    if (WidthScale < HeightScale)
                    {
                        g.Rect.X = 0;
                        g.Rect.Width = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;
                        g.Rect.Height = (int)(720 * WidthScale);
                        g.Rect.Y = (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height - g.Rect.Height) / 2;
                    }
                    else
                    {
                        // For example, 2560x1080 gives WidthScale 2 and HeightScale 1.5. Height
                        // limits, so the rectangle is 1920x1080 at X = (2560 - 1920) / 2 = 320.
                        g.Rect.Y = 0;
                        g.Rect.Height = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
                        g.Rect.Width = (int)(1280 * HeightScale);
                        g.Rect.X = (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width - g.Rect.Width) / 2;
                    }
                }
                else if (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width < 1280 && cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height >= 720)
                {
                    //width is the problem
                    float WidthScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width / 1280.0f;
                    // For example, 1024x768 gives WidthScale 0.8, so the height is (int)(720 *
                    // 0.8) = 576 and Y = (768 - 576) / 2 = 96.
                    g.Rect.X = 0;
                    g.Rect.Width = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;
                    g.Rect.Height = (int)(720 * WidthScale);
                    g.Rect.Y = (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height - g.Rect.Height) / 2;
                }
                else if (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width >= 1280 && cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height < 720)
                {
                    float HeightScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height / 720.0f;
                    // For example, 1366x700 gives HeightScale about 0.972, so the width is
                    // (int)(1280 * 0.972) = 1244 and X = (1366 - 1244) / 2 = 61.
                    g.Rect.Y = 0;
                    g.Rect.Height = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
                    g.Rect.Width = (int)(1280 * HeightScale);
                    g.Rect.X = (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width - g.Rect.Width) / 2;
                }
                else if (cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width < 1280 && cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height < 720)
                {
                    // When both dimensions are below the base size, the same smaller-scale choice
                    // is made, but the rectangle is placed at the origin on both axes; for
                    // example, 1024x600 gives 1024x576 at (0, 0).
                    float WidthScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width / 1280.0f;
                    float HeightScale = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height / 720.0f;
                    if (WidthScale < HeightScale)
                    {
                        g.Rect.X = 0;
                        g.Rect.Width = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Width;
                        g.Rect.Height = (int)(720 * WidthScale);
                        g.Rect.Y = 0;
                    }
                    else
                    {
                        g.Rect.Y = 0;
                        g.Rect.Height = cGameEngine.Graphics.GraphicsDevice.DisplayMode.Height;
                        g.Rect.Width = (int)(1280 * HeightScale);
                        g.Rect.X = 0;
                    }
                }
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Activate()
        {
            base.Activate();
            mButtonNext.Visible = true;
            mButtonPrevious.Visible = true;
            mButtonVSync.Visible = true;
            // The toggle is re-synced from the saved option on every activation, so it reflects
            // the current setting each time the panel is shown.
            mButtonVSync.CheckedAsBoolean = Global.Options.VSync;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            mButtonNext.Visible = false;
            mButtonPrevious.Visible = false;
            mButtonVSync.Visible = false;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Draw()
        {
            base.Draw();
            cGameEngine.SpriteBatch.Draw(mResolutionTextTexture, mResolutionTextPos, Color.White);
            // GraphicsStyle picks both the label and the description texture, so its integer value
            // has to stay within 0 or 1 to index these two-slot arrays.
            cGameEngine.SpriteBatch.Draw(mResolution[(int)Global.Options.GraphicsStyle], mResolutionPos, Color.White);
            cGameEngine.SpriteBatch.Draw(mResolutionDesc[(int)Global.Options.GraphicsStyle], mResolutionDescPos, Color.White);
        }
    }
}
