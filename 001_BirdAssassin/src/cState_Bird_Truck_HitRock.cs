/*
 * Wrecked-truck state entered when the truck bird hits a rock. On entry it zeroes the bird's
 * DamageAmount, plays the crash sound and stops the truck-chase music. After that it only draws
 * the wrecked truck texture at the bird's position. Update adds nothing to the base, so this state
 * never moves the bird or changes state on its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cState_Bird_Truck_HitRock : cState_Bird
    {
        Texture2D mTruckGraphic;

        Vector2 OffsetPos = new Vector2(200, 50);

        public cState_Bird_Truck_HitRock(cBird Bird)
        {
            mStateId = (int)BIRD_STATES.HitRock;

            mBird = Bird;

            mTruckGraphic = cGameEngine.Content.Load<Texture2D>("Birds/CarChase_01_Wrecked");
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Zeroed on entry, so the truck's damage value stays at zero for as long as it is in
            // this state.
            mBird.DamageAmount = 0;

            cGameEngine.AudioManager.PlayQuick("fx_car_crash");
            cGameEngine.AudioManager.Stop("Music_TruckChase", AudioStopOptions.AsAuthored);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Draw2D()
        {
            base.Draw2D();

            // Whole texture, untinted, no rotation, zero origin, scale 1, so the top-left sits at
            // Position minus CenterOffset.
            cGameEngine.SpriteBatch.Draw(mTruckGraphic,
                                mBird.Position - mBird.CenterOffset,
                                new Rectangle?(),
                                 Color.White,
                                 0,
                                 new Vector2(0, 0),
                                 1,
                                 SpriteEffects.None,
                                 0);
        }
    }
}
