/*
 * A bird state base that holds its bird as a cBird_Boss in mBird; its constructor is empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Boss : cState_Bird
    {
        protected cBird_Boss mBird;

        public cState_Bird_Boss()
        {

        }
    }
}
