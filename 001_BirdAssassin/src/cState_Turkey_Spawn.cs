/*
 * The turkey's spawn state. On entry it places the turkey off the right side of the screen at a
 * random x and a fixed y of 607. It sets damage and hitpoints for the current difficulty and plays
 * the turkey sound. The first Update picks the initial walking direction, so the state lasts one
 * update.
 */
using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Turkey_Spawn : cState_Bird
    {
        public cState_Turkey_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            //Place the turkey somewhere off the right side of the screen.
            mBird.Position.Y = 607;
            // The x is 1380 plus a random offset between 0 and 1180.
            mBird.Position.X = 1380 + cGameEngine.RandomNum(0, 1180);
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Hitpoints;

            cGameEngine.AudioManager.PlayQuick("fx_Bird_Turkey_normal");
        }

        public override void Update()
        {
            base.Update();

            // Beyond x 1200 the turkey starts walking left; at or before 1200 it starts walking
            // right.
            if (mBird.Position.X > 1200)
            {
                mBird.SM.SetStateById((int)BIRD_STATES.TurkeyInitialWalkingLeft);
            }
            else
            {
                mBird.SM.SetStateById((int)BIRD_STATES.TurkeyInitialWalkingRight);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
