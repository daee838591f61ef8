/*
 * A form shown over another form. It carries a Yes/No/None result, a numeric ID and a link back to
 * the form that shows it. cForm.PopUpAdd sets ParentForm and calls Activate, cForm.Update routes
 * input to the popup while it is set, and cForm.PopUpResult reads its Result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cPopUp : cForm
    {
        public enum POPUP_RESULT
        {
            None,
            No,
            Yes
        }

        /// <summary>
        /// Starts as None, the enum's default value. Only this class and its subclasses can change
        /// it.
        /// </summary>
        public POPUP_RESULT Result { get; protected set; }
        /// <summary>
        /// Read by cForm.PopUpGetID and set by the PopUpAdd overload that takes an ID.
        /// </summary>
        public int ID { get; set; }
        private SpriteFont mFont;
        protected cForm mParentForm;

        public cPopUp(string BackgroundName)
            : base(BackgroundName)
        {
            if (BackgroundName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(BackgroundName);
            }
            Name = BackgroundName;
        }

        public cPopUp(string BackgroundName, string FormName)
            : base(BackgroundName, FormName)
        {
            if (BackgroundName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(BackgroundName);
            }
            Name = FormName;
        }


        public cPopUp(string SpriteSheetName, Rectangle Rect, string FormName)
            : base(SpriteSheetName, Rect, FormName)
        {
            if (SpriteSheetName != "")
            {
                mBackground = cGameEngine.Content.Load<Texture2D>(SpriteSheetName);
            }
            mRect = Rect;
            Name = FormName;
            Initialize();
        }

        public cPopUp(Texture2D SpriteSheet, Rectangle Rect, string FormName)
            : base(SpriteSheet, Rect, FormName)
        {
        }

        /// <summary>
        /// Set by cForm.PopUpAdd before Activate, so the parent is already known when the popup
        /// activates.
        /// </summary>
        public cForm ParentForm
        {
            get
            {
                return mParentForm;
            }

            set
            {
                mParentForm = value;
            }
        }

        private void Initialize(string GraphicName)
        {
            base.Initialize();
            Result = POPUP_RESULT.None;

        }


    }
}
