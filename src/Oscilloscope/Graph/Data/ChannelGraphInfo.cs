using System;
using System.Collections.Generic;
using System.Drawing;
using ScopeCommon;

namespace Oscilloscope.Graph.Data {
  /// <summary>
  /// Wrapper to the channel data.
  /// </summary>
  /// <remarks>
  /// Manages the graph points, the direct access to the data series used in the graph and the Channel
  /// configuration fields.
  /// </remarks>
  public class ChannelGraphInfo {
    /// <summary>
    /// Channel-wide settings here are pushed down to every trace in the traces dictionary when they
    /// change, so traces always mirror the channel's color, visibility and axis labels.
    /// </summary>
    private Color channelColor;
    private string labelX;
    private string labelY;
    private readonly string unit;
    private TraceDisplayType _displayType;
    private bool _selected;
    private bool _ShowGridLines;
    private readonly Dictionary<string, TraceGraphInfo> traces = new Dictionary<string, TraceGraphInfo> ();
    private bool isVisible = true;

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="id">Channel unique id.</param>
    /// <param name="displayText">Display name.</param>
    /// <param name="labelX">Desgined X axis name.</param>
    /// <param name="labelY">Desgined Y axis name.</param>
    /// <param name="color">Display color in the graph.</param>
    public ChannelGraphInfo (string id, string displayText, string labelX, string labelY, Color color) {
      DisplayText = displayText;
      Id = id;
      this.labelX = labelX;
      this.labelY = labelY;
      // Unit is captured once from the initial Y label and is readonly, so later changes to LabelY
      // do not change Unit.
      unit = labelY;
      channelColor = color;
      // Traces is still empty here, so this only sets the flag; traces added later keep whatever
      // visibility they were created with.
      Visible = true;
    }

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="id">Channel unique id.</param>
    /// <param name="displayText">Display name.</param>
    /// <param name="labelX">Desgined X axis name.</param>
    /// <param name="labelY">Desgined Y axis name.</param>
    /// <param name="color">Display color in the graph.</param>
    /// <param name="visible">Flag to display the channel in the graph.</param>
    public ChannelGraphInfo (string id, string displayText, string labelX, string labelY, Color color, bool visible) : this (id, displayText, labelX, labelY, color) {
      Visible = visible;
    }

