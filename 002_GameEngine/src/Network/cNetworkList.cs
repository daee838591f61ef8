/*
 * Lists network games for the player to create or join, on top of cList. After Clear, row zero is
 * a "Create Game" entry, and each discovered session is appended as a Join entry carrying the
 * session it came from. The constructor loads the list and item textures into static fields shared
 * by every item, then calls Clear to seed the create row. Adding rows and the draw loop both lock
 * mCriticalSectionList, so the item list does not change while it is being iterated. Draw renders
 * only the rows between TopVisibleIndex and BottomVisibleIndex.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#region Using Statements
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
#endregion

namespace GameEngine.Network
{
    class cNetworkList : cList
    {
        public static Texture2D NetworkListGraphic;

        public Int32 MaxPlayers { get; set; }

        public cNetworkList(cNetwork ParentNetwork, Int32 MaximumPlayers) : base()
        {
            this.mParentNetwork = ParentNetwork;
            this.MaxPlayers = MaximumPlayers;

            // These are static, so every construction reloads them and replaces the textures seen
            // by all list items.
            NetworkListGraphic = cGameEngine.Content.Load<Texture2D>("NetworkList");
            cNetworkListItem.ItemGraphic = cGameEngine.Content.Load<Texture2D>("NetworkListItem");
            cNetworkListItem.ItemGraphicHighlight = cGameEngine.Content.Load<Texture2D>("NetworkListItemHighlight");
            cNetworkListItem.DetailsGraphic = cGameEngine.Content.Load<Texture2D>("Network_Gamercard");

            // Clear copies MaxPlayers into the create row, so it must run after MaxPlayers is
            // assigned above.
            Clear();

            mFont = cGameEngine.FontFind("Miramonte", 18);
            mPicA = cGameEngine.Texture2DFind("A");
            mPicX = cGameEngine.Texture2DFind("X");
            mPicY = cGameEngine.Texture2DFind("Y");
        }
        
        public override void Clear()
        {
            base.Clear();

            // The create row is rebuilt on every Clear, so it stays first and selected after any
            // reset.
            cNetworkListItem ListItem = new cNetworkListItem(this, mParentNetwork);
            ListItem.GameName = "<Create Game>";
            ListItem.GameDesc = "Create a new network game.";
            ListItem.PlayersMax = this.MaxPlayers;
            ListItem.Selected = true;
            ListItem.CreateOrJoin = cNetworkListItem.CREATE_OR_JOIN.Create;
            lock (mCriticalSectionList)
            {
                mListItems.Add(ListItem);
            }
            // With only the create row present, the visible window is rows [0, 1) and row 0 is
            // selected.
            base.TopVisibleIndex = 0;
            base.BottomVisibleIndex = 1;
            base.SelectedIndex = 0;
        }
        
        public void AddAvailableGame(AvailableNetworkSession Ans)
        {
            cNetworkListItem newListItem = new cNetworkListItem(this, mParentNetwork);
            // A host gamertag of "Host" yields "Host's game" and "Join Host's network game.".
            newListItem.GameName = Ans.HostGamertag + "'s game";
            newListItem.GameDesc = "Join " + Ans.HostGamertag + "'s network game.";
            newListItem.PlayersMax = this.MaxPlayers;
            newListItem.GameNetworkSessionAvailable = Ans;
            newListItem.CreateOrJoin = cNetworkListItem.CREATE_OR_JOIN.Join;
            lock (mCriticalSectionList)
            {
                mListItems.Add(newListItem);
            }
            base.FixTopBottomIndex();
        }

        
        public void Draw()
        {
            cGameEngine.SpriteBatch.Draw(NetworkListGraphic, new Vector2(X, Y), Color.White);

            Int32 ListItemVisualIndex = 0;
            cNetworkListItem ListItem;
            lock (mCriticalSectionList)
            {
                // BottomVisibleIndex is exclusive, and the visual index counts screen slots from
                // zero whatever the scroll; for example, Top = 3 and Bottom = 6 draws items 3, 4
                // and 5 in slots 0, 1 and 2.
                for (Int32 ListItemIndex = TopVisibleIndex; ListItemIndex < BottomVisibleIndex; ListItemIndex++)
                {
                    ListItem = (cNetworkListItem)mListItems[ListItemIndex];
                    ListItem.Draw(ListItemVisualIndex);
                    ListItemVisualIndex++;
                }
            }

            // The refresh hint is hidden while the parent network reports a refresh in progress;
            // it sits 150 pixels from the left and 60 pixels above the bottom of the viewport.
            if (!mParentNetwork.mRefreshInProgress)
            {
                cGameEngine.SpriteBatch.DrawString(mFont,
                    "Refresh list",
                    new Vector2(150 , cGameEngine.Graphics.GraphicsDevice.Viewport.Height - 60),
                    Color.White);
            }
        }

    }
}
