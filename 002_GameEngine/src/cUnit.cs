/*
 * Game unit that adds an ID, clamped hitpoints, velocity and a hit box to cBaseUnit. Update
 * applies velocity and rotation speed once per call, and Draw3D renders the model with a world
 * matrix built from the current rotation, scale and position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cUnit : cBaseUnit
    {
        /// <summary>
        /// Shared by all units; each constructor increments it first, so the first unit gets ID 1.
        /// </summary>
        private static int NextID;
        public int ID;

		public bool DeleteMe;

		protected float mHitpoints = 100f;
		protected float mHitpointsMax = 100f;

		public float Hitpoints { get { return mHitpoints; } }

		public float AlphaValue = 1f;

        public bool AffectedByGravity = true;

		/// <summary>
		/// Sets both the maximum and the current hitpoints, so a unit starts at full health.
		/// </summary>
		public void InitHitpoints(float Amount) 
		{ 
			mHitpointsMax = Amount;
			mHitpoints = mHitpointsMax;
		}

		public Vector3 DesiredPosition = Vector3.Zero;
        public Vector3 Velocity = Vector3.Zero;

        public float Altitude = -1f;

        public float ForwardDistance = -1f;
        public float BackwardDistance = -1f;

        public BoundingBox HitBox = new BoundingBox();
        public float Tilt = 0;

        public cUnit()
        {
            NextID++;
            ID = NextID;
        }

		//----------------------------------------------------------------------------
		public virtual void Repair(float Amount)
		{
			// Healing is capped at the maximum; for example, 90 of 100 repaired by 30 ends at 100.
			mHitpoints += Amount;
			if (mHitpoints > mHitpointsMax)
			{
				mHitpoints = mHitpointsMax;
			}
		}

		//----------------------------------------------------------------------------
		public virtual void Damage(float Amount)
		{
			// Hitpoints never go below 0; for example, 20 damaged by 50 ends at 0.
			mHitpoints -= Amount;
			if (mHitpoints <= 0)
			{
				mHitpoints = 0;
			}
		}

        public virtual void Initialize()
        {

        }

        protected override void Load(string Name)
        {
            base.Load(Name); 
        }


        public virtual void Update()
        {
            Position += Velocity;
            Rotation += RotationAmount;
        }

        public virtual void Draw2D()
        {
        }

        public virtual void Draw3D()
        {
            // XNA applies these left to right: rotate about X, then Z, then Y, then scale, then
            // move to Position.
            Matrix MatrixWorld = Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationZ(Rotation.Z) * Matrix.CreateRotationY(Rotation.Y) * Matrix.CreateScale(Scale) * Matrix.CreateTranslation(Position);

            cGameEngine.DrawModel(UnitModel, MatrixWorld);
        }

        public virtual void Draw2DAfter3D()
        {

        }
    }
}
