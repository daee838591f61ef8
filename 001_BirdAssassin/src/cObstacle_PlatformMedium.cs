/*
 * Medium platform that the player can land on and that coins bounce off. ProcessCollision handles
 * two unit types. A player whose bottom edge is inside the platform's height while mJumpForce is
 * negative is stopped and snapped onto the top. A coin is pushed out along the shallower overlap
 * axis, and its vertical speed is halved and reversed. Update recomputes the 176 by 20 collision
 * strip every frame from Position and the round's scroll offset.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_PlatformMedium : cObstacle
    {
        override public void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Platform_Med");

            // Draw offset is (100, 190).
            CenterOffset.X = 100;
            CenterOffset.Y = 100;
            CenterOffset.Y += 90;
        }

        override public void ProcessCollision(cBaseUnit Unit)
        {
            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer pUnit = (cPlayer)Unit;

                // Landing test only looks at the player's bottom edge lying strictly between the
                // platform's top and bottom.
                if (pUnit.CollisionRect.Bottom > CollisionRect.Top && pUnit.CollisionRect.Bottom < CollisionRect.Bottom)
                {
                    if (pUnit.mJumpForce < 0.0f)
                    {
                        pUnit.StopJump();
                        // Places the player's center 49 pixels above the platform top.
                        pUnit.PositionCenterY = CollisionRect.Top - 49;
                    }
                }
                else
                {
                    if (pUnit.CollisionRect.Top < CollisionRect.Bottom)
                    {
                        return;
                    }
                }
            }
            else if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin pUnit = (cObstacle_Coin)Unit;
                // Depth is the overlap between platform and coin rectangles; the smaller absolute
                // component decides whether the coin is pushed sideways or vertically.
                Vector2 Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, pUnit.CollisionRect);

                float DepthY = Math.Abs(Depth.Y);
                float DepthX = Math.Abs(Depth.X);

                if (DepthX < DepthY)
                {
                    float xSign;
                    xSign = Depth.X > 0 ? 1 : -1;
                    // Adds one pixel in the direction of the overlap so the coin ends fully clear.
                    // Example: Depth.X = 3 becomes 4, and the coin moves 4 pixels left.
                    Depth.X += xSign;

                    pUnit.Position.X -= Depth.X;
                }
                else
                {
                    // Vertical push only when the coin's bottom is above the platform's bottom,
                    // i.e. the coin came from above.
                    if (pUnit.CollisionRect.Bottom < CollisionRect.Bottom)
                    {
                        pUnit.Position.Y -= Depth.Y;

                        // Bounce keeps half the speed with reversed sign. Example: Velocity.Y 0.08
                        // becomes -0.04, which is under 0.05, so the coin is stopped.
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
            CollisionRect.Width = 176;
            CollisionRect.Height = 20;

            // Strip is centered horizontally on Position.X and sits 175 pixels above Position.Y,
            // shifted by the round's horizontal scroll.
            CollisionRect.X = (int)Position.X - CollisionRect.Width/2 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 175;

        }
    }
}
