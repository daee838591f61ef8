/*
 * A row in the network game list. It draws one session entry and runs its action when the player
 * presses A. Each row offsets itself below the parent list's origin by its index, using the shared
 * static textures. An A press either asks the network object to create a new session or passes
 * this item to it for joining, depending on CreateOrJoin.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace GameEngine.Network
{
    class cNetworkListItem : cListItem
	{
        /// <summary>
        /// The owning list; Draw reads its X and Y as the origin for every row.
        /// </summary>
        private cNetworkList mParentList = null;
        /// <summary>
        /// These textures are static, so all rows share them, and they must be assigned before any
        /// row is drawn.
        /// </summary>
        static public Texture2D ItemGraphic { get; set; }
        static public Texture2D ItemGraphicHighlight { get; set; }
		static public Texture2D DetailsGraphic { get; set; }

        SpriteFont mFont = null;
        static string[] GameTypes = { "", "Normal", "Timed", "Fastest Finger", "Buzz In" };
        static string[] NumberOfQuestions = { "", "5", "10", "15", "20" };
        static string[] Difficulty = { "", "All", "Easy Only", "Easy & Medium", "Medium Only", "Medium & Hard", "Hard Only" };

        public enum CREATE_OR_JOIN
        {
            Create,
            Join
        }

        public string GameName { get; set; }
        public string GameDesc { get; set; }
        public int PlayersMax { get; set; }//Max players for this game
        public int PlayersCount { get; set; }//Curent # of Over Players available to join
        public CREATE_OR_JOIN CreateOrJoin { get; set; }

        /// <summary>
        /// The session this row stands for; ExecuteJoin hands over the whole item, and this value
        /// travels with it.
        /// </summary>
        public AvailableNetworkSession GameNetworkSessionAvailable { get; set; }

		public cNetworkListItem(cNetworkList ParentList, cNetwork Network)
		{
			mParentList = ParentList;
			mNetwork = Network;
            mFont = cGameEngine.FontFind("Miramonte", 14);
		}
        /// <summary>
        /// Position is the row index. The row's top is list Y plus ItemGraphic.Height times the
        /// index, plus 10. For example, with list Y 100, height 60 and Position 2, that gives 100 +
        /// 120 + 10 = 230. The name is drawn 10 right and 20 down from the row corner.
        /// </summary>
        public void Draw(int Position)
        {
            Vector2 Spot = new Vector2(mParentList.X + 10,mParentList.Y+(cNetworkListItem.ItemGraphic.Height*Position)+10);
            Vector2 GameNameSpot = new Vector2(Spot.X + 10, Spot.Y + 20);
            // Only the background texture changes with selection. The row step always uses
            // ItemGraphic's height, so the highlight texture should match it.
            if (this.Selected)
            {
                cGameEngine.SpriteBatch.Draw(ItemGraphicHighlight, Spot, Color.White);
                cGameEngine.SpriteBatch.DrawString(mFont, GameName, GameNameSpot, Color.White);
            }
            else
            {
                cGameEngine.SpriteBatch.Draw(ItemGraphic, Spot, Color.White);
                cGameEngine.SpriteBatch.DrawString(mFont, GameName, GameNameSpot, Color.White);
            }
        }


        //Click
		public override void Execute(cNetwork.BUTTON_PRESSED BP)
		{
			// Only the A button is handled; any other button does nothing.
			switch (BP)
			{
                case cNetwork.BUTTON_PRESSED.A:
                    if (CreateOrJoin == CREATE_OR_JOIN.Create)
                    {
                        ExecuteCreate();
                    }
                    else
                    {
                        ExecuteJoin();
                    }
                    break;
			}
		}

        private void ExecuteCreate()
        {
            mNetwork.CreateSession();
        }
        private void ExecuteJoin()
        {
            // The item itself is passed rather than just a name, so the join call has
            // GameNetworkSessionAvailable and the other row details.
            mNetwork.JoinSession(this);
        }

	}
}
