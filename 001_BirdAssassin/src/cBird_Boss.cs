/*
 * Boss bird that adds a second body hit box, contact damage to the player and a two-part health
 * bar. Update runs the state machine and recomputes the health bar source rectangles from
 * Hitpoints over HitpointsMax. Then, while the boss is alive, it damages the player for each hit
 * box that overlaps them. DrawHealthBar draws the filled part and places the emptied part directly
 * after it.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    internal class cBird_Boss : cBird
    {
        public cCollisionRect mBodyHitbox = new cCollisionRect();
        protected Vector2 mHealthBarPos = new Vector2(90f, 635f);
        protected Rectangle mHealthBarDarkRect = new Rectangle(0, 0, 250, 50);
        protected Rectangle mHealthBarLightRect = new Rectangle(0, 0, 250, 50);
        protected Texture2D mHealthBarDark;
        protected Texture2D mHealthBarLight;
        public float DamageFromHead = 1f;
        public float DamageFromBody = 5f;
        public float HitpointsMax = 0;
        public float MaxLeft = 140f;
        public float MaxRight = 1140f;
        public float FallingSpeed = 0;
        public cPlayer.PLAYER_FACING Facing = cPlayer.PLAYER_FACING.Left;

        /// <summary>
        /// Unlike cBird.Update, this does not recentre HitBox or release the boss off screen; the
        /// boss states place HitBox and mBodyHitbox themselves.
        /// </summary>
        public override void Update()
        {
            SM.Update();

            mHealthBarDarkRect.Y = 0;
            mHealthBarDarkRect.Height = 50;
            // Both widths share a 1100 px scale: at 30 of 100 hitpoints the light part is 330 wide
            // and the dark part 770 wide, taken from its texture starting at x 330, so the two
            // pieces join without overlap.
            mHealthBarDarkRect.Width = (int)(1100 * (1f - (Hitpoints / HitpointsMax)));
            mHealthBarDarkRect.X = 1100 - mHealthBarDarkRect.Width;
            mHealthBarLightRect.X = 0;
            mHealthBarLightRect.Y = 0;
            mHealthBarLightRect.Height = 50;
            mHealthBarLightRect.Width = (int)(1100 * (Hitpoints / HitpointsMax));

            if (Hitpoints > 0)
            {
                if (HitBox.Intersects(Global.ActivePlayer.CollisionRect))
                {
                    Global.ActivePlayer.Damage(this, DamageFromHead);
                    // The controller rumbles for 250 ms only when cMouse.Sleeping is set.
                    if (cMouse.Sleeping)
                    {
                        cGameEngine.InputManager.StartVibration(Global.ActivePlayer.ActiveController, new System.TimeSpan(0, 0, 0, 0, 250), 1f, 1f);
                    }
                }
            }

            if (Hitpoints > 0)
            {
                if (mBodyHitbox.Intersects(Global.ActivePlayer.CollisionRect))
                {
                    Global.ActivePlayer.Damage(this, DamageFromBody);
                    // Body contact rumbles only when it deals damage, so a DamageFromBody of zero
                    // gives a body hit with no rumble.
                    if (DamageFromBody > 0)
                    {
                        if (cMouse.Sleeping)
                        {
                            cGameEngine.InputManager.StartVibration(Global.ActivePlayer.ActiveController, new System.TimeSpan(0, 0, 0, 0, 250), 1f, 1f);
                        }
                    }
                }
            }
        }

        public override void Draw()
        {
            base.Draw();
        }

        public virtual void DrawHealthBar()
        {
            cGameEngine.SpriteBatch.Draw(mHealthBarLight, mHealthBarPos, mHealthBarLightRect, Color.White);
            if (Hitpoints < HitpointsMax) // dont draw "empty" hpb if we are at full health
            {
                Vector2 lPos = mHealthBarPos;
                lPos.X += mHealthBarLightRect.Width;
                cGameEngine.SpriteBatch.Draw(mHealthBarDark, lPos, mHealthBarDarkRect, Color.White);
            }
        }
    }
}
