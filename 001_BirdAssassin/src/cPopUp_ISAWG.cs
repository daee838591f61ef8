/*
 * Popup advertising another game: Activate starts the Promotion_ISAWG cue, Deactivate stops it as
 * authored, and Update closes the popup through the parent form when any menu button is pressed.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cPopUp_ISAWG : cPopUp
    {
        

        public cPopUp_ISAWG(string Background)
            : base(Background)
        {
            // Nothing to do
        }


        public override void Activate()
        {
            base.Activate();
            cGameEngine.AudioManager.Play("Promotion_ISAWG");
        }


        public override void Deactivate()
        {
            base.Deactivate();
            cGameEngine.AudioManager.Stop("Promotion_ISAWG", AudioStopOptions.AsAuthored);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (cGameEngine.InputManager.MenuAnyButtonPressed == true)
            {
                // Clears B so the dismissing press is not also read as B, which the parent form
                // uses to go back.
                cGameEngine.InputManager.MenuJustPressedB = false;
                mParentForm.PopUpRemove();
            }
        }
    }
}
