/*
 * Heavy rifle weapon state. The constructor loads the chest sprite and builds two muzzle offset
 * tables, and OnEnter installs the sprite, the tables and the gun offset on the player and the
 * shared bullet manager. Update fires while the trigger or a mouse button is held and the player
 * is not animating. Shoot allocates a rifle bullet at the current aim angle, and Draw2D adds a
 * laser sight when the player has one.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace Bird_Assassin
{
    internal class cState_Weapon_Rifle_Heavy : cState_Weapon
    {
        private cPlayer mPlayer;
        private Texture2D mPlayerChestWeapon;

        /// <summary>
        /// There are nineteen offsets per facing; the left list holds the same points as the right
        /// list in reverse order.
        /// </summary>
        private List<Vector2> mBulletOffsetsRight = new List<Vector2>();
        private List<Vector2> mBulletOffsetsLeft = new List<Vector2>();

        public cState_Weapon_Rifle_Heavy(cPlayer Player)
        {
            mPlayer = Player;
            mStateId = (int)WEAPON_TYPES.RifleHeavy;

            mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Rifle");

            mBulletOffsetsRight.Add(new Vector2(75, 11));
            mBulletOffsetsRight.Add(new Vector2(94, 5));
            mBulletOffsetsRight.Add(new Vector2(112, 5));
            mBulletOffsetsRight.Add(new Vector2(132, 6));
            mBulletOffsetsRight.Add(new Vector2(151, 10));
            mBulletOffsetsRight.Add(new Vector2(170, 17));
            mBulletOffsetsRight.Add(new Vector2(187, 27));
            mBulletOffsetsRight.Add(new Vector2(202, 40));
            mBulletOffsetsRight.Add(new Vector2(215, 56));
            mBulletOffsetsRight.Add(new Vector2(225, 73));
            mBulletOffsetsRight.Add(new Vector2(231, 92));
            mBulletOffsetsRight.Add(new Vector2(234, 112));
            mBulletOffsetsRight.Add(new Vector2(234, 132));
            mBulletOffsetsRight.Add(new Vector2(230, 151));
            mBulletOffsetsRight.Add(new Vector2(222, 170));
            mBulletOffsetsRight.Add(new Vector2(213, 192));
            mBulletOffsetsRight.Add(new Vector2(199, 206));
            mBulletOffsetsRight.Add(new Vector2(183, 219));
            mBulletOffsetsRight.Add(new Vector2(166, 228));

            mBulletOffsetsLeft.Add(new Vector2(166, 228));
            mBulletOffsetsLeft.Add(new Vector2(183, 219));
            mBulletOffsetsLeft.Add(new Vector2(199, 206));
            mBulletOffsetsLeft.Add(new Vector2(213, 192));
            mBulletOffsetsLeft.Add(new Vector2(222, 170));
            mBulletOffsetsLeft.Add(new Vector2(230, 151));
            mBulletOffsetsLeft.Add(new Vector2(234, 132));
            mBulletOffsetsLeft.Add(new Vector2(234, 112));
            mBulletOffsetsLeft.Add(new Vector2(231, 92));
            mBulletOffsetsLeft.Add(new Vector2(225, 73));
            mBulletOffsetsLeft.Add(new Vector2(215, 56));
            mBulletOffsetsLeft.Add(new Vector2(202, 40));
            mBulletOffsetsLeft.Add(new Vector2(187, 27));
            mBulletOffsetsLeft.Add(new Vector2(170, 17));
            mBulletOffsetsLeft.Add(new Vector2(151, 10));
            mBulletOffsetsLeft.Add(new Vector2(132, 06));
            mBulletOffsetsLeft.Add(new Vector2(112, 05));
            mBulletOffsetsLeft.Add(new Vector2(94, 5));
            mBulletOffsetsLeft.Add(new Vector2(75, 11));

            // A 350 ms interval between shots, a little under three shots per second.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 350);
            GunOffset = new Vector2(0, - 50);
	    }

        public override void OnEnter()
        {
            base.OnEnter();
            mPlayer.mPlayerChest = mPlayerChestWeapon;
            // This hands the manager references to this state's own List objects, so any later
            // change to these lists is seen by the manager too.
            Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
            Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
            mPlayer.GunOffset = GunOffset;
        }

        public override void Update()
        {
            base.Update();

            // Pressing the trigger past halfway on the player's active controller, or either mouse
            // button, counts as firing; nothing fires while the player is animating.
            if (cGameEngine.InputManager.RightTrigger[(int)mPlayer.ActiveController] > 0.5f || cMouse.MS.LeftButton == ButtonState.Pressed || cMouse.MS.RightButton == ButtonState.Pressed)
            {
                if (!mPlayer.Animating)
                {
                    Shoot();
                }
            }
        }

        public override void Shoot()
        {
            // Only fires while the player's state machine is in Normal. ReadyToFire enforces the
            // firing rate.
            if (Global.ActivePlayer.ReadyToFire && mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
            {
                base.Shoot();
                cGameEngine.AudioManager.PlayQuick("fx_Rifle_shoot");
                // The bullet starts from the player's position with the aim angle for the current
                // facing and no added angle offset; the muzzle flash type is Rifle.
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + 0f, 2f, cBulletManager.MUZZLE_FLASH_TYPE.Rifle);
            }
	    }

        public override void Draw2D()
        {
            base.Draw2D();

            if (Global.ActivePlayer.MP.LaserSight)
            {
                Vector2 lPlayerPos = Global.ActivePlayer.Position;
                float lAngle = Global.ActivePlayer.mAimAngle[(int)Global.ActivePlayer.Facing];
                // The sight starts where a bullet would start. lAngle and lPlayerPos are passed by
                // ref, so the draw uses whatever values the call leaves in them.
                Vector2 lLaserSightPos = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref lPlayerPos, ref lAngle);

                Rectangle lDrawRect = new Rectangle((int)lLaserSightPos.X, (int)lLaserSightPos.Y, 1500, 100);
                // The sight is a 1500x100 rectangle rotated by the aim angle about texture point
                // (50, 50), drawn at alpha 128 of 255.
                cGameEngine.SpriteBatch.Draw(Global.LaserSight, lDrawRect, null, new Color(255, 255, 255, 128), lAngle, new Vector2(50, 50), SpriteEffects.None, 0.0f);
            }
        }
    }
}
