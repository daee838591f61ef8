/*
 * Builds a wire-frame unit sphere once, from three circles in the XY, XZ and YZ planes, and stores
 * it in a static vertex buffer. Any BoundingSphere can then draw itself through an extension
 * method that scales and moves that shared mesh. Initialize must run before Draw, because Draw
 * reads the effect, buffer and line count that Initialize sets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
 
namespace GameEngine
{
    // Demonstrates how to render a BoundingSphere.
    // (This technique works for all bounding volumes)
    public static class BoundingSphereRenderer
    {
        /// <summary>
        /// Holds the unit-sphere line vertices. Every Draw call reuses this buffer, so spheres of
        /// any size share it.
        /// </summary>
        static VertexBuffer vertBuffer;
        static BasicEffect effect;
        static int lineCount;
 
        public static void Initialize(GraphicsDevice graphicsDevice, int sphereResolution)
        {
            effect = new BasicEffect(graphicsDevice);
            effect.LightingEnabled = false;
            effect.VertexColorEnabled = true;
            // Leaves room for sphereResolution+1 segments per circle across three circles, since
            // the float angle loops may take one extra step when rounding leaves the last angle
            // just under TwoPi. A resolution of 16 gives 51 lines and 102 vertices.
            lineCount = (sphereResolution+1)*3;
 
            VertexPositionColor[] verts = new  VertexPositionColor[lineCount*2];
 
            float step = MathHelper.TwoPi / sphereResolution;
            int i = 0;
            // Each pass writes one segment as a vertex pair, from angle a to a + step on the unit
            // circle in the XY plane.
            for (float a = 0.0f; a < MathHelper.TwoPi; a += step)
            {
                verts[i++] = new VertexPositionColor(new Vector3((float)Math.Cos(a), 
                                (float)Math.Sin(a), 0), Color.Blue);
                verts[i++] = new VertexPositionColor(new Vector3((float)Math.Cos(a + step), 
                                (float)Math.Sin(a + step), 0), Color.Blue);
            }
            for (float a = 0.0f; a < MathHelper.TwoPi; a += step)
            {
                verts[i++] = new VertexPositionColor(new Vector3((float)Math.Cos(a), 0,
                                (float)Math.Sin(a)), Color.Red);
                verts[i++] = new VertexPositionColor(new Vector3((float)Math.Cos(a + step), 0,
                                (float)Math.Sin(a + step)), Color.Red);
            }
            // The index i carries on from the earlier loops, so the three circles sit one after
            // another in the array.
            for (float a = 0; a < MathHelper.TwoPi; a += step)
            {
                verts[i++] = new VertexPositionColor(new Vector3(0, (float)Math.Cos(a), 
                                (float)Math.Sin(a)), Color.Green);
                verts[i++] = new VertexPositionColor(new Vector3(0, (float)Math.Cos(a + step), 
                                (float)Math.Sin(a + step)), Color.Green);
            }
 
 
            vertBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionColor), verts.Length, BufferUsage.WriteOnly);
            vertBuffer.SetData<VertexPositionColor>(verts);
        }
 
        public static void Draw(this BoundingSphere sphere, Matrix view, Matrix projection)
        {
            if (effect == null)
                throw new InvalidOperationException("You must call Initialize before you can render any spheres.");
            
            effect.GraphicsDevice.SetVertexBuffer(vertBuffer);
                        
            // Scaling before translating turns the unit mesh into this sphere: with radius 2 and
            // centre (5,0,0), the vertex (1,0,0) lands at (7,0,0).
            effect.World = Matrix.CreateScale(sphere.Radius) * Matrix.CreateTranslation(sphere.Center);
            effect.View = view;
            effect.Projection = projection;
 
            effect.CurrentTechnique.Passes[0].Apply();
            // Submits the whole buffer from vertex 0 as independent line pairs.
            effect.GraphicsDevice.DrawPrimitives(PrimitiveType.LineList, 0, lineCount);
        }
 
    };
}
