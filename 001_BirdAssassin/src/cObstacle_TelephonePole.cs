/*
 * A telephone-pole platform that the player can land on and that coins bounce off. Update rebuilds
 * a 220 by 20 collision band near the top of the pole each frame, shifted by the round's scroll
 * position. ProcessCollision uses that band to snap the player onto its top or to push a coin out
 * along the shallower overlap axis.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    #region TelephonePole Class Region

    class cObstacle_TelephonePole : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();

            Graphic = GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Platform_Telephone");

            // The combined draw offset is (125, 405).
            CenterOffset.X = 125;
            CenterOffset.Y = 250;
            CenterOffset.Y += 155;


        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player;
                Player = (cPlayer)Unit;
               
                // The player's bottom edge must lie inside the 20-unit band; landing happens only
                // while mJumpForce is negative, and it sets the player's centre 49 above the band
                // top.
                if ((Player.CollisionRect.Bottom) > CollisionRect.Top &&
                          (Player.CollisionRect.Bottom) < CollisionRect.Bottom)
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

            //Collision between a coin and the telephone pole
            else if (Unit.GetType() == typeof(cObstacle_Coin))
            {
                cObstacle_Coin Coin;
                Coin = (cObstacle_Coin)Unit;

                Vector2 Depth = cCollisionRect.GetIntersectionDepth(CollisionRect, Coin.CollisionRect);
                float absDepthY = Math.Abs(Depth.Y);
                float absDepthX = Math.Abs(Depth.X);

                //Resolve along the shallow axis
                if (absDepthX < absDepthY)
                {
                    // Adding one unit in the push direction moves the coin fully clear: a depth of
                    // 3 moves the coin 4 to the left, and a depth of -3 moves it 4 to the right.
                    float sign = (Depth.X > 0.0f ? 1.0f : -1.0f);
                    Depth.X = Depth.X + sign;

                    Coin.Position.X -= Depth.X;

                }
                else
                {
                    // Only a coin whose bottom is above the band bottom is resolved vertically;
                    // each bounce reverses and halves its vertical speed, so 2 becomes -1 and then
                    // 0.5, and the coin stops once the magnitude falls below 0.05.
                    if (Coin.CollisionRect.Bottom < CollisionRect.Bottom)
                    {
                        Coin.Position.Y -= Depth.Y;
                        Coin.Velocity.Y = -0.5f * Coin.Velocity.Y;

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
            CollisionRect.Width = 220;
            CollisionRect.Height = 20;
            // The band is centred on Position.X, and its top sits 317 above Position.Y; X includes
            // the round scroll offset.
            CollisionRect.X = (int)Position.X - (CollisionRect.Width / 2) + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 317;
        }

    }
    #endregion
}
