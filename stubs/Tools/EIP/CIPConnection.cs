// Stand-in for the missing EtherNet/IP configuration library: CIPConnection, an I/O connection of a device.
using System;

namespace Tools.EIP
{
    /// <summary>
    /// A CIP I/O connection: its name, node, connection path (ePath, hex text), trigger and
    /// transport and the parameters of both directions.
    /// </summary>
    [Serializable]
    public class CIPConnection
    {
        public CIPConnection(TriggerAndTransport triggerAndTransport)
        {
            TriggerAndTransport = triggerAndTransport ?? new TriggerAndTransport();
        }

        public TriggerAndTransport TriggerAndTransport { get; private set; }

        public string ConnectionNameString { get; set; }

        public string NodeId { get; set; }

        public string ePath { get; set; }

        public Parameters Originator2TargetParameters { get; set; }

        public Parameters Target2OriginatorParameters { get; set; }
    }
}
