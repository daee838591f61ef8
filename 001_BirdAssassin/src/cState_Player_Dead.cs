/*
 * Plays the player's death: the body stays drawn where the player fell while a ghost fades in and
 * rises ever faster, steerable sideways with the left stick. Once the ghost is more than 200
 * pixels above the top of the screen, the state machine is set to state -1, and OnExit switches to
 * the Dead form.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Player_Dead : cState
    {
        cPlayer mPlayer = null;

        Texture2D mDead;
        Texture2D mGhost;

        Vector2 mGhostPos = Vector2.Zero;

        float mSpeed = 0;

        Color mGhostColor = Color.White;

        /// <summary>
        /// Draws the body 10 pixels above the player's center.
        /// </summary>
        Vector2 mPosOffset = new Vector2(0, -10);

        public cState_Player_Dead(cPlayer Player)
        {
            mStateId = (int)cPlayer.STATES_PLAYER.Dead;

            mPlayer = Player;

            mDead = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Dead");
            mGhost = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Ghost");
        }

        public override void Update()
        {
            base.Update();

            mGhostPos.Y -= mSpeed;

            // Speed starts at 1 and grows by 0.005 per update, so after 100 updates the ghost
            // rises 1.5 pixels per update.
            mSpeed += 0.005f;

            // Alpha starts at 0 and rises by 5 per update. The check stops it at exactly 255 (250
            // + 5), which is reached after 51 updates.
            if (mGhostColor.A <= 250)            
                mGhostColor.A += 5;

            mGhostPos.X += cGameEngine.InputManager.LeftThumbstickX[(int)mPlayer.ActiveController] * 2;



            if (mGhostPos.Y < -200)
                mParentStateMachine.SetStateById(-1);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Centers the ghost sprite on the player, then moves it 50 pixels down so it rises out
            // of the body.
            mGhostPos = mPlayer.PositionCenter;
            mGhostPos.X -= mGhost.Width / 2;
            mGhostPos.Y -= mGhost.Height / 2;
            mGhostPos.Y += 50;

                

            mGhostColor.A = 0;

            mSpeed = 1f;
  

            Global.Boss = null;

            cGameEngine.AudioManager.PlayQuick("player_Game_DyingLastWords");
        }

        public override void OnExit()
        {
            base.OnExit();

            cGameEngine.FormManager.TransitionToNewForm("Dead", cFormManager.FORM_TRANSITIONS.ftNone);
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // The body is mirrored unless the player faced left, and it is positioned using
            // PlayerChestCenterPos as the draw origin.
            if (mPlayer.Facing == cPlayer.PLAYER_FACING.Left)
            {
                cGameEngine.SpriteBatch.Draw(mDead, mPlayer.PositionCenter + mPosOffset, null, Color.White, 0, mPlayer.PlayerChestCenterPos, 1.0f, SpriteEffects.None, 0);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(mDead, mPlayer.PositionCenter + mPosOffset, null, Color.White, 0, mPlayer.PlayerChestCenterPos, 1.0f, SpriteEffects.FlipHorizontally, 0);
            }

            cGameEngine.SpriteBatch.Draw(mGhost, mGhostPos, mGhostColor);
        }
    }
}
