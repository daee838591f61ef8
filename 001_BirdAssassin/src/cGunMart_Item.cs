/*
 * Plain data for one cForm_GunMart item: its icon, description and lock textures, price, purchase
 * flag, the item it depends on and its MP_ITEMS kind, with no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameEngine;

namespace Bird_Assassin
{
    public class cGunMart_Item
    {
        public Texture2D Icon;
        public Texture2D Desc;
        public Texture2D Lock;
        public int Price;
        public bool Purchased;
        public cGunMart_Item DependantItem;
        public cForm_GunMart.MP_ITEMS ItemType;
    }
}
