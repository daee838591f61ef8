/*
 * Drops the chicken boss under constant acceleration until it lands at Y 430. On landing it plays
 * a hop sound and switches to the ground-bump state. While falling, the boss is drawn with its
 * falling texture instead of the normal bird graphic.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;


namespace Bird_Assassin
{
    class cState_Chicken_Boss_Falling :cState_Bird 
    {
        #region "Declarations"
        private Texture2D mBirdFalling; 
        cBird_Chicken_Boss CB;
        /// <summary>
        /// This is the draw offset, so Position marks the point 350 pixels right of and below the
        /// texture's top-left corner.
        /// </summary>
        private Vector2 mCenter = new Vector2(350,350);
        #endregion
        #region "Creation"
        public cState_Chicken_Boss_Falling (cBird Bird)
        {
            mStateId = (int)BIRD_STATES.BossFall;
            mBird = Bird;
            // as yields null for any other bird type, and OnEnter would then fail on CB.
            CB = mBird as cBird_Chicken_Boss;
            mBirdFalling = cGameEngine.Content.Load<Texture2D>("Birds/Chicken/Boss/ChickenBoss_Falling");
        }
        #endregion
        #region "State Methods"
        public override void OnEnter()
        {
            base.OnEnter();
            CB.FallingSpeed = 0f;
        }
        #endregion
        #region "Update / Draw"
        public override void Update()
        {
            base.Update();
            // Speed grows by 0.1 each update, so after n updates the drop is 0.1 times n(n+1)/2.
            // For example, falling 50 units takes 32 updates.
            CB.FallingSpeed += 0.1f;
            mBird.Position.Y += CB.FallingSpeed;
            if (mBird.Position.Y > 430f)
            {
                cGameEngine.AudioManager.PlayQuick("fx_BossChickenHop_01");
                // Clamping to 430 keeps the boss from ending below the ground line.
                mBird.Position.Y = 430f;
                mParentStateMachine.SetStateById((int)BIRD_STATES.BossGroundBump);
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mBirdFalling, mBird.Position - mCenter, Color.White);
        }
        #endregion
        
    }
}
