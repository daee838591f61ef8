/*
 * Runs a falling bomb bird that registers fall, ground explosion and mid-air explosion states.
 * Update keeps the hit box centred on Position, runs the state machine and releases the bomb once
 * it leaves the play area. Damage sends it from Fall to the mid-air explosion.
 */
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{	
	class cBird_Bomb : cBird
	{
		public 	Vector2				Velocity;
		public 	float				Angle;
		public 	float				AngleVelocity;
        
		public override void Initialize()
		{
			base.Initialize();

            mBirdGraphic = cGameEngine.Content.Load<Texture2D>(
				"Birds/Owl/Owl_Bomb");

			CenterOffset = new Vector2(45, 45);
			CenterOffsetDead = new Vector2(45, 45);

            HitBox.Width = 70;
			HitBox.Height = 60;

            SM.Add(new cState_Bomb_Fall(this));
            SM.Add(new cState_Bomb_Explode(this));
            SM.Add(new cState_Bomb_Explode_In_Air(this));
        }

        /// <summary>
        /// Only a hit with positive damage during Fall counts, and it switches to ExplodeInAir;
        /// hits in any other state are ignored.
        /// </summary>
        public override void Damage(cBullet Bullet)
        {
            if ((Bullet.Damage > 0) && (SM.CurrentState().StateId == (int)BIRD_STATES.Fall))
            {
                Hitpoints -= Bullet.Damage;
                SM.SetStateById((int)BIRD_STATES.ExplodeInAir);
            }
        }

		public override void Update()
		{
            // The hit box is centred on Position, so a width of 70 gives X = Position.X - 35.
            HitBox.X = (int)Position.X - HitBox.Width/ 2.0f;
            HitBox.Y = (int)Position.Y - HitBox.Height/ 2.0f;
			
			SM.Update();

            if ((Position.X < -500) || (Position.Y > 820) || (Position.Y < -100))
            {
                InUse = false;
            }
		}

		public override void Draw()
		{
			base.Draw();
		}
    }
}
