using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;

using Oscilloscope.Graph.Data;
using ScopeCommon;

namespace Oscilloscope.Graph.Data {
  /// <summary>
  /// Range width object used to adjust the standard related to the width of the trace.
  /// </summary>
  /// <remarks>
  /// The width of the trace is related to the range/window width and to the age of the trace.
  /// </remarks>
  public class RangeWidth {
    /// <summary>
    /// Trace width per age for one display range; 0 means that age is not drawn with a visible
    /// width.
    /// </summary>
    public float Age1width;
    public float Age2width;
    public float Age3width;
    public float Age4width;

    public RangeWidth (float age1width, float age2width, float age3width, float age4width) {
      Age1width = age1width;
      Age2width = age2width;
      Age3width = age3width;
      Age4width = age4width;
    }
  }

  /// <summary>
  /// Manages the graphical information to display a trace.
  /// </summary>
  /// <remarks>
  /// A trace corresponds to a double-dimensional dataset (X,Y) to be displayed.
  /// The trace belongs to a channel, and can be related to a certain age (thus a specific display style).
  /// </remarks>
  public class TraceGraphInfo {
    private double xMin;
    private double yMin;
    /// <summary>
    /// Added to the normal width while a trace is selected; e.g. width 2 becomes 2.8.
    /// </summary>
    private const float TRACE_SELECT_FACTOR = 0.8f;
    private int rangeTrace;
    /// <summary>
    /// Acquired unless the four-argument constructor sets another type.
    /// </summary>
    private readonly TraceType _tracetype = TraceType.Acquired;
    private readonly string parentChannelId;
    private readonly ChartSeries series;
    private TraceAge age;
    private bool cursorActive;
    public Dictionary<double, double> TraceData;
    private string displayText;
    private bool isSelected;
    private bool keepTraceSelected;
    private bool isVisible;
    private DashStyle seriesStyle;
    private Color traceColor;
    private readonly string traceId;
    private float traceWidth;
    private double xMax = 100;
    private double yMax = 100;

    // width of the different traces in function of the range chosen for display by the user
    private RangeWidth[] rangesWidth = { 
            new RangeWidth (1, 0, 0, 0),
            //float age1width, float age2width, float age3width, float age4width
            new RangeWidth (1.5F, 1F, 0F, 0F),
            //float age1width, float age2width, float age3width, float age4width
            new RangeWidth (2F, 1.5F, 1F, 0),
            //float age1width, float age2width, float age3width, float age4width
            new RangeWidth (2.5F, 2, 1.5F, 1),
        };


    /// <summary>
    /// Initializes an instance of the class with mandatory parameters.
    /// </summary>
    /// <param name="traceId">Trace unique id.</param>
    /// <param name="parentChannelId">Channel id reference (parent).</param>
    /// <param name="age">Trace age, i.e. display style.</param>
    public TraceGraphInfo (string traceId, string parentChannelId, TraceAge age) {
      this.parentChannelId = parentChannelId;
      this.traceId = traceId;
      // Range starts inverted, min at MaxValue and max at MinValue, so the first added point sets
      // both ends.
      xMin = Double.MaxValue;
      xMax = Double.MinValue;
      yMin = Double.MaxValue;
      yMax = Double.MinValue;
      series = new ChartSeries (traceId) {
        Type = ChartSeriesType.Line
      };
      // Age must be set after the series exists, since its setter writes the border style, width
      // and dash pattern on it.
      Age = age;
      // Setting Age above already applied width, dash style and pattern; these lines repeat that
      // work.
      series.EnableStyles = false;
      series.Style.Border.Width = TraceWidth;
      series.Style.Border.DashStyle = SeriesStyle;
      if (age == TraceAge.Age1) {
        CursorActive = true;
      }
      else {
        CursorActive = false;
      }
      switch (age) {
        case TraceAge.Age3:
          series.Style.Border.DashPattern = new[] { 30f, 1f, 1f, 1f };
          break;
        case TraceAge.Age4:
          series.Style.Border.DashPattern = new[] { 20f, 3F };
          break;
        default:
          break;
      }
      // New traces start hidden even though isVisible is false, so the owner must set Visible to
      // true to show them.
      series.Visible = false;
    }



    /// <summary>
    /// Initializes an instance of the class with mandatory parameters.
    /// </summary>
    /// <param name="traceId">Trace unique id.</param>
    /// <param name="parentChannelId">Channel id reference (parent).</param>
    /// <param name="age">Trace age, i.e. display style.</param>
    /// <param name="tracetype">Trace type whan imported from a file, instead of acquired with the device.</param>
    public TraceGraphInfo (string traceId, string parentChannelId, TraceAge age, TraceType tracetype)
      : this (traceId, parentChannelId, age) {
      // Runs after the base constructor, so the imported style overrides the age-based width and
      // dash pattern; a later Age change restores the age-based style.
      _tracetype = tracetype;
      series.Imported = _tracetype == TraceType.Imported;
      if (_tracetype == TraceType.Imported) {
        series.Style.Border.Width = 1.0f;
        series.Style.Border.DashStyle = DashStyle.Custom;
        series.Style.Border.DashPattern = new[] { 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 5f };
      }
    }

