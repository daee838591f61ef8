/*
 * The light rifle weapon state. The constructor loads the rifle chest texture, builds the muzzle
 * offset lists for each side and sets the firing rate and gun offset. OnEnter hands these to the
 * player and to the global bullet manager, which hold them while this weapon is in use. Update
 * fires when the trigger or a mouse button is pressed and the player is not animating. Shoot
 * spawns the bullet, and Draw2D draws the laser sight beam when that upgrade is owned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
	class cState_Weapon_Rifle_Light : cState_Weapon
	{
		private cPlayer mPlayer;
		private Texture2D mPlayerChestWeapon;

		/// <summary>
		/// Nineteen muzzle points for each side; the left list holds the same points as the right
		/// list in reverse order.
		/// </summary>
		private List<Vector2> mBulletOffsetsRight = new List<Vector2>();
		private List<Vector2> mBulletOffsetsLeft = new List<Vector2>();

		public 
			cState_Weapon_Rifle_Light(cPlayer Player)
		{
			mPlayer = Player;
			mStateId = (int)WEAPON_TYPES.RifleLight;

			mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_LightRifle");

			//RIGHT MUZZLE POSITIONS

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

			//LEFT MUZZLE POSITIONS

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
			mBulletOffsetsLeft.Add(new Vector2(132, 6));
			mBulletOffsetsLeft.Add(new Vector2(112, 5));
			mBulletOffsetsLeft.Add(new Vector2(94, 5));
			mBulletOffsetsLeft.Add(new Vector2(75, 11));

			// The firing interval is 500 milliseconds.
			FiringRateOrig = new TimeSpan(0, 0, 0, 0, 500);

			// The gun sits 50 units above the player's position; OnEnter copies this onto the
			// player.
			GunOffset = new Vector2(0, -50.0f);


		}

		public override void
			OnEnter()
		{
			base.OnEnter();

			mPlayer.mPlayerChest = mPlayerChestWeapon;
			// The lists are handed over by reference, so the bullet manager uses the offsets of
			// whichever weapon state was entered last.
			Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
			Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
			mPlayer.GunOffset = GunOffset;

		}

		public override void
			Update()
		{
			base.Update();

			// Fires when the active controller's right trigger is over halfway, or when either
			// mouse button is pressed.
			if ( cGameEngine.InputManager.RightTrigger[(int)mPlayer.ActiveController] > 0.5f || cMouse.MS.LeftButton == ButtonState.Pressed || cMouse.MS.RightButton == ButtonState.Pressed)
				
			{
				// No shot is taken while the player is animating.
				if (!mPlayer.Animating)
				{
					Shoot();
				}

			}

		}

		public override void
			Shoot()
		{
			// Needs the global active player to be ready to fire and this player's state machine
			// to be in Normal.
			if (Global.ActivePlayer.ReadyToFire && mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
			{
				
				base.Shoot();
				cGameEngine.AudioManager.PlayQuick("fx_Rifle_shoot");
				// The bullet starts from the player's position at the aim angle for the current
				// facing.
				Global.BulletManager.Allocate(mPlayer, mPlayer.Position, mPlayer.mAimAngle[(int)mPlayer.Facing] + 0, 1.0f, cBulletManager.MUZZLE_FLASH_TYPE.Rifle);
			}

		}

		public override void Draw2D()
		{
			base.Draw2D();
			if (Global.ActivePlayer.MP.LaserSight)
			{
				
				// The start position and angle are passed by ref, so FindBulletStartPosition can
				// change them; the angle it returns turns the beam.
				Vector2 TempBulletStart = Global.ActivePlayer.Position;
				float TempAngle = Global.ActivePlayer.mAimAngle[(int)Global.ActivePlayer.Facing];
				Vector2 StartPos = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref TempBulletStart, ref TempAngle);
				// The beam is 1500 by 100, drawn half transparent with alpha 128 and rotated about
				// point (50, 50) of the texture.
				Rectangle StartRect = new Rectangle((int)StartPos.X, (int)StartPos.Y, 1500, 100);
				cGameEngine.SpriteBatch.Draw(Global.LaserSight, StartRect, null, new Color(255, 255, 255, 128), TempAngle, (new Vector2(50, 50)), SpriteEffects.None, 0);
			}
		}

	}
}
