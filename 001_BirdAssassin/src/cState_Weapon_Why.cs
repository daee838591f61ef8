/*
 * A weapon state that sets a 500 ms FiringRateOrig. On entry it swaps the player's chest texture
 * for this weapon's graphic. Shoot runs the base shot, then clears ReadyToFire. Update and Draw2D
 * only defer to the base class.
 */
using System;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cState_Weapon_Why : cState_Weapon
    {
        private cPlayer mPlayer;
        private Texture2D mPlayerChestWeapon;

        public cState_Weapon_Why( cPlayer Player )
            : base()
        {
            mPlayer = Player;
            mStateId = (int)cState_Weapon.WEAPON_TYPES.Why;
            mPlayerChestWeapon = cGameEngine.Content.Load<Texture2D>( "GameScreen/Player_WHY" );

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

            // ReadyToFire is cleared on Global.ActivePlayer, not on the mPlayer given to the
            // constructor.
            Global.ActivePlayer.ReadyToFire = false;
        }

        public override void Draw2D()
        {
            base.Draw2D();
        }
    }
}
