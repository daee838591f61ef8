/*
 * Keeps a registry of states and a list of the currently active ones, identified by StateId.
 * Update and the three draw passes are forwarded to every active state in list order. Activating a
 * state calls its OnEnter, and removing or clearing calls OnExit. SetStateById replaces everything
 * active with a single state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameEngine
{
	public class cStateMachine 
	{
        public int CountActiveStates { get { return( mCurrentStates.Count()); } }
        public int CountDefinedStates { get { return( mStates.Count()); } }

        /// <summary>
        /// The first state added while nothing is active becomes active immediately. Its OnEnter
        /// runs before its parent machine is set.
        /// </summary>
        public void Add(cState State)
        {
            if (mCurrentStates.Count == 0)
            {
                this.ActiveStatesAdd(State);
            }
            State.SetParentStateMachine(this);
            mStates.Add(State);
        }

        /// <summary>
        /// Activation is by StateId, so adding an already active id does nothing and OnEnter is not
        /// called twice.
        /// </summary>
        public void ActiveStatesAdd(cState State)
        {
            if (!StateAlreadyActive(State))
            {
                State.OnEnter();
                mCurrentStates.Add(State);
            }
        }
        public void ActiveStatesAdd(int StateId)
        {
            cState State = this.FindState(StateId);
            if (State != null)
            {
                this.ActiveStatesAdd(State);
            }
        }

        /// <summary>
        /// OnExit is called on the registered state before the removal. List.Remove does nothing if
        /// it was not active.
        /// </summary>
        public void ActiveStatesRemove(int StateId)
        {
            cState State = this.FindState(StateId);
            if (State != null)
            {
                State.OnExit();
                mCurrentStates.Remove(State);
            }
        }

        /// <summary>
        /// Every active state gets OnExit before the list is emptied.
        /// </summary>
        public void ActiveStatesClear()
        {
            foreach (cState State in mCurrentStates)
            {
                State.OnExit();
            }
            mCurrentStates.Clear();
        }

        private bool StateAlreadyActive(cState State)
        {
            bool AlreadyActive = false;
            foreach (cState State2 in mCurrentStates)
            {
                if (State2.StateId == State.StateId)
                {
                    AlreadyActive = true;
                    break;
                }
            }
            return AlreadyActive;
        }

		public virtual void Update()
		{
            // The index loop re-reads Count each pass, so states appended during an update are
            // also updated this frame.
            for (int i = 0; i < mCurrentStates.Count; i++)
            {
                cState temp = mCurrentStates[i];
                temp.Update();
            }
		}

		public virtual void Draw2D()
		{
            if (mCurrentStates != null)
            {
                for (int i = 0; i < mCurrentStates.Count ; i++)
                {
                    cState State = mCurrentStates[i];
                    State.Draw2D();
                }
            }
		}

		public virtual void Draw3D()
		{
            if (mCurrentStates != null)
            {
                // A foreach over a List throws if the list changes during the loop, so states must
                // not alter the active set while drawing here.
                foreach (cState State in mCurrentStates)
                {
                    State.Draw3D();
                }
            }
		}

        public void Draw2DAfter3D()
        {
            if (mCurrentStates != null)
            {
                foreach (cState State in mCurrentStates)
                {
                    State.Draw2DAfter3D();
                }
            }
        }

        /// <summary>
        /// Does nothing when this id is already active, which avoids re-running OnExit and OnEnter.
        /// Otherwise it behaves like SetStateById.
        /// </summary>
        public void SetStateByIdIfThisStateNotAlreadyActive(int StateId)
        {
            cState State = this.FindState(StateId);
            if (!StateAlreadyActive(State) )
            {
                if (State != null)
                {
                    this.ActiveStatesClear();
                    this.ActiveStatesAdd(State);
                }
                else
                {
                    throw (new Exception("Could not find State StateID = " + StateId));
                }
            }
        }

        /// <summary>
        /// Clears all active states, calling OnExit on each, then enters the requested one. An
        /// unknown id throws instead.
        /// </summary>
        public cState SetStateById(int StateId)
        {
            cState State = this.FindState(StateId);
            if (State != null)
            {
                this.ActiveStatesClear();
                this.ActiveStatesAdd(State);
            }
            else
            {
                throw (new Exception("Could not find State StateID = " + StateId));
            }
            return (State);
        }

        List<cState> mCurrentStates = new List<cState>();
        List<cState> mStates = new List<cState>();
        /// <summary>
        /// A linear search that returns the first registered state with this id, or null; a later
        /// state with a duplicate id is never found.
        /// </summary>
        public cState FindState(int StateID)
        {
            cState Result = null;
            cState LoopState = null;
            for (int i = 0; i < this.mStates.Count();i++ )
            {
                LoopState=mStates[i];
                if (LoopState.StateId == StateID)
                {
                    Result = LoopState;
                    break;
                }
            }
            return (Result);
        }
        /// <summary>
        /// Returns the first active state, or null when none is active.
        /// </summary>
        public cState CurrentState()
        {
            cState Result = null;
            if (mCurrentStates.Count > 0)
            {
                Result = mCurrentStates[0];
            }
            return (Result);
        }


	}
}
