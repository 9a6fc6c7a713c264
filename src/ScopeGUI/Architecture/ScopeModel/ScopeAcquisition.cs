/*
 * Presents one configuration of the scope data model as typed properties. Each getter reads an
 * attribute's text and parses it, falling back to a default. Each setter formats the value and
 * writes it back only when the text differs. The constructor turns the attributes' ValueChanged
 * notifications into the C# events. All access goes through Get, so a null configuration or a
 * missing attribute makes reads return defaults and writes do nothing. Booleans are stored as
 * "true"/"false", numbers in invariant culture, and states through StateText and ParseState, which
 * must stay in step with each other.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Acquisition state of the scope, kept in the "ScopeAcquisition" configuration of the scope
    /// data model, which the acquisition services read and write: "ScopeStateNew" (state asked
    /// for), "ScopeStateCurrent" and "ScopeStateLast" (STOPPED, WAITING, TRIGGERING, READY),
    /// "Status" (text), "RemainingRecordingTime" (percent), "Run", "StartEnable", "StopEnable",
    /// "KeepTrace" and "WindowPoints". A change of any of them raises the matching event.
    /// </summary>
    public class ScopeAcquisition
    {
        /// <summary>
        /// May be null; every accessor checks it through Get.
        /// </summary>
        private readonly IConfiguration configuration;

        public ScopeAcquisition(IConfiguration acquisitionConfiguration)
        {
            this.configuration = acquisitionConfiguration;
            // Subscriptions happen once, here: an attribute missing at construction is never
            // followed later. Only these six attributes are followed. KeepTrace, WindowPoints,
            // ScopeStateNew, ScopeStateLast and ScopeConfigChanged raise nothing from this class.
            this.Subscribe("RemainingRecordingTime", () => this.RemainingTimeChange(this, EventArgs.Empty));
            this.Subscribe("Run", () => this.RunChange(this, EventArgs.Empty));
            this.Subscribe("StartEnable", () => this.StartEnableChange(this, EventArgs.Empty));
            this.Subscribe("StopEnable", () => this.StopEnableChange(this, EventArgs.Empty));
            this.Subscribe("Status", () => this.StatusChange(this, EventArgs.Empty));
            this.Subscribe("ScopeStateCurrent", () => this.ScopeStateCurrentChanged(this, EventArgs.Empty));
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler RemainingTimeChange = (s, e) => { };

        public event EventHandler RunChange = (s, e) => { };

        public event EventHandler StartEnableChange = (s, e) => { };

        public event EventHandler StopEnableChange = (s, e) => { };

        public event EventHandler StatusChange = (s, e) => { };

        public event EventHandler ScopeStateCurrentChanged = (s, e) => { };

        /// <summary>
        /// Part of the recording still to come, in percent (100 when none is running).
        /// </summary>
        public double RemainingTime
        {
            get
            {
                double value;
                // Text that does not parse, including the empty text of a missing attribute, reads
                // as 100.
                return double.TryParse(this.Read("RemainingRecordingTime"), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 100;
            }
            set
            {
                // Written in invariant culture so that the getter's invariant parse reads it back
                // exactly.
                this.Write("RemainingRecordingTime", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public bool Run
        {
            // ReadBool returns the given default when the text is not a boolean; bool.TryParse
            // ignores case and surrounding spaces, so " True " reads as true.
            get { return this.ReadBool("Run", false); }
            // Write compares texts first, so setting the value already stored raises no
            // ValueChanged.
            set { this.Write("Run", value ? "true" : "false"); }
        }

        public bool StartEnable
        {
            // Defaults to true, while StopEnable below defaults to false: with nothing in the
            // model, Start is enabled and Stop is not.
            get { return this.ReadBool("StartEnable", true); }
            set { this.Write("StartEnable", value ? "true" : "false"); }
        }

        public bool StopEnable
        {
            get { return this.ReadBool("StopEnable", false); }
            set { this.Write("StopEnable", value ? "true" : "false"); }
        }

        public bool KeepTrace
        {
            get { return this.ReadBool("KeepTrace", false); }
            set { this.Write("KeepTrace", value ? "true" : "false"); }
        }

        /// <summary>
        /// Number of points shown in the slow scope's rolling window (180 unless the model says otherwise).
        /// </summary>
        public int WindowPoints
        {
            get
            {
                int value;
                // Zero, negative and unparsable values all give 180. For example, "0" reads as 180
                // and "250" reads as 250.
                return int.TryParse(this.Read("WindowPoints"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value > 0 ? value : 180;
            }
            set
            {
                // The setter does no range check, so storing 0 keeps "0" in the model while the
                // getter returns 180.
                this.Write("WindowPoints", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public string Status
        {
            get { return this.Read("Status"); }
            set { this.Write("Status", value); }
        }

        public ScopeStates ScopeStateCurrent
        {
            // Empty or unknown text reads as STOPPED (see ParseState).
            get { return ParseState(this.Read("ScopeStateCurrent")); }
            set { this.Write("ScopeStateCurrent", StateText(value)); }
        }

        public ScopeStates ScopeStateNew
        {
            get { return ParseState(this.Read("ScopeStateNew")); }
            set { this.Write("ScopeStateNew", StateText(value)); }
        }

        public ScopeStates ScopeStateLast
        {
            get { return ParseState(this.Read("ScopeStateLast")); }
            set { this.Write("ScopeStateLast", StateText(value)); }
        }

        /// <summary>
        /// Set when the configuration changed since the device was last configured.
        /// </summary>
        public bool ScopeConfigChanged
        {
            get { return this.ReadBool("ScopeConfigChanged", false); }
            set { this.Write("ScopeConfigChanged", value ? "true" : "false"); }
        }

        /// <summary>
        /// The state names the acquisition services use.
        /// </summary>
        public static string StateText(ScopeStates state)
        {
            // Every state not listed, STOPPED included, is written as "STOPPED".
            // DATA_ACQUISITION_STARTING is the only state whose text differs from its enum name:
            // it is written as "STARTING".
            switch (state)
            {
                case ScopeStates.WAITING:
                    return "WAITING";
                case ScopeStates.TRIGGERING:
                    return "TRIGGERING";
                case ScopeStates.READY:
                    return "READY";
                case ScopeStates.NONE:
                    return "NONE";
                case ScopeStates.DATA_ACQUISITION_STARTING:
                    return "STARTING";
                default:
                    return "STOPPED";
            }
        }

        public static ScopeStates ParseState(string text)
        {
            // Matching trims the text and ignores case, so " ready " gives READY; null, empty and
            // unknown text give STOPPED. The six state texts round-trip through StateText and
            // back.
            switch ((text ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "WAITING":
                    return ScopeStates.WAITING;
                case "TRIGGERING":
                    return ScopeStates.TRIGGERING;
                case "READY":
                    return ScopeStates.READY;
                case "STARTING":
                    return ScopeStates.DATA_ACQUISITION_STARTING;
                case "NONE":
                    return ScopeStates.NONE;
                default:
                    return ScopeStates.STOPPED;
            }
        }

        private IAttribute Get(string id)
        {
            // Returns null when there is no configuration or the id is unknown, and callers treat
            // that as an absent value.
            return this.configuration != null ? this.configuration.GetAttribute(id) : null;
        }

        private string Read(string id)
        {
            IAttribute attribute = this.Get(id);
            // A null from AsString becomes empty, so callers never receive null.
            return attribute != null ? attribute.AsString() ?? string.Empty : string.Empty;
        }

        private bool ReadBool(string id, bool defaultValue)
        {
            string text = this.Read(id);
            bool value;
            return bool.TryParse(text, out value) ? value : defaultValue;
        }

        private void Write(string id, string value)
        {
            IAttribute attribute = this.Get(id);
            // The comparison is ordinal on the stored text, and equal text skips ChangeFromString.
            // A missing attribute drops the write without any error.
            if (attribute != null && attribute.AsString() != value)
            {
                attribute.ChangeFromString(this, value ?? string.Empty, true);
            }
        }

        private void Subscribe(string id, Action raise)
        {
            IAttribute attribute = this.Get(id);
            if (attribute != null)
            {
                // The attribute's sender and arguments are discarded; subscribers always receive
                // this instance and EventArgs.Empty.
                attribute.ValueChanged += (sender, changed) => raise();
            }
        }
    }
}
