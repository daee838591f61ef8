/*
 * Ostrich charge animation state: on entry the bird is placed at x 1380. Each update moves it left
 * at three times its speed, bobs it vertically and cycles six 200x200 frames of the charge sheet.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cState_Ostrich_Animation_Charge_Left : cState_Bird
    {
        private const float mFrameSpeed = 0.1f;
        private Texture2D mWalking;
        private Rectangle[] mWalkingFrames = new Rectangle[6];
        private float mFrameIndex = 0f;

        public cState_Ostrich_Animation_Charge_Left( cBird Bird )
        {
            mWalking = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Ostrich_Charge");

            cAnimationSpriteSheet2D lAni = new cAnimationSpriteSheet2D();
            lAni.AddAnimationSpriteSheet(mWalking, 6, 200, 200, true);
            // The frame rectangles are cached once so Draw2D can index them without asking the
            // sheet each frame.
            mWalkingFrames[0] = lAni.GetFrameRectangle(0);
            mWalkingFrames[1] = lAni.GetFrameRectangle(1);
            mWalkingFrames[2] = lAni.GetFrameRectangle(2);
            mWalkingFrames[3] = lAni.GetFrameRectangle(3);
            mWalkingFrames[4] = lAni.GetFrameRectangle(4);
            mWalkingFrames[5] = lAni.GetFrameRectangle(5);

            mStateId = (int)BIRD_STATES.AnimationChargeLeft;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mFrameIndex = 0;
            mBird.Position.X = 1380;
        }

        public override void Update()
        {
            base.Update();
            mBird.Position.X -= mBird.Speed * 3;
            
            // Frames advance 0.3 per update, so each frame shows for about three updates and the
            // cycle wraps after about 20 updates. Resetting at 6 keeps (int)mFrameIndex within 0
            // to 5.
            mFrameIndex += mFrameSpeed * 3;
            if (mFrameIndex >= 6f)
            {
                mFrameIndex = 0f;
            }

            BounceOstrich();
            mBird.Position.Y += mBounceDirectionOstrich;
        }

        public override void Draw2D()
        {
            base.Draw2D();
            cGameEngine.SpriteBatch.Draw(mWalking, mBird.Position - mBird.CenterOffset, mWalkingFrames[(int)mFrameIndex], Color.White);
        }
    }
}
