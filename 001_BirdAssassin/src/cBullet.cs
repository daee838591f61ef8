/*
 * A projectile that moves by its velocity on each Update and turns itself off once it is more than
 * 50 pixels outside the screen or reaches the ground line. A separate display position moves by
 * its own velocity, and Draw renders that position rotated by Angle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using GameEngine;

namespace Bird_Assassin
{
    public class cBullet
    {
        public cPlayer Player = null;
        public Texture2D BulletGraphic;
        public Vector2 Position;
        public Vector2 Velocity;
        /// <summary>
        /// Draw uses this pair, so the shown sprite can travel apart from the position that the
        /// bounds checks use.
        /// </summary>
        public Vector2 PositionDisplay;
        public Vector2 VelocityDisplay;
        public float Angle;
        public bool InUse;

        public Vector2 CenterPos = new Vector2(50, 50);

        public int MaxBodiesToHit = 1;
        public float Damage = 0;
        public Ray Ray;

        public void Update()
        {
            Position += Velocity;
            PositionDisplay += VelocityDisplay;

            // The margin is 50 pixels past each screen edge; for example, a bullet stops being in
            // use once X exceeds SCREEN_W + 50.
            if (Position.X > cGameEngine.SCREEN_W + 50 || Position.X < 0 - 50 || Position.Y > cGameEngine.SCREEN_H + 50 || Position.Y < 0 - 50)
            {
                InUse = false;
            }

            if(Position.Y >= Global.GROUND_Y){
                InUse = false;
            }
        }

        public void Draw()
        {
            // The destination is a fixed 300x100 rectangle, and CenterPos is the rotation origin
            // in texture pixels.
            Rectangle dest = new Rectangle((int)PositionDisplay.X, (int)PositionDisplay.Y, 300, 100);

            cGameEngine.SpriteBatch.Draw(BulletGraphic, dest, null, Color.White, Angle, CenterPos, SpriteEffects.None, 0);
        }
    }
}
