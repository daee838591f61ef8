/*
 * Describes one save slot: file size, game name, gamer tag, last save time as text, and file name,
 * all starting empty or zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameEngine;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;


namespace Bird_Assassin
{
    internal class cSaveGame
    {
        public int FileSize = 0;
        public string GameName = "";
        public string GamerTag = "";
        public string LastSaveDateTime = "";
        public string FileName = "";
    }
}
