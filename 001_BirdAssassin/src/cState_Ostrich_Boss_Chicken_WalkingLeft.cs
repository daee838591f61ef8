using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Boss walking state (OstrichBossWalkingLeftWithChickenBoss). It enters from off screen on the
    /// right, walks left and hands over to OstrichBossStandingLeftWithChickenBoss when its timer runs
    /// out.
    /// </summary>
    class cState_Ostrich_Boss_Chicken_WalkingLeft : cState_Bird
    {
        Texture2D mWalking;
        float mFrameIndex;

        const float mFrameSpeed = .1f;

        GameEngine.cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public cState_Ostrich_Boss_Chicken_WalkingLeft(cBird Bird)
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Walk");
            mAni.AddAnimationSpriteSheet(mWalking, 6, 390, 390, true);
            mStateId = (int)BIRD_STATES.OstrichBossWalkingLeftWithChickenBoss;
            mBird = Bird;
        }

        public override void OnEnter()
        {            
            mFrameIndex = 0f;
            // Walk lasts 1500 ms. Because movement is per update, the distance covered depends on
            // the update rate, not on this time.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 1500);

            // Combat stats and hitpoints are reloaded for the current difficulty every time this
            // state is entered, so re-entering resets them.
            mBird.AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.AttackRangeToCauseDamage;
            mBird.AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.AttackRangeToStartAttack;
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Speed;
            mBird.Position.Y = 569;
            mBird.Position.X = 1380; //START OFF THE RIGHT SIDE OF THE SCREEN
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Hitpoints;
        }

        public override void Update()
        {
            base.Update();

            mBird.Position.X -= mBird.Speed; //NO TIMESPAN FOR THIS SO WILL APPEAR AS FAST OR SLOW AS GAME INTERPRIT TIME

            
            // 0.1 per update over 6 frames gives one full walk cycle every 60 updates.
            mFrameIndex += mFrameSpeed; //INCREMENT FRAMES
            if (mFrameIndex >= 6) //RESET FRAMES AFTER MAX FRAMES
                mFrameIndex = 0;

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossStandingLeftWithChickenBoss);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mWalking,
                mBird.Position - mBird.CenterOffset,
                mAni.GetFrameRectangle((int)mFrameIndex),
                Color.White); 
        }
    }
}
