/*
 * Shotgun weapon state for a player. On entry it installs its chest sprite, its gun offset and its
 * two bullet-offset tables into the player and the shared bullet manager. Each Update runs the
 * base cooldown countdown, then tries to fire while the trigger or either mouse button is held. A
 * shot spends the cooldown through the base Shoot and sends three bullets fanned around the aim
 * angle. Draw2D adds a laser sight when the player owns one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;
 

namespace Bird_Assassin
{
	class cState_Weapon_Shotgun : cState_Weapon
	{
		/// <summary>
		/// Each table holds 19 points; the left table is the right table in reverse order. OnEnter
		/// hands both to the bullet manager.
		/// </summary>
		List<Vector2> mBulletOffsetsRight = new List<Vector2>();
		List<Vector2> mBulletOffsetsLeft = new List<Vector2>();
		private cPlayer mPlayer;
		private Texture2D mPlayerChestWeapon;

		/// <summary>
		/// The 500 ms cooldown set below replaces the 300 ms default. The base Shoot multiplies it
		/// by 0.8 for each speed loader owned: 500 becomes 400 with one and 320 with both.
		/// </summary>
		public cState_Weapon_Shotgun(cPlayer Player)
		{
			mPlayer = Player;
			mStateId = (int)WEAPON_TYPES.Shotgun;
			mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Shotgun");

			//list of pixel hard coded offsets from the player position to draw the bullets
			//the bullets scatter to look random but its not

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
			mBulletOffsetsLeft.Add(new Vector2(132, 6));
			mBulletOffsetsLeft.Add(new Vector2(112, 5));
			mBulletOffsetsLeft.Add(new Vector2(94, 5));
			mBulletOffsetsLeft.Add(new Vector2(75, 11));


			//shotgun FiringRateOrig
			FiringRateOrig = new TimeSpan(0, 0, 0, 0, 500);
			GunOffset = new Vector2(0, -50);

		}

		public override void OnEnter()
		{
			base.OnEnter();
			// These are shared slots, so whichever weapon state entered last owns the chest
			// sprite, the offsets and the gun offset.
			mPlayer.mPlayerChest = mPlayerChestWeapon;
			Global.BulletManager.BulletOffsetsLeft = mBulletOffsetsLeft;
			Global.BulletManager.BulletOffsetsRight = mBulletOffsetsRight;
			mPlayer.GunOffset = GunOffset;
		}

		public override void Update()
		{
			base.Update();
			// The trigger is read for the player's ActiveController and counts as pressed past
			// 0.5. Either mouse button also fires.
			if (cGameEngine.InputManager.RightTrigger[(int)(mPlayer.ActiveController)] > 0.5f || cMouse.MS.LeftButton == ButtonState.Pressed || cMouse.MS.RightButton == ButtonState.Pressed)
			{
				if (!mPlayer.Animating)
				{
					Shoot();
				}
			}
		}

		public override void Shoot()
		{
			// ReadyToFire becomes true in the base Update once FiringRate drops below zero; until
			// then, holding fire does nothing.
			if (Global.ActivePlayer.ReadyToFire == true)
			{
				// Shots are allowed only while the player state is Normal, even when the cooldown
				// has run out.
				if (mPlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
				{
					base.Shoot();
					cGameEngine.AudioManager.PlayQuick("fx_ShotGun_Shoot");

					float SpreadFactor = 0.0f;
					// RandomNum(200, 400) / 10000 gives roughly 0.02 to 0.04, added to or taken
					// from the aim angle. Each side gets its own draw, so the fan is usually
					// uneven. Only the center bullet flies at the exact aim angle and shows the
					// shotgun muzzle flash.
					SpreadFactor = (cGameEngine.RandomNum(200, 400) / 10000.0f);
 
					Global.BulletManager.Allocate(mPlayer, mPlayer.Position, (mPlayer.mAimAngle[(int)(mPlayer.Facing)]) - SpreadFactor, 1.0f, cBulletManager.MUZZLE_FLASH_TYPE.None); //left side of barrel
					Global.BulletManager.Allocate(mPlayer, mPlayer.Position, (mPlayer.mAimAngle[(int)(mPlayer.Facing)]) + (0.0f), 1.0f, cBulletManager.MUZZLE_FLASH_TYPE.Shotgun); //right side of barrel
					SpreadFactor = (cGameEngine.RandomNum(200, 400) / 10000.0f);
					Global.BulletManager.Allocate(mPlayer, mPlayer.Position, (mPlayer.mAimAngle[(int)(mPlayer.Facing)]) + SpreadFactor, 1.0f, cBulletManager.MUZZLE_FLASH_TYPE.None); //back of barrel
				}
			}

		}

		public override void Draw2D()
		{
			base.Draw2D();

			// FindBulletStartPosition takes the position and angle by ref. The beam is a 1500x100
			// rectangle at half alpha (128), rotated by the bullet angle about origin (50, 50).
			if (Global.ActivePlayer.MP.LaserSight)
			{
				Vector2 BulletStartPosition = Global.ActivePlayer.Position;
				float BulletAngle = Global.ActivePlayer.mAimAngle[(int)(Global.ActivePlayer.Facing)];
				Vector2 BulletStartLocation = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref BulletStartPosition, ref BulletAngle);


				Rectangle DestinationRectangle = new Rectangle((int)BulletStartLocation.X, (int)BulletStartLocation.Y,
					1500, 100);

				cGameEngine.SpriteBatch.Draw(Global.LaserSight,
						DestinationRectangle, null, new Color(255, 255, 255, 128), BulletAngle,
						new Vector2(50, 50), SpriteEffects.None, 0);
			}
		}
	}
}
