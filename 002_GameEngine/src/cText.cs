/*
 * A single on-screen message with a position, color, font and fade behaviour. Forms and the form
 * manager create these messages, call Update each frame to advance the fade, and call Draw to
 * render them. A FadeOut message sets DeleteMe once it is nearly transparent, so its owner can
 * drop it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cText
    {
        public enum TEXT_TYPE
        {
            FadeOut,
            FadeIn,
            Static
        }

        /// <summary>
        /// Shared by all instances. GetNextID increments it before returning, so the first id
        /// handed out is 1.
        /// </summary>
        static int NextID;
        public int ID { get; set; }
        public Vector2 mPos;
        public Color mColor = new Color(255, 255, 255, 255);
        private string mText;
        private bool mDeleteMe;
        public TEXT_TYPE mTextType;
        public SpriteFont mFont;

        public cText(int id, Vector2 Pos, string Text)
        {
            // Defaults to FadeOut.
            Initialize(id, Pos, Text, TEXT_TYPE.FadeOut);
        }
        public cText(int id, Vector2 Pos, string Text, TEXT_TYPE TextType)
        {
            Initialize(id, Pos, Text, TextType);
        }
        private void Initialize(int id, Vector2 Pos, string Text, TEXT_TYPE TextType)
        {
            ID = id;
            mPos = Pos;
            mText = Text;
            mTextType = TextType;
            // Falls back to size 20 if size 18 isn't found. If neither is found, mFont stays null
            // and Draw skips the message.
            mFont = cGameEngine.FontFind("Miramonte", 18);
            if (mFont == null)
            {
                mFont = cGameEngine.FontFind("Miramonte", 20);
            }
        }

        public static int GetNextID()
        {
            NextID = NextID + 1;
            return NextID;
        }

        public bool DeleteMe
        {
            get
            {
                return mDeleteMe;
            }
        }

        public void Update()
        {
            if (mTextType == TEXT_TYPE.FadeOut)
            {
                // Each call moves the color 1% of the remaining way toward transparent, so the
                // fade is fast at first and then slows. Deletion is flagged once alpha reaches 5
                // or below.
                mColor = Color.Lerp(mColor, Color.Transparent, .01f);
                if (mColor.A <= 5)
                {
                    mDeleteMe = true;
                }
            }
            else if (mTextType == TEXT_TYPE.FadeIn)
            {
                // mColor starts as opaque white, so this changes nothing unless a caller has set
                // another color first. Static messages never change.
                mColor = Color.Lerp(mColor, Color.White, .01f);
            }
        }

        public void Draw()
        {
            if (mFont != null)
            {
                cGameEngine.SpriteBatch.DrawString(mFont, mText, mPos, mColor);
            }
        }
    }
}
