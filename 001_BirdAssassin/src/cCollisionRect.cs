/*
 * Wraps an XNA BoundingBox as a 2D rectangle. This class only ever sets the X and Y of its
 * corners, so Z stays at 0 and the 3D intersection and containment tests act as 2D ones. Width and
 * Height are cached in fields so the X, Y and Bottom setters can move the box while keeping its
 * size. Static helpers return the signed overlap depth between two rectangles, for either XNA
 * Rectangles or these wrappers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bird_Assassin
{
    public class cCollisionRect
    {
        public BoundingBox Box;
        public Rectangle Rect()
        {
            // Corner coordinates and size are truncated to int, so a box starting at 10.9 starts
            // at 10.
            Rectangle Data = new Rectangle((int)Box.Min.X, (int)Box.Min.Y, (int)Width, (int)Height);
            return Data;
        }

        /// <summary>
        /// Width and Height fill these in. They must be set before X, Y or Bottom, which otherwise
        /// move the box with a size of 0.
        /// </summary>
        private float mWidth, mHeight;

        public bool Intersects(cCollisionRect CR)
        {
            bool Data = Box.Intersects(CR.Box);
            return Data;
        }

        public Boolean Intersects(Vector2 Pos)
        {
            // The point gets Z 0, matching the box's Z of 0, so only X and Y decide the result;
            // any result other than Contains counts as no hit.
            ContainmentType DataType = Box.Contains(new Vector3(Pos,0));
            Boolean Data = false;
            if (DataType == ContainmentType.Contains)
                Data = true;
            return Data;
        }

        public float Top
        {
            get
            {
                return Box.Min.Y;
            }
        }

        public float Bottom
        {
            get
            {
                return Box.Max.Y;
            }
            set
            {
                // Places the bottom edge at value while keeping the cached height, e.g. height 60
                // and value 500 give Min.Y 440.
                Box.Min.Y = value - mHeight;
                Box.Max.Y = value;
            }
        }

        public float Right
        {
            get
            {
                return Box.Max.X;
            }
        }

        public float Left
        {
            get
            {
                return Box.Min.X;
            }
        }

        public float X
        {
            get
            {
                return Box.Min.X;
            }
            set
            {
                Box.Min.X = value;
                // Max is rebuilt from the cached width rather than the current one, so a Box
                // edited directly through the public field is resized here.
                Box.Max.X = Box.Min.X + mWidth;
            }
        }

        public float Y
        {
            get
            {
                return Box.Min.Y;
            }
            set
            {
                Box.Min.Y = value;
                Box.Max.Y = Box.Min.Y + mHeight;
            }
        }

        public float Width
        {
            get
            {
                // The getters measure the live box, while the setters extend Max from the current
                // Min and leave Min in place.
                return Box.Max.X - Box.Min.X;
            }
            set
            {
                Box.Max.X = Box.Min.X + value;
                mWidth = value;
            }

        }

        public float Height
        {
            get
            {
                return Box.Max.Y - Box.Min.Y;
            }
            set
            {
                Box.Max.Y = Box.Min.Y + value;
                mHeight = value;

            }
        }

        public void Draw()
        {
        }

        /// <summary>
        /// Returns how far A must move on each axis to stop overlapping B, signed by which side A's
        /// centre lies on. It returns (0, 0) when the edges only touch or the rectangles are apart.
        /// Example: A at (0,0) and B at (5,0), both 10x10, give distanceX -5 and minDistanceX 10,
        /// so depthX is -5. distanceY is 0, which takes the negative branch and gives depthY -10.
        /// </summary>
        public static Vector2 GetIntersectionDepth(Rectangle rectA, Rectangle rectB)
        {
            // Calculate half sizes.
            float halfWidthA = rectA.Width / 2.0f;
            float halfHeightA = rectA.Height / 2.0f;
            float halfWidthB = rectB.Width / 2.0f;
            float halfHeightB = rectB.Height / 2.0f;

            // Calculate centers.
            Vector2 centerA = new Vector2(rectA.Left + halfWidthA, rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(rectB.Left + halfWidthB, rectB.Top + halfHeightB);

            // Calculate current and minimum-non-intersecting distances between centers.
            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            float minDistanceX = halfWidthA + halfWidthB;
            float minDistanceY = halfHeightA + halfHeightB;

            // If we are not intersecting at all, return (0, 0).
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
                return Vector2.Zero;

            // Calculate and return intersection depths.
            float depthX = distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX;
            float depthY = distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY;
            return new Vector2(depthX, depthY);
        }

        /// <summary>
        /// Same computation on the wrapper's float edges, without the integer sizes of the
        /// Rectangle overload.
        /// </summary>
        public static Vector2 GetIntersectionDepth(cCollisionRect rectA, cCollisionRect rectB)
        {
            // Calculate half sizes.
            float halfWidthA = rectA.Width / 2.0f;
            float halfHeightA = rectA.Height / 2.0f;
            float halfWidthB = rectB.Width / 2.0f;
            float halfHeightB = rectB.Height / 2.0f;

            // Calculate centers.
            Vector2 centerA = new Vector2(rectA.Left + halfWidthA, rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(rectB.Left + halfWidthB, rectB.Top + halfHeightB);

            // Calculate current and minimum-non-intersecting distances between centers.
            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            float minDistanceX = halfWidthA + halfWidthB;
            float minDistanceY = halfHeightA + halfHeightB;

            // If we are not intersecting at all, return (0, 0).
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
                return Vector2.Zero;

            // Calculate and return intersection depths.
            float depthX = distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX;
            float depthY = distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY;
            return new Vector2(depthX, depthY);
        }
    }
}
