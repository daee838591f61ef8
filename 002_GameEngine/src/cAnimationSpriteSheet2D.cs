/*
 * Reuses the slot playback of cAnimation2D but draws each frame as a source rectangle cut from a
 * sprite sheet. The loaders fill mAnimationFrameRects as a grid, as a strip of square frames, or
 * one rectangle at a time. They also set the frame count that Start copies into slots. Draw picks
 * the rectangle by each slot's frame, and GetFrameRectangle() returns the manual frame advanced by
 * UpdateManual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cAnimationSpriteSheet2D : cAnimation2D
    {
        protected List<Rectangle> mAnimationFrameRects = new List<Rectangle>();
        protected Texture2D mSpriteSheet;
        protected Rectangle mSpriteSheetSection;

        //----------------------------------------------------------------------------
        public void AddAnimationSpriteSheet(Texture2D SpriteSheet, int Frames, int FrameWidth, int FrameHeight, bool OnePixelBuffer)
        {
            int C;
            Rectangle Section;
            // The frame count is set, not added to, while rectangles are appended to any that are
            // already present.
            mFrameCount = Frames;

            mSpriteSheet = SpriteSheet;
            // The sheet is added once, so only frame 0 finds its texture in mGraphics; Draw falls
            // back to mSpriteSheet for the other frames.
            mGraphics.Add(mSpriteSheet);

            int Width = SpriteSheet.Width;

            int Y = 0;
            int X = 0;
            for (C = 0; C < mFrameCount; C++)
            {
                // Wraps to the next row when this cell's right edge, including one gap pixel per
                // earlier cell, would pass the sheet width. Example with width 100 and frame width
                // 30: without gaps, cells 0 to 2 fit (right edge 90) and cell 3 (120) wraps; with
                // gaps, cell 2 ends at 92 and cell 3 at 123.
                if ((X + 1) * FrameWidth + (OnePixelBuffer ? X : 0) > Width)
                {
                    Y++;
                    X = 0;
                }

                Section = new Rectangle();
                if (OnePixelBuffer == true)
                {
                    // With the buffer each cell steps by the frame size plus one pixel; for
                    // example, cell 2 of a 30-wide grid starts at x 62.
                    Section.X = X * FrameWidth + X;
                    Section.Y = Y * FrameHeight + Y;
                }
                else
                {
                    Section.X = X * FrameWidth;
                    Section.Y = Y * FrameHeight;
                }
                Section.Width = FrameWidth;
                Section.Height = FrameHeight;

                mAnimationFrameRects.Add(Section);
                X++;
            }
        }

        public void AddAnimationSpriteSheet(Texture2D SpriteSheet, Rectangle SpriteSheetSection)
        {
            mSpriteSheetSection = SpriteSheetSection;
            int Height = mSpriteSheetSection.Height;

            // Frames are squares as tall as the section, laid left to right; for example, 200 by
            // 40 gives 5 frames at x offsets 0, 40 and so on up to 160 from the section. Integer
            // division drops a partial frame, and a zero height throws.
            mFrameCount = mSpriteSheetSection.Width / Height;
            mSpriteSheet = SpriteSheet;

            mGraphics.Add(SpriteSheet);

            Rectangle Section;
            for (int C = 0; C < mFrameCount; C++)
            {
                Section = new Rectangle();
                Section.X = mSpriteSheetSection.X + C * Height;
                Section.Y = mSpriteSheetSection.Y;
                Section.Width = Height;
                Section.Height = Height;

                mAnimationFrameRects.Add(Section);
            }
        }

        public void AddAnimationSpriteSheet(Texture2D SpriteSheet)
        {
            int Height = SpriteSheet.Height;

            // Same square-strip layout over the whole sheet: the frame count is the width divided
            // by the height.
            mFrameCount = SpriteSheet.Width / Height;
            mSpriteSheet = SpriteSheet;

            mGraphics.Add(SpriteSheet);

            for (int C = 0; C < mFrameCount; C++)
            {

                Rectangle Section = new Rectangle();
                Section.X = C * Height;
                Section.Y = 0;
                Section.Width = Height;
                Section.Height = Height;

                mAnimationFrameRects.Add(Section);
            }

        }

        /// <summary>
        /// When every frame is added this way, the texture and rectangle lists stay aligned, so
        /// Draw uses each frame's own texture.
        /// </summary>
        public void AddFrame(Texture2D SpriteSheet, Rectangle Rect)
        {
            mSpriteSheet = SpriteSheet;
            mGraphics.Add(SpriteSheet);
            mAnimationFrameRects.Add(Rect);
            mFrameCount++;
        }

        public Rectangle GetFrameRectangle(int Frame)
        {
            if (Frame >= 0 && Frame < mAnimationFrameRects.Count)
            {
                return mAnimationFrameRects[Frame];
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Rectangle for the frame advanced by UpdateManual, or Rectangle.Empty when that frame is
        /// out of range.
        /// </summary>
        public Rectangle GetFrameRectangle()
        {
            if (mFrameManual >= 0 && mFrameManual < mAnimationFrameRects.Count)
            {
                return mAnimationFrameRects[mFrameManual];
            }
            return Rectangle.Empty;
        }

        public Rectangle GetLastFrameRectangle()
        {
            if (mAnimationFrameRects.Count > 0)
            {
                return mAnimationFrameRects[mAnimationFrameRects.Count - 1];
            }
            return Rectangle.Empty;
        }

        //----------------------------------------------------------------------------
        public override void Draw()
		{
            
            ANIMATION_DEF Def;
            for (int C = 0; C < mAnimationDef.Count(); C++)
            {
                Def = mAnimationDef[C];

                if (Def.AnimationState == ANIMATION_STATE.StartingAnimation && Def.StartingAnimation != null)
                {
                    Def.StartingAnimation.Draw();
                }
                else if (Def.AnimationState == ANIMATION_STATE.EndingAnimation && Def.EndingAnimation!= null)
                {
                    Def.EndingAnimation.Draw();
                }
				// Only Started slots whose frame has a rectangle are drawn.
				if (mAnimationDef[C].AnimationState == ANIMATION_STATE.Started && Def.Frame < mAnimationFrameRects.Count())
				{
                    Texture2D Graphic = mSpriteSheet;
                    if (Def.Frame < mGraphics.Count)
                    {
                        Graphic = mGraphics[Def.Frame];
                    }
                    Rectangle Rect = mAnimationFrameRects[Def.Frame];
                    // The rotation point is reset to the center of this frame's rectangle on every
                    // draw, replacing the value Start set; for example, a 32 by 32 frame gives
                    // (16, 16).
                    Def.RotationPoint.X = Rect.Width / 2;
                    Def.RotationPoint.Y = Rect.Height / 2;
                    cGameEngine.SpriteBatch.Draw(Graphic, Def.Position + GraphicOffset, Rect, Def.ColorTint, Def.Rotation, Def.RotationPoint, 1.0f, Def.Effect, 0);
				}
			}
		}
    }
}
