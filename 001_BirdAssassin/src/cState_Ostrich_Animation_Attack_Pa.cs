/*
 * Plays the ostrich's attack as a single still image. Entering the state starts a 200 ms timer.
 * Update hands over to the ChargingRightWithPaHead state once the timer has run out and no bounce
 * is active, and Draw2D draws the attack texture at the bird.
 */
using System;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using GameEngine;

namespace Bird_Assassin
{
    class cState_Ostrich_Animation_Attack_Pa : cState_Bird
    {
        Texture2D mAttack;

        public cState_Ostrich_Animation_Attack_Pa(cBird Bird)
        {
            mAttack = cGameEngine.Content.Load<Texture2D>(@"Birds/Ostrich/Ostrich_Attack");

            mStateId = (int)BIRD_STATES.AttackingLeftPa;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // This is the time Update waits for before it may switch state.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 200);
        }

        public override void Update()
        {
            base.Update();

            // It waits for both the timer to run out and any bounce to finish before switching to
            // state ChargingRightWithPaHead and starting the blood effect.
            if ((mTimeInState.TotalMilliseconds <= 0) && (mBounceDirection == 0))
            {
                mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingRightWithPaHead);
                // The blood effect starts at a fixed screen point, not at the bird's position.
                Global.BloodAnimation.Start(new Vector2(673, 533), Vector2.Zero, -0.2f, true);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The texture's top left is the bird's position minus its CenterOffset.
            cGameEngine.SpriteBatch.Draw(mAttack, mBird.Position - mBird.CenterOffset, Color.White);
        }
    }
}
