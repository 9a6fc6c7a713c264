// Stand-in for the missing EtherNet/IP configuration library: EtherNetProcessChannelInfo, the process channels of an EtherNet/IP device.
using System;
using System.Collections.Generic;

namespace Tools.EIP
{
    /// <summary>
    /// What an EtherNet/IP configuration tool needs to scan a device: its connections and every
    /// assembly member they exchange.
    /// </summary>
    [Serializable]
    public class EtherNetProcessChannelInfo
    {
        private readonly List<CIPConnection> connections = new List<CIPConnection>();
        private readonly List<AssemblyMemberDefinition> assemblyMemberDefinitions = new List<AssemblyMemberDefinition>();

        /// <summary>The connection added last (null before any).</summary>
        public CIPConnection CurrentConnection
        {
            get { return connections.Count > 0 ? connections[connections.Count - 1] : null; }
        }

        public void AddCurrentConnection(CIPConnection connection)
        {
            if (connection != null)
            {
                connections.Add(connection);
            }
        }

        public void AddAssemblyMemberDefinition(AssemblyMemberDefinition member)
        {
            if (member != null)
            {
                assemblyMemberDefinitions.Add(member);
            }
        }
    }
}
