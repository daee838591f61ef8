using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Bird_Assassin
{
    /// <summary>
    /// State used for the bird when hes dead and shit
    /// </summary>
    class cState_BirdDying : cState_Bird
    {
        //Animation
        GameEngine.cAnimationSpriteSheet2D mAnimation = new GameEngine.cAnimationSpriteSheet2D();
        GameEngine.cAnimation2D.ANIMATION_DEF Def;
       
        #region Constructor
        /// <summary>
        /// State used for a bird when dying
        /// </summary>
        /// <param name="Bird">The bird obect</param>
        public cState_BirdDying(cBird Bird)
            : base()
        {
            // Each bird owns its own dying state and animation, so this state only ever drives the
            // bird passed in here.
            mStateId = (int)BIRD_STATES.Dying;
            this.mBird = Bird;

            //Build animation
            mAnimation.AddAnimationSpriteSheet(GameEngine.cGameEngine.Content.Load<Texture2D>("Birds/Chicken/ChickenDying_Blood"), 3, 280, 280, true);
            // Only one blood animation may play at a time for this bird, so a repeated Start
            // cannot stack copies.
            mAnimation.MaxSimultaniousAnimations = 1;
            // When the last frame plays, the callback moves the bird on to Dead; without it the
            // bird would stay in Dying.
            mAnimation.AnimationDoneProcedure = AnimationDone;
            mAnimation.FrameDelay = 5;

            mAnimation.Initialize();
        }
        #endregion

        #region Animation
        /// <summary>
        /// Setup the animation done procedure
        /// </summary>
        private void AnimationDone()
        {
            // This leaves Dying for good, so OnEnter and a new Start run only if the bird
            // re-enters this state.
            mParentStateMachine.SetStateById((int)BIRD_STATES.Dead);
        }
        #endregion

        #region States
        /// <summary>
        /// Start this state
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            // Start hands back the running animation through Def, so Update can move it later; it
            // plays once, with no loop and no velocity.
            mAnimation.Start(mBird.Position, Vector2.Zero, false, out Def);
        }
        #endregion

        #region Update
        /// <summary>
        /// Update this state
        /// </summary>
        public override void Update()
        {
            base.Update();
  
            // Def stays null until Start has filled it, so the guard covers an Update that runs
            // before OnEnter.
            if (Def != null)
            {
                // This pins the blood to the bird each frame, so a bird still moving while dying
                // keeps its animation on top of it.
                Def.Position = mBird.Position;
            }
            
            mAnimation.Update(); 
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draw this state
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();
            mAnimation.Draw();
        }
        #endregion
    }
}
