using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Properties;
using Oscilloscope.Graph.Data;
using ScopeCommon;
using Timer = System.Windows.Forms.Timer;
using System.Drawing;

namespace DalvoNo.CatchOnFly
{
    public partial class CatchOnFly : SketchViewCommonPanel
    {
        private const double rate = 100;

        private int count;
        private bool stopRequired;
        private bool fisrtRun = true;
        private bool _layoutBuilt;
        private readonly double sampligDuration;
        private bool motorRunning;
        private bool traceRunning;
        /// <summary>
        /// xAxis start point
        /// </summary>
        private double startPoint;

        /// <summary>
        /// Number of samples read at 0Hz
        /// </summary>
        private int thresholdReached;
        public CatchOnFly()
        {
            InitializeComponent();
            sampligDuration = 60 * 60 * 1000;//1 hour in ms
            PreTreatment();
        }

        /// <summary>
        /// Load all Panel Controls
        /// Override BuildLayout method, this method is triggerd on loading the view
        /// </summary>
        public override void BuildLayout(String context)
        {
            // Handlers and bindings are attached once; DestroyLayout and Unload clear this flag so
            // the next load rebuilds them.
            if (!_layoutBuilt)
            {
                isTooltipNeeded = true;
                BindLinkedParameterNames(this.Controls);
                BindEventHanders(this.Controls);
                PopulateSketchViewControlsList(this.Controls);

                // The initial running state is read once per build; later changes arrive through
                // SetControlValue.
                motorRunning = (bool)hmiPresenter.SendGetInfoRequest("IsMortorRunning");
                base.BuildLayout(context);
                btnStartTrace.Enabled = motorRunning && !traceRunning;
                en51sketchviewUserControl.ValueControlEnabled = !motorRunning;
                _layoutBuilt = true;
            }
        }

