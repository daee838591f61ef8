/*
 * A scripted player state that runs the player left without input: each update subtracts Speed
 * from Position.X and steps LegFrameIndex down by 0.5, and it draws nothing beyond the base state.
 */
namespace Bird_Assassin
{
    class cState_Player_Automation_Running_Left : GameEngine.cState
    {
        #region Field Region

        cPlayer mPlayer;
        #endregion

        #region Constructor Region


        //constructor
        public cState_Player_Automation_Running_Left(cPlayer Player)
        {
            mStateId = (int)cPlayer.STATES_PLAYER_AUTOMATION.RunningLeft;
            mPlayer = Player;
            
        }
        #endregion

        #region Method Region


        #region Update Region
        public override void Update()
        {
            base.Update();

            mPlayer.Position.X -= (1 * mPlayer.Speed);

            mPlayer.LegFrameIndex -= 0.5f;
        }

        #endregion

        #region Draw Region

        public override void Draw2D()
        {
            base.Draw2D();
        }
        #endregion
        #endregion
    }
}
