using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace Oscilloscope.Graph.Data {
  /// <summary>
  /// Implementation of the ISyncfusion series model interface.
  /// </summary>
  /// <remarks>
  /// The dictionary implements more efficient way to query the existence of a point.
  /// </remarks>
  public class TraceDataModel1 : IChartSeriesModel {
    /// <summary>
    /// Points are keyed by X, so each X value appears at most once; a second point with the same X
    /// is silently dropped.
    /// </summary>
    private double xMin;
    private double yMin;
    private Dictionary<double, double> data = new Dictionary<double, double> ();
    /// <summary>
    /// Range setters only ever widen the range, starting from 0..100; RecalculateRange is the only
    /// place that can shrink it.
    /// </summary>
    private double xMax = Constants.AXIS_MAXIMUM;
    private double yMax = Constants.AXIS_MAXIMUM;
    Stopwatch sp = new Stopwatch ();
    Stopwatch watch = new Stopwatch ();

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public TraceDataModel1 () {
    }

    /// <summary>
    /// Initializes a new instance of the class with data.
    /// </summary>
    /// <param name="data">Dictionary of (x; y) pair.</param>
    public TraceDataModel1 (Dictionary<double, double> data) {
      this.data = data;
    }

    /// <summary>
    /// Gets or sets the minimum value on the X axis.
    /// </summary>
    public double XMin {
      get { return xMin; }
      set {
        if (xMin > value) {
          xMin = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum value on the X axis.
    /// </summary>
    public double XMax {
      get { return xMax; }
      set {
        if (xMax < value) {
          xMax = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum value on the Y axis.
    /// </summary>
    public double YMin {
      get { return yMin; }
      set {
        if (yMin > value) {
          yMin = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum value on the Y axis.
    /// </summary>
    public double YMax {
      get { return yMax; }
      set {
        if (yMax < value) {
          yMax = value;
        }
      }
    }

    /// <summary>
    /// Gets the number of points in the data structure.
    /// </summary>
    public int Count {
      get {
        if (data == null) {
          // A null data dictionary from the constructor is replaced by an empty one on first Count
          // access, but GetX, GetY and AddPoint do not do this.
          data = new Dictionary<double, double> ();
        }
        return data.Count;
      }
    }

    ///<inheritdoc/>
    public double[] GetY (int xIndex) {
      double[] arr = new double[1];
      sp.Start ();
      int ind = 0;
      // Index lookup walks the dictionary in enumeration order, so each call is O(n) and drawing
      // all points is O(n²); order is insertion order only while nothing is removed.
      foreach (KeyValuePair<double, double> d in data) {
        if (ind == xIndex) {
          arr[0] = d.Value;
          break;
        }
        ind++;
      }
      // The stopwatch is reset immediately, so its time is never read.
      sp.Stop ();
      sp.Reset ();
      return arr;
    }

    ///<inheritdoc/>
    public double GetX (int xIndex) {
      // An index past the end returns 0 rather than throwing; GetY likewise returns a zero value.
      double res = 0;
      int ind = 0;
      foreach (KeyValuePair<double, double> d in data) {
        if (ind == xIndex) {
          res = d.Key;
          break;
        }
        ind++;
      }
      return res;
    }

    /// <inheritdoc/>
    public bool GetEmpty (int index) {
      return false;
    }

    /// <inheritdoc/>
    public event ListChangedEventHandler Changed;

    /// <summary>
    /// Adds a point in the model.
    /// </summary>
    /// <param name="point">The point to add.</param>
    public void AddPoint (PointF point) {
      int n = data.Count;
      bool added = false;
      if (!data.ContainsKey (point.X)) {
        data.Add (point.X, point.Y);
        added = true;
      }
      // Non-short-circuit &; the range is only recalculated when a listener exists, so without one
      // XMin/XMax keep stale values.
      if ((Changed != null) & added) {
        RecalculateRange ();
        // n is the count before the add, which is the index of the new item if dictionary order is
        // insertion order.
        Changed.Invoke (this, new ListChangedEventArgs (ListChangedType.ItemAdded, n));
      }
    }

    /// <summary>
    /// Adds a point in the model.
    /// </summary>
    /// <param name="x">The X coordinate of the point.</param>
    /// <param name="y">The Y coordinate of the point.</param>
    public void AddPoint (double x, double y) {
      int n = data.Count;
      bool added = false;
      if (!data.ContainsKey (x)) {
        data.Add (x, y);
        added = true;
      }
      if ((Changed != null) & added) {
        RecalculateRange ();
        Changed.Invoke (this, new ListChangedEventArgs (ListChangedType.ItemAdded, n));
      }
    }

    /// <summary>
    /// Adds a point in the model.
    /// </summary>
    /// <param name="newPoints">The (X, Y) points to add.</param>
    public void AddPoints (Dictionary<double, double> newPoints) {
      watch.Start ();
      int n = data.Count;
      int nbpoints = 0;
      foreach (KeyValuePair<double, double> p in newPoints) {
        if (!data.ContainsKey (p.Key)) {
          data.Add (p.Key, p.Value);
          nbpoints++;
        }
      }
      // Because & binds tighter than nothing here but is non-short-circuit, both sides are
      // evaluated; one new point raises ItemAdded, several raise one Reset to avoid per-point
      // notifications.
      if (Changed != null & nbpoints > 0) {
        RecalculateRange ();
        if (nbpoints == 1) {
          Changed.Invoke (this, new ListChangedEventArgs (ListChangedType.ItemAdded, n));
        }
        else {
          Changed.Invoke (this, new ListChangedEventArgs (ListChangedType.Reset, 0));
        }
      }
      watch.Stop ();
      watch.Reset ();
    }

    /// <summary>
    /// Clears all data: deletes all points.
    /// </summary>
    internal void Clear () {
      // Clear does not reset the range; call RecalculateRange afterwards to return to the 0..100
      // default.
      data.Clear ();
      if (Changed != null) {
        Changed.Invoke (this, new ListChangedEventArgs (ListChangedType.Reset, 0));
      }
    }

    /// <summary>
    /// Recalculates the range according to the current set of points.
    /// </summary>
    internal void RecalculateRange () {
      // is empty
      if (data == null || data.Count == 0) {
        xMax = Constants.AXIS_MAXIMUM;
        xMin = Constants.AXIS_MINIMUM;
        yMax = Constants.AXIS_MAXIMUM;
        yMin = Constants.AXIS_MINIMUM;
        return;
      }
      //
      double maxX, minX, maxY, minY;
      // Keys and values are copied only to seed min and max from the first entry; the loop then
      // rescans every pair.
      double[] keys = new double[data.Keys.Count];
      double[] values = new double[data.Keys.Count];
      data.Keys.CopyTo (keys, 0);
      data.Values.CopyTo (values, 0);
      maxX = minX = keys[0];
      maxY = minY = values[0];
      // look for min and max values
      foreach (KeyValuePair<double, double> d in data) {
        if (d.Key > maxX) {
          maxX = d.Key;
        }
        if (d.Key < minX) {
          minX = d.Key;
        }
        if (d.Value > maxY) {
          maxY = d.Value;
        }
        if (d.Value < minY) {
          minY = d.Value;
        }
      }
      // Padding is asymmetric: 500 units on X each side and 10 below, 40 above on Y. For points X
      // 0..1000, Y -5..20 the range is -500..1500 and -15..60.
      xMin = minX - Constants.XAxis_BUFFER;
      xMax = maxX + Constants.XAxis_BUFFER;
      yMin = minY - Constants.YAxisMin_BUFFER;
      yMax = maxY + Constants.YAxisMax_BUFFER;
    }
  }
}
