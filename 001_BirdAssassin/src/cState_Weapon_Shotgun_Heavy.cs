/*
 * Heavy shotgun weapon state for one player. The constructor loads the chest sprite, builds
 * mirrored lists of bullet start offsets, and sets a 500 ms firing rate and a gun offset. OnEnter
 * hands these to the player and to the shared bullet manager. Update fires on the trigger or a
 * mouse button, and Shoot releases five bullets fanned around the aim angle. Draw2D adds a laser
 * sight beam when the active player's LaserSight flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
    /// <summary>
    /// State used for heavy shotgun weapon state
    /// </summary>
    class cState_Weapon_Shotgun_Heavy : cState_Weapon
    {
        /// <summary>
        /// The player this weapon belongs to; it receives the chest sprite and gun offset, and it
        /// is the source and owner of the bullets.
        /// </summary>
        private cPlayer mPlayer;
        /// <summary>
        /// 19 points on an arc around the player. OnEnter gives the bullet manager these same list
        /// objects rather than copies, since List is a reference type.
        /// </summary>
        private List<Vector2> mBulletOffsetsRight = new List<Vector2>();
        private List<Vector2> mBulletOffsetsLeft = new List<Vector2>();
        /// <summary>
        /// Chest sprite swapped onto the player in OnEnter.
        /// </summary>
        private Texture2D mPlayerChestWeapon;


        #region Constructor
        /// <summary>
        /// Construct this state
        /// </summary>
        public cState_Weapon_Shotgun_Heavy(cPlayer Player)
        {
            mPlayer = Player;

            mStateId = (int)cState_Weapon.WEAPON_TYPES.ShotgunHeavy;

            //set graphics and bullets
            mPlayerChestWeapon = GameEngine.cGameEngine.Content.Load<Texture2D>("GameScreen/Player_HeavyShotgun");
           
            //Set bullet offsets
            mBulletOffsetsRight.Add(new Vector2(70, 25));
            mBulletOffsetsRight.Add(new Vector2(87, 18));
            mBulletOffsetsRight.Add(new Vector2(105, 13));
            mBulletOffsetsRight.Add(new Vector2(124, 12));
            mBulletOffsetsRight.Add(new Vector2(143, 14));
            mBulletOffsetsRight.Add(new Vector2(160, 20));
            mBulletOffsetsRight.Add(new Vector2(177, 28));
            mBulletOffsetsRight.Add(new Vector2(192, 40));
            mBulletOffsetsRight.Add(new Vector2(205, 53));
            mBulletOffsetsRight.Add(new Vector2(215, 69));
            mBulletOffsetsRight.Add(new Vector2(222, 86));
            mBulletOffsetsRight.Add(new Vector2(226, 104));
            mBulletOffsetsRight.Add(new Vector2(227, 123));
            mBulletOffsetsRight.Add(new Vector2(225, 142));
            mBulletOffsetsRight.Add(new Vector2(219, 160));
            mBulletOffsetsRight.Add(new Vector2(211, 177));
            mBulletOffsetsRight.Add(new Vector2(200, 192));
            mBulletOffsetsRight.Add(new Vector2(186, 205));
            mBulletOffsetsRight.Add(new Vector2(171, 215));

            // The same 19 points in reverse order, used when facing left.
            mBulletOffsetsLeft.Add(new Vector2(171, 215));
            mBulletOffsetsLeft.Add(new Vector2(186, 205));
            mBulletOffsetsLeft.Add(new Vector2(200, 192));
            mBulletOffsetsLeft.Add(new Vector2(211, 177));
            mBulletOffsetsLeft.Add(new Vector2(219, 160));
            mBulletOffsetsLeft.Add(new Vector2(225, 142));
            mBulletOffsetsLeft.Add(new Vector2(227, 123));
            mBulletOffsetsLeft.Add(new Vector2(226, 104));
            mBulletOffsetsLeft.Add(new Vector2(222, 86));
            mBulletOffsetsLeft.Add(new Vector2(215, 69));
            mBulletOffsetsLeft.Add(new Vector2(205, 53));
            mBulletOffsetsLeft.Add(new Vector2(192, 40));
            mBulletOffsetsLeft.Add(new Vector2(177, 28));
            mBulletOffsetsLeft.Add(new Vector2(160, 20));
            mBulletOffsetsLeft.Add(new Vector2(143, 14));
            mBulletOffsetsLeft.Add(new Vector2(124, 12));
            mBulletOffsetsLeft.Add(new Vector2(105, 13));
            mBulletOffsetsLeft.Add(new Vector2(87, 18));
            mBulletOffsetsLeft.Add(new Vector2(70, 25));



            // Half a second between shots.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 500);
            GunOffset = new Vector2(0, -50);
        }
        #endregion

        #region States
        /// <summary>
        /// StartState
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();

            //Set players graphics and weapon
            mPlayer.mPlayerChest = mPlayerChestWeapon;

            // Offset lists belong to each weapon, so they are replaced on every entry into this
            // state.
            Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
            Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
            // Gun offset (0,-50) set in the constructor is copied onto the player.
            mPlayer.GunOffset = GunOffset;
        }
        #endregion
       
        #region Update
        /// <summary>
        /// UpdateState
        /// </summary>
        public override void Update()
        {
            base.Update();

            //check for firing, could be ia joystick firing
            if (GameEngine.cGameEngine.InputManager.RightTrigger[(int)mPlayer.ActiveController] > 0.5f || GameEngine.cMouse.MS.LeftButton == ButtonState.Pressed || GameEngine.cMouse.MS.RightButton == ButtonState.Pressed)
            {
                // Trigger pressure past half or either mouse button fires, but nothing fires while
                // the player is animating.
                if (!mPlayer.Animating)
                    {
                        this.Shoot();
                    }
            }
        }
        #endregion

        #region Shoot
        /// <summary>
        /// Setup bullets and firing in this state
        /// </summary>
        public override void Shoot()
        {
            //check to see if this player can fires
            if (Global.ActivePlayer.ReadyToFire && mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
            {
                // Reached only when the active player is ready to fire and this player is in the
                // Normal state.
                base.Shoot();

                //Sound
                GameEngine.cGameEngine.AudioManager.PlayQuick("fx_ShotGun_Shoot");

                // Spreads are in radians, since the aim angle is also used as a draw rotation.
                // RandomNum(300, 500) / 10000 gives about 0.03 to 0.05, roughly 1.7 to 2.9
                // degrees; the inner pair uses 0.02 to 0.04.
                float OffsetInterval = 0;

                //Calculate intervals from bullet types
                OffsetInterval = (float)GameEngine.cGameEngine.RandomNum(300, 500) / 10000;

                //Fire off more bullets
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] - OffsetInterval, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                // The inner left bullet gets a smaller random spread than the outer left one.
                OffsetInterval = (float)GameEngine.cGameEngine.RandomNum(200, 400) / 10000;

                //Fire off more bullets
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] - OffsetInterval, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                // The centre bullet follows the aim exactly and is the only one with a shotgun
                // muzzle flash, so each shot shows a single flash.
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + 0, 1, cBulletManager.MUZZLE_FLASH_TYPE.Shotgun);

                OffsetInterval = (float)GameEngine.cGameEngine.RandomNum(200, 400) / 10000; ;

                //Fire off more bullets
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + OffsetInterval, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);

                // Each side draws its own random spread, so the fan is rarely exactly symmetric.
                OffsetInterval = (float)GameEngine.cGameEngine.RandomNum(300, 500) / 10000; ;

                //Fire off more bullets
                Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + OffsetInterval, 1, cBulletManager.MUZZLE_FLASH_TYPE.None);
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// DrawState
        /// </summary>
        public override void Draw2D()
        {
            base.Draw2D();

            // Unrotated Rectangle
            if (Global.ActivePlayer.MP.LaserSight == true)
            {
                // Position and angle are local copies, so anything FindBulletStartPosition does
                // through ref leaves the player's fields unchanged.
                Vector2 Pos = Global.ActivePlayer.Position;
                float Angle = Global.ActivePlayer.mAimAngle[(int)(Global.ActivePlayer.Facing)];

                Vector2 BulletPos = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref Pos, ref Angle);
                // The beam is 1500 by 100 pixels from the bullet start point, rotated by the aim
                // angle about texture point (50,50) and drawn at half alpha (128).
                Rectangle rectangle = new Rectangle((int)BulletPos.X, (int)BulletPos.Y, 1500, 100);

                GameEngine.cGameEngine.SpriteBatch.Draw(Global.LaserSight, rectangle, null, new Color(255, 255, 255, 128), Angle, new Vector2(50f, 50f), SpriteEffects.None, 0);
            }
        }
        #endregion
    }
}
