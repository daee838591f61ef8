/*
 * Chicken boss peck attack: seven textures shown for six updates each, 42 updates in all, then the
 * boss switches to walking right. Frames 3 to 6 set the boss's HitBox for the pecking beak. Frames
 * 4, 5 and 6 each start one ground bump, moving 100 pixels further left each time. cGroundBump is
 * updated in Update and drawn after the boss in Draw2D, so bumps stay in step with the attack.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Peck_Attack : cState_Bird
    {
        /// <summary>
        /// Index into mTextures, 0 to 6; reaching 7 ends the attack.
        /// </summary>
        private int mFrame;
        Texture2D[] mTextures = new Texture2D[7];

        /// <summary>
        /// Updates left before the next frame; reset to 6 on every advance.
        /// </summary>
        private int mDelay = 0;

        private float mXPos = 1000;

        public cState_Chicken_Boss_Peck_Attack(cBird Bird)
        {
            mTextures[0] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_01");
            mTextures[1] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_02");
            mTextures[2] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_03");
            mTextures[3] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_04");
            mTextures[4] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_05");
            mTextures[5] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_06");
            mTextures[6] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Attack_07");

            mStateId = (int)BIRD_STATES.BossPeckAttack;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            mFrame = 0;
            mDelay = 6;
        }

        public override void Update()
        {
            // Ground bumps are advanced before the state's own logic, so a bump started this
            // update is first moved on the next one.
            cGroundBump.Update();

            base.Update();

            mDelay--;

            if (mDelay == 0)
            {
                mFrame ++;
                mDelay = 6;
            }

            if (mFrame == 7)
            {

                mParentStateMachine.SetStateById((int)BIRD_STATES.BossWalkingRight);
            }

            // Frames 3 and 6 use a 133 by 167 box from 264 left and 125 above Position; frames 4
            // and 5 use a 133 by 194 box from 303 left and 1 above.
            if (mFrame == 3)
            {
                mBird.HitBox.X = mBird.Position.X - 264;
                mBird.HitBox.Y = mBird.Position.Y - 125;
                mBird.HitBox.Width = 133;
                mBird.HitBox.Height = 167;
            }
            else if (mFrame == 4)
            {
                mBird.HitBox.X = mBird.Position.X - 303;
                mBird.HitBox.Y = mBird.Position.Y - 1;
                mBird.HitBox.Width = 133;
                mBird.HitBox.Height = 194;

                mXPos = mBird.Position.X - 275;
                // mDelay is 6 only on the update where the frame just advanced, so each frame
                // starts at most one bump.
                if (mDelay == 6)
                {
                    cGroundBump.Start(mXPos);
                }
            }
            else if (mFrame == 5)
            {
                mBird.HitBox.X = mBird.Position.X - 303;
                mBird.HitBox.Y = mBird.Position.Y - 1;
                mBird.HitBox.Width = 133;
                mBird.HitBox.Height = 194;

                if(mDelay == 6)
                {
                    // Bumps walk left in 100-pixel steps. Example: Position.X 800 gives bumps at
                    // 525, 425 and 325.
                    mXPos -= 100;
                    cGroundBump.Start(mXPos);
                }
            }
            else if (mFrame == 6)
            {
                mBird.HitBox.X = mBird.Position.X - 264;
                mBird.HitBox.Y = mBird.Position.Y - 125;
                mBird.HitBox.Width = 133;
                mBird.HitBox.Height = 167;

                if (mDelay == 6)
                {
                    mXPos -= 100;
                    cGroundBump.Start(mXPos);
                }
            }
        }

        public override void OnExit()
        {
            base.OnExit();
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mTextures[mFrame], mBird.Position - mBird.CenterOffset, Color.White);
            // Drawn after the boss so the bumps appear in front of it.
            cGroundBump.Draw();
        }
    }
}
