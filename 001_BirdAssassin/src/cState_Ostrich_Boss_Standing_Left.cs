/*
 * Holds the ostrich boss standing and facing left for a random wait, then picks its next move.
 * OnEnter sets a timer of 1000 to 2000 milliseconds and clears the player's Animating flag. Update
 * repositions the hitboxes and switches to an attack on the player's side when the player comes
 * within AttackRangeToCauseDamage. Once the timer runs out, it chooses randomly among burying its
 * head, charging toward the player, calling in other birds and pulling out a gun.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_Standing_Left : cState_Bird_Boss
    {
        public cState_Ostrich_Boss_Standing_Left(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.StandingLeft;

            mBird = (cBird_Boss)Bird;
        }

        public override void OnEnter()
        {
            int wait = cGameEngine.RandomNum(1000, 2000);

            mTimeInState = new TimeSpan(0, 0, 0, 0, wait);

                Global.ActivePlayer.Animating = false;

            mBird.Facing = cPlayer.PLAYER_FACING.Left;
        }

        public override void Update()
        {
            base.Update();
            // These standing offsets differ from the charge state's, so each state places the head
            // hitbox to suit its own pose.
            mBird.HitBox.X = mBird.Position.X - 84;
            mBird.HitBox.Y = mBird.Position.Y - 159;

            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;

            // Contact range overrides the timer, and the side the player is on picks AttackingRight or
            // AttackingLeft.
            if (Vector2.Distance(mBird.Position, Global.ActivePlayer.PositionCenter) < mBird.AttackRangeToCauseDamage)
            {
                // A player centred exactly at the boss's X counts as being on the right.
                if (Global.ActivePlayer.PositionCenterX >= mBird.Position.X)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingRight);
                }
                else
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.AttackingLeft);
                }
            }

            if (mTimeInState.TotalMilliseconds <= 0)
            {
                int r = cGameEngine.RandomNum(0, 3);
                if (r == 0)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossHeadInSand);
                }
                else if (r == 1)
                {
                    // The boss charges toward the player: left when the player's centre is left of
                    // the boss, otherwise right.
                    if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingLeft);
                    }
                    else
                    {
                        mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingRight);
                    }
                    
                }
                else if (r == 2)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossCallInOtherBirds);
                }
                else if (r == 3)
                {
                    mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossPulloutGun);
                }
            }    
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // Draws the whole BirdGraphic texture rather than a sheet frame, since this pose has
            // no animation.
            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
