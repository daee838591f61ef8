using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using GameEngine.Input;

namespace GameEngine
{
    /// <summary>
    /// Base for a state in a cStateMachine; derived states override the empty hooks they need.
    /// </summary>
    public class cState_new
    {
        // Access to the StateMachine that this state is a member of
        protected cStateMachine mParentStateMachine;

        // ID used to identify the Animation
        protected int mStateId;
        public int StateId
        {
            get { return mStateId; }
            set { mStateId = value; }
        }

        protected int mDrawOrder;
        public int DrawOrder { get { return mDrawOrder; } set { mDrawOrder = value; } }


        // Constructor
        public cState_new(int StateID)
        {
            mStateId = StateID;
        }

        public cState_new()
        {
        }


        #region cState_new Virtual Methods

        /// <summary>
        /// Update
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// OnEnter
        /// </summary>
        public virtual void OnEnter()
        {
        }

        /// <summary>
        /// OnExit
        /// </summary>
        public virtual void OnExit()
        {
        }

        /// <summary>
        /// Draw2D
        /// </summary>
        public virtual void Draw2D()
        {
        }

        /// <summary>
        /// Draw3D
        /// </summary>
        public virtual void Draw3D()
        {
        }

        /// <summary>
        /// Draw2DAfter3D
        /// </summary>
        public virtual void Draw2DAfter3D()
        {
        }


        #endregion // End cState_new Virtual Methods'
        /// <summary>
        /// Called by the owning state machine so the state can reach it through
        /// mParentStateMachine.
        /// </summary>
        public void SetParentStateMachine(cStateMachine ParentStateMachine)
        {
            mParentStateMachine = ParentStateMachine;
        }
    }
}
