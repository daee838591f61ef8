/*
 * The player's unarmed weapon state. It loads the no-weapon chest texture once and puts it on the
 * player on entry. It sets a 500 ms firing rate. A shot only marks the player as not ready to
 * fire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Weapon_None : cState_Weapon
    {
        private cPlayer mPlayer;
        private Texture2D mPlayerChestWeapon;

        public cState_Weapon_None(cPlayer Player)
        {
            mPlayer = Player;
            mStateId = (int) cState_Weapon.WEAPON_TYPES.None;

            mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_NoWeapon");

            // This firing interval is 500 milliseconds.
            FiringRateOrig = new TimeSpan(0, 0, 0, 0, 500);

        }

        public override void OnEnter()
        {
            base.OnEnter();

            mPlayer.mPlayerChest = mPlayerChestWeapon;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Shoot()
        {
            base.Shoot();

            // This clears the flag on Global.ActivePlayer, not on the mPlayer given to the
            // constructor.
            Global.ActivePlayer.ReadyToFire = false;
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
  
    }
}