    /// <summary>
    /// Gets or sets the select flag of the trace.
    /// </summary>
    public bool IsSelected {
      get { return isSelected; }
      set {
        if (isSelected != value) {
          isSelected = value;
          if (isSelected) {
            // IsSelected and KeepTraceSelected share the border width; clearing either one
            // restores the normal width even while the other is still set.
            series.Style.Border.Width = TraceWidth + TRACE_SELECT_FACTOR;
            series.Style.HighlightInterior = new BrushInfo (Color.White);
          }
          else {
            series.Style.Border.Width = TraceWidth;
            series.Style.ResetHihglightInterior ();
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the keepTraceSelected flag of the trace.
    /// This flag must be kept set until this channel is unselected.
    /// </summary>
    public bool KeepTraceSelected {
      get { return keepTraceSelected; }
      set {
        if (keepTraceSelected != value) {
          keepTraceSelected = value;
          if (keepTraceSelected) {
            series.Style.Border.Width = TraceWidth + TRACE_SELECT_FACTOR;
            series.Style.HighlightInterior = new BrushInfo (Color.White);
          }
          else {
            series.Style.Border.Width = TraceWidth;
            series.Style.ResetHihglightInterior ();
          }
        }
      }
    }

    /// <summary>
    /// Returns the last computed style for an age outside Age1..Age4, since the switch has no
    /// default.
    /// </summary>
    private DashStyle SeriesStyle {
      get {
        switch (Age) {
          case TraceAge.Age1:
            seriesStyle = DashStyle.Solid;
            break;
          case TraceAge.Age2:
            seriesStyle = DashStyle.Dot;
            break;
          case TraceAge.Age3:
            seriesStyle = DashStyle.Custom;
            break;
          case TraceAge.Age4:
            seriesStyle = DashStyle.Custom;
            break;
        }
        return seriesStyle;
      }
    }

    private float TraceWidth {
      get {
        // Falls back to the first row when RangeTrace is 0 or too large, or when the age's numeric
        // value exceeds RangeTrace - 1. Example: RangeTrace 3 uses row 2 (2, 1.5, 1, 0).
        RangeWidth currentWidth = rangesWidth[0];

        // Both conditions must hold; RangeTrace 0 gives index -1, which the length test passes, so
        // the age test is what prevents a negative index.
        if (rangesWidth.Length > (RangeTrace - 1) && (int)Age <= (RangeTrace - 1)) {
          currentWidth = rangesWidth[RangeTrace - 1];
        }

        switch (Age) {
          case TraceAge.Age1:
            traceWidth = currentWidth.Age1width;
            break;
          case TraceAge.Age2:
            traceWidth = currentWidth.Age2width;
            break;
          case TraceAge.Age3:
            traceWidth = currentWidth.Age3width;
            break;
          case TraceAge.Age4:
            traceWidth = currentWidth.Age4width;
            break;
        }
        return traceWidth;
      }
    }

    /// <summary>
    /// Gets or sets the display range used to choose the trace width.
    /// </summary>
    public int RangeTrace {
      get { return rangeTrace; }
      set {
        // Changing the range does not restyle the series; the width takes effect only on the next
        // Age or selection change.
        rangeTrace = value;
      }
    }

    /// <summary>
    /// Gets or sets the age of the trace.
    /// </summary>
    public TraceAge Age {
      get { return age; }
      set {
        age = value;
        series.Style.Border.DashStyle = SeriesStyle;
        // Only the newest age, Age1, gets an active cursor.
        if (age == TraceAge.Age1) {
          CursorActive = true;
        }
        else {
          CursorActive = false;
        }
        switch (age) {
          case TraceAge.Age3:
            series.Style.Border.DashPattern = new[] { 30f, 1f, 1f, 1f };
            break;
          case TraceAge.Age4:
            series.Style.Border.DashPattern = new[] { 20f, 3F };
            break;
          default:
            break;
        }
        // Width is set last so that it reflects the new age; this also drops any selection width
        // bonus.
        series.Style.Border.Width = TraceWidth;
      }
    }

    /// <summary>
    /// Gets whether the cursor must be active for the trace
    /// </summary>
    public bool CursorActive {
      get { return cursorActive; }
      set {
        cursorActive = value;
      }
    }

    /// <summary>
    /// Gets or sets the display color.
    /// </summary>
    public Color Color {
      get {
        return traceColor;
      }
      set {
        if (traceColor != value) {
          traceColor = value;
          series.Style.Interior = new BrushInfo (traceColor);
        }
      }
    }

    /// <summary>
    /// Gets or sets the visible flag of the trace.
    /// </summary>
    public bool Visible {
      get { return isVisible; }
      set {
        if (isVisible != value) {
          // The flag and the series are updated together, but the constructor hides the series
          // while isVisible is already false, so the first Visible = false is a no-op.
          series.Visible = isVisible = value;
        }
      }
    }

    /// <summary>
    /// Gets the identifier of the trace.
    /// </summary>
    public string Id {
      get { return traceId; }
    }

    /// <summary>
    /// Gets or sets the display text of the trace.
    /// </summary>
    /// <value>
    /// String.
    /// </value>
    public string DisplayText {
      get { return displayText; }
      set {
        if (displayText != value) {
          series.Text = displayText = value;
        }
      }
    }

    /// <summary>
    /// Gets the min. X value of the dataset.
    /// </summary>
    public double XMin {
      get { return xMin; }
    }

    /// <summary>
    /// Gets the max. X value of the dataset.
    /// </summary>
    public double XMax {
      get { return xMax; }
    }

    /// <summary>
    /// Gets the min. Y value of the dataset.
    /// </summary>
    public double YMin {
      get { return yMin; }
    }

    /// <summary>
    /// Gets the max. Y value of the dataset.
    /// </summary>
    public double YMax {
      get { return yMax; }
    }

    /// <summary>
    /// Gets the chart series of the trace.
    /// </summary>
    /// <value>ChartSeries.</value>
    public ChartSeries Series {
      get { return series; }
    }

    /// <summary>
    /// Gets the chart series that holds the trace data and is referenced in the graph.
    /// </summary>
    public ChartSeries DataSeries {
      get { return series; }
    }

    /// <summary>
    /// Gets the channel identifier to which this trace belongs.
    /// </summary>
    /// <value>Type string.</value>
    public string ParentChannelId {
      get { return parentChannelId; }
    }

    /// <summary>
    /// Gets a flag indicating if the trace can display cusrors or not.
    /// </summary>
    public bool CanConfigureCursor {
      // Cursors need at least two points on a visible series.
      get { return series.Points.Count > 1 && series.Visible; }
    }

    /// <summary>
    /// Gets a flag indicating if there is no data inside or not.
    /// </summary>
    public bool IsEmpty {
      get { return series.Points.Count == 0; }
    }

    /// <summary>
    /// Gets or sets the ShowCursors flag.
    /// </summary>
    public bool ShowCursors { get; set; }

    /// <summary>
    /// Gets the trace type, i.e. Acquired or Imported.
    /// </summary>
    public TraceType Type {
      get { return _tracetype; }
    }

    /// <summary>
    /// Adds a set of points at a time.
    /// </summary>
    /// <param name="data">A dictionary (X, Y) where X is key.</param>
    public void AddTracePoints (Dictionary<double, double> data) {
      // TraceData is replaced by a copy of the input, so earlier points are dropped from it while
      // the series keeps them and the range only widens.
      TraceData = new Dictionary<double, double> (data);
      foreach (KeyValuePair<double, double> d in TraceData) {
        if (d.Key > xMax) {
          xMax = d.Key;
        }
        if (d.Key < xMin) {
          xMin = d.Key;
        }
        if (d.Value > yMax) {
          yMax = d.Value;
        }
        if (d.Value < yMin) {
          yMin = d.Value;
        }
        series.Points.Add (d.Key, d.Value);
      }
    }

    /// <summary>
    /// Adds a point (x, y).
    /// </summary>
    /// <param name="xValue">Type float, magnitude X.</param>
    /// <param name="yValue">Type float, magnitude Y.</param>
    public void AddTracePoint (float xValue, float yValue) {
      // This overload does not update the min and max range, unlike the double overload.
      series.Points.Add (xValue, yValue);
    }

    /// <summary>
    /// Adds a point (x, y).
    /// </summary>
    /// <param name="xValue">Type double, magnitude X.</param>
    /// <param name="yValue">Type double, magnitude Y.</param>
    public void AddTracePoint (double xValue, double yValue) {
      if (xValue > xMax) {
        xMax = xValue;
      }
      if (xValue < xMin) {
        xMin = xValue;
      }
      if (yValue > yMax) {
        yMax = yValue;
      }
      if (yValue < yMin) {
        yMin = yValue;
      }
      series.Points.Add (xValue, yValue);
    }

    /// <summary>
    /// Reset the data and range values to the initial ones.
    /// </summary>
    public void Reset () {
      xMin = Double.MaxValue;
      xMax = Double.MinValue;
      yMin = Double.MaxValue;
      yMax = Double.MinValue;
      if (TraceData != null) {
        TraceData.Clear ();
      }
      series.ResetSeriesModel ();
    }

    /// <summary>
    /// Removes the last point of the list.
    /// </summary>
    /// <param name="nbPoints">Number of points to remove, i.e. lines to start from the end.</param>
    public void RemoveTracePoint (int nbPoints) {
      if (nbPoints <= 0) {
        return;
      }
      // At the moment, the easiest way
      for (int i = series.Points.Count - nbPoints; i >= 0; i--) {
        series.Points.RemoveAt (i);
      }
    }
  }
}
