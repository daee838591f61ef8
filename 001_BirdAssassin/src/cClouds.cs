/*
 * Scrolls a pool of ten clouds slowly leftward across the sky. Initialize loads three cloud
 * textures and scatters the clouds with random positions, textures and speeds. Update moves each
 * cloud by its velocity. Once a cloud is fully past the left edge, Update recycles it at the right
 * edge with a new height, speed and texture. Initialize must run before Update or Draw, because
 * both read each cloud's texture.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics ;
using Microsoft.Xna.Framework;
using GameEngine ;


namespace Bird_Assassin
{
    class cCloud
    {
        public Texture2D  Cloud ;
        public Vector2 Position ;
        public Vector2 Velocity ;
        public Boolean InUse = true;
    }
    class cClouds
    {
        #region "Declarations"
        private const  int MAX_CLOUDS = 10;
        private Texture2D[] mCloud = new Texture2D[3];
        private List<cCloud> mClouds = new List<cCloud>();
        #endregion
        #region "Initialization"
        public void Initialize()
        {
            mCloud[0] = cGameEngine.Content.Load<Texture2D>("GameScreen/Cloud_01");
            mCloud[1] = cGameEngine.Content.Load<Texture2D>("GameScreen/Cloud_02");
            mCloud[2] = cGameEngine.Content.Load<Texture2D>("GameScreen/Cloud_03");

            for (int i = 0; i < MAX_CLOUDS; i++)
            {
                cCloud tempCloud = new cCloud ();
                // X starts between -100 and the screen width, so some clouds begin partly off the
                // left edge. Y lies between 0 and 400.
                tempCloud.Position = new Vector2(cGameEngine.RandomNum(-100, cGameEngine.SCREEN_W), cGameEngine.RandomNum(0, 400));
                // The integer is divided by 100 and negated, giving a leftward speed of about 0.07
                // to 0.5 pixels per update; for example, 25 gives -0.25.
                tempCloud.Velocity.X  = -(float)cGameEngine.RandomNum(7, 50) / 100;

                tempCloud.Cloud = mCloud[cGameEngine.RandomNum(0, 2)];
                mClouds.Add(tempCloud);
            }
        }
        #endregion
        #region "Update / Draw"
        public void Update()
        {
            for (int i = 0; i < mClouds.Count; i++)
            {
                cCloud tempCloud = mClouds[i];
                tempCloud.Position += tempCloud.Velocity;
                // The cloud is off-screen only when its right edge passes 0; for example, a
                // 300-pixel-wide cloud is recycled at X below -300.
                if (tempCloud.Position.X + tempCloud.Cloud.Width < 0)
                {
                    tempCloud.Position = new Vector2(cGameEngine.SCREEN_W, cGameEngine.RandomNum(0, 400));
                    // Recycled clouds draw from a wider speed range than at start: about 0.01 to
                    // 1.0 pixels per update.
                    tempCloud.Velocity.X = -(float)cGameEngine.RandomNum(1, 100) / 100;
                    tempCloud.Cloud = mCloud[cGameEngine.RandomNum(0, 2)];
                }

            }
        }
        
        public void Draw()
        {
            for (int i = 0; i < mClouds.Count; i++)
            {
                cCloud tempCloud = mClouds[i];
                cGameEngine.SpriteBatch.Draw(tempCloud.Cloud, tempCloud.Position, Color.White);
            }
                
        }
        #endregion
    }
}
