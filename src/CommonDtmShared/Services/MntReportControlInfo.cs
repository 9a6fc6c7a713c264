/*
 * Serializable control description that adds a mandatory flag, and an optional value with its own
 * control type, to SketchviewControlInfo.
 */
using System;
using CommonDtmShared.Common;

namespace CommonDtmShared.Services
{
    [Serializable]
    public class MntReportControlInfo : SketchviewControlInfo
    {
        public bool Mandatory { get; set; }

        public ValueControlType OptValueControlType { get; set; }

        public object OptValue { get; set; }
    }
}
