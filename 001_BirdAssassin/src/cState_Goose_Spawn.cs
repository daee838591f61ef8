/*
 * Spawns a goose: on entry it places the bird at a random height beyond the right side and loads
 * difficulty tuning with a small random speed bonus. On its first update it hands over to flying
 * left or right.
 */
using Bird_Assassin;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Goose_Spawn:cState_Bird
    {
        public cState_Goose_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mBird.Position.Y = cGameEngine.RandomNum(50, 400);
            mBird.Position.X = 1380 + cGameEngine.RandomNum(0, 1180);
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Hitpoints;
            // The bonus is RandomNum(1, 10) divided by 10, e.g. 7 adds 0.7 to the base goose
            // speed.
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Speed + (cGameEngine.RandomNum(1, 10) / 10f);
        }

        public override void Update()
        {
            base.Update();
            // With the X of 1380 or more that OnEnter sets, this branch chooses FlyingLeft.
            if (mBird.Position.X > 1200)
            {
                mBird.SM.SetStateById((int)BIRD_STATES.FlyingLeft);
            }
            else
            {
                mBird.SM.SetStateById((int)BIRD_STATES.FlyingRight);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
