/*
 * Serializable pair of a parameter name and an unsigned 32-bit value.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommonDtmShared.Services
{
    [Serializable]
    public class SetCounterValuesInfo
    {
        public string ParamName;
        public uint Paramvalue;
    }
}
