/*
 * Death sequence for the chicken boss. On entry it resets to the first of eight dying textures.
 * Each Update drops the bird toward a ground line at Y 430 with growing speed and steps to the
 * next texture every six updates, starting a blood effect at a per-texture offset. After the
 * eighth step it hands over to the Dead state, and Draw renders the current texture shifted by the
 * bird's CenterOffset.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Chicken_Boss_Dying : cState_Bird
    {
        Texture2D[] mTextures = new Texture2D[8];
        int mFrame = 0;
        int mDelay = 0;
        /// <summary>
        /// Blood offsets are relative to the bird's position, one per texture step, and are read
        /// with index mFrame - 1 right after each step.
        /// </summary>
        Vector2[] mBloodPos = new Vector2[8];
        /// <summary>
        /// Holds the concrete boss type so that Update can reach FallingSpeed.
        /// </summary>
        cBird_Chicken_Boss CB;

        public cState_Chicken_Boss_Dying(cBird Bird)
        {
            mTextures[0] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_01");
            mTextures[1] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_02");
            mTextures[2] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_03");
            mTextures[3] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_04");
            mTextures[4] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_05");
            mTextures[5] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_06");
            mTextures[6] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_07");
            mTextures[7] = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Dead_08");
            mStateId = (int)BIRD_STATES.Dying; mBird = Bird;
            CB = mBird as cBird_Chicken_Boss;
            mBloodPos[0] = new Vector2(-84, -27);
            mBloodPos[1] = new Vector2(-85, -24);
            mBloodPos[2] = new Vector2(-120, 5);
            mBloodPos[3] = new Vector2(-168, 80);
            mBloodPos[4] = new Vector2(-212, 164);
            mBloodPos[5] = new Vector2(-201, 196);
            mBloodPos[6] = new Vector2(-203, 192);
            mBloodPos[7] = new Vector2(-203, 203);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrame = 0;
            // Each texture lasts six updates. The sixth Update brings mDelay to 0, advances mFrame
            // to 1 and starts blood at mBloodPos[0], so all eight steps take 48 updates.
            mDelay = 6;
        }

        public override void Update()
        {
            base.Update();

            if (mBird.Position.Y < 430)
            {
                // FallingSpeed is not reset on entry, so the fall continues from whatever speed
                // the boss already had, gaining 0.1 per update.
                CB.FallingSpeed += 0.1f;
                mBird.Position.Y += CB.FallingSpeed;
                // The position is clamped so the boss ends exactly on Y 430 instead of
                // overshooting it.
                if (mBird.Position.Y > 430)
                {
                    mBird.Position.Y = 430;
                }
            }

            mDelay--;
            if (mDelay == 0)
            {
                mFrame++;
                mDelay = 6;

                Global.BloodAnimation.Start(mBird.Position + mBloodPos[mFrame - 1], Vector2.Zero, false);

            }

            // This is checked after the step, so the switch to Dead happens in the same Update
            // that reaches the eighth step.
            if (mFrame == 8)
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mTextures[mFrame], mBird.Position - (mBird.CenterOffset), Color.White);
        }
    }
}
