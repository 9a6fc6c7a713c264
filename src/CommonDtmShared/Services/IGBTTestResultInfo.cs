/*
 * Three serializable records that hold results only as strings. One has twelve per-item outcomes
 * for a brick, one has three thyristor outcomes with an overall brick result, and one is an error
 * entry with code, label, time, date and an index.
 */
using System;


namespace CommonDtmShared.Services
{
    [Serializable]
    public class BrickResultInfo
    {
        public string T1Oc { get; set; }
        public string T2Oc { get; set; }
        public string T3Oc { get; set; }
        public string T4Oc { get; set; }
        public string T5Oc { get; set; }
        public string T6Oc { get; set; }
        public string T1Sc { get; set; }
        public string T2Sc { get; set; }
        public string T3Sc { get; set; }
        public string T4Sc { get; set; }
        public string T5Sc { get; set; }
        public string T6Sc { get; set; }
    }


    [Serializable]
    public class ThyristorResultInfo
    {
        public string BrickResult { get; set; }
        public string T1 { get; set; }
        public string T2 { get; set; }
        public string T3 { get; set; }
    }

    [Serializable]
    public class ErrorData
    {
        public string Code { get; set; }           
        public string LongLabel { get; set; }
        public string OccuredTime { get; set; }      
        public string OccuredDate { get; set; }
        /// <summary>
        /// ErrorIndex is the only non-string member and is 0 when not set.
        /// </summary>
        public int ErrorIndex { get; set; }
    }
}
