/*
 * Popup advertising another game with the Promotion_Storm cue, which starts on Activate, stops as
 * authored on Deactivate, and is replayed at random during Update. Any menu button press closes it
 * through the parent form.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cPopUp_Storm : cPopUp
    {
        

        public cPopUp_Storm(string Background)
            : base(Background)
        {
            // Nothing to do
        }


        public override void Activate()
        {
            base.Activate();
            cGameEngine.AudioManager.Play("Promotion_Storm");
        }


        public override void Deactivate()
        {
            base.Deactivate();
            cGameEngine.AudioManager.Stop("Promotion_Storm", AudioStopOptions.AsAuthored);
        }
        public override void Update(GameTime gameTime)
        {
            // About one call in 300 replays the cue, using Play so the cue is tracked and Deactivate
            // can stop it.
            if (cGameEngine.RandomNum(0, 300) == 10)
            {
                cGameEngine.AudioManager.Play("Promotion_Storm");
            }
            base.Update(gameTime);
            if (cGameEngine.InputManager.MenuAnyButtonPressed == true)
            {
                // Clearing B keeps the closing press from also counting as the back press the
                // parent form checks.
                cGameEngine.InputManager.MenuJustPressedB = false;
                mParentForm.PopUpRemove();
            }
        }
    }
}
