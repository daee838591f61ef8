/*
 * Holds every registered form, tracks the current one, and forwards each frame's update and draw
 * calls to it. It also runs at most one screen transition at a time and keeps a list of global
 * text messages. Forms join through FormAdd, and the first one added becomes current and is
 * activated. TransitionToNewForm either switches forms at once or starts a registered cTransition,
 * giving it the target and source forms; Update then advances the transition and drops it once it
 * is Done. The draw methods call straight into the current form, so a form must be added before
 * any draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cFormManager
    {
        /// <summary>
        /// ftNone and ftRandom are special negative codes. Non-negative values index mTransitions,
        /// and ftFadeOut is 0 because the constructor registers the fade transition first.
        /// </summary>
        public enum FORM_TRANSITIONS
        {
            ftNone = -2,
            ftRandom = -1,
            ftFadeOut,
            ft_MAX
        }

        private cForm mCurrentForm;

        /// <summary>
        /// Non-null while a transition runs, and while it is set no new transition can start.
        /// </summary>
        private cTransition mCurrentTransition;
        private List<cTransition> mTransitions = new List<cTransition>();
        /// <summary>
        /// Index of the last transition started, so ftRandom can avoid repeating it. It starts at
        /// 0.
        /// </summary>
        private int mLastTransition; // used by random...

        private Texture2D mPauseScreen;
        private Vector2 mPauseScreenPos = Vector2.Zero;

        private List<cText> mText = new List<cText>();

        public bool ForceDrawPopUp;
        private List<cForm> mForms = new List<cForm>();
        public List<cForm> GetForms()
        {
            return mForms;
        }

        public cFormManager()
        {
            cTransition fo = new cTransition_FadeOutReallyFast();
            mTransitions.Add(fo);
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Each TextAdd overload moves the existing messages up 30 pixels before adding, which
        /// keeps the newest message at the bottom. The overloads without an id take a fresh one
        /// from cText's shared counter.
        /// </summary>
        public int TextAdd(Vector2 Pos, string Text, cText.TEXT_TYPE TextType)
        {
            int ret = cText.GetNextID();
            for (int l = 0; l < mText.Count; l++)
                mText[l].mPos.Y -= 30;
            mText.Add(new cText(ret, Pos, Text, TextType));
            return ret;
        }

        public int TextAdd(Vector2 Pos, string Text)
        {
            int ret = cText.GetNextID();
            for (int l = 0; l < mText.Count; l++)
                mText[l].mPos.Y -= 30;
            mText.Add(new cText(ret, Pos, Text));
            return ret;
        }

        public void TextAdd(int id, Vector2 Pos, string Text, cText.TEXT_TYPE TextType)
        {
            for (int l = 0; l < mText.Count; l++)
                mText[l].mPos.Y -= 30;
            mText.Add(new cText(id, Pos, Text, TextType));
        }

        public void TextAdd(int id, Vector2 Pos, string Text)
        {
            for (int l = 0; l < mText.Count; l++)
                mText[l].mPos.Y -= 30;
            mText.Add(new cText(id, Pos, Text));
        }

        public void TextClear()
        {
            mText.Clear();
        }

        public void FormAdd(cForm Form)
        {
            // Forms are kept in the order they were added, which is the order FindFormByName
            // searches.
            mForms.Add(Form);
            if (mCurrentForm == null)
            {
                mCurrentForm = Form;
                mCurrentForm.Activate();
            }
        }

        /// <summary>
        /// Returns the new entry's index, which can be passed as the TransitionType of
        /// TransitionToNewForm. With only the built-in fade registered, the first call returns 1.
        /// </summary>
        public int TransitionAdd(cTransition Transition)
        {
            int ret = -1;
            mTransitions.Add(Transition);
            ret = mTransitions.Count - 1;
            return ret;
        }

        public bool TransitionInProgress
        {
            get
            {
                bool ret = false;
                if (mCurrentTransition != null)
                    ret = true;
                return ret;
            }
        }

        // Return the form our current transition is heading too, if any.
        // if not return null.
        public cForm TransitioningToForm
        {
            get
            {
                cForm ret = null;
                if (mCurrentTransition != null)
                    ret = mCurrentTransition.TransitionToForm;
                return ret;
            }
        }

        public bool TransitionToNewForm(string FormName, FORM_TRANSITIONS TransitionType)
        {
            return TransitionToNewForm(FormName, (int)TransitionType);
        }

        public bool TransitionToNewForm(string FormName, int TransitionType)
        {
            bool ret = false;

            // If someone tries to transition while one is going on, we
            // will ignore it and return no.
            if (mCurrentTransition != null)
                return ret;

            // Simple transition
            if (TransitionType == (int)FORM_TRANSITIONS.ftNone)
            {
                // Switches at once. The form is looked up by name, and SetCurrentForm deactivates
                // the old form before activating the new one.
                SetCurrentForm(FindFormByName(FormName));
                ret = true;
            }
            else if (TransitionType == (int)FORM_TRANSITIONS.ftRandom)
            {
                // push back so we don't get quick dejavu when multiple random transitions are happening...

                int typetouse = mLastTransition;

                // With only one registered transition there is nothing else to pick, so the
                // reroll is skipped and that transition is used again.
                while (typetouse == mLastTransition && mTransitions.Count() > 1)
                    typetouse = cGameEngine.RandomNum(0, mTransitions.Count() - 1);

                // Recorded so that the next random pick rerolls away from it when more than one
                // transition exists.
                mLastTransition = typetouse;


                // The same transition instances are reused, so Initilize resets this one before it
                // is given its target and source forms.
                mCurrentTransition = mTransitions[typetouse];
                mCurrentTransition.Initilize();
                mCurrentTransition.TransitionToForm = FindFormByName(FormName);
                mCurrentTransition.TransitionFromForm = mCurrentForm;
                ret = true;
            }
            else
            {
                // push back so we don't get quick dejavu when multiple random transitions are happening...
                mLastTransition = TransitionType;

                // Any other value indexes mTransitions directly; a value outside 0 to Count-1
                // makes the list indexer throw.
                mCurrentTransition = mTransitions[TransitionType];
                mCurrentTransition.Initilize();
                mCurrentTransition.TransitionToForm = FindFormByName(FormName);
                mCurrentTransition.TransitionFromForm = mCurrentForm;
                ret = true;
            }
            return ret;
        }

        public void SetCurrentForm(cForm Form)
        {
            // Expects a current form to be set already by FormAdd, since that form is deactivated
            // before the switch.
            mCurrentForm.Deactivate();
            mCurrentForm = Form;
            mCurrentForm.Activate();
        }

        // If it can't find it, then it returns null
        public cForm FindFormByName(string FormName)
        {
            // Linear search that returns the first form whose Name matches exactly.
            cForm form = null;

            foreach (cForm f in mForms)
            {
                if (f.Name == FormName)
                {
                    form = f;
                    break;
                }
            }
            return form;
        }

        public cForm CurrentForm
        {
            get { return mCurrentForm; }
        }

        public void Update(GameTime gameTime)
        {
            // The form updates before the transition, and a transition that finishes here is
            // cleared, so the next TransitionToNewForm call can be accepted.
            if (mCurrentForm != null)
            {
                // Lets the current form do it's thing...
                mCurrentForm.Update(gameTime);
            }

            if (mCurrentTransition != null)
            {
                mCurrentTransition.Update(gameTime);
                if (mCurrentTransition.Done)
                    mCurrentTransition = null;
            }

            // Play any screen text we might want to play...;
            foreach (cText t in mText)
                t.Update();
        }

        // Far layer first...
        public void DrawLayers(ref Matrix Transform)
        {
            mCurrentForm.DrawLayers(ref Transform);
        }

        public void Draw3DFirst()
        {
            mCurrentForm.Draw3DFirst();
        }

        public void Draw(GameTime gameTime)
        {
            mCurrentForm.Draw(gameTime);
        }
        // Does the 3D graphics
        public void Draw3D()
        {
            mCurrentForm.Draw3D();
        }

        public void Draw2DAfter3D()
        {
            mCurrentForm.Draw2DAfter3D();
        }

        public void DrawParticles()
        {
            mCurrentForm.DrawParticles();
        }

        public void DrawTransitions(GameTime gameTime)
        {
            // Draws the active transition, if any, and then the manager's own text, which is drawn
            // even when no transition runs.
            if (mCurrentTransition != null)
            {
                mCurrentTransition.Draw(gameTime);
            }

            // Finally always draw any text...
            foreach (cText t in mText)
                t.Draw();
        }



    }
}