    /// <summary>
    /// Gets or sets the visible flag of the channel in the graph.
    /// </summary>
    public bool Visible {
      get { return isVisible; }
      set {
        // Setting the same value is a no-op, so traces whose visibility was changed individually
        // are not forced back.
        if (isVisible != value) {
          isVisible = value;
          // ensure the associated series are to follow the same state:
          foreach (KeyValuePair<string, TraceGraphInfo> trace in Traces) {
            trace.Value.Visible = isVisible;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the identifier of this instance.
    /// </summary>
    /// <value>String representing the identifier.</value>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets the display color.
    /// </summary>
    /// <value>Color as does the trace.</value>
    public Color Color {
      get { return channelColor; }
      set {
        if (channelColor != value) {
          channelColor = value;
          foreach (KeyValuePair<string, TraceGraphInfo> t in Traces) {
            t.Value.Color = channelColor;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the label on the X axis.
    /// </summary>
    /// <value>The label as a string.</value>
    public string LabelX {
      get { return labelX; }
      set {
        if (labelX != value) {
          labelX = value;
          foreach (KeyValuePair<string, TraceGraphInfo> t in Traces) {
            t.Value.Series.XAxis.Title = labelX;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the label on the Y axis.
    /// </summary>
    /// <value>The label as a string.</value>
    public string LabelY {
      get { return labelY; }
      set {
        if (labelY != value) {
          labelY = value;
          foreach (KeyValuePair<string, TraceGraphInfo> t in Traces) {
            t.Value.Series.YAxis.Title = labelY;
          }
        }
      }
    }

    /// <summary>
    /// Gets the default unit corresponding to this channel.
    /// </summary>
    /// <value>Type string, readonly</value>
    public string Unit {
      get { return unit; }
    }

    /// <summary>
    /// Gets or sets flag to indicate curve needs to be drawn.
    /// </summary>
    public bool Active { get; set; }

    /// <summary>
    /// Gets the trace list of this channel.
    /// </summary>
    /// <value>Component collection</value>
    public Dictionary<string, TraceGraphInfo> Traces {
      get { return traces; }
    }

    /// <summary>
    /// Gets or sets the display name of this channel.
    /// </summary>
    /// <value>String</value>
    public string DisplayText { get; set; }

    /// <summary>
    /// Gets the current minimum value of the X range.
    /// </summary>
    /// <value>Type double</value>
    public double XMin {
      get {
        // With no traces this returns Double.MaxValue, and XMax returns Double.MinValue, so
        // callers must check for an empty channel before using the range.
        double min = Double.MaxValue;
        foreach (KeyValuePair<string, TraceGraphInfo> t in traces) {
          if (min > t.Value.XMin) {
            min = t.Value.XMin;
          }
        }
        return min;
      }
    }

    /// <summary>
    /// Gets the current maximum value of the X range.
    /// </summary>
    /// <value>Type double</value>
    public double XMax {
      get {
        double max = Double.MinValue;
        foreach (KeyValuePair<string, TraceGraphInfo> t in traces) {
          if (max < t.Value.XMax) {
            max = t.Value.XMax;
          }
        }
        return max;
      }
    }

    /// <summary>
    /// Gets a boolean to indicate if the channel discribe an empty trace (no points).
    /// </summary>
    public bool IsEmpty {
      get {
        bool empty = true;
        foreach (KeyValuePair<string, TraceGraphInfo> t in traces) {
          // A null trace counts as empty, so a channel holding only nulls, or no traces at all,
          // reports empty.
          if (t.Value != null) {
            empty &= t.Value.IsEmpty;
          }
        }
        return empty;
      }
    }

    /// <summary>
    /// Gets a boolean to indicate if the cursors can be displayed or not.
    /// </summary>
    public bool ShowCursors {
      get {
        bool show = false;
        foreach (KeyValuePair<string, TraceGraphInfo> t in traces) {
          if (t.Value != null) {
            show = show || t.Value.ShowCursors;
          }
        }
        return show;
      }
    }

    /// <summary>
    /// Gets or sets the kind of display for this channel. 
    /// </summary>
    /// <value>
    /// <see cref="TraceDisplayType"/>
    /// </value>
    public TraceDisplayType DisplayType {
      get { return _displayType; }
      set {
        if (_displayType == value) {
          return;
        }

        _displayType = value;
        // Changing the display type overwrites the X label directly, bypassing the LabelX setter,
        // so Series.XAxis.Title is not updated here; only DataSeries.XAxisLabel is.
        labelX = (_displayType == TraceDisplayType.FFT ? "Hz" : "ms");
        foreach (KeyValuePair<string, TraceGraphInfo> t in traces) {
          if (t.Value != null) {
            t.Value.DataSeries.XAxisLabel = labelX;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the device name for AM connections.
    /// </summary>
    /// <value>The device name.</value>
    public string DeviceName { get; set; }

    /// <summary>
    /// Gets or sets the parameter path for AM connections.
    /// </summary>
    /// <value>The parameter path.</value>
    public string ParameterPath { get; set; }

    /// <summary>
    /// Gets or sets the select flag of the channel.
    /// </summary>
    public bool Selected {
      get { return _selected; }
      set {
        _selected = value;
      }
    }

    /// <summary>
    /// Gets or sets the ShowGridLines flag of the channel.
    /// </summary>
    public bool ShowGridLines {
      get { return _ShowGridLines; }
      set {
        _ShowGridLines = value;
      }
    }

    internal void DrawGrid () {
      // Only the first trace in dictionary order is updated before returning, so grid lines follow
      // that one trace's Y axis; with no traces nothing happens.
      foreach (KeyValuePair<string, TraceGraphInfo> t in Traces) {
        // Grid lines show only when the channel is both selected and has ShowGridLines set.
        t.Value.Series.YAxis.DrawGrid = _selected && _ShowGridLines;
        return;
      }
    }
    /// <summary>
    /// Method to switch on or off the legend of the traces.
    /// Only the first trace legend item is switched on. 
    /// Call this method when there is a change to traces (add, remove).
    /// </summary>
    public void UpdateLegends () {
      int nb = 0;
      foreach (KeyValuePair<string, TraceGraphInfo> t in Traces) {
        try {
          // The counter increments even when the assignment throws, so if the first trace has no
          // legend item, no legend is shown for this channel.
          t.Value.DataSeries.LegendItem.Visible = (nb++ == 0);
        }
        catch (NullReferenceException) {
          // defensive code, to keep as is...
        }
      }
    }
  }
}
