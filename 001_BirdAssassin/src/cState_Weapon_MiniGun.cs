/*
 * Runs the minigun weapon state for a player. The constructor loads the minigun chest sprite,
 * builds two 19-point muzzle-offset tables and sets a 100 ms firing rate. OnEnter installs the
 * sprite, hands both tables to the global bullet manager and sets the player's gun offset. Update
 * fires while the trigger or a mouse button is held and the player is not animating, and Shoot
 * spawns a bullet with sound. Draw2D adds a laser-sight line when the player owns one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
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
    class cState_Weapon_MiniGun : cState_Weapon
    {
        cPlayer mPlayer;

        Texture2D mPlayerChestWeapon;

        /// <summary>
        /// Each list holds 19 offsets, and the left list is the right list in reverse order. Both
        /// are handed to the bullet manager in OnEnter.
        /// </summary>
        List<Vector2> mBulletOffsetsRight = new List<Vector2>();
        List<Vector2> mBulletOffsetsLeft = new List<Vector2>();

        public cState_Weapon_MiniGun(cPlayer Player)
        {
            mPlayer = Player;

            mStateId = (int)cState_Weapon.WEAPON_TYPES.MiniGun;

            mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Minigun");

            // The right offsets bend from (124, 7) out to an x of 234 and back to (116, 233).
            mBulletOffsetsRight.Add(new Vector2(124, 7));
            mBulletOffsetsRight.Add(new Vector2(144, 9));
            mBulletOffsetsRight.Add(new Vector2(163, 14));
            mBulletOffsetsRight.Add(new Vector2(181, 23));
            mBulletOffsetsRight.Add(new Vector2(197, 35));
            mBulletOffsetsRight.Add(new Vector2(211, 50));
            mBulletOffsetsRight.Add(new Vector2(221, 67));
            mBulletOffsetsRight.Add(new Vector2(229, 85));
            mBulletOffsetsRight.Add(new Vector2(233, 104));
            mBulletOffsetsRight.Add(new Vector2(234, 125));
            mBulletOffsetsRight.Add(new Vector2(231, 144));
            mBulletOffsetsRight.Add(new Vector2(226, 163));
            mBulletOffsetsRight.Add(new Vector2(216, 180));
            mBulletOffsetsRight.Add(new Vector2(204, 196));
            mBulletOffsetsRight.Add(new Vector2(189, 210));
            mBulletOffsetsRight.Add(new Vector2(173, 220));
            mBulletOffsetsRight.Add(new Vector2(155, 228));
            mBulletOffsetsRight.Add(new Vector2(135, 233));
            mBulletOffsetsRight.Add(new Vector2(116, 233));

            mBulletOffsetsLeft.Add(new Vector2(116, 233));
            mBulletOffsetsLeft.Add(new Vector2(135, 233));
            mBulletOffsetsLeft.Add(new Vector2(155, 228));
            mBulletOffsetsLeft.Add(new Vector2(173, 220));
            mBulletOffsetsLeft.Add(new Vector2(189, 210));
            mBulletOffsetsLeft.Add(new Vector2(204, 196));
            mBulletOffsetsLeft.Add(new Vector2(216, 180));
            mBulletOffsetsLeft.Add(new Vector2(226, 163));
            mBulletOffsetsLeft.Add(new Vector2(231, 144));
            mBulletOffsetsLeft.Add(new Vector2(234, 125));
            mBulletOffsetsLeft.Add(new Vector2(233, 104));
            mBulletOffsetsLeft.Add(new Vector2(229, 85));
            mBulletOffsetsLeft.Add(new Vector2(221, 67));
            mBulletOffsetsLeft.Add(new Vector2(211, 50));
            mBulletOffsetsLeft.Add(new Vector2(197, 35));
            mBulletOffsetsLeft.Add(new Vector2(181, 23));
            mBulletOffsetsLeft.Add(new Vector2(163, 14));
            mBulletOffsetsLeft.Add(new Vector2(144, 9));
            mBulletOffsetsLeft.Add(new Vector2(124, 7));

            // One shot per 100 ms.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 100);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // These shared settings are overwritten whenever another weapon state takes over, so
            // they are set again on every entry.
            mPlayer.mPlayerChest = mPlayerChestWeapon;
            Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
            Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
            mPlayer.GunOffset = GunOffset;
        }

        public override void Update()
        {
            base.Update();

            // Fires when the trigger for the player's controller passes 0.5 or either mouse button
            // is pressed, unless the player is animating.
            if (cGameEngine.InputManager.RightTrigger[(int)mPlayer.ActiveController] > 0.5f
                || cMouse.MS.LeftButton == ButtonState.Pressed
                || cMouse.MS.RightButton == ButtonState.Pressed)
            {
                if (mPlayer.Animating == false)
                {
                    Shoot();
                }
            }
        }
        public override void Shoot()
        {
            // Fires only when the player is ready to fire and in the Normal state.
            if (Global.ActivePlayer.ReadyToFire && mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
            {
                base.Shoot();

                cGameEngine.AudioManager.PlayQuick("fx_Rifle_shoot");
                // Starts the bullet at the player's Position, aimed at the angle stored for the
                // current facing, with the minigun muzzle flash.
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + 0f, 2, cBulletManager.MUZZLE_FLASH_TYPE.Minigun);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            if (Global.ActivePlayer.MP.LaserSight)
            {
                Vector2 P = Global.ActivePlayer.Position;
                // A and P are passed by ref, so the angle drawn is whatever
                // FindBulletStartPosition leaves in A.
                float A = Global.ActivePlayer.mAimAngle[(int)Global.ActivePlayer.Facing];

                Vector2 Center = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref P, ref A);

                // A 1500 by 100 rectangle starts at the bullet start point, is rotated by A around
                // an origin of (50, 50) and is drawn at half alpha.
                Rectangle R = new Rectangle((int)Center.X, (int)Center.Y, 1500, 100);
                cGameEngine.SpriteBatch.Draw(Global.LaserSight, R, null, new Color(255, 255, 255, 128), A, new Vector2(50, 50), SpriteEffects.None, 0f);
            }
        }
    }
}
