/*
 * Ostrich boss state that calls in helper birds and then returns to standing. OnEnter resets a
 * frame counter and a delay. Update counts the delay down and advances the frame, holding frame 1
 * for 100 updates. While on frame 1, each update rolls for a spawn, and reaching frame 3 picks
 * standing left or standing right at random. From entry, that takes 6 + 100 + 6 = 112 updates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace Bird_Assassin
{
    /// <summary>
    /// The boss state calling in other birds
    /// </summary>
    class cState_Ostrich_Boss_CallInOtherBirds : cState_Bird
    {
        /// <summary>
        /// Step counter: 0 on entry, 1 while spawning, and 3 leaves the state.
        /// </summary>
        int mFrame;
        /// <summary>
        /// Updates left before the next step.
        /// </summary>
        int mDelay;
        Texture2D mBirdTexture;

       
       

        #region Constructor
        /// <summary>
        /// Construct the state calling in other birds
        /// </summary>
        /// <param name="Bird">The bird object</param>
        public cState_Ostrich_Boss_CallInOtherBirds(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.OstrichBossCallInOtherBirds;
            this.mBird = Bird;

            mBirdTexture = GameEngine.cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_CallCharge");
        }
        #endregion

        #region States
        /// <summary>
        /// Start the state
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            mFrame = 0;
            mDelay = 6;
        }
        #endregion

        #region Update
        /// <summary>
        /// update state
        /// </summary>
        public override void Update()
        {
            base.Update();
            // The hit box follows the boss at fixed offsets of -54 and -152 from its position.
            mBird.HitBox.X = mBird.Position.X - 54;
            mBird.HitBox.Y = mBird.Position.Y - 152;
           mDelay--;

            if(mDelay == 0)
            {
                mFrame ++;
                mDelay = 6;

                // Frame 1 gets a delay of 100 updates instead of 6; this is the spawning window.
                if(mFrame == 1) {
                    mDelay = 100; }
            }

            if(mFrame == 3)
            {
                
                // A result of 0 switches to StandingLeft and 1 switches to StandingRight.
                int BossAttack = GameEngine.cGameEngine.RandomNum(0, 1);

                switch(BossAttack)
                {
                case 0:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingLeft);
                break;
                case 1:
                    mParentStateMachine.SetStateById((int)BIRD_STATES.StandingRight);
                break;
                }
            }

            // Also runs in the update that first reaches frame 1, so spawning can start at once.
            if(mFrame == 1)
            {
                // First roll: below 3 leads to a second roll, where 2 or 3 calls a charging
                // chicken and 1 on Hard difficulty calls a bonus-round chicken. A first roll of 3
                // leads to a coin flip for a chicken bomber, and 4 to a coin flip for a pigeon
                // bomber attacking left.
                int Throw = GameEngine.cGameEngine.RandomNum(0, 4);

                if(Throw < 3)
                {
                    Throw = GameEngine.cGameEngine.RandomNum(0, 6);
                    if(Throw == 2 || Throw == 3)
                    {
                        Global.BirdManager.AllocateChickenCharge();
                        return;
                    }

                    // Difficulty is compared against the XNA GamerServices GameDifficulty.Hard
                    // value.
                    if(Throw == 1 && Global.Options.Difficulty == Microsoft.Xna.Framework.GamerServices.GameDifficulty.Hard)
                    {
                        Global.BirdManager.AllocateChickenBonusRound();
                        return;
                    }
                }
                else if(Throw == 3)
                {
                    if (GameEngine.cGameEngine.RandomNum(0, 2) == 1)
                    {
                        Global.BirdManager.AllocateChickenSuicideBomber();
                    }
                    return;
                }
                else if (Throw == 4)
                {
                    
                    int Num = GameEngine.cGameEngine.RandomNum(0, 2);
                    if (Num == 1)
                        Global.BirdManager.AllocatePidgeonSuicideBomber(BIRD_STATES.AlwaysAttackingLeft);
                    
                }
                }
            
        }
        #endregion

        #region Draw
        /// <summary>
        /// draw state
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();
            // Drawn with the bird's position shifted by its centre offset.
            GameEngine.cGameEngine.SpriteBatch.Draw(mBirdTexture, mBird.Position - mBird.CenterOffset, Color.White);
        }
        #endregion
    }
}
