/*
 * Pine tree obstacle whose top works as a platform for the player and a bounce surface for coins.
 * ProcessCollision snaps a player with negative mJumpForce onto the top when the player's bottom
 * edge is inside the strip. It pushes coins out along the shallower overlap axis with a damped
 * bounce. No base collision handling runs here, and other unit types are ignored. Update rebuilds
 * a 140 by 20 strip each frame from Position and the round scroll.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_TreePine : cObstacle
    {
        override public void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Platform_PineTree");

            // Draw offset is (150, 555).
            CenterOffset.X = 150;
            CenterOffset.Y = 300;
            CenterOffset.Y += 255;
        }

        override public void ProcessCollision(cBaseUnit Unit)
        {
            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer pUnit = (cPlayer)Unit;

                // Only the player's bottom edge is tested, so a player whose bottom is outside the
                // strip is left alone.
                if(pUnit.CollisionRect.Bottom > CollisionRect.Top  && pUnit.CollisionRect.Bottom < CollisionRect.Bottom)
                {
                    if (pUnit.mJumpForce < 0.0f)
                    {
                        pUnit.StopJump();
                        // Places the player's center 49 pixels above the top of the strip.
                        pUnit.PositionCenterY = CollisionRect.Top - 49;
                    }
                }
            }
            else if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin pUnit = (cObstacle_Coin)Unit;
                Vector2 Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, pUnit.CollisionRect);

                float DepthY = Math.Abs(Depth.Y);
                float DepthX = Math.Abs(Depth.X);

                if (DepthX < DepthY)
                {
                    float xSign;
                    xSign = Depth.X > 0 ? 1 : -1;
                    // One extra pixel in the overlap's direction. Example: Depth.X = -2 becomes
                    // -3, and the coin moves 3 pixels right.
                    Depth.X += xSign;

                    pUnit.Position.X -= Depth.X;
                }
                else
                {
                    if (pUnit.CollisionRect.Bottom < CollisionRect.Bottom)
                    {
                        pUnit.Position.Y -= Depth.Y;

                        // Halves and reverses vertical speed; once the result is below 0.05 in
                        // size the coin is frozen and marked Stopped.
                        pUnit.Velocity.Y = -(pUnit.Velocity.Y / 2);

                        if (Math.Abs(pUnit.Velocity.Y) < 0.05f)
                        {
                            pUnit.Velocity = Vector2.Zero;
                            pUnit.Stopped = true;
                        }
                    }
                }
            }
        }

        override public void Update(cRound Round)
        {
            // Strip is not centered: it runs from 50 left of Position.X to 90 right of it, and
            // sits 155 above Position.Y.
            CollisionRect.X = (int)Position.X - 50 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 155;
            CollisionRect.Width = 140;
            CollisionRect.Height = 20;
        }
    }
}
