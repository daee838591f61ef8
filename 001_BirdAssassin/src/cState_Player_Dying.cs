/*
 * Plays the player's death animation. OnEnter rewinds to the first frame, stops the round's
 * scrolling by setting its speed to zero, and switches the active player's weapon state machine to
 * no weapon. Update advances the frame, and Draw2D draws the current frame around the player's
 * chest, mirrored unless the player faces left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Death animation: five 240×240 frames in one row, then state Dead.
    /// </summary>
    class cState_Player_Dying : cState
    {
        cPlayer mPlayer;
        Texture2D mGraphic;
        float mFrame;
        Rectangle[] mFrameRects = new Rectangle[5];
        /// <summary>
        /// At 0.25 per update each frame shows for 4 updates, so all five frames take 20 updates.
        /// </summary>
        float mFrameSpeed = 0.25F;
        public cState_Player_Dying(cPlayer Player)
        {
            this.mStateId = (int)cPlayer.STATES_PLAYER.Dying;
            this.mPlayer = Player;
            // Frame i starts at x = i × 240, so the last frame spans 960 to 1200.
            mFrameRects[0] = new Rectangle(0 * 240, 0, 240, 240);
            mFrameRects[1] = new Rectangle(1 * 240, 0, 240, 240);
            mFrameRects[2] = new Rectangle(2 * 240, 0, 240, 240);
            mFrameRects[3] = new Rectangle(3 * 240, 0, 240, 240);
            mFrameRects[4] = new Rectangle(4 * 240, 0, 240, 240);

            mGraphic = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Dying");
        }
        public override void OnEnter()
        {
            base.OnEnter();
            mFrame = 0;
            Global.CurrentRound.SetRoundSpeed(Vector2.Zero); 
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.None);
        }
        public override void Update()
        {
            base.Update();
            mFrame += mFrameSpeed;
            // Once mFrame reaches 5, one past the last valid index 4, the state changes to Dead.
            if (mFrame >= 5)
            {
                mParentStateMachine.SetStateById((int)cPlayer.STATES_PLAYER.Dead);
            }
        }
        public override void Draw2D()
        {
            base.Draw2D();
            if (Global.ActivePlayer.Facing == cPlayer.PLAYER_FACING.Left)
            {
                // PlayerChestCenterPos is the origin, so that point of the frame lands on
                // PositionCenter.
                cGameEngine.SpriteBatch.Draw(mGraphic, Global.ActivePlayer.PositionCenter, mFrameRects[(int)mFrame], Color.White, 0, Global.ActivePlayer.PlayerChestCenterPos, 1, SpriteEffects.None, 0);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mGraphic, Global.ActivePlayer.PositionCenter, mFrameRects[(int)mFrame], Color.White, 0, Global.ActivePlayer.PlayerChestCenterPos, 1, SpriteEffects.FlipHorizontally, 0);
            }
        }
    }
}
