/*
 * Holds an ordered list of panels and shows one at a time. It switches either instantly, wrapping
 * at both ends, or by sliding the outgoing and incoming panels sideways over several updates,
 * stopping at the ends. mPanelIndex is the shown panel; during a slide mNextPanelIndex is the
 * incoming panel, otherwise −1, and both panels are then updated and drawn. PanelNext and
 * PanelPrevious start a change; Update moves the slide along and, at its end, deactivates the old
 * panel and promotes the new one. Panels are added with PanelAdd, and PanelInitialize runs before
 * Update or Draw, since both index mPanels without checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace GameEngine
{
	public class cPanelManager
	{
		/// <summary>
		/// Pixels that each sliding panel moves per Update call.
		/// </summary>
		public const Int32 PANEL_MOVE_SPEED = 30;

        public enum PANEL_CHANGE_STYLE { Instant, Slide }
        public enum PANEL_STATES { StaticPanel, NextPanel, PreviousPanel }
        public enum CYCLE_STYLE { Looping, Linear_Non_Looping }
		public cPanelManager.PANEL_CHANGE_STYLE PanelChangeStyle;
        public cPanelManager.CYCLE_STYLE CycleStyle;

        internal Int32 mPanelIndex = 0;		
        private cPanelManager.PANEL_STATES mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
        public cPanelManager.PANEL_STATES PanelState
        {
            get { return mPanelState; }
        }

        /// <summary>
        /// Out-of-range values are ignored; a valid one swaps activation at once with no slide, no
        /// cue sound and no change to PanelState.
        /// </summary>
        public Int32 PanelIndex
        {
            get { return mPanelIndex; }
            set
            {
                if (value >= 0 && value < mPanels.Count)
                {
                    if (mPanelIndex >=0  && mPanelIndex < mPanels.Count)
                        mPanels[mPanelIndex].Deactivate();

                    mPanelIndex = value;

                    if (mPanelIndex >= 0 && mPanelIndex < mPanels.Count)
                        mPanels[mPanelIndex].Activate();
                }
            }
        }

		public cButton ButtonRight;
		public cButton ButtonLeft;
        
		/// <summary>
		/// Indexes mPanels directly, so it throws when no panels have been added.
		/// </summary>
		public cPanel Panel
        {
            get { return mPanels[mPanelIndex]; }
        }

        public cForm ParentForm;

        internal List<cPanel> mPanels = new List<cPanel>();
        /// <summary>
        /// −1 means no slide is running; PanelNext and PanelPrevious refuse to start a slide while
        /// it holds an index.
        /// </summary>
        internal Int32 mNextPanelIndex = -1;
		public String PanelChangeCueSound = "";
		/// <summary>
		/// Every panel's resting spot; slides start the incoming panel off-screen at X 1280 or X
		/// −970 and end here.
		/// </summary>
		public Vector2 PanelStaticPostion = new Vector2(155f, 88f);

		public cPanelManager(cForm lParentForm)
		{
			this.ParentForm = lParentForm;
		}

		public void PanelInitialize()
		{
			if (mPanels.Count() > 0)
			{
				mPanelIndex = 0;
				mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
				mNextPanelIndex = -1;
				foreach (cPanel Panel in mPanels)
                {
					Panel.Initialize();
                }
				// Only the first panel's X is restored; other panels get a fresh starting X
				// whenever a later slide brings them in.
				mPanels[mPanelIndex].Position.X = PanelStaticPostion.X;
				mPanels[mPanelIndex].Activate();
			}
		}

		public void PanelActivate()
		{
			if (mPanelIndex >= 0 && mPanelIndex < mPanels.Count)
			{
				mPanels[mPanelIndex].Activate();
			}
		}

		public void PanelAdd(cPanel Panel)
		{
			// Vector2 is a struct, so each panel receives its own copy of the resting position.
			Panel.Position = this.PanelStaticPostion;
			mPanels.Add(Panel);
		}

		public void PanelNext()
		{
			if (this.PanelChangeStyle == cPanelManager.PANEL_CHANGE_STYLE.Slide)
			{
				// In Slide mode the list does not wrap: nothing happens on the last panel or while
				// another slide is running.
				if (mPanelIndex < mPanels.Count() - 1 && mNextPanelIndex == -1)
				{
					mPanelState = cPanelManager.PANEL_STATES.NextPanel;
					mNextPanelIndex = mPanelIndex + 1;
					// Starting at 1280 and moving 30 per update, X first drops below 155 after 38
					// updates (1280 − 1140 = 140), when Update snaps it to rest.
					mPanels[mNextPanelIndex].Position.X = 1280f;
					mPanels[mNextPanelIndex].Activate();
					if (PanelChangeCueSound.Length > 0)
                    {
                        cGameEngine.AudioManager.PlayQuick(PanelChangeCueSound);
                    }
				}
			}
			else
			{
				// In Instant mode the index wraps, so Next on the last panel returns to panel 0.
				mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
				mPanels[mPanelIndex].Deactivate();
				mPanelIndex++;
				if (mPanelIndex >= mPanels.Count())
				{
					mPanelIndex = 0;
				}				
				mPanels[mPanelIndex].Activate();
                if (PanelChangeCueSound.Length > 0)
                {
                    cGameEngine.AudioManager.PlayQuick(PanelChangeCueSound);
                }
			}
		}

		public void PanelPrevious()
		{
			if (this.PanelChangeStyle == cPanelManager.PANEL_CHANGE_STYLE.Slide)
			{
				if (mPanelIndex > 0 && mNextPanelIndex == -1)
				{
					mPanelState = cPanelManager.PANEL_STATES.PreviousPanel;
					mNextPanelIndex = mPanelIndex - 1;
					// Mirrors the Next case: from −970, moving right by 30, X first passes 155
					// after 38 updates (−970 + 1140 = 170).
					mPanels[mNextPanelIndex].Position.X = -970f;
					mPanels[mNextPanelIndex].Activate();
                    if (PanelChangeCueSound.Length > 0)
                    {
                        cGameEngine.AudioManager.PlayQuick(PanelChangeCueSound);
                    } 
				}
			}
			else
			{
				mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
				mPanels[mPanelIndex].Deactivate();
				mPanelIndex--;
				if (mPanelIndex < 0)
				{
					mPanelIndex = mPanels.Count - 1;
				}				
				mPanels[mPanelIndex].Activate();
                if (PanelChangeCueSound.Length > 0)
                {
                    cGameEngine.AudioManager.PlayQuick(PanelChangeCueSound);
                } 
			}
		}

        public void Update()
		{
            if (this.PanelChangeStyle == cPanelManager.PANEL_CHANGE_STYLE.Slide)
			{
				if (mPanelState == cPanelManager.PANEL_STATES.NextPanel)
				{
					mPanels[mPanelIndex].Position.X -= cPanelManager.PANEL_MOVE_SPEED;;
					mPanels[mNextPanelIndex].Position.X -= cPanelManager.PANEL_MOVE_SPEED;;
					// Steps of 30 overshoot the resting X, so the incoming panel is snapped back
					// to it exactly.
					if (mPanels[mNextPanelIndex].Position.X < PanelStaticPostion.X)
					{
						mPanels[mNextPanelIndex].Position.X = PanelStaticPostion.X;
                        // The outgoing panel stays active for the whole slide and is deactivated
                        // only once the incoming panel has arrived.
                        mPanels[mPanelIndex].Deactivate(); 
						mPanelIndex = mNextPanelIndex;						
						mNextPanelIndex = -1;
						mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
					}
				}

                if (mPanelState == cPanelManager.PANEL_STATES.PreviousPanel)
                {
                    mPanels[mPanelIndex].Position.X += cPanelManager.PANEL_MOVE_SPEED;;
                    mPanels[mNextPanelIndex].Position.X += cPanelManager.PANEL_MOVE_SPEED;;
                    if (mPanels[mNextPanelIndex].Position.X > PanelStaticPostion.X)
                    {
                        mPanels[mNextPanelIndex].Position.X = PanelStaticPostion.X;
                        mPanels[mPanelIndex].Deactivate();
                        mPanelIndex = mNextPanelIndex;                       
                        mNextPanelIndex = -1;
                        mPanelState = cPanelManager.PANEL_STATES.StaticPanel;
                    }
                }


                // Only the incoming panel is updated here; the current one is updated below, so a
                // slide that just finished updates the new current panel once.
                if (mNextPanelIndex > -1)
                {
                    mPanels[mNextPanelIndex].Update();
                }
			}

			// The buttons are updated in both change styles.
			if (ButtonLeft != null)
				ButtonLeft.Update();
			if (ButtonRight != null)
				ButtonRight.Update();

			mPanels[mPanelIndex].Update();

		}

		public void Draw()
		{
			cPanel Panel = mPanels[mPanelIndex];
			Panel.Draw();
			Panel.DrawOverlay();

			// The incoming panel is drawn second, after the current panel.
			if (mNextPanelIndex > -1)
			{
				Panel = mPanels[mNextPanelIndex];
				Panel.Draw();
				Panel.DrawOverlay();
			}
		}

	}
}
