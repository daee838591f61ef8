/*
 * Pairs a received packet's reader with the gamer who sent it; Clear drops both.
 */
using Microsoft.Xna.Framework.Net;

namespace GameEngine.Network
{
    public class cPacket

    {
        public PacketReader PacketData;
        public NetworkGamer PacketFromGamer;

        public void Clear()
        {
            PacketData = null;
            PacketFromGamer = null;
        }
    }
}
