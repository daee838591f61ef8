using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Ostrich spawn state. It places the bird and loads its stats for the current
    /// difficulty, then hands over to WalkingLeft or WalkingRight on its first update.
    /// </summary>
    class cState_Ostrich_Spawn : cState_Bird
    {
        public cState_Ostrich_Spawn(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // The ostrich stands at y 569 and starts at an x from 1380 up to 2560, which is to the
            // right of the 1200 split used in Update.
            mBird.Position.Y = 569;
            mBird.Position.X = 1380 + cGameEngine.RandomNum(0, 1180);
            // Difficulty is cast to an index into Global.Birds, so that table needs an entry for
            // every difficulty value.
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Hitpoints;
            mBird.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.AttackRangeToStartAttack;
            mBird.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.AttackRangeToCauseDamage;
        }

        //update
        public override void Update()
        {
            base.Update();

            // Spawns to the right of x 1200 go to state WalkingLeft, the rest go to state WalkingRight.
            if (mBird.Position.X > 1200)
            {
                mBird.SM.SetStateById((int)BIRD_STATES.WalkingLeft);
            }
            else
            {
                mBird.SM.SetStateById((int)BIRD_STATES.WalkingRight);
            }
        }

        //draw 2d
        public override void Draw2D()
        {
            base.Draw2D();
            
        }
    }
}
