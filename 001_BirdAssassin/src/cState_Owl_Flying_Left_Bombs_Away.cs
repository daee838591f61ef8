/*
 * Owl state that flies left with a four-frame wing cycle, slower while the player's sonic emitter
 * is active. It switches to FlyingLeftWithBomb once a timer has run out and the owl is above and
 * to the right of the player, within attack range.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Owl_Flying_Left_Bombs_Away : cState_Bird
    {
        const float mFrameSpeed = 0.1f;
        Texture2D mBomb;
        float mFrameIndex;
        int mFrameCount = 4;
        Rectangle[] mFlyingFrames = new Rectangle[5];
        Vector2 mBombPos = new Vector2(0, 0);


        public cState_Owl_Flying_Left_Bombs_Away(cBird Bird)
        {
            mBomb = cGameEngine.Content.Load<Texture2D>("Birds/Owl/Owl_Bomb");

            // The frames are squares as tall as the sheet, laid side by side; for a 64-pixel-high
            // sheet they start at x 0, 64, 128 and 192.
            int tWidth = 0;

            Rectangle tR;
            tR = new Rectangle(0, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mFlyingFrames[0] = tR;
            tWidth += Bird.BirdGraphic.Height;

            tR = new Rectangle(tWidth, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mFlyingFrames[1] = tR;
            tWidth += Bird.BirdGraphic.Height;

            tR = new Rectangle(tWidth, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mFlyingFrames[2] = tR;
            tWidth += Bird.BirdGraphic.Height;

            tR = new Rectangle(tWidth, 0, Bird.BirdGraphic.Height, Bird.BirdGraphic.Height);
            mFlyingFrames[3] = tR;

            mStateId = (int)BIRD_STATES.FlyingLeftBombsAway;
            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0;
            // The bomb check in Update waits until this timer reads below zero.
            mTimeInState = new TimeSpan(0, 0, 0, 0, 150000);
            mBombPos = new Vector2(0, 0);
        }

        public override void Update()
        {
            base.Update();

            // x motion
            if (Global.ActivePlayer.MP.SonicEmiter == false)
                mBird.Position.X -= mBird.Speed;
            else if (Global.ActivePlayer.MP.SonicEmiter == true)
                mBird.Position.X -= (mBird.Speed * 0.8f);

            // animation
            mFrameIndex += mFrameSpeed;
            // At 0.1 per update, each frame shows for 10 updates and the cycle repeats every 40,
            // so indices stay within 0 to 3 for mFlyingFrames.
            if (mFrameIndex >= mFrameCount)
                mFrameIndex = 0;

            // bomb release
            if (mTimeInState.TotalMilliseconds < 0 && mBird.Position.Y < Global.ActivePlayer.PositionCenterY && mBird.Position.X > Global.ActivePlayer.PositionCenterX)
            {
                float tDistance = Vector2.Distance(Global.ActivePlayer.PositionCenter, mBird.Position);

                // Range check: the owl must be within AttackRangeToStartAttack of the player's
                // centre and no nearer than its vertical gap above the player.
                if (tDistance < mBird.AttackRangeToStartAttack && tDistance >= Global.ActivePlayer.PositionCenterY - mBird.Position.Y)
                    mParentStateMachine.SetStateById((int)BIRD_STATES.FlyingLeftWithBomb);

            }

        }

        public override void Draw2D()
        {
            base.Draw2D();

            cGameEngine.SpriteBatch.Draw(mBird.BirdGraphic,
                mBird.Position - mBird.CenterOffset,
                mFlyingFrames[(int)mFrameIndex],
                Color.White);
        }


    } // end class
}
