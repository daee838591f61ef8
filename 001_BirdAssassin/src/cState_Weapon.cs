using System;
using Microsoft.Xna.Framework;
using GameEngine;

namespace Bird_Assassin
{
	public class cState_Weapon : cState //this is the base weapon class
	{
		public enum WEAPON_TYPES
		{
			RifleLight = 0,
			RifleHeavy = 1,
			RifleAssault = 2,
			Shotgun = 3,
			ShotgunHeavy = 4,
			ShotgunAuto = 5,
			MiniGun = 6,
			None = 7,
			Why = 8,
		};

		public TimeSpan FiringRateOrig = new TimeSpan(0, 0, 0, 0, 300); //how fast the player gets shots off

		public Vector2 GunOffset = Vector2.Zero;


		public override void OnEnter()
		{
			base.OnEnter();
		}

		public override void Update()
		{
			base.Update();

			//countdown the 'rate' of the weapon, so it can shoot again. different for each gun
			Global.ActivePlayer.FiringRate -= cGameEngine.CurrentGameTimeElapsedUnPaused;
			// The cooldown keeps counting below zero, so ReadyToFire turns true only once it is
			// strictly negative, not at exactly zero.
			if (Global.ActivePlayer.FiringRate.TotalMilliseconds < 0) Global.ActivePlayer.ReadyToFire = true;
		}

		public virtual void Shoot()
		{
			Global.ActivePlayer.ReadyToFire = false;
			Global.ActivePlayer.FiringRate = FiringRateOrig;

			//if they have speed loaders, decrease the time until the next shot

			if (Global.ActivePlayer.MP.SpeedLoader)
			{
				// Each upgrade scales the cooldown by 0.8 and both can apply, so a 500 ms shotgun
				// drops to 400 ms with one and 320 ms with both.
				double value = Global.ActivePlayer.FiringRate.TotalMilliseconds;
				value = value * .8;
				Global.ActivePlayer.FiringRate = new TimeSpan(0, 0, 0, 0, (int)value);
			}

			if (Global.ActivePlayer.MP.SpeedLoaderUltra)
			{
				double value = Global.ActivePlayer.FiringRate.TotalMilliseconds;
				value = value * .8;
				Global.ActivePlayer.FiringRate = new TimeSpan(0, 0, 0, 0, (int)value);
			}
		}

	}
}
