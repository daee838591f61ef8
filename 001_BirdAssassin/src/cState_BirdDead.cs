/*
 * The final state of a dead bird: it draws the dead texture fading out and, once its five-second
 * time runs out, marks the bird as no longer in use. The Damage methods set Facing before entering
 * a dying state, and Draw2D mirrors the texture when Facing is not Left.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    class cState_BirdDead : cState_Bird
    {
        Color FadeOutColor = Color.White;
        public cPlayer.PLAYER_FACING Facing = cPlayer.PLAYER_FACING.Left;
        //-----------------------
        public cState_BirdDead(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.Dead;

            mBird = Bird;
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // OnEnter resets both the five-second timer and full opacity, so a reused bird shows
            // its next body opaque again.
            mTimeInState = new TimeSpan(0, 0, 5);

            FadeOutColor = Color.White;
        }

        public override void Update()
        {
            base.Update();

            // Alpha drops by one per update from 255, so the body is fully transparent after 255
            // updates whether or not the five seconds have passed.
            if (FadeOutColor.A > 0) FadeOutColor.A -= 1; else FadeOutColor.A = 0;

            if (mTimeInState.TotalMilliseconds <= 0)
                mBird.InUse = false;
        }
        public override void Draw2D()
        {
            base.Draw2D();

            if (Facing == cPlayer.PLAYER_FACING.Left)
            {
                cGameEngine.SpriteBatch.Draw(mBird.BirdDeadGraphic, mBird.Position - mBird.CenterOffsetDead, null, FadeOutColor, 0.0f,
                                        Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mBird.BirdDeadGraphic, mBird.Position - mBird.CenterOffsetDead, null, FadeOutColor, 0.0f,
                                        Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
            }
        }
    }
}
