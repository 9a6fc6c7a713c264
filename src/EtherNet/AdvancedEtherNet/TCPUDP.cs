/*
 * Defines the Advanced board's TCP/UDP section as a 34-byte data block, located by the TCPUDP
 * Advanced header and data offsets; it overrides no encoding or decoding, so EtherNetSection's
 * versions apply.
 */
using System;
using ParametersManager.Valorizations.Model;

namespace EtherNet.AdvancedEtherNet
{
    public class TCPUDP:EtherNetSection
    {
        /// <summary>
        /// Allocated on first access and reused afterwards.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[34];
                }
                return data;
            }
        }
        protected override UInt16 HeaderIndex
        {
            get { return this.EtherNetConfConstants.TCPUDP_Advanced_HeaderIndex; }
        }
        protected override UInt16 DataIndex
        {
            get { return this.EtherNetConfConstants.TCPUDP_Advanced_DataIndex; }
        }
        public TCPUDP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }
    }
} 
