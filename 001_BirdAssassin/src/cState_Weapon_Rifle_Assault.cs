/*
 * Assault rifle state for the player's weapon state machine. The constructor loads the chest
 * sprite, fills two 19-point bullet offset tables and sets a 200 ms fire interval and gun offset.
 * OnEnter hands the sprite, tables and gun offset to the player and the shared bullet manager,
 * where they stay until another state overwrites them. Update fires on a trigger pressed past half
 * or either mouse button while the player isn't animating, and Shoot adds its own readiness and
 * state checks. Draw2D overlays a half-transparent laser sight along the aim angle when the active
 * player has one.
 */
using System;
using System.Collections.Generic;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Bird_Assassin
{
    class cState_Weapon_Rifle_Assault : cState_Weapon
    {
        private cPlayer mPlayer;
        private Texture2D mPlayerChestWeapon;

        /// <summary>
        /// Both tables hold the same 19 points tracing an arc; the left one lists them in reverse,
        /// so one index picks points from opposite ends of the arc.
        /// </summary>
        private List<Vector2> mBulletOffsetsRight = new List<Vector2>();
        private List<Vector2> mBulletOffsetsLeft = new List<Vector2>();

        public cState_Weapon_Rifle_Assault(cPlayer Player) // Class Constructor
        {
            mPlayer = Player;
            mStateId = (int)WEAPON_TYPES.RifleAssault;
            mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_AssaultRifle");

            mBulletOffsetsRight.Add(new Vector2(79, 27));
            mBulletOffsetsRight.Add(new Vector2(95, 21));
            mBulletOffsetsRight.Add(new Vector2(113, 18));
            mBulletOffsetsRight.Add(new Vector2(130, 19));
            mBulletOffsetsRight.Add(new Vector2(148, 22));
            mBulletOffsetsRight.Add(new Vector2(164, 28));
            mBulletOffsetsRight.Add(new Vector2(179, 37));
            mBulletOffsetsRight.Add(new Vector2(192, 49));
            mBulletOffsetsRight.Add(new Vector2(204, 63));
            mBulletOffsetsRight.Add(new Vector2(212, 78));
            mBulletOffsetsRight.Add(new Vector2(218, 95));
            mBulletOffsetsRight.Add(new Vector2(221, 112));
            mBulletOffsetsRight.Add(new Vector2(220, 130));
            mBulletOffsetsRight.Add(new Vector2(217, 147));
            mBulletOffsetsRight.Add(new Vector2(211, 163));
            mBulletOffsetsRight.Add(new Vector2(203, 180));
            mBulletOffsetsRight.Add(new Vector2(191, 193));
            mBulletOffsetsRight.Add(new Vector2(177, 204));
            mBulletOffsetsRight.Add(new Vector2(161, 213));

            mBulletOffsetsLeft.Add(new Vector2(161, 213));
            mBulletOffsetsLeft.Add(new Vector2(177, 204));
            mBulletOffsetsLeft.Add(new Vector2(191, 193));
            mBulletOffsetsLeft.Add(new Vector2(203, 180));
            mBulletOffsetsLeft.Add(new Vector2(211, 163));
            mBulletOffsetsLeft.Add(new Vector2(217, 147));
            mBulletOffsetsLeft.Add(new Vector2(220, 130));
            mBulletOffsetsLeft.Add(new Vector2(221, 112));
            mBulletOffsetsLeft.Add(new Vector2(218, 95));
            mBulletOffsetsLeft.Add(new Vector2(212, 78));
            mBulletOffsetsLeft.Add(new Vector2(204, 63));
            mBulletOffsetsLeft.Add(new Vector2(192, 49));
            mBulletOffsetsLeft.Add(new Vector2(179, 37));
            mBulletOffsetsLeft.Add(new Vector2(164, 28));
            mBulletOffsetsLeft.Add(new Vector2(148, 22));
            mBulletOffsetsLeft.Add(new Vector2(130, 19));
            mBulletOffsetsLeft.Add(new Vector2(113, 18));
            mBulletOffsetsLeft.Add(new Vector2(95, 21));
            mBulletOffsetsLeft.Add(new Vector2(79, 27));

            // A 200 ms interval stored in the inherited field for the base weapon state to use.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 200);
            GunOffset = new Vector2(0, -50);
        } // Class Constructor

        public override void OnEnter()
        {
            base.OnEnter();
            mPlayer.mPlayerChest = mPlayerChestWeapon;
            // These are assigned as list references, so the bullet manager reads this state's own
            // lists.
            Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
            Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;

            mPlayer.GunOffset = GunOffset;
        }

        public override void Update()
        {
            base.Update();

            // An analogue trigger counts once pressed past half; either mouse button fires without
            // that threshold.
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
            // Checks ReadyToFire on Global.ActivePlayer but the state on mPlayer; both must hold,
            // and the player state must be Normal.
            if (Global.ActivePlayer.ReadyToFire && mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
            {
                base.Shoot();
                cGameEngine.AudioManager.PlayQuick("fx_Rifle_shoot");
                // Spawns from the player position at the aim angle for the current facing, with
                // the rifle muzzle flash type.
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing], 2f, cBulletManager.MUZZLE_FLASH_TYPE.Rifle);
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // ================================== Laser Sight ===================================== //

            if (Global.ActivePlayer.MP.LaserSight)
            {
                // Find the start of the line which is the same as the start of the bullet
                Vector2 owner = Global.ActivePlayer.Position; 
                float angle = Global.ActivePlayer.mAimAngle[(int)Global.ActivePlayer.Facing];
                // Owner and angle go by reference, so the call may change them; the laser uses the
                // returned start and angle so it begins where a bullet would.
                Vector2 position = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref owner, ref angle);

                // Create a rectangle to draw. The rectangle has a large width and a small height
                Rectangle r = new Rectangle((int)position.X, (int)position.Y, 1500, 100);

                // Rotated by the aim angle about point (50, 50) of the texture, with alpha 128 for
                // half transparency.
                cGameEngine.SpriteBatch.Draw(Global.LaserSight, r, null, new Color(255, 255, 255, 128), angle, new Vector2(50, 50), SpriteEffects.None, 0);

            }
            // ================================================================================= //
        }
    }
}
