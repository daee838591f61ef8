/*
 * Sends each packet to a handler held in a static list, where a handler's position in that list is
 * its packet type number. ProcessPacket reads that number from the packet data and drops packets
 * whose number has no handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameEngine.Network
{
    public class cPacketProcessor
    {
        private static List<cPacketProcessor> mPacketProcessors = new List<cPacketProcessor>();
        /// <summary>
        /// Registration order sets the type numbers: the first processor added handles type 0, the
        /// second type 1, and so on.
        /// </summary>
        public static void AddPacketProcessor(cPacketProcessor PacketProcessor)
        {
            mPacketProcessors.Add(PacketProcessor);

        }


        public static void ProcessPacket(cPacket Packet)
        {
            int Type = GetPacketType(Packet);

            if (Type >= 0 && Type < mPacketProcessors.Count)
            {
                cPacketProcessor Processor = mPacketProcessors[Type];
                Processor.Process(Packet);
            }
        }

        private static int GetPacketType(cPacket Packet)
        {
            int Ret = Packet.PacketData.ReadInt32();
            return Ret;
        }

        /// <summary>
        /// The default handler does nothing; subclasses override it to act on their packet type.
        /// </summary>
        public virtual void Process(cPacket Packet)
        {

        }
    }
}
