/*
 * Charge sequence of the chicken boss, shown with three separate textures. Frame 0 shows for 6
 * updates, frame 1 is held for 120, and frame 2 shows for 6. On reaching frame 3 the state changes
 * to BossWalkingRight, 132 updates after entry. On each update while frame 1 is held, a random
 * roll may allocate a chicken charge. The odds of that roll depend on difficulty and round number.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Charge : cState_Bird
    {
        private int mFrame;
        private int mDelay;
        private Texture2D[] mTextures = new Texture2D[3];

        public cState_Chicken_Boss_Charge(cBird Bird)
        {
            mTextures[0] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Charge_01");
            mTextures[1] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Charge_02");
            mTextures[2] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Charge_03"); 
            
            mStateId = (int)BIRD_STATES.BossChickenCharge;
            mBird = Bird;



        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Resetting here lets the charge replay in full on every entry.
            mFrame = 0;
            mDelay = 6;
            cGameEngine.AudioManager.PlayQuick("fx_Bird_Chicken_Boss_Charge");
        }

        public override void Update()
        {
            base.Update();

            mDelay--;

            // After entry the countdown runs 6, then 120 for frame 1, then 6 for frame 2. Frame 3
            // is reached at update 132.
            if (mDelay == 0)
            {
                mFrame++;
                mDelay = 6;
                if (mFrame == 1)
                {
                    mDelay = 120;
                }
            }

            // The switch fires on the update that reaches frame 3, once the third texture has had
            // its 6 updates.
            if (mFrame == 3)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingRight);
            }

            // This roll is made once per update for the whole hold of frame 1, about 120 times.
            if (mFrame == 1)
            {

                //Ok, here we want to add a probabolity of this one getting fired, otherwise the player&&screen will be filled with these.
                int rand = 0;
                // A charge fires only when rand is 1, and a narrower range makes 1 more likely.
                // Easy draws from 0..8, narrowed to 7 in round 6 and 6 in round 9. Normal uses 5,
                // 4 and 3. Hard uses 0..2 in every round. Any other difficulty leaves rand at 0,
                // so it never fires.
                if (Global.Options.Difficulty == GameDifficulty.Easy)
                {
                    rand = cGameEngine.RandomNum(0, 8);
                    if (Global.CurrentRound.RoundNumber == 6) 
                    {
                        rand = cGameEngine.RandomNum(0, 7);
                    }
                    if (Global.CurrentRound.RoundNumber == 9)
                    {
                        rand = cGameEngine.RandomNum(0, 6);
                    }
                }
                else if (Global.Options.Difficulty == GameDifficulty.Normal)
                {
                    rand = cGameEngine.RandomNum(0, 5);
                    if (Global.CurrentRound.RoundNumber == 6)
                    {
                        rand = cGameEngine.RandomNum(0, 4);
                    }
                    if (Global.CurrentRound.RoundNumber == 9)
                    {
                        rand = cGameEngine.RandomNum(0, 3);
                    }
                }
                else if (Global.Options.Difficulty == GameDifficulty.Hard)
                {
                    rand = cGameEngine.RandomNum(0, 2);
                }
                
                if (rand == 1) 
                {
                    Global.BirdManager.AllocateChickenCharge();
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mTextures[mFrame], mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
