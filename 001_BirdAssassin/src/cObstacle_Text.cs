/*
 * An obstacle whose texture path comes from the caller; its X offset is half the loaded texture's
 * width, which centres it horizontally.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacle_Text : cObstacle
    {

        public void Initialize(string TextFileName)
        {
            base.Initialize();
            Graphic = cGameEngine.Content.Load<Texture2D>(TextFileName);
            CenterOffset.X = Graphic.Width / 2;

        }
    }
}
