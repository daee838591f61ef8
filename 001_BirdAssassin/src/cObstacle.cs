/*
 * Base obstacle for a scrolling round. Update places a collision box in screen terms by adding the
 * round's PositionInRound to the obstacle's position. Draw renders the whole texture only while it
 * is near the screen and records the result in VisibleOnScreen, and ProcessCollision gives
 * subclasses a shared early exit.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle : cBaseUnit
    {
        public cCollisionRect CollisionRect = new cCollisionRect();

        public Texture2D Graphic;
        public Vector2 Position;
        public Vector2 CenterOffset;
        public bool Visible = true;
        public bool Enabled = true;

        public bool PreviousCollision;

        public bool VisibleOnScreen;

        public virtual void Initialize()
        {
        }

        public virtual void ProcessCollision(cBaseUnit Unit)
        {
            // A return here only leaves this base method, so overriding classes that call it must
            // repeat these guards themselves.
            if (this.PreviousCollision == true)
            {
                return;
            }

            if (Unit.GetType() == typeof(cBird))
            {
                return;
            }
        }

        public virtual void Update(cRound Round)
        {
            // The box is 170 wide, centred on Position.X after scrolling, and 200 tall, starting
            // at Position.Y minus CenterOffset.Y.
            CollisionRect.X = Position.X - 85 + Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - (int)CenterOffset.Y;
            CollisionRect.Width = 170;
            CollisionRect.Height = 200;
        }

        public virtual void Draw(cRound Round)
        {
            if (Graphic != null)
            {
                Vector2 OffsetPosition = Position;
                OffsetPosition += Round.PositionInRound;

                // A half-texture margin keeps partly visible sprites drawn. With a 200-pixel-wide
                // texture, screen X from -100 up to SCREEN_W + 99 passes.
                if (OffsetPosition.X >= (0 - (Graphic.Width / 2)) && OffsetPosition.X < (cGameEngine.SCREEN_W + (Graphic.Width / 2)))
                {
                    cGameEngine.SpriteBatch.Draw(Graphic, Position + Round.PositionInRound - CenterOffset, Color.White);
                    VisibleOnScreen = true;
                }
                else
                {
                    VisibleOnScreen = false;
                }
            }
            else
            {
                VisibleOnScreen = false;
            }
        }
    }
}
