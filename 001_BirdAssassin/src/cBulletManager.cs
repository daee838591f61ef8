/*
 * Keeps a fixed pool of MAX_BULLETS bullets and three muzzle-flash animations. Allocate finds the
 * barrel position through FindBulletStartPosition and starts the matching flash. It then takes the
 * first pooled bullet whose InUse flag is clear and sets its velocity, ray and damage. It tests
 * that bullet against the birds right away. Update and Draw run only bullets that are in use, then
 * drop spent ones from the active list. Both lists are static, so every cBulletManager shares one
 * pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    public class cBulletManager
    {
        public enum MUZZLE_FLASH_TYPE
        {
            None,
            Rifle,
            Shotgun,
            Minigun,
        }

        /// <summary>
        /// Both speeds are equal, so the drawn bullet and the simulated bullet move in step.
        /// </summary>
        const float BULLETS_SPEED = 150f;
        const float BULLETS_SPEED_DISPLAY = 150f;
        /// <summary>
        /// This sets both the pool size and how many entries Allocate scans, so no more than this
        /// many bullets can be in flight at once.
        /// </summary>
        const int MAX_BULLETS = 50;

        public List<Vector2> BulletOffsetsRight = new List<Vector2>();
        public List<Vector2> BulletOffsetsLeft = new List<Vector2>();

        cAnimationSpriteSheet2D mMuzzleFlashRifle = new cAnimationSpriteSheet2D();
        cAnimationSpriteSheet2D mMuzzleFlashShotgun = new cAnimationSpriteSheet2D();
        cAnimationSpriteSheet2D mMuzzleFlashMinigun = new cAnimationSpriteSheet2D();

        static List<cBullet> mBulletsActive = new List<cBullet>();
        static List<cBullet> mBulletsInactive = new List<cBullet>();

        /// <summary>
        /// Must run before Allocate, since Allocate indexes the first MAX_BULLETS entries of the
        /// pool. Each pooled bullet shares a single trail texture.
        /// </summary>
        public void Initialize()
        {
            Texture2D BulletGraphic = cGameEngine.Content.Load<Texture2D>("Effects/BulletTrail_01");

            for (int i = 0; i < MAX_BULLETS; i++)
            {
                cBullet newBullet = new cBullet();
                newBullet.BulletGraphic = BulletGraphic;
                mBulletsInactive.Add(newBullet);
            }




            // Each flash is an 8-frame sheet of 100x100 cells, with FrameDelay 2.
            mMuzzleFlashRifle.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/MuzzleFlash/MuzzleFlash_Rifle"), 8, 100, 100, false);
            mMuzzleFlashRifle.FrameDelay = 2;
            mMuzzleFlashRifle.Initialize();

            mMuzzleFlashShotgun.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/MuzzleFlash/MuzzleFlash_Shotgun"), 8, 100, 100, false);
            mMuzzleFlashShotgun.FrameDelay = 2;
            mMuzzleFlashShotgun.Initialize();

            mMuzzleFlashMinigun.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/MuzzleFlash/MuzzleFlash_MiniGun"), 8, 100, 100, false);
            mMuzzleFlashMinigun.FrameDelay = 2;
            mMuzzleFlashMinigun.Initialize();
        }


        /// <summary>
        /// Returns null when all MAX_BULLETS bullets are in use. The muzzle flash has already
        /// started by then, so the shot still shows even though no bullet exists.
        /// </summary>
        public cBullet Allocate(cPlayer Player, Vector2 Position, float Angle, float Damage, MUZZLE_FLASH_TYPE FlashType)
        {
            // This runs first because, for a left-facing player, it adds PI to Angle by ref. The
            // flash and the velocity below then use the flipped angle.
            Vector2 PositionStart = FindBulletStartPosition(Player, ref Position, ref Angle);

            //Only draw flash with guns with animations
            if (FlashType == MUZZLE_FLASH_TYPE.Rifle)
            {
                mMuzzleFlashRifle.Start(PositionStart, Vector2.Zero, Angle, false);
            }

            if (FlashType == MUZZLE_FLASH_TYPE.Shotgun)
            {
                mMuzzleFlashShotgun.Start(PositionStart, Vector2.Zero, Angle, false);
            }

            if (FlashType == MUZZLE_FLASH_TYPE.Minigun)
            {
                mMuzzleFlashMinigun.Start(PositionStart, Vector2.Zero, Angle, false);
            }

            cBullet NewBullet = null;
            // A bullet stays in the inactive list after it is taken. The InUse flag, set further
            // down, is what keeps it from being handed out twice.
            for (int i = 0; i < MAX_BULLETS; i++)
            {
                if (!mBulletsInactive[i].InUse)
                {
                    NewBullet = mBulletsInactive[i];
                    mBulletsActive.Add(NewBullet);
                    break;
                }
            }

            if (NewBullet != null)
            {
                NewBullet.Player = Player;
                NewBullet.Position = PositionStart;
                NewBullet.PositionDisplay = PositionStart;

                // Sin(a + PI/2) equals cos(a) and -Cos(a + PI/2) equals sin(a). For example, Angle
                // 0 gives a velocity of (150, 0), and Angle -PI/2 gives (0, -150), which points up
                // the screen.
                NewBullet.VelocityDisplay.X = (float)Math.Sin(Angle + (float)Math.PI / 2.0f) * BULLETS_SPEED_DISPLAY;
                NewBullet.VelocityDisplay.Y = -(float)Math.Cos(Angle + (float)Math.PI / 2.0f) * BULLETS_SPEED_DISPLAY;

                NewBullet.Velocity.X = (float)Math.Sin(Angle + (float)Math.PI / 2.0f) * BULLETS_SPEED;
                NewBullet.Velocity.Y = -(float)Math.Cos(Angle + (float)Math.PI / 2.0f) * BULLETS_SPEED;

                NewBullet.InUse = true;
                NewBullet.Angle = Angle;
                // The ray starts at the barrel and points along the normalized velocity, with Z
                // set to 0. Velocity is never zero here, so the normalize is defined.
                NewBullet.Ray.Position = new Vector3(NewBullet.Position, 0f);
                Vector2 Normal = NewBullet.Velocity;
                Normal.Normalize();
                NewBullet.Ray.Direction = new Vector3(Normal, 0f);
                NewBullet.Damage = Damage;

                // HollowPointRounds doubles the damage. For example, 10 becomes 20.
                if(Player.MP.HollowPointRounds)
                {
                    NewBullet.Damage = Damage * 2f;
                }

                // ArmorPiercingRounds raises this from one body to two.
                NewBullet.MaxBodiesToHit = 1;

                if(Player.MP.ArmorPiercingRounds)
                {
                    NewBullet.MaxBodiesToHit = 2;
                }

                // The hit test happens once, at the moment of firing, using the ray just set.
                Global.BirdManager.CheckIfHit(NewBullet);
            }

            return NewBullet;
        }

        /// <summary>
        /// Interpolates between barrel offsets stored every 10 degrees of aim. For 35 degrees, high
        /// becomes 2+2=4, low becomes 1+2=3 and the fraction is 0.5, giving the midpoint of
        /// offsets 4 and 3.
        /// </summary>
        public Vector2 FindBulletStartPosition(cPlayer Player, ref Vector2 Position, ref float Angle)
        {
            //Start bullets from barrel of gun
            float degrees = MathHelper.ToDegrees(Math.Abs(Angle + (float)Math.PI / 2f));
            float aimdegfrac = degrees;
            // For degrees = 15, high is (int)0.5 = 0 and low is (int)-0.5 = 0. Both truncate
            // toward zero, which is why the 10 to 30 degree range is set by hand below.
            int aimdeghigh = (int)((aimdegfrac - 10f) / 10f);
            int aimdeglow = (int)((aimdegfrac - 20f) / 10f);
            aimdegfrac %= 10f;
            aimdegfrac /= 10f;

            Vector2 OffsetPos = Vector2.Zero;

            // If Facing matches neither branch, OffsetPos stays zero and the bullet starts at
            // Position.
            if (Player.Facing == cPlayer.PLAYER_FACING.Right)
            {
                if (degrees >= 10 && degrees <= 20f)
                {
                    aimdeglow = 1;
                    aimdeghigh = 2;
                }
                else if (degrees > 20 && degrees <= 30f)
                {
                    aimdeglow = 2;
                    aimdeghigh = 3;
                }
                else
                {
                    aimdeglow += 2;
                    aimdeghigh += 2;
                }

                // Under 10 degrees, low is (d-20)/10+2, which truncates to 1, so index 1 is used.
                // The offset lists must hold at least low+1 entries or this line throws.
                OffsetPos = BulletOffsetsRight[aimdeglow];

                if (aimdeghigh >= 0 && aimdeghigh < BulletOffsetsRight.Count)
                {
                    OffsetPos = BulletOffsetsRight[aimdeglow] + (BulletOffsetsRight[aimdeghigh] - BulletOffsetsRight[aimdeglow]) * aimdegfrac;
                }
            }

            if (Player.Facing == cPlayer.PLAYER_FACING.Left)
            {
                if (degrees >= 10 && degrees <= 20f)
                {
                    aimdeglow = 1;
                    aimdeghigh = 2;
                }
                else if (degrees > 20 && degrees <= 30f)
                {
                    aimdeglow = 2;
                    aimdeghigh = 3;
                }
                else
                {
                    aimdeglow += 2;
                    aimdeghigh += 2;
                }

                // Uses the same index rules as the right-facing branch, but reads the left offset
                // table.
                OffsetPos = BulletOffsetsLeft[aimdeglow];

                if (aimdeghigh >= 0 && aimdeghigh < BulletOffsetsLeft.Count)
                {
                    OffsetPos = BulletOffsetsLeft[aimdeglow] + (BulletOffsetsLeft[aimdeghigh] - BulletOffsetsLeft[aimdeglow]) * aimdegfrac;
                }

                // Mirrors the offset horizontally around 240. For example, an offset X of 40
                // becomes 200.
                OffsetPos.X = -OffsetPos.X + 240f;
                // This changes the caller's Angle as well, because it is passed by ref.
                Angle += (float)Math.PI;
            }

            // For example, at 90 degrees low is 7 + 2 = 9, high is 8 + 2 = 10 and the fraction is
            // 0, so the start is Position plus offset 9.
            return Position + OffsetPos;
        }

        /// <summary>
        /// Removes spent bullets from the active list. A bullet never leaves the inactive list
        /// (Allocate takes it by its InUse flag), so clearing InUse is what returns it to the pool.
        /// </summary>
        public void Deallocate()
        {
            mBulletsActive.RemoveAll(B => B.InUse == false);
        }


        public void DeallocateAll()
        {
            // Marks every active bullet spent, so the RemoveAll below empties the active list.
            mBulletsActive.ForEach(B => B.InUse = false);

            mBulletsActive.RemoveAll(B => B.InUse == false);
        }
        /// <summary>
        /// Spent bullets are removed only after the loop, so the list does not shrink while it is
        /// being indexed.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < mBulletsActive.Count<cBullet>(); i++)
            {
                cBullet B = mBulletsActive[i];
                if (B.InUse == true)
                {
                    B.Update();
                }
            }

            Deallocate();

            mMuzzleFlashRifle.Update();
            mMuzzleFlashShotgun.Update();
            mMuzzleFlashMinigun.Update();
        }

        /// <summary>
        /// Flashes are drawn after the bullets, so they appear on top.
        /// </summary>
        public void Draw()
        {
            for (int i = 0; i < mBulletsActive.Count<cBullet>(); i++)
            {
                cBullet B = mBulletsActive[i];
                if (B.InUse == true)
                {
                    B.Draw();
                }
            }

            mMuzzleFlashRifle.Draw();
            mMuzzleFlashShotgun.Draw();
            mMuzzleFlashMinigun.Draw();
        }
    }
}
