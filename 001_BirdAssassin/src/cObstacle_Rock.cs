/*
 * Rock obstacle that blocks the player and coins. ProcessCollision measures how far the rock's box
 * and the other unit's box overlap and pushes the other unit out along the axis with the smaller
 * overlap. Update keeps the box in step with the round's scroll. Type checks compare exact types,
 * so only cPlayer and cObstacle_Coin themselves are handled.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Bird_Assassin
{
    class cObstacle_Rock : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Rock");

            // The net offset is (100, 155), which puts Position 55 pixels below the image's
            // centre.
            CenterOffset.X = 100;
            CenterOffset.Y = 100;

            CenterOffset.Y += 55;
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;
                Vector2 Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, Player.CollisionRect);

                float Vert = Math.Abs(Depth.Y);
                float Horizont = Math.Abs(Depth.X);

                // The push-out uses the shallower axis, so a Depth of (4, -30) moves only X. One
                // extra unit in Depth.X's sign clears the contact: 4 becomes 5, and
                // PositionCenterX drops by 5.
                if (Horizont < Vert)
                {
                    float Sign = Depth.X > 0 ? 1.0f : -1.0f;
                    Depth.X += Sign;
                    Player.PositionCenterX -= Depth.X;
                }
                else
                {
                    // The vertical push and the jump stop happen only while mJumpForce is
                    // negative; otherwise no vertical correction is made.
                    if (Player.mJumpForce < 0f)
                    {
                        Player.StopJump();
                        Player.PositionCenterY -= Depth.Y;
                    }
                }
            }
            else if(Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin Coin = (cObstacle_Coin)Unit;
                Vector2 Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, Coin.CollisionRect);

                float Vert = Math.Abs(Depth.Y);
                float Horizont = Math.Abs(Depth.X);

                if (Horizont < Vert)
                {
                    float Sign = Depth.X > 0 ? 1.0f : -1.0f;
                    Depth.X += Sign;
                    Coin.Position.X -= Depth.X;
                }
                else
                {
                    Coin.Position.Y -= Depth.Y;
                    // Each vertical hit reverses the coin's vertical speed and halves it, so 3
                    // becomes -1.5. Once its size is under 0.05, the coin is frozen and flagged as
                    // Stopped.
                    Coin.Velocity.Y = -(Coin.Velocity.Y/2);
                    if(Math.Abs(Coin.Velocity.Y) < 0.05f)
                    {
                        Coin.Velocity = Vector2.Zero;
                        Coin.Stopped = true;
                    }
                }
            }
        }

        public override void Update(cRound Round)
        {
            // The box is 120 wide, centred on Position.X after scrolling, and runs 200 pixels down
            // from Position.Y - 105.
            this.CollisionRect.X = (int)Position.X - 60 + (int)Round.PositionInRound.X;
            this.CollisionRect.Y = (int)Position.Y - 105;
            this.CollisionRect.Width = 120;
            this.CollisionRect.Height = 200;
        }
    }
}
