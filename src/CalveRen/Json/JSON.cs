using System.Collections.Generic;
using System;

namespace CalveRen.Json
{
  
    #region Alarm History Data Load CLASS
   
   /// <summary>
    /// Class contains address and model name associated with alarm history.
    /// </summary>
    [Serializable]
    public class AlarmHistoryData
    {
        /// <summary>
        /// MODEL Name.
        /// </summary>
        public string LN { get; set; }

        /// <summary>
        /// Contains alarm history info.
        /// </summary>
        public List<ALARM> ALARMS { get; set; }
    }

    /// <summary>
    /// Information associated with each alarm appeared in history log.
    /// </summary>
    [Serializable]
    public class ALARM
    {
        /// <summary>
        /// Alarm number.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Alarm state (active/cleared).
        /// </summary>
        public int VAL { get; set; }

        /// <summary>
        /// Date associated with alarm occurrence.
        /// </summary>
        public string DATE { get; set; }

        /// <summary>
        /// Time associated with alarm occurrence.
        /// </summary>
        public string TIME { get; set; }
    }

    #endregion Alarm History Data Load CLASS

    #region Dynamic Curves Load CLASS

    /// <summary>
    /// Class contains complete info regarding dynamic Curves.
    /// </summary>
    [Serializable]
    public class DynamicCurve
    {
        /// <summary>
        /// Id used to identify the curves. 
        /// Id of the curve has been provided by the Chart creator on the server.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// List of all the series to be plotted for that Particular Curve ID.
        /// </summary>
        public List<DynamicSeries> series { get; set; }
    }

    /// <summary>
    /// Information regarding each of the series.
    /// </summary>
    [Serializable]
    public class DynamicSeries
    {
        /// <summary>
        /// Stores ID to uniquly identify the data stack.
        /// ID can also have empty entry attached to it in which case the 
        /// Series with sigle data will be loaded onto the view.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// Actual data to be plotted onto the view is stored in this list.
        /// The data format expected is as follows:
        /// [[1,2], [3,4], [4,234],.....[x,y]]
        /// E.g. In our context [[0,-28100], [600,-11900], .... [360690,-37600]]
        /// [0,-28100] are coordinates 0,-28100.
        /// The corresponding x and Y values are read from this stubs.
        /// Actual data is as follows.
        /// [232.0, 233.0]
        ///  [249.0, 233.0]
        ///    [266.0, 234.0]
        ///    [283.0, 234.0]
        ///    [300.0, 237.0]
        ///    [317.0, 236.0]
        ///    [334.0, 238.0]
        ///    [351.0, 240.0]
        ///    [368.0, 242.0]
        ///    [385.0, 244.0]
        ///    [401.0, 247.0]
        ///    [418.0, 248.0]
        ///    [435.0, 250.0]
        ///    [451.0, 253.0]
        ///    [468.0, 255.0]
        /// </summary>
        public List<List<double>> data { get; set; }
    }
    #endregion Dynamic Curves Load CLASS

    #region Static Curves Load CLASS

    /// <summary>
    /// Class contains complete info regarding Static Curves Info.
    /// </summary>
    [Serializable]
    public class StaticCurves
    {
        /// <summary>
        /// X-AXIS Unit
        /// </summary>
        public string XUnit { get; set; }

        /// <summary>
        /// Y-AXIS Unit.
        /// </summary>
        public string YUnit { get; set; }

        /// <summary>
        /// Curves id
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// Title of Graph.
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// List of all the series of graphs being sent over. E.g. H min. H nom H Max...
        /// </summary>
        public List<StaticSeries> series { get; set; }
    }

    /// <summary>
    /// Information regarding each of the series.
    /// </summary>
    [Serializable]
    public class StaticSeries
    {
        /// <summary>
        /// Data ID.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// DashStyles. E.g. Basic, DOT.
        /// This values determines the plot configuration, e.g. Dashes or Solid.
        /// </summary>
        public string dashStyle { get; set; }

        /// <summary>
        /// Line Width associated with the plot. Indicates Curve width associated with series plot.
        /// </summary>
        public string width { get; set; }

        /// <summary>
        /// Series name. E.g. HMAx. HMin. HNOM
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Color associated with the series. E.g. #0000ff.#4169e1.#5f9ea0
        /// </summary>
        public string color { get; set; }

        /// <summary>
        /// Indicates Text Mark in plot. E.g QMIN, QMax, QCurrent, QOperating point.
        /// </summary>
        public string marker { get; set; }

        /// <summary>
        /// Data stack of each series.
        /// </summary>
        public List<List<double>> data { get; set; }
    }
    #endregion Static Curves Load CLASS
}