        /// <summary>
        /// Sets the control value over-riding this method will perform all control related changes
        /// </summary>
        /// <param name="controlInfo"> control related information</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetControlValue(controlInfo)));
                return;
            }
            // A "StartTrace" value carries the motor-running state. Tracing is allowed only while
            // the motor runs, and EN51 can be edited only while it is stopped.
            if (controlInfo != null && string.Equals(controlInfo.Id, "StartTrace") && controlInfo.Value is bool)
            {
                motorRunning = (bool)controlInfo.Value;
                btnStartTrace.Enabled = motorRunning && !traceRunning;
                en51sketchviewUserControl.ValueControlEnabled = !motorRunning;
                return;
            }
            base.SetControlValue(controlInfo);
        }

        public override void DestroyLayout()
        {
            _layoutBuilt = false;
        }

        public override void Unload()
        {
            _layoutBuilt = false;
        }

        /// <summary>
        /// Sets the basic spporting features for trace chart. Feature set defines display and behavior of trace chart on UI
        /// Also set the trace item for trace chart "mn".
        /// </summary>
        private void PreTreatment()
        {
            //📌 Add channel
            ChannelGraphInfo channel1 = new ChannelGraphInfo("RFR", Resources.Message_MotorFrequency, "ms", "Hz", GetRandomColor());
            scopeControl1.AddChannel(channel1);

            //📌 Add trace
            TraceGraphInfo trace = new TraceGraphInfo("mn", "RFR", TraceAge.Current);
            scopeControl1.AddTrace(trace, "RFR");
        }

        /// <summary>
        /// Get the trace color
        /// </summary>
        /// <returns></returns>
        private Color GetRandomColor()
        {
            return Color.FromArgb(0, 149, 48);
        }

        /// <summary>
        /// Window size property
        /// </summary>
        /// <returns></returns>
        private int WindowSize
        {
            get
            {
                // Visible window width in ms: 100 × 180 = 18,000 ms.
                return (int)(rate) * WindowPoints;
            }
        }
        private const int _windowPoints = 180;
        private int WindowPoints
        {
            get
            {
                return _windowPoints;
            }
        }

        /// <summary>
        /// Erase trace event handler
        /// </summary>
        private void OnEraseTrace_Click(object sender, EventArgs e)
        {
            // Ends the loop after its current sample. The final redraw then repaints whatever
            // _seriesData already holds.
            stopRequired = true;
            scopeControl1.ClearDataPoints();
        }

        /// <summary>
        /// Start trace event handler
        /// </summary>
        private void OnStartTrace_Click(object sender, EventArgs e)
        {
            startPoint = 0;
            hmiPresenter.SendPerformActionRequest("DisplayInformationMessage", new object[] { Resources.Title, new List<string>() { Resources.Message_CatchOnFly } });
            // Start stays disabled while a worker runs, so only one loop at a time writes the
            // shared fields.
            btnStartTrace.Enabled = false;
            traceRunning = true;
            scopeControl1.SetTraceSamplingWindow(WindowSize, sampligDuration);
            scopeControl1.ClearDataPoints("mn");
            // The sampling loop runs on a pool thread; every UI update is marshalled back with
            // BeginInvoke.
            ThreadPool.QueueUserWorkItem(TraceMotorFrequency);
        }

        private Dictionary<string, Dictionary<double, double>> _seriesData = new Dictionary<string, Dictionary<double, double>>();

        /// <summary>
        /// Trace motor frequency
        /// </summary>
        /// <param name="state"></param>
        private void TraceMotorFrequency(object state)
        {
            stopRequired = false;
            thresholdReached = 0;
            _seriesData = new Dictionary<string, Dictionary<double, double>>();
            // The first sample clears the previously plotted points of the trace before it is
            // drawn.
            fisrtRun = true;
            while (!stopRequired)
            {
                count++;
                var data = GetDataForMotorFrquencyTrace("mn", count);
                UpdateTrace("mn", data);
                fisrtRun = false;
                // This is checked before startPoint advances, so a full run stores 36,001 samples,
                // at x = 0 through 3,600,000 ms.
                if(startPoint >= sampligDuration)
                {
                    fisrtRun = true;
                    stopRequired = true;
                }
                // The x axis advances a fixed 100 ms per sample, whatever the real loop period is.
                startPoint += rate;
                Thread.Sleep(100);
            }
            // When the loop ends, the incrementally plotted points are replaced by the full
            // recorded series and the buttons are restored.
            UpdateCompleteTrace();
        }

        /// <summary>
        /// Update trace
        /// </summary>
        private void UpdateTrace(string item, Dictionary<double, double> data)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateTrace(item, data)));
                return;
            }

            // Reads fisrtRun when the posted call runs on the UI thread, which can be after the
            // worker has already changed it.
            if (fisrtRun)
            {
                scopeControl1.ClearDataPoints(item);
            }
            scopeControl1.UpdateTrace(item, data, rate);
        }

        private Dictionary<double, double> GetDataForMotorFrquencyTrace(string traceId, int scale)
        {
            var data = new Dictionary<double, double>();
            if (!_seriesData.ContainsKey(traceId))
            {
                _seriesData.Add(traceId, new Dictionary<double, double>());
            }

            double frequency;
            // If the value does not parse, frequency stays 0, so it is stored as 0 Hz and counts
            // toward the zero-reading limit.
            double.TryParse(GetEditModeValue("RFR"), out frequency);

            // The key is the x position in ms. It stays unique within a run because startPoint
            // restarts at 0 and _seriesData is recreated at each start. Dictionary.Add throws on a
            // repeated key.
            _seriesData[traceId].Add(startPoint, frequency);

            // The stop check runs before this call's reading is counted, so recording ends on the
            // sample after the 300th zero reading, about 30 s at 100 ms per sample. The counter is
            // reset here and at each start, so zero readings within a run count toward it whether
            // or not they are consecutive.
            if (thresholdReached == 300)
            {
                thresholdReached = 0;
                stopRequired = true;
            }

            // Check if threshold Frequency reached 0Hz
            double.TryParse(GetEditModeValue("RFR"), out frequency);
            if (frequency == 0)
            {
                thresholdReached++;
            }

            data.Add(startPoint, frequency);

            return data;
        }

        private void UpdateCompleteTrace()
        {
            if (scopeControl1.InvokeRequired)
            {
                scopeControl1.BeginInvoke(new MethodInvoker(UpdateCompleteTrace));
                return;
            }

            scopeControl1.ClearDataPoints();
            foreach (var series in _seriesData)
            {
                scopeControl1.UpdateTraceData(series.Key, series.Value);
            }

            scopeControl1.AutoScale();

            traceRunning = false;
            btnStartTrace.Enabled = motorRunning;
            en51sketchviewUserControl.ValueControlEnabled = !motorRunning;
        }
    }
}
