using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cBird_Can : cBird
    {
        public float Angle = 0;
        public float AngleSpeed = 0;

        public int Money;

        public override void Initialize()
        {
            base.Initialize();

            // Load the graphics

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Can");
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Can");

            // Default attribute settings

            Speed = 0;

            // Center the sprite

            CenterOffset = new Vector2(40, 40);                          // Shif the center by the half of size
            CenterOffsetDead = new Vector2(40, 40);

            // Fix the hitbox

            HitBox.Width = 40;
            HitBox.Height = 40;

            // Hitpoints

            Hitpoints = 1;

            // State Mangement

            SM.Add(new cState_Can_Spawn(this));
            SM.Add(new cState_Can_Fall(this));
        }

        public override void Damage(cBullet Bullet)
        {
            // Any hit switches straight to CanFall, without calling base.Damage, so
            // hitpoints are not used for the can.
            SM.SetStateById((int)BIRD_STATES.CanFall);
            // The kill is credited to the active player, not to the player who fired the bullet.
            Global.ActivePlayer.KillCount.Can += 1;
            Global.Hud.LastPickupMoney = Global.CanMoney;

            cGameEngine.AudioManager.PlayQuick("fx_Shot_Can");
        }

        public override void Update()
        {
            base.Update();

            // The hitbox follows the position each frame; the 20 pixel shift centres the 40x40 box
            // on the 80x80 sprite.
            HitBox.X = (int)Position.X + 20;
            HitBox.Y = (int)Position.Y + 20;
        }

        public override void Draw()
        {
            // Custom can draw because of angular speed !

            cGameEngine.SpriteBatch.Draw(mBirdGraphic, Position + CenterOffsetDead, null, Color.White, Angle, new Vector2(40, 40), 1, SpriteEffects.None, 0);
        }
    }
}
