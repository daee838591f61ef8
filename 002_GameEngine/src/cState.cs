using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    /// <summary>
    /// This is part of the StateMachine.
    /// All States must derive from this
    /// </summary>
    public class cState
    {
        #region instance Variables
        protected cStateMachine mParentStateMachine;
        protected int mStateId;
        /// <summary>
        /// Shared by every state, so IDs from GetNextStateID are unique across the whole program
        /// run.
        /// </summary>
        protected static int NextStateID;
        protected int mDrawOrder;
        #endregion

        /// <summary>
        /// Post-increment: the first call returns 0, the next returns 1, and so on.
        /// </summary>
        public static int GetNextStateID()
        {
            return NextStateID++;
        }

        #region Properties
        /// <summary>
        /// Ordering value for drawing this state relative to other states.
        /// </summary>
        public int DrawOrder
        {
            get { return mDrawOrder; }
            set { mDrawOrder = value; }
        }
        #endregion

        #region XNA
        public virtual void Update()
        {
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual void Draw2D()
        {
        }

        public virtual void Draw3D()
        {
        }

        public virtual void Draw2DAfter3D()
        {

        }

        #endregion

        /// <summary>
        /// The state machine calls this so the state can refer back to its owner.
        /// </summary>
        public void SetParentStateMachine(cStateMachine ParentStateMachine)
        {
            mParentStateMachine = ParentStateMachine;
        }

        #region Properties
        /// <summary>
        /// Gets and sets the stateid.
        /// </summary>
        public int StateId
        {
            set { mStateId = value; }
            get { return mStateId; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="cState"/> class.
        /// </summary>
        /// <param name="StateID">The state ID.</param>
        public cState(int StateID)
        {
            mStateId = StateID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="cState"/> class.
        /// </summary>
        public cState()
        {
        }
        #endregion
    }
}
