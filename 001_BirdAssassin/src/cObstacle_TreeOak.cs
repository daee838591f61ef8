/*
 * Oak tree that acts as a platform. Update keeps a thin 340 by 20 collision strip 285 units above
 * the tree's Position, shifted by the round's scroll. ProcessCollision places the player on that
 * strip and settles coins onto it with shrinking bounces.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_TreeOak : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();
            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Platform_OakTree");

            CenterOffset.X = 200;
            CenterOffset.Y = 200;
            CenterOffset.Y += 155;
        }

        /// <summary>
        /// The base handling runs first. For a player whose bottom edge lies strictly inside the
        /// strip's vertical span and whose mJumpForce is negative, the jump is stopped and the
        /// player's centre Y is set 49 above the strip top.
        /// </summary>
        public override void ProcessCollision(cBaseUnit Unit)
        {
            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;

                if (Player.CollisionRect.Bottom > CollisionRect.Top && Player.CollisionRect.Bottom < CollisionRect.Bottom)
                {
                    if (Player.mJumpForce < 0)
                    {
                        Player.StopJump();
                        Player.PositionCenterY = CollisionRect.Top - 49;
                    }
                }
                else if (Player.CollisionRect.Top < CollisionRect.Bottom)
                {
                    return;
                }
            }
            else if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin Coin = (cObstacle_Coin)Unit;
                // For a coin, the axis with the smaller overlap decides the response: a narrower
                // horizontal overlap pushes it sideways, and otherwise it is moved vertically and
                // bounces.
                Vector2 IntersectDepth = cCollisionRect.GetIntersectionDepth(CollisionRect, Coin.CollisionRect);
                float Height = System.Math.Abs(IntersectDepth.Y);
                float Width = System.Math.Abs(IntersectDepth.X);

                if (Width < Height)
                {
                    // The push is one unit larger than the overlap, in the overlap's direction.
                    // Example: depth X 3 becomes 4 and the coin moves 4 left; depth X -3 becomes
                    // -4 and it moves 4 right.
                    float Scalar = (IntersectDepth.X > 0) ? 1 : -1;
                    IntersectDepth.X += Scalar;
                    Coin.Position.X -= IntersectDepth.X;
                }
                else
                {
                    if (Coin.CollisionRect.Bottom < CollisionRect.Bottom)
                    {
                        Coin.Position.Y -= IntersectDepth.Y;
                        // Each bounce reverses Velocity.Y and halves it, for example 4, then -2,
                        // then 1. Once its magnitude drops below 0.05, the coin is stopped and
                        // zeroed.
                        Coin.Velocity.Y = -(Coin.Velocity.Y / 2.0f);

                        if (System.Math.Abs(Coin.Velocity.Y) < 0.05f)
                        {
                            Coin.Velocity = Vector2.Zero;
                            Coin.Stopped = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The strip is centred 10 left of Position.X. Example: Position.X 4706 with scroll 0 gives
        /// X 4526, spanning 4526 to 4866.
        /// </summary>
        public override void Update(cRound Round)
        {
            CollisionRect.Width = 340;
            CollisionRect.Height = 20;
            CollisionRect.X = (int)Position.X - CollisionRect.Width/2 - 10 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 285;
        }
    }
}
