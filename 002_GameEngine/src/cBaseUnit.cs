/*
 * Holds a unit's 3D transform values and model; Load fetches the model through the engine's
 * content manager and sizes the bone transform array to match the model's bones.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cBaseUnit
    {
        public Vector3 Rotation = new Vector3(0, -(float)Math.PI/2, 0);
        public Vector3 RotationAmount = Vector3.Zero;
        public Vector3 Position = Vector3.Zero;

        public Matrix MatrixRotation;
        public float Scale = 1f;
        public Model UnitModel;
        public Matrix[] boneTransforms;

        protected virtual void Load(string Name)
        {
            UnitModel = cGameEngine.Content.Load<Model>(Name);
            boneTransforms = new Matrix[UnitModel.Bones.Count];
        }
    }
}
