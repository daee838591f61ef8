/*
 * Drives a truck enemy that chases the player from the left until it hits a set obstacle. Each
 * Update bounces the truck, moves it right by its speed, adjusts and clamps that speed, then
 * checks the truck's hit box against its stop obstacle. Hitting the obstacle may crush the player
 * and always switches to the HitRock state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
    /// <summary>
    /// The truck chasing the player state
    /// </summary>
    class cState_Bird_Truck_Chase_Player : cState_Bird
    {
        /// <summary>
        /// The same bird object, typed as a truck so its obstacle and hit box can be reached.
        /// </summary>
        cBird_Truck mTruck;
        
                 
        #region Constructors
        /// <summary>
        /// Construct the state of the truck chasing the player
        /// </summary>
        /// <param name="Bird">The parent bird</param>
        public cState_Bird_Truck_Chase_Player(cBird Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.ChasePlayer;
            this.mBird = Bird;
            // The cast throws an InvalidCastException unless the bird is a cBird_Truck.
            mTruck = (cBird_Truck)mBird;
            
        }
        #endregion

        #region States
        /// <summary>
        /// Start the state
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
     
        }

        /// <summary>
        /// Stop the state
        /// </summary>
        public override void OnExit()
        {
            base.OnExit();
        }
        #endregion
        
        #region Update
        /// <summary>
        /// Update the state
        /// </summary>
        public override void Update()
        {
            base.Update();

          
            Bounce();
            mBird.Position.X += mBird.Speed;
            
            // Far off-screen (X below -100) the truck gains 0.1 per update, and nearer in (X below
            // 0) only 0.01. Both are capped at the player's speed plus 1, so a player speed of 5
            // gives a cap of 6.
            if (mBird.Position.X < -100)
            {
                mBird.Speed += .1f;
                
                if (mBird.Speed > Global.ActivePlayer.Speed + 1)
                {
                    mBird.Speed = Global.ActivePlayer.Speed + 1;
                }
            }
            else if (mBird.Position.X < 0)
            {
                
                mBird.Speed += .01f;

                if (mBird.Speed > Global.ActivePlayer.Speed + 1)
                {
                    mBird.Speed = Global.ActivePlayer.Speed + 1;
                }
            }

            // Past X 100, a player in the Normal state makes the truck slow by 0.02 per update
            // while the chase and horn sounds play; a dying player only hears the horn.
            if (mBird.Position.X > 100)
            {
                if (Global.ActivePlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
                {
                    mBird.Speed -= .02f;
                    GameEngine.cGameEngine.AudioManager.PlayQuick("player_Game_TruckChase");
                    GameEngine.cGameEngine.AudioManager.PlayQuick("fx_Auto_honk");
                }
                else if (Global.ActivePlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Dying)
                {
                    GameEngine.cGameEngine.AudioManager.PlayQuick("fx_Auto_honk");
                }
            }

            // The floor is applied last: a speed of 3.01 minus 0.02 gives 2.99, which is reset to
            // 3.
            if (mBird.Speed < 3)
            {
                mBird.Speed = 3;
            }

            if (mTruck.ObstacleToStopAt.CollisionRect.Intersects(mTruck.HitBox))
            {
                // Y grows downward, so a player whose centre is below the obstacle top and who
                // touches the truck takes 500000 damage.
                if (Global.ActivePlayer.PositionCenterY > mTruck.ObstacleToStopAt.CollisionRect.Top)
                {
                    if(mTruck.HitBox.Intersects(Global.ActivePlayer.CollisionRect))
                        Global.ActivePlayer.Damage(mTruck, 500000);
                }

                // The state switches whether or not the player was hit.
                mParentStateMachine.SetStateById((int)BIRD_STATES.HitRock);
            }

            // The bounce offset is added after the collision test.
            mBird.Position.Y += mBounceDirection;
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draw the state
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();

            // Drawn with the bird's position shifted by its centre offset, at full scale and with
            // no rotation.
            GameEngine.cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
            
        }
        #endregion
        
    }
}
