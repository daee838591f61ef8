/*
 * Animated can obstacle that starts the bonus round. Initialize loads a sprite sheet, caches each
 * frame's rectangle and sets a 150x150 collision box centered by a 75-pixel offset. Update moves
 * the box into screen space and steps the animation. A player collision hides the can, saves the
 * player's position and jump drop rate, creates a new can-shooting bonus round and fades to the
 * "BonusRound" form.
 */
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cObstacle_Can_BonusRound : cObstacle
    {
        /// <summary>
        /// Number of updates each animation frame stays up. After the last frame the delay is set
        /// to 120 instead, giving a pause on frame 0 before the loop repeats.
        /// </summary>
        const int mDelayMax = 3;
        int mFrames;
        int mFrame;
        int mDelay;
        Rectangle[] mFramesRect;

        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();

        public override void Initialize()
        {
            base.Initialize();

            // Load image...
            this.Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Can_BR");
            mAni.AddAnimationSpriteSheet(this.Graphic, 29, 150, 150, false);
            // The frame count comes from the sheet, so mFramesRect and the wrap test in Update
            // always match it.
            mFrames = mAni.FrameCount;

            // Set Center..
            CenterOffset.X = 75;
            CenterOffset.Y = 75;

            // Couple other Props.
            CollisionRect.Width = 150;
            CollisionRect.Height = 150;

            // Store Frames...
            mFramesRect = new Rectangle[mFrames];
            for (int i = 0; i < mFrames; i++)
            {
                mFramesRect[i] = mAni.GetFrameRectangle(i);
            }
        }

        /// <summary>
        /// The PreviousCollision guard stops one contact from firing twice. Only an object whose
        /// exact type is cPlayer (GetType, not a subclass) starts the bonus round.
        /// </summary>
        public override void ProcessCollision(cBaseUnit Unit)
        {
            // Only trigger once in a frame.
            if (PreviousCollision)
                return;

            base.ProcessCollision(Unit);

            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;

                // Hide it!
                this.Visible = false;

                // Sound
                cGameEngine.AudioManager.PlayQuick("fx_metal_tink");

                // Store info..
                Global.ActivePlayer.PreviousPosition = Global.ActivePlayer.PositionCenter;
                Global.ActivePlayer.PreviousJumpDropRate = Global.ActivePlayer.mJumpForceDropOffRate;

                // Move to Bonus Round..
                Global.BonusRound = new cRoundBonus_CanShooting();
                cGameEngine.FormManager.TransitionToNewForm("BonusRound", cFormManager.FORM_TRANSITIONS.ftFadeOut);
            }
        }

        public override void Update(cRound Round)
        {
            // Figure out where the can is.
            CollisionRect.X = (int)Position.X - CenterOffset.X + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - CenterOffset.Y;

            // Update Frames
            mDelay--;
            if (mDelay <= 0)
            {
                mFrame++;
                if (mFrame >= mFrames)
                {
                    mFrame = 0;
                    mDelay = 120;
                }
                else
                {
                    mDelay = mDelayMax;
                }
            }
        }

        public override void Draw(cRound Round)
        {
            if (this.Graphic != null)
            {
                Rectangle DestinationRectangle = new Rectangle((int)this.Position.X, (int)this.Position.Y, 150, 150);
                DestinationRectangle.X += (int)Round.PositionInRound.X;

                // The cull test uses the uncentered X against half the sheet texture's width, and
                // VisibleOnScreen records the result.
                if (DestinationRectangle.X >= -Graphic.Width / 2 && DestinationRectangle.X < cGameEngine.SCREEN_W + Graphic.Width / 2)
                {
                    DestinationRectangle.X -= (int)CenterOffset.X;
                    DestinationRectangle.Y -= (int)CenterOffset.Y;
                    cGameEngine.SpriteBatch.Draw(this.Graphic, DestinationRectangle, mFramesRect[mFrame], Color.White);
                    VisibleOnScreen = true;
                }
                else
                    VisibleOnScreen = false;
            }
            else
                VisibleOnScreen = false;
        }
    }
}
