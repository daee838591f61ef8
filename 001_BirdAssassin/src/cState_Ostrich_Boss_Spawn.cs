/*
 * The ostrich boss's spawn state. On entry it stores the bird as Global.Boss and loads the boss
 * stats for the current difficulty. It then places the bird at x 1380, y 569, freezes the player's
 * aim and swaps the level music for the boss music. Its first Update moves straight to
 * WalkingLeft, so the state lasts a single update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Spawn : cState_Bird
    {
        public cState_Ostrich_Boss_Spawn(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;

        }

        public override void OnEnter()
        {
            base.OnEnter();

            //Get a reference to the boss.
            Global.Boss = (cBird_Ostrich_Boss)mBird;

            //Set some default values
            mBird.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.AttackRangeToCauseDamage;
            mBird.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.AttackRangeToStartAttack;
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Speed;
            mBird.Position.Y = 569;
            mBird.Position.X = 1380;
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Hitpoints;
            // HitpointsMax comes from the same value as Hitpoints, so the boss begins at full
            // health.
            Global.Boss.HitpointsMax = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Hitpoints;

            // The player is marked as animating, and both aim angles are reset to 0.
            Global.ActivePlayer.Animating = true;
            Global.ActivePlayer.mAimAngle[0] = 0;
            Global.ActivePlayer.mAimAngle[1] = 0;

            // Head hits scale with difficulty: a value of 0 gives 0.5, 1 gives 1.0 and 2 gives
            // 1.5. Body hits are set to 0.
            Global.Boss.DamageFromHead = ((float)Global.Options.Difficulty + 1) * 0.5f;
            Global.Boss.DamageFromBody = 0;

            cGameEngine.AudioManager.PlayDelayed("player_Game_SeesOstrichBoss", 1500);
            cGameEngine.AudioManager.Stop("Music_Texas", Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
            cGameEngine.AudioManager.Play("Boss_Music");
        }

        public override void Update()
        {
            base.Update();

            // The change goes through mBird.SM rather than mParentStateMachine.
            mBird.SM.SetStateById((int)BIRD_STATES.WalkingLeft);
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
