/*
 * Keeps an ordered list of items with one selected entry and a five-row visible window, shared
 * between threads through one lock object. SelectionUp and SelectionDown move SelectedIndex, clear
 * every item's Selected flag, recompute the window with FixTopBottomIndex and then flag the new
 * item, all under the lock. Execute hands a button press to the selected item. Derived lists fill
 * mListItems and set the parent network.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine.Network
{
    internal class cList
    {
        internal cNetwork mParentNetwork;
        internal List< cListItem > mListItems = new List< cListItem >();

        /// <summary>
        /// Every access to mListItems here locks this object. The lock is reentrant, so SelectionUp
        /// and SelectionDown can call UnselectItems and SelectItem while already holding it.
        /// </summary>
        protected object mCriticalSectionList = new object();

        protected SpriteFont mFont;
        protected Texture2D mPicA;
        protected Texture2D mPicX;
        protected Texture2D mPicY;
        public float X { get; set; }
        public float Y { get; set; }
        public int TopVisibleIndex { get; set; }
        public int BottomVisibleIndex { get; set; }
        public int SelectedIndex { get; set; }

        public virtual void Clear()
        {
            lock ( mCriticalSectionList )
            {
                mListItems.Clear();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when Index is outside the list.
        /// </summary>
        public cListItem GetListItem( int Index )
        {
            cListItem LI = null;

            lock ( mCriticalSectionList )
            {
                if ( Index >= 0 && Index < mListItems.Count )
                {
                    LI = mListItems[ Index ];
                }
            }

            return LI;
        }

        private void UnselectItems()
        {
            lock ( mCriticalSectionList )
            {
                for ( int i = 0; i < mListItems.Count; i++ )
                {
                    cListItem myItem = mListItems[ i ];
                    myItem.Selected = false;
                }
            }
        }

        private void SelectItem( int Index )
        {
            lock ( mCriticalSectionList )
            {
                if ( Index >= 0 && Index < mListItems.Count )
                    mListItems[ Index ].Selected = true;
            }
        }

        public void SelectionUp()
        {
            lock ( mCriticalSectionList )
            {
                if ( SelectedIndex > 0 )
                {
                    UnselectItems();
                    SelectedIndex--;
                    FixTopBottomIndex();
                    SelectItem( SelectedIndex );
                }
            }
        }

        public virtual void Execute( cNetwork.BUTTON_PRESSED BP )
        {
            if ( SelectedIndex >= 0 && SelectedIndex < mListItems.Count )
            {
                lock ( mCriticalSectionList )
                {
                    cListItem myItem = mListItems[ SelectedIndex ];					
					myItem.Execute( BP );
                }
            }
        }

        /// <summary>
        /// Runs without locking, so callers in this class take the lock first. Top is two above the
        /// selection, floored at 0. Bottom becomes Top + 4 when that is further down, and is set to
        /// Count once it passes the last index, which makes it an exclusive end for drawing. With
        /// 10 items, selection 0 gives 0 to 4 and selection 8 gives 6 to 10.
        /// </summary>
        internal void FixTopBottomIndex()
        {
            TopVisibleIndex = SelectedIndex - 2;
            if ( TopVisibleIndex < 0 )
                TopVisibleIndex = 0;
            BottomVisibleIndex = SelectedIndex + 2;
            if ( BottomVisibleIndex - TopVisibleIndex < 5 )
                BottomVisibleIndex = TopVisibleIndex + 4;
            if ( BottomVisibleIndex > mListItems.Count - 1 )
                BottomVisibleIndex = mListItems.Count;
        }

        public void SelectionDown()
        {
            lock ( mCriticalSectionList )
            {
                // At the last item this does nothing, so the selection stops rather than wrapping.
                if ( SelectedIndex < mListItems.Count - 1 )
                {
                    UnselectItems();
                    SelectedIndex++;
                    FixTopBottomIndex();
                    SelectItem( SelectedIndex );
                }
            }
        }
    }
}
