/*
 * Implements the automatic shotgun as a weapon state for one player. The constructor loads the
 * player's chest graphic, builds two lists of bullet offsets, and sets a 400 ms firing rate and a
 * gun offset. OnEnter installs the chest graphic, the offset lists and the gun offset on the
 * player and on the shared Global bullet manager. Update calls Shoot each frame while a fire input
 * is held and the player is not animating, and Shoot fires seven pellets fanned around the aim
 * angle. Draw2D adds a laser sight when the player has one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    class cState_Weapon_Shotgun_Auto : cState_Weapon
    {
        cPlayer mPlayer;

        Texture2D mPlayerChestWeapon;

        //============================================================
        // Bullet offsets
        //============================================================
        private List<Vector2> mBulletOffsetsRight
            = new List<Vector2>();

        /// <summary>
        /// Both lists hold 19 points tracing one arc, with x climbing to 211 and falling back while
        /// y spans 28 to 200. The left list walks the arc from the other end, starting at
        /// (163,200).
        /// </summary>
        private List<Vector2> mBulletOffsetsLeft
            = new List<Vector2>();

        //============================================================
        //============================================================
        public cState_Weapon_Shotgun_Auto(cPlayer Player)
        {
            mPlayer = Player;

            mStateId = (int)cState_Weapon.WEAPON_TYPES.ShotgunAuto;

            mPlayerChestWeapon = GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/Player_AutoShotgun");
               
            //=====
            //=====
            mBulletOffsetsRight.Add(new Vector2(76, 40));
            mBulletOffsetsRight.Add(new Vector2(91, 33));
            mBulletOffsetsRight.Add(new Vector2(106, 29));
            mBulletOffsetsRight.Add(new Vector2(122, 28));
            mBulletOffsetsRight.Add(new Vector2(138, 30));
            mBulletOffsetsRight.Add(new Vector2(153, 35));
            mBulletOffsetsRight.Add(new Vector2(167, 42));
            mBulletOffsetsRight.Add(new Vector2(180, 51));
            mBulletOffsetsRight.Add(new Vector2(191, 63));
            mBulletOffsetsRight.Add(new Vector2(200, 76));
            mBulletOffsetsRight.Add(new Vector2(206, 91));
            mBulletOffsetsRight.Add(new Vector2(210, 106));
            mBulletOffsetsRight.Add(new Vector2(211, 122));
            mBulletOffsetsRight.Add(new Vector2(209, 138));
            mBulletOffsetsRight.Add(new Vector2(204, 153));
            mBulletOffsetsRight.Add(new Vector2(199, 168));
            mBulletOffsetsRight.Add(new Vector2(189, 181));
            mBulletOffsetsRight.Add(new Vector2(177, 192));
            mBulletOffsetsRight.Add(new Vector2(163, 200));

            mBulletOffsetsLeft.Add(new Vector2(163, 200));
            mBulletOffsetsLeft.Add(new Vector2(177, 192));
            mBulletOffsetsLeft.Add(new Vector2(189, 181));
            mBulletOffsetsLeft.Add(new Vector2(199, 168));
            mBulletOffsetsLeft.Add(new Vector2(204, 153));
            mBulletOffsetsLeft.Add(new Vector2(209, 138));
            mBulletOffsetsLeft.Add(new Vector2(211, 122));
            mBulletOffsetsLeft.Add(new Vector2(210, 106));
            mBulletOffsetsLeft.Add(new Vector2(206, 95));
            mBulletOffsetsLeft.Add(new Vector2(200, 76));
            mBulletOffsetsLeft.Add(new Vector2(191, 63));
            mBulletOffsetsLeft.Add(new Vector2(180, 51));
            mBulletOffsetsLeft.Add(new Vector2(167, 42));
            mBulletOffsetsLeft.Add(new Vector2(153, 35));
            mBulletOffsetsLeft.Add(new Vector2(138, 30));
            mBulletOffsetsLeft.Add(new Vector2(122, 28));
            mBulletOffsetsLeft.Add(new Vector2(106, 29));
            mBulletOffsetsLeft.Add(new Vector2(91, 33));
            mBulletOffsetsLeft.Add(new Vector2(76, 40));

            // Both values are only stored here. OnEnter copies GunOffset to the player.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 400);

            GunOffset = new Vector2(0, -50);

        }

        //============================================================
        //============================================================
        public override void OnEnter()
        {
            base.OnEnter();

            mPlayer.mPlayerChest = mPlayerChestWeapon;

            // The lists are handed over by reference, not copied. The shared manager therefore
            // uses these exact list objects, replacing the offset lists it held before this state
            // was entered.
            Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
            Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
            mPlayer.GunOffset = GunOffset;

        }

        //============================================================
        //============================================================
        public override void Update()
        {
            base.Update();

            // Any of three inputs fires: the right trigger on the player's own controller above
            // 0.5, or either mouse button. Holding one keeps calling Shoot every frame, and the
            // ReadyToFire check inside Shoot decides when a shot actually happens.
            if (GameEngine.cGameEngine.InputManager.RightTrigger[(int)mPlayer.ActiveController] > 0.5f || GameEngine.cMouse.MS.LeftButton == ButtonState.Pressed || GameEngine.cMouse.MS.RightButton == ButtonState.Pressed)
            {
                if (!mPlayer.Animating)
                {
                    Shoot();
                }
            }
        }

        //============================================================
        //============================================================
        public override void Shoot()
        {
            // When the player is not ready to fire, nothing happens at all, with no sound and no
            // pellets.
            if (Global.ActivePlayer.ReadyToFire == true)
            {
                // The shotgun fires only while the player is in the Normal state.
                if (mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
                {
                    base.Shoot();

                    GameEngine.cGameEngine.AudioManager.PlayQuick("fx_ShotGun_Shoot");

                    // Three pellets go below the aim angle and three above it, each offset by a
                    // random amount. The offset bands are 0.04 to 0.06, 0.03 to 0.05 and 0.02 to
                    // 0.04. RandomNum gives an integer, and dividing the float by 10000 scales it;
                    // for example, 523 becomes 0.0523.
                    float Direction = GameEngine.cGameEngine.RandomNum(400, 600);
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] - Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                    Direction = GameEngine.cGameEngine.RandomNum(300, 500);
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] - Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                    Direction = GameEngine.cGameEngine.RandomNum(200, 400);
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] - Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                    //===
                    //=== 
                    //===
                    Direction = 0;

                    // The center pellet flies exactly along the aim. It is the only one given the
                    // shotgun muzzle flash, so each shot shows a single flash.
                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.Shotgun);

                    //===
                    //=== 
                    //===
                    Direction = GameEngine.cGameEngine.RandomNum(200, 400);
                    // The pellets on the plus side reuse the same three bands in mirrored order,
                    // but each draws a fresh random value, so the two sides are not exact mirrors.
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                    Direction = GameEngine.cGameEngine.RandomNum(300, 500);
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                    Direction = GameEngine.cGameEngine.RandomNum(400, 600);
                    Direction /= 10000;

                    Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + Direction, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);
                }
            }
        }

        public override void Draw2D()
        {
            base.Draw2D();

            if (Global.ActivePlayer.MP.LaserSight)
            {
                Vector2 Pos = Global.ActivePlayer.Position;
                float Angle = Global.ActivePlayer.mAimAngle[(int)Global.ActivePlayer.Facing];

                // Pos and Angle are passed by ref, so the call may change the angle used to rotate
                // the beam below; the returned point anchors the beam.
                Vector2 TempPos = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref Pos, ref Angle);

                Rectangle LaserRec = new Rectangle((int)TempPos.X, (int)TempPos.Y, 1500, 100);

                // The 1500 by 100 rectangle is rotated by Angle about (50,50) of the laser texture
                // and drawn with an alpha of 128.
                GameEngine.cGameEngine.SpriteBatch.Draw(Global.LaserSight, LaserRec, null, new Color(255, 255, 255, 128), Angle, new Vector2(50, 50), SpriteEffects.None, 0);

            }
        }
    }
}
