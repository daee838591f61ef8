/*
 * Spawn state of the suicide-bomber pigeon. On entry it places the bird off the right edge of the
 * screen and reloads its damage, hitpoints, speed and attack ranges from the Birds table for the
 * current difficulty. On its first update it hands over to AlwaysAttackingLeft.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Pidgeon_SuicideBomber_Spawn : cState_Bird
    {
        public cState_Pidgeon_SuicideBomber_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mBird.Position.Y = cGameEngine.RandomNum(50, 400);
            // X lands between SCREEN_W and twice SCREEN_W, so the pigeon starts up to a full
            // screen width past the right edge; Y falls between 50 and 400.
            mBird.Position.X = cGameEngine.SCREEN_W + cGameEngine.RandomNum(0, cGameEngine.SCREEN_W);

            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Hitpoints;
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Speed;
            mBird.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToCauseDamage;
            mBird.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.AttackRangeToStartAttack;
        }

        public override void Update()
        {
            base.Update();

            mBird.SM.SetStateById((int)BIRD_STATES.AlwaysAttackingLeft);
        }

        public override void Draw2D()
        {
            base.Draw2D();            
        }
    }
}
