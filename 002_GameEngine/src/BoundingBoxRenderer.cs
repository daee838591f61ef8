/*
 * Draws a bounding box as a wireframe of twelve coloured lines. On the first call it builds a
 * shared BasicEffect and vertex buffer. On every call it copies the box's eight corners into a
 * static vertex array and takes the engine's current view and projection. It then issues a single
 * indexed line-list draw that reads vertices and indices straight from the static arrays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public static class BoundingBoxRenderer
    {
        private static BasicEffect effect;
        private static VertexBuffer VertBuf;

        public static void Render(BoundingBox box, Color color)
        {
            // The effect and buffer are built on the first call rather than when the type loads,
            // so the graphics device is only read once rendering starts.
            if (effect == null)
            {
                effect = new BasicEffect(cGameEngine.Graphics.GraphicsDevice);
                effect.VertexColorEnabled = true;
                effect.LightingEnabled = false;
                effect.DiffuseColor = Vector3.One;
                effect.World = Matrix.Identity;
                VertBuf = new VertexBuffer(cGameEngine.Graphics.GraphicsDevice, typeof(VertexPositionColor), verts.Length, BufferUsage.None);
            }

            // XNA returns the four near-face corners first and then the four far-face corners in
            // the same winding, which is the layout the index table relies on.
            Vector3[] corners = box.GetCorners();
            for (int i = 0; i < 8; i++)
            {
                verts[i].Position = corners[i];
                verts[i].Color = color;
            }

            cGameEngine.Graphics.GraphicsDevice.SetVertexBuffer(VertBuf);
            effect.View = cGameEngine.View;
            effect.Projection = cGameEngine.Projection;
            effect.CurrentTechnique.Passes[0].Apply();
            // The index table holds 24 entries, so 24 / 2 = 12 line segments, one per box edge.
            cGameEngine.Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineList, verts, 0, 8, indices, 0, indices.Length / 2);
        }

        private static VertexPositionColor[] verts = new VertexPositionColor[8];
        /// <summary>
        /// The pairs are the four edges of corners 0–3, then the four edges joining corner i to
        /// corner i + 4, then the four edges of corners 4–7.
        /// </summary>
        private static int[] indices = new int[]
                                           {
                                               0, 1,
                                               1, 2,
                                               2, 3,
                                               3, 0,
                                               0, 4,
                                               1, 5,
                                               2, 6,
                                               3, 7,
                                               4, 5,
                                               5, 6,
                                               6, 7,
                                               7, 4,
                                           };
    }
}
