using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

using GameEngine;

namespace Bird_Assassin
{
    class cPopUp_Purchase_Game : cPopUp
    {
        Color mGrayBackGroundColor = new Color(0.1f, 0.1f, 0.1f, 0.9f);
        /// <summary>
        /// The first Update after Activate is skipped so the press that opened the popup is not
        /// read as the press that closes it.
        /// </summary>
        bool SkipUpdate = true;

        public cPopUp_Purchase_Game(string Background, string FormName)
            : base(Background, FormName)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

        }

        public override void Activate()
        {
            base.Activate();

            // for some reason the result can carry over.  But make sure it is cleared when activated to be safe
            Result = POPUP_RESULT.None;
            SkipUpdate = true;

        }

        public override void Deactivate()
        {
            base.Deactivate();

            // this handles the deeper underlying popups, but the two current are a exception
            cGameEngine.AudioManager.ResumeAll();

        }

        public override void Update(GameTime gameTime)
        {
            if (SkipUpdate == true)
            {
                SkipUpdate = false;
                return;
            }

            base.Update(gameTime);

            // this is a timing hack, somthing is different about this popup
            // this popup is activated after a dialog box that is newly written and no other
            // popup over-rides this behavor.  it wasn't memory managed in the 360 even, so it can't
            // be handled internally in the new popup
            if (cGameEngine.InputManager.MenuAnyButtonPressed == true || cMouse.ButtonLeftJustClicked == true || cMouse.ButtonRightJustClicked == true)
            {
                // this is hack, when you call OK from the conformation dialog box, it leaves button pressed is true, which is bad
                // so the two next are hacks, so bypass this and wait for the up
                cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
                cGameEngine.InputManager.ButtonJustPressedY[(int)Global.ActivePlayer.ActiveController] = false;
                cGameEngine.InputManager.ButtonJustPressedX[(int)Global.ActivePlayer.ActiveController] = false;

                ParentForm.PopUpRemove();
                return;
            }


        }
    }
}
