/*
 * Base bird unit: each frame Update advances the bird's state machine, recentres its hit box on
 * Position and releases the bird once it leaves the play area, while Draw hands rendering to the
 * current state. Damage subtracts bullet damage; when that takes Hitpoints to zero or below, it
 * switches the state machine to Dead and credits the shooter's kill count. Subclasses override the
 * virtual methods and supply the graphics, offsets and stats.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Bird_Assassin
{
    public class cBird : cBaseUnit
    {
        public cStateMachine SM = new cStateMachine();
        public Vector2 Position;
        public cCollisionRect HitBox = new cCollisionRect();
        protected float mBounce = 0;
        protected float mSpeed = 0;
        protected Texture2D mBirdGraphic;
        protected Texture2D mBirdDyingGraphic;
        protected Texture2D mBirdDeadGraphic;
        protected Texture2D mBirdAttackGraphic;

        public Texture2D BirdGraphic { get { return mBirdGraphic; } }
        public Texture2D BirdDyingGraphic { get { return mBirdDyingGraphic; } }
        public Texture2D BirdDeadGraphic { get { return mBirdDeadGraphic; } }
        public Texture2D BirdAttackGraphic { get { return mBirdAttackGraphic; } }

        public Vector2 CenterOffset;
        public Vector2 CenterOffsetDead;
        public Vector2 CenterOffsetDeadLeftFacing;
        public Color BirdTint = Color.White;
        public bool InUse = false;
        public float Hitpoints = 0;
        public float AttackRangeToCauseDamage;
        public float AttackRangeToStartAttack;
        public float DamageAmount = 0;
        public float Speed
        {
            get { return mSpeed; }
            set { mSpeed = value; }
        }

        public cAnimationSpriteSheet2D MoveLeft = new cAnimationSpriteSheet2D();
        public cAnimationSpriteSheet2D DyingLeft = new cAnimationSpriteSheet2D();
        public Vector2 PowerOf2Offset = new Vector2(0, 0);
        public float OriginalAltitude = 0;
        public float Range = 0;

        /// <summary>
        /// Example: with Hitpoints 10 and bullets of 4, Hitpoints goes to 6, then 2, then -2, so
        /// the third hit sets Dead.
        /// </summary>
        public virtual void Damage(cBullet Bullet)
        {
            Hitpoints -= Bullet.Damage;
            if (Hitpoints <= 0)
            {
                SM.SetStateById((int)BIRD_STATES.Dead);
                Bullet.Player.KillCount.TotalAll++;
            }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Activate()
        {
        }

        public virtual void Update()
        {
            // The state moves Position first, so the hit box below is centred on this frame's
            // position; with Width 40 and X 300, HitBox.X becomes 280.
            SM.Update();

            HitBox.X = (int)Position.X - (HitBox.Width / 2);
            HitBox.Y = (int)Position.Y - (HitBox.Height / 2);

            // There is no right-edge test because spawn states place birds beyond SCREEN_W. A bird
            // is released only once it is past x -500, or more than 100 px above or below the
            // screen.
            if (Position.X < -500 || Position.Y > cGameEngine.SCREEN_H + 100 || Position.Y < -100)
            {
                InUse = false;
            }
        }

        public virtual void Draw()
        {
            SM.Draw2D();
        }

        protected Vector2 TempBloodPos = new Vector2(0, 0);
    }
}
