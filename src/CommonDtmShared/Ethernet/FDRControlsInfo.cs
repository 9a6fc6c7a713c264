/*
 * Serializable pairing of a control identifier with an untyped value.
 */
using System;

namespace CommonDtmShared.Ethernet
{
    [Serializable]
    public class FDRControlsInfo
    {
        public string ID { get; set; }
        public object Value { get; set; }
    }
}
