/*
 * Popup advertising another game: Activate starts the Promotion_WhatThe cue, Deactivate stops it
 * as authored, and any menu button press closes it through the parent form.
 */
using GameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cPopUp_WhatThe : cPopUp
    {
        

        public cPopUp_WhatThe(string Background)
            : base(Background)
        {
            // Nothing to do
        }


        public override void Activate()
        {
            base.Activate();
            cGameEngine.AudioManager.Play("Promotion_WhatThe");
        }


        public override void Deactivate()
        {
            base.Deactivate();
            cGameEngine.AudioManager.Stop("Promotion_WhatThe", AudioStopOptions.AsAuthored);
        }

        public override void Update(GameTime gameTime)
        {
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
