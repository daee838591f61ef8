/*
 * Spawn state for an owl. OnEnter sets its speed, position, damage and hit points from the current
 * difficulty's owl settings, and the first Update switches it straight to FlyingLeftWithBomb.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using GameEngine;
using Bird_Assassin;

namespace Bird_Assassin
{
    class cState_Owl_Spawn : cState_Bird
    {

        public cState_Owl_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // RandomNum(1, 10) / 10.0f adds a fraction to the base speed; for example, a 7 adds
            // 0.7.
            mBird.Speed = (Bird_Assassin.Global.Birds[(int)Bird_Assassin.Global.Options.Difficulty].BirdOwl.Speed + cGameEngine.RandomNum(1, 10) / 10.0f);
            mBird.Position.Y = cGameEngine.RandomNum(80, 120);
            // X starts 100 past the right edge plus a random amount up to 1180, so owls enter at
            // staggered times.
            mBird.Position.X = (cGameEngine.SCREEN_W + 100) + cGameEngine.RandomNum(0, 800 + 380);

            mBird.DamageAmount = Bird_Assassin.Global.Birds[(int)Bird_Assassin.Global.Options.Difficulty].BirdOwl.Damage;
            mBird.Hitpoints = Bird_Assassin.Global.Birds[(int)Bird_Assassin.Global.Options.Difficulty].BirdOwl.Hitpoints;
        }

        public override void Update()
        {
            base.Update();
            mBird.SM.SetStateById((int)BIRD_STATES.FlyingLeftWithBomb);
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
