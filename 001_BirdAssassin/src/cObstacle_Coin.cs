/*
 * Makes a spinning pickup coin. Initialize caches the 20 frame rectangles of a coin sprite sheet,
 * Update cycles through them and rebuilds a 50 by 50 collision box, and Draw culls the coin and
 * draws its current frame. Update stores the round it is given, and ProcessCollision uses that
 * round's scroll offset to place the pickup effect, so Update must run before any collision is
 * processed. A player touching the coin adds to its coin tally, hides the coin, and triggers the
 * sound, the HUD update and the effect.
 */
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
    class cObstacle_Coin : cObstacle
    {
        public override void Initialize()
        {
            base.Initialize();

            Graphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Obsticles/Coin");

            // The sheet is cut into 20 frames of 50 by 50. The loop below caches those rectangles
            // so Draw can index them directly, and CenterOffset of 25 makes Position the coin's
            // centre.
            mAni.AddAnimationSpriteSheet(Graphic, 20, 50, 50, false);
            mFrames = mAni.FrameCount;

            CenterOffset.X = 25;
            CenterOffset.Y = 25;

            for (int i = 0; i < 20; i++)
            {
                mFramesRect[i] = mAni.GetFrameRectangle(i);
            }
        }

        public override void ProcessCollision(cBaseUnit Unit)
        {
            // Once PreviousCollision is set the coin ignores further contact, so it is not
            // collected twice.
            if(PreviousCollision == true)
            {
                return;
            }
            // This is an exact type comparison, so a subclass of cPlayer would not collect the
            // coin.
            if (Unit.GetType() == typeof(cPlayer))
            {
                cPlayer Player = (cPlayer)Unit;
                Player.KillCount.Coin++;
                Visible = false;
            
                //play sound
                cGameEngine.AudioManager.PlayQuick("fx_coin_drop");

                //animate
                Global.Hud.LastPickupMoney = Global.CoinMoney;

                Vector2 Pos = Position;
                Pos += mRound.PositionInRound;

                Global.CoinPickUpEffect.Start(Pos, Vector2.Zero, false);
            }
        }

        private cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        
        private Rectangle[] mFramesRect = new Rectangle[20];
                
        public Color ColorShader = Color.White;
        public Vector2 Velocity = Vector2.Zero;

        private const int mDelayMax = 3;
        private int mFrames;
        private int mFrame;
        private int mDelay;

        private cRound mRound;
        public bool Stopped = false;

        public override void Update(cRound Round)
        {
            mRound = Round;
            // X is shifted by the round's scroll offset while Y is not, which gives a 50 by 50 box
            // centred on Position.
            CollisionRect.X = (int)Position.X - 25 + (int)Round.PositionInRound.X;
            CollisionRect.Y = (int)Position.Y - 25;
            CollisionRect.Width = 50;
            CollisionRect.Height = 50;

            // mDelay starts at 0, so the first update advances to frame 1. After that each frame
            // holds for 3 updates, and the 20 frames loop every 60 updates.
            mDelay--;
            if (mDelay <= 0)
            {
                mFrame++;
                if (mFrame >= mFrames)
                {
                    mFrame = 0;
                }

                mDelay = mDelayMax;
            }
        }

        public override void Draw(cRound Round)
        {
            if (Graphic != null)
            {
                Vector2 pos = Position;
                pos += Round.PositionInRound;
                // Drawing is skipped unless the scrolled X lies within the screen, widened on each
                // side by half the texture's width.
                if (pos.X >= -(Graphic.Width / 2) && pos.X < cGameEngine.SCREEN_W + Graphic.Width / 2)
                {
                    cGameEngine.SpriteBatch.Draw(Graphic, pos - CenterOffset, mFramesRect[mFrame], ColorShader);
                    VisibleOnScreen = true;
                }
                else
                {
                    VisibleOnScreen = false;
                }
            }
            else
            {
                VisibleOnScreen = false;
            }
        }

        public enum Coin_Type
        {
            SingleCoin = 0,
            ThreeCoinsHorizontal = 1,
            ThreeCoinsVerticle = 2,
            FiveCoinsCross = 3,
            
        }
    }
}
