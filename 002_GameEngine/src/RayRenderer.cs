/*
 * Draws a ray as a line of a given length with a four-line arrowhead at its far end, all in one
 * color, using one BasicEffect created on the first call. The shaft is drawn with an identity
 * world matrix. The world matrix is then changed so the arrowhead's local frame sits at the ray's
 * end, pointing back toward its start. The device's rasterizer state is swapped for no culling
 * while drawing and restored afterwards.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameEngine
{
    public static class RayRenderer
    {
        #region Unit primatives

        static BasicEffect effect;

        static VertexPositionColor[] verts = new VertexPositionColor[2];

        /// <summary>
        /// Arrowhead in local space: a tip at the origin and four points half a unit back along -Z,
        /// so it is 0.5 units long whatever the ray length.
        /// </summary>
        static VertexPositionColor[] arrowVerts = new VertexPositionColor[]
                                                {
                                                    new VertexPositionColor(Vector3.Zero, Color.White),
                                                    new VertexPositionColor(new Vector3(0.5f, 0, -0.5f), Color.White),
                                                    new VertexPositionColor(new Vector3(-0.5f, 0, -0.5f), Color.White),
                                                    new VertexPositionColor(new Vector3(0, 0.5f, -0.5f), Color.White),
                                                    new VertexPositionColor(new Vector3(0, -0.5f, -0.5f), Color.White),
                                                };

        static int[] arrowIndexs = new int[]
                                    {
                                        0, 1,
                                        0, 2,
                                        0, 3,
                                        0, 4
                                    };

        #endregion

        #region Rendering

        public static void Render(Ray ray, float length, GraphicsDevice graphicsDevice, Matrix view, Matrix projection, Color color)
        {
            // The effect is built once with the device passed on the first call and reused on
            // every later call.
            if (effect == null)
            {
                effect = new BasicEffect(graphicsDevice);
                // With vertex colors off, the white vertex colors are ignored and DiffuseColor
                // plus Alpha set the color; for example, alpha 128 gives 128 / 255, about 0.5.
                effect.VertexColorEnabled = false;
                effect.LightingEnabled = false;
            }

            verts[0] = new VertexPositionColor(ray.Position, Color.White);
            verts[1] = new VertexPositionColor(ray.Position + ray.Direction * length, Color.White);

            effect.DiffuseColor = color.ToVector3();
            effect.Alpha = color.A / 255f;
            // Reset on each call because the arrowhead step below leaves World changed.
            effect.World = Matrix.Identity;
            effect.View = view;
            effect.Projection = projection;

            // The caller's rasterizer state is saved here so it can be put back once both draws
            // are done.
            RasterizerState rasterizerState = graphicsDevice.RasterizerState;
            graphicsDevice.RasterizerState = RasterizerState.CullNone;

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                graphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, verts, 0, 1);

                // CreateLookAt from the end point toward the start, inverted, places the local
                // origin at the end and points local -Z back toward the start. Left replaces Up as
                // the up vector when the direction is exactly Up, where Up would be parallel to
                // the view direction. The second Apply makes the new World take effect for the
                // arrowhead.
                effect.World = Matrix.Invert(Matrix.CreateLookAt(verts[1].Position, verts[0].Position, (ray.Direction != Vector3.Up) ? Vector3.Up : Vector3.Left));
                pass.Apply();
                graphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineList, arrowVerts, 0, 5, arrowIndexs, 0, 4);
            }

            // Restores the state saved before drawing so later draws keep their own culling.
            graphicsDevice.RasterizerState = rasterizerState;
        }

        #endregion
    }
}
