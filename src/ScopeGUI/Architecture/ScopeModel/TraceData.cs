/*
 * Holds the points of one trace slot and keeps them in step with the slot's "Trace" attribute.
 * OnTraceAttributeChanged parses each new attribute text into (x;y) points and merges them into
 * realData, and also into data outside FFT display. It then raises TraceDataUpdated with only the
 * added points; empty text clears the trace. realData always holds the recorded points, while data
 * holds what is displayed: either a copy of realData or the spectrum that ApplyFFT computes from
 * it. Both dictionaries are changed only under dataLock and handed out as copies, so a reader
 * never sees one while it is being changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// One trace slot of the scope data model (a parameter of the "ScopeTraces" configuration).
    /// The acquisition services write the recorded points into its "Trace" attribute as text
    /// "{(x;y)}" or "+{(x;y)§(x;y)...}"; each write adds the points and raises TraceDataUpdated.
    /// </summary>
    public class TraceData
    {
        /// <summary>
        /// Matches every "(x;y)" group in the text and ignores anything between the groups; neither
        /// part may contain ';' or parentheses. Example: "+{(1;2)§(3;4)}" yields (1,2) and (3,4).
        /// </summary>
        private static readonly Regex PointPattern = new Regex(@"\((?<X>[^;()]*);(?<Y>[^;()]*)\)");

        private readonly object dataLock = new object();
        private readonly ServiceManager servicesManager;
        private readonly IAttribute traceAttribute;
        /// <summary>
        /// Keyed by x, so a repeated x overwrites its y; the RealData setter replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<double, double> realData = new Dictionary<double, double>();
        private Dictionary<double, double> data = new Dictionary<double, double>();
        private TraceDisplayType traceDisplayType = TraceDisplayType.Time;

        public TraceData(IParameter traceParameter, ServiceManager servicesManager)
        {
            this.servicesManager = servicesManager;
            // Without a parameter, the slot gets a fresh GUID and never receives attribute
            // updates.
            this.Id = traceParameter != null ? traceParameter.Id : Guid.NewGuid().ToString();
            this.TraceId = this.Id;
            this.Type = TraceType.Inactive;
            this.ImportedTraceId = string.Empty;
            this.Comments = string.Empty;
            this.Name = string.Empty;
            this.ParameterDeviceName = string.Empty;
            this.ParameterPath = string.Empty;
            this.ParameterId = string.Empty;
            this.ConfigDescription = string.Empty;
            this.AxisLabelX = string.Empty;
            this.AxisLabelY = string.Empty;
            this.ParametersSettingsValues = string.Empty;
            this.ParametersSettingsDeviceNames = string.Empty;
            this.ParametersSettingsPaths = string.Empty;
            if (traceParameter != null)
            {
                this.traceAttribute = traceParameter.GetAttribute("Trace");
                if (this.traceAttribute != null)
                {
                    this.traceAttribute.ValueChanged += this.OnTraceAttributeChanged;
                }
            }
        }

        public event EventHandler<TraceDataUpdateEventArgs> TraceDataUpdated = (s, e) => { };

        public event EventHandler TraceDataPointsCleared = (s, e) => { };

        /// <summary>
        /// Id of the slot in the scope data model (e.g. "Trace1").
        /// </summary>
        public string Id { get; private set; }

        public string TraceId { get; set; }

        public string ImportedTraceId { get; set; }

        public TraceType Type { get; set; }

        public string Name { get; set; }

        public string ParameterDeviceName { get; set; }

        public string ParameterPath { get; set; }

        public string ParameterId { get; set; }

        public string Comments { get; set; }

        public string ConfigDescription { get; set; }

        public string AxisLabelX { get; set; }

        public string AxisLabelY { get; set; }

        public string ParametersSettingsValues { get; set; }

        public string ParametersSettingsDeviceNames { get; set; }

        public string ParametersSettingsPaths { get; set; }

        public List<string> ParametersSettingsValuesList
        {
            get { return Split(this.ParametersSettingsValues); }
        }

        public List<string> ParametersSettingsDeviceNamesList
        {
            get { return Split(this.ParametersSettingsDeviceNames); }
        }

        public List<string> ParametersSettingsPathsList
        {
            get { return Split(this.ParametersSettingsPaths); }
        }

        /// <summary>
        /// Points as displayed: the recorded points, or their spectrum in FFT display.
        /// </summary>
        public Dictionary<double, double> Data
        {
            get
            {
                lock (this.dataLock)
                {
                    // Returns a copy, so callers can enumerate it while new points are being
                    // added.
                    return new Dictionary<double, double>(this.data);
                }
            }
        }

        /// <summary>
        /// Recorded (time) points; setting them replaces the trace.
        /// </summary>
        public Dictionary<double, double> RealData
        {
            get
            {
                lock (this.dataLock)
                {
                    return new Dictionary<double, double>(this.realData);
                }
            }
            set
            {
                lock (this.dataLock)
                {
                    // A null value clears the trace. The given dictionary is copied, so later
                    // changes made by the caller do not reach the trace. No event is raised.
                    this.realData = value != null ? new Dictionary<double, double>(value) : new Dictionary<double, double>();
                    this.data = new Dictionary<double, double>(this.realData);
                }

                // In FFT display, the plain copy just made is replaced by the spectrum.
                if (this.traceDisplayType == TraceDisplayType.FFT)
                {
                    this.ApplyFFT();
                }
            }
        }

        public TraceDisplayType TraceDisplayType
        {
            get
            {
                return this.traceDisplayType;
            }
            set
            {
                // The field is set before the data is rebuilt; leaving FFT display restores the
                // displayed points from realData.
                this.traceDisplayType = value;
                if (value == TraceDisplayType.FFT)
                {
                    this.ApplyFFT();
                }
                else
                {
                    lock (this.dataLock)
                    {
                        this.data = new Dictionary<double, double>(this.realData);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the displayed points by the amplitude spectrum of the recorded points (DFT over
        /// the FFT settings' window: start index and length), x in Hz.
        /// </summary>
        public void ApplyFFT()
        {
            FftSettings settings = null;
            IScopeConfiguration configuration = this.servicesManager != null ? this.servicesManager.GetService<IScopeConfiguration>() : null;
            if (configuration != null)
            {
                settings = configuration.FftSetting;
            }

            lock (this.dataLock)
            {
                List<KeyValuePair<double, double>> points = this.realData.OrderBy(p => p.Key).ToList();
                // A start beyond the data falls back to 0, and the length is cut to the points
                // that remain; a NumberOfPoints of 0 or less means all points. Example: 100
                // points, start 90 and length 20 give 10 points from index 90.
                int start = settings != null ? Math.Max(0, settings.StartingPoint) : 0;
                int length = settings != null && settings.NumberOfPoints > 0 ? settings.NumberOfPoints : points.Count;
                if (start >= points.Count)
                {
                    start = 0;
                }

                length = Math.Min(length, points.Count - start);
                Dictionary<double, double> spectrum = new Dictionary<double, double>();
                if (length > 1)
                {
                    // x values are in ms: the sampling step gives the frequency resolution.
                    double stepSeconds = (points[start + 1].Key - points[start].Key) / 1000.0;
                    // The bin width is 1/(step·N) Hz; for example, a 1 ms step with 10 points
                    // gives 1/(0.001·10) = 100 Hz per bin. Only the first gap sets the step, and a
                    // step that is not positive gives 1.
                    double resolution = stepSeconds > 0 ? 1.0 / (stepSeconds * length) : 1.0;
                    // A direct DFT costing N² operations, computed for bins 0 to N/2 only, since
                    // for real input the upper half mirrors the lower.
                    for (int k = 0; k <= length / 2; k++)
                    {
                        double re = 0;
                        double im = 0;
                        for (int n = 0; n < length; n++)
                        {
                            double angle = 2 * Math.PI * k * n / length;
                            re += points[start + n].Value * Math.Cos(angle);
                            im -= points[start + n].Value * Math.Sin(angle);
                        }

                        double amplitude = Math.Sqrt(re * re + im * im) / length;
                        // Every bin except 0 is doubled to fold in its mirror, giving one-sided
                        // amplitudes. For example, a sine of amplitude 3 that falls exactly on a
                        // bin reads 3 there, and a constant 2 reads 2 at 0 Hz.
                        spectrum[k * resolution] = k == 0 ? amplitude : 2 * amplitude;
                    }
                }

                // With fewer than two points in the window, the displayed data becomes empty.
                this.data = spectrum;
            }
        }

        /// <summary>
        /// Removes every point of the trace.
        /// </summary>
        public void ClearDataPoints()
        {
            lock (this.dataLock)
            {
                this.realData.Clear();
                this.data.Clear();
            }

            // Raised after the lock is released, so the lock is not held while handlers run.
            this.TraceDataPointsCleared(this, EventArgs.Empty);
        }

        private void OnTraceAttributeChanged(object sender, IAttribute attribute)
        {
            string text = attribute != null ? attribute.AsString() : null;
            // Empty attribute text is the signal to clear the whole trace.
            if (string.IsNullOrEmpty(text))
            {
                this.ClearDataPoints();
                return;
            }

            Dictionary<double, double> added = new Dictionary<double, double>();
            foreach (Match match in PointPattern.Matches(text))
            {
                double x;
                double y;
                // Pairs that fail to parse are skipped, and within one text a repeated x keeps the
                // last y.
                if (double.TryParse(match.Groups["X"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out x) &&
                    double.TryParse(match.Groups["Y"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                {
                    added[x] = y;
                }
            }

            // Text without a valid pair leaves the trace unchanged and raises nothing.
            if (added.Count == 0)
            {
                return;
            }

            lock (this.dataLock)
            {
                foreach (KeyValuePair<double, double> point in added)
                {
                    this.realData[point.Key] = point.Value;
                    // In FFT display only realData grows; the spectrum stays as it is until
                    // ApplyFFT runs again.
                    if (this.traceDisplayType != TraceDisplayType.FFT)
                    {
                        this.data[point.Key] = point.Value;
                    }
                }
            }

            // Handlers receive only the points from this text, not the whole trace.
            this.TraceDataUpdated(this, new TraceDataUpdateEventArgs(this.Id, added));
        }

        private static List<string> Split(string text)
        {
            // Splits on both ',' and ';' without trimming, and null or empty text gives an empty
            // list; for example, "a;b,c" gives three items.
            return string.IsNullOrEmpty(text) ? new List<string>() : new List<string>(text.Split(',', ';'));
        }
    }
}
