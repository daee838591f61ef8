/*
 * Draws the player in two layers after the base state's drawing. The legs go at Position: either
 * the whole jump-legs texture or the current frame of the walking sheet, chosen by
 * mHitSolidSurface. The chest is then drawn on top, rotated around PositionCenter by the aim angle
 * stored for the current facing, and mirrored when facing left.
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
    /// <summary>
    /// The Normal player state, which draws the legs and the rotated chest over the base state
    /// drawing.
    /// </summary>
    class cState_Player_Normal : cState
    {
        /// <summary>
        /// The player whose fields are read on every draw; it is set once in the constructor.
        /// </summary>
        cPlayer mPlayer;

        /// <summary>
        /// A 16-unit X shift added to the chest origin only when the sprite is mirrored for left
        /// facing.
        /// </summary>
        Vector2 PlayerTorsoLeftFacingOffset = new Vector2(16,0);

        public cState_Player_Normal(cPlayer Player)
        {
            mStateId = (int)cPlayer.STATES_PLAYER.Normal;
            mPlayer = Player;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void  Draw2D()
        {
            
            base.Draw2D();

            // In the air, the separate jump-legs texture is drawn whole. Otherwise, mLegFrames
            // supplies a source rectangle picked by LegFrameIndex, which the cast truncates to an
            // int index.
            if(mPlayer.mHitSolidSurface == false)
            {
                cGameEngine.SpriteBatch.Draw(mPlayer.mPlayerLegsJump, mPlayer.Position, Global.ActivePlayer.PlayerColor);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mPlayer.mPlayerLegs, mPlayer.Position, mPlayer.mLegFrames[(int)mPlayer.LegFrameIndex], Global.ActivePlayer.PlayerColor);
            }

            // mAimAngle is indexed by (int)Facing, so each facing keeps its own rotation. Both
            // branches tint with Global.ActivePlayer.PlayerColor, and because the chest is drawn
            // after the legs, it overlaps them.
            if(mPlayer.Facing == cPlayer.PLAYER_FACING.Right)
            {
                cGameEngine.SpriteBatch.Draw(
                    mPlayer.mPlayerChest, 
                    mPlayer.PositionCenter, 
                    null,
                    Global.ActivePlayer.PlayerColor,
                    mPlayer.mAimAngle[(int)mPlayer.Facing],
                    mPlayer.PlayerChestCenterPos,
                    1f,
                    SpriteEffects.None,
                    0f
                    );
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(
                        mPlayer.mPlayerChest,
                        mPlayer.PositionCenter,
                        null,
                        Global.ActivePlayer.PlayerColor,
                        mPlayer.mAimAngle[(int)mPlayer.Facing],
                        mPlayer.PlayerChestCenterPos + PlayerTorsoLeftFacingOffset,
                        1f,
                        SpriteEffects.FlipHorizontally,
                        0f
                    );
            }
        }

    }
}
