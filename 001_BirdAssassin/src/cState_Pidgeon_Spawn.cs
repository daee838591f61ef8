using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// One-shot spawn state. It sets stats from the difficulty table, then hands over to an attack
    /// state on its first update.
    /// </summary>
    internal class cState_Pidgeon_Spawn : cState_Bird
    {
        public cState_Pidgeon_Spawn( cBird Bird )
        {
            mStateId = (int)BIRD_STATES.Spawn;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mBird.Speed = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Speed + (cGameEngine.RandomNum(1,10) / 10f);
            mBird.Position.Y = cGameEngine.RandomNum(50, 400);
            // Starts between one and two screen widths to the right of the left edge, so arrivals
            // are staggered.
            mBird.Position.X = cGameEngine.SCREEN_W + cGameEngine.RandomNum(0, cGameEngine.SCREEN_W);
            mBird.DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Damage;
            mBird.Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Hitpoints;
        }

        public override void Update()
        {
            base.Update();
            // OnEnter places the bird past the right edge, so it flies in from the right, as the
            // other spawn states do; a bird left of x 1200 would fly right.
            if (mBird.Position.X > 1200)
            {
                mBird.SM.SetStateById((int)BIRD_STATES.FlyingLeft);
            }
            else
            {
                mBird.SM.SetStateById((int)BIRD_STATES.FlyingRight);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
