/*
 * Makes a large platform that the player can land on and that coins bounce on. Update places a 240
 * by 20 collision strip centred on the platform. ProcessCollision either stands the player on the
 * strip's top or pushes coins out along the shallower overlap axis with a damped bounce.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_PlatformLarge : cObstacle
    {
         public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>(@"GameScreen/Obsticles/Platform_Large");
            CenterOffset.X = 150;
            CenterOffset.Y = 150;

            CenterOffset.Y += 125;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            base.ProcessCollision(Unit);

            Vector2 Depth;
            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;

                // The player is landed only while their bottom edge is inside the strip and
                // mJumpForce is negative; the jump is then stopped and the player's centre is set
                // 49 pixels above the strip's top.
                if (Player.CollisionRect.Bottom > CollisionRect.Top && Player.CollisionRect.Bottom < CollisionRect.Bottom)
                {
                    if (Player.mJumpForce < 0)
                    {
                        Player.StopJump();
                        Player.PositionCenterY = CollisionRect.Top - 49;
                        return;
                    }
                }
                else if (Player.CollisionRect.Top < CollisionRect.Bottom)
                {
                    return;
                }

            }

            // A player whose bottom is inside the strip while mJumpForce is not negative also
            // reaches this point, but only coins are handled below.
            if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin Coin = (cObstacle_Coin)Unit;

                Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, Coin.CollisionRect);

                float AbsDepthY = Math.Abs(Depth.Y);
                float AbsDepthX = Math.Abs(Depth.X);

                // The coin is moved along the axis with the smaller overlap; on X, one extra pixel
                // in the sign of Depth.X is added before the depth is subtracted.
                if (AbsDepthX < AbsDepthY)
                {
                    float sign = Depth.X > 0 ? 1f : -1f;
                    Depth.X += sign;

                    Coin.Position.X -= Depth.X;
                }
                else
                {
                    // The vertical correction applies only while the coin's bottom is above the
                    // platform's bottom edge.
                    if (Coin.CollisionRect.Bottom < CollisionRect.Bottom)
                    {
                        Coin.Position.Y -= Depth.Y;

                        // Each bounce reverses and halves the vertical speed, so a coin arriving
                        // at 2 leaves at -1; once the speed is under 0.05 in size, the coin is
                        // stopped.
                        Coin.Velocity.Y = -(Coin.Velocity.Y / 2);

                        if (Math.Abs(Coin.Velocity.Y) < 0.05f)
                        {
                            Coin.Velocity = Vector2.Zero;
                            Coin.Stopped = true;
                        }
                    }
                }
            }
        }

        public override void Update(cRound Round)
        {
            CollisionRect.Width = 240;
            CollisionRect.Height = 20;
            // The strip is centred on Position.X plus the round's scroll, and its top sits 240
            // above Position.Y, so a Position.Y of 600 gives a strip from 360 to 380.
            CollisionRect.X = (int)Position.X - CollisionRect.Width/2 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 240 ;
        }    
    }
}
