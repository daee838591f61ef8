/*
 * Defines a small floating platform in a round. The player can land on it, and coins collide and
 * bounce against it. Update rebuilds the collision rectangle every frame from the platform's
 * position plus the round's scroll offset. ProcessCollision then tests that rectangle against a
 * player or a coin. The type checks use exact GetType equality, so subclasses of cPlayer or
 * cObstacle_Coin are not handled.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    internal class cObstacle_PlatformSmall : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();
            Graphic = cGameEngine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("GameScreen/Obsticles/Platform_Small");
            CenterOffset.X = 75;
            CenterOffset.Y = 75;
            // The Y offset ends up at 130, the sprite's half-height of 75 plus a further 55.
            CenterOffset.Y += 55;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            if (Unit.GetType() == (typeof(cPlayer)))
            {
                cPlayer Player = (cPlayer)Unit;

                // A landing counts only when the player's bottom edge lies inside the platform's
                // vertical span. Then, if mJumpForce is negative, the jump stops and the player's
                // centre is set 49 pixels above the platform top.
                if (Player.CollisionRect.Bottom > this.CollisionRect.Top &&
                    Player.CollisionRect.Bottom < this.CollisionRect.Bottom)
                {
                    if (Player.mJumpForce < 0)
                    {
                        Player.StopJump();
                        Player.PositionCenterY = this.CollisionRect.Top - 49;
                    }
                }
                else if (Player.CollisionRect.Top < this.CollisionRect.Bottom)
                {
                }
            }
            else if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin Obs = ((cObstacle_Coin)Unit);
                Microsoft.Xna.Framework.Vector2 Depth = cCollisionRect.GetIntersectionDepth(this.CollisionRect, Obs.CollisionRect);
                float AbsY = Math.Abs(Depth.Y);
                float AbsX = Math.Abs(Depth.X);

                // The overlap is resolved along the shallower axis. On the X axis the push is one
                // pixel more than the depth, in the depth's direction: a depth of 3 becomes 4, so
                // the coin moves 4 pixels and no longer touches the platform.
                if (AbsX < AbsY)
                {
                    float Push = Depth.X > 0 ? 1 : -1;
                    Depth.X += Push;
                    Obs.Position.X -= Depth.X;
                }
                else
                {
                    // Only coins whose bottom is above the platform's bottom are pushed up; coins
                    // coming from below are left alone. Each bounce flips and halves the vertical
                    // speed. For example, 0.08 becomes -0.04, which is under 0.05, so the coin
                    // stops.
                    if (Obs.CollisionRect.Bottom < this.CollisionRect.Bottom)
                    {
                        Obs.Position.Y -= Depth.Y;

                        Obs.Velocity.Y = -(Obs.Velocity.Y / 2);

                        if (Math.Abs(Obs.Velocity.Y) < 0.05f)
                        {
                            Obs.Velocity = Vector2.Zero;
                            Obs.Stopped = true;
                        }
                    }
                }
            }
        }

        public override void Update(cRound Round)
        {
            CollisionRect.Width = 120;
            CollisionRect.Height = 20;
            // The rectangle is 120 by 20, centred on Position.X and shifted by the round's scroll,
            // with its top 115 pixels above Position.Y. For example, Position.X 500 with
            // PositionInRound.X -200 gives X = 500 - 60 - 200 = 240.
            CollisionRect.X = (int)Position.X - (CollisionRect.Width / 2) + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 115;
        }
    }
}
