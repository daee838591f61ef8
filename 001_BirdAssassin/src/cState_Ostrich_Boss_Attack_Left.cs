/*
 * Left-facing ostrich boss attack. On entry it damages the active player once if they are within
 * 150 units of the bird, starts a 20-update countdown and turns the bird left. Each update moves
 * both hitboxes with the bird, and when the countdown ends it randomly picks WalkingRight or
 * WalkingLeft. Draw2D draws the Boss_Attack texture loaded in the constructor.
 */
using Microsoft.Xna.Framework;

using GameEngine;
using GameEngine.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    /// <summary>
    /// Left-facing ostrich boss attack, AttackingLeft. It hits once on entry, then after 20 updates
    /// moves at random to WalkingRight or WalkingLeft.
    /// </summary>
    class cState_Ostrich_Boss_Attack_Left : cState_Bird_Boss
    {
        private Texture2D mAttack;
        /// <summary>
        /// Updates remaining before a transition is tried; OnEnter sets it to 20.
        /// </summary>
        private int mDelay;

        public cState_Ostrich_Boss_Attack_Left(cBird_Boss Bird)
            : base()
        {
            mStateId = (int)BIRD_STATES.AttackingLeft;
            mBird = Bird;
            mAttack = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_Attack");
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Distance runs from the player's center to mBird.Position, not to either hitbox, and
            // is checked only once per entry.
            if (Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position) < 150)
            {
                Global.ActivePlayer.Damage(mBird, mBird.DamageAmount);
            }
            mDelay = 20;
            mBird.Facing = cPlayer.PLAYER_FACING.Left;
        }

        //update
        public override void Update()
        {
            //call base
            base.Update();

            //update the hitboxes
            mBird.HitBox.X = mBird.Position.X - 187;
            // The hitbox offsets are fixed. For example, at Position (500, 569) the attack hitbox
            // corner is (313, 453) and the body hitbox corner is (425, 478).
            mBird.HitBox.Y = mBird.Position.Y - 116;
            mBird.mBodyHitbox.X = mBird.Position.X - 75;
            mBird.mBodyHitbox.Y = mBird.Position.Y - 91;
            //go up and shoot if possible
            mDelay--;
            if (mDelay <= 0)
            {
                switch (cGameEngine.RandomNum(0, 1))
                {
                    case 0:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingRight);
                        break;
                    case 1:
                        mParentStateMachine.SetStateById((int)BIRD_STATES.WalkingLeft);
                        break;
                }
            }
        }

        //Draw2D
        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw
                   (mAttack
                  , mBird.Position - mBird.CenterOffset
                  , Microsoft.Xna.Framework.Color.White);
        }
    }
}
