// Stand-in for the missing EtherNet/IP configuration library: TriggerAndTransport, the trigger and transport of a CIP connection.
using System;

namespace Tools.EIP
{
    /// <summary>
    /// Transport class and trigger of a CIP I/O connection: cyclic, on change of state or by the
    /// application; the device is client or server, exclusive owner or not.
    /// </summary>
    [Serializable]
    public class TriggerAndTransport
    {
        public ClassType ClassType { get; set; }

        public bool Server { get; set; }

        public bool TransportTypeExclusiveOwner { get; set; }

        public bool TriggerCyclic { get; set; }

        public bool TriggerChangeOfState { get; set; }

        public bool TriggerApplication { get; set; }

        /// <summary>The trigger/transport byte of the connection (direction, trigger, class).</summary>
        public byte ToByte()
        {
            int value = (int)ClassType & 0x0F;
            if (TriggerChangeOfState)
            {
                value |= 0x10;
            }
            else if (TriggerApplication)
            {
                value |= 0x20;
            }
            if (Server)
            {
                value |= 0x80;
            }
            return (byte)value;
        }
    }
}
