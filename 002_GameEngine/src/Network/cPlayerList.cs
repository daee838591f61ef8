/*
 * Shows the gamers in a network session as a selectable list and turns the A button into a ready
 * toggle or a game start. The constructor loads textures into static fields shared by every list
 * and item, so each new list reloads them. PlayerAdd and PlayerRemove change the items and refresh
 * the visible window. Draw paints the rows from TopVisibleIndex up to BottomVisibleIndex.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine.Network
{
    internal class cPlayerList : cList
    {
        internal static Texture2D ListGraphic;                        

        public cPlayerList( cNetwork ParentNetwork )
        {
            mParentNetwork = ParentNetwork;
            ListGraphic = cGameEngine.Content.Load< Texture2D >( "NetworkList" );
            cPlayerListItem.ItemGraphic = cGameEngine.Content.Load< Texture2D >( "NetworkListItem" );
            cPlayerListItem.ItemGraphicHighlight = cGameEngine.Content.Load< Texture2D >( "NetworkListItemHighlight" );
            cPlayerListItem.DetailsGraphic = cGameEngine.Content.Load< Texture2D >( "Network_Gamercard" );
            cPlayerListItem.mReadyPic = cGameEngine.Texture2DFind( "GreenCheckMark" );

            Clear();

            mFont = cGameEngine.FontFind( "Miramonte", 18 );
            mPicA = cGameEngine.Texture2DFind( "A" );
            mPicX = cGameEngine.Texture2DFind( "X" );
            mPicY = cGameEngine.Texture2DFind( "Y" );
        }

        public void PlayerAdd( Microsoft.Xna.Framework.Net.NetworkGamer NG )
        {
            mListItems.Add( new cPlayerListItem( this, NG ) );
            FixTopBottomIndex();
        }

        public void PlayerRemove( Microsoft.Xna.Framework.Net.NetworkGamer NG )
        {
            // FoundIndex stays -1 when no item has the gamer's Id, so the list is left as it is;
            // the window is recomputed either way.
            int FoundIndex = -1;
            for ( int i = 0; i < mListItems.Count; i++ )
            {
                cPlayerListItem PLI = ( cPlayerListItem )mListItems[ i ];
                if ( PLI.PlayerNetworkGamer.Id == NG.Id )
                {
                    FoundIndex = i;
                    break;
                }
            }

            if ( FoundIndex > -1 )
                mListItems.RemoveAt( FoundIndex );

            FixTopBottomIndex();
        }

        public override void Execute( cNetwork.BUTTON_PRESSED BP )
        {
            // The selected item handles the press first, before the list-wide A handling below.
            base.Execute( BP );

            if ( BP == cNetwork.BUTTON_PRESSED.A )
            {
                // Until everyone is ready, A flips IsReady for each local gamer in the list, so
                // several local players toggle together. Once everyone is ready, only the host's
                // press starts the game.
                if ( !mParentNetwork.IsEveryoneReady )
                {
                    for ( int i = 0; i < mListItems.Count; i++ )
                    {
                        cPlayerListItem CurrentPlayerItem = ( cPlayerListItem )mListItems[ i ];
                        if ( CurrentPlayerItem.PlayerNetworkGamer.IsLocal )
                        {
                            CurrentPlayerItem.PlayerNetworkGamer.IsReady = !CurrentPlayerItem.PlayerNetworkGamer.IsReady;
                        }
                    }
                }
                else
                {
                    if ( mParentNetwork.IsHost )
                    {
                        mParentNetwork.StartNetworkGame();
                    }
                }
            }
        }

        internal void Draw()
        {
            cGameEngine.SpriteBatch.Draw( ListGraphic, new Vector2( X, Y ), Color.White );
            // DrawIndex numbers the drawn rows from 0, so the item at TopVisibleIndex takes the
            // first row slot whatever its list position.
            int DrawIndex = 0;
            lock ( mCriticalSectionList )
            {
                for ( int i = TopVisibleIndex; i < BottomVisibleIndex; i++ )
                {
                    cPlayerListItem PlayerItem = ( cPlayerListItem )mListItems[ i ];
                    PlayerItem.Draw( DrawIndex );
                    DrawIndex++;
                }
            }
        }
    }
}
