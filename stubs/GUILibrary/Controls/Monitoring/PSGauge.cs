// Stand-in for the missing GUI library: PSGauge, the base of its gauges (a Value between MinValue and MaxValue, bound by the PS* models).
using System;
using System.ComponentModel;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring
{
    public abstract class PSGauge : PSControl
    {
        protected double minValue;
        protected double maxValue = 100;
        protected double value;
        private readonly PropertyModel psMaxValue = new PropertyModel(0);
        private readonly PropertyModel psMinValue = new PropertyModel(0);
        private readonly PropertyModel psUnitCaption = new PropertyModel(0);
        private readonly PropertyModel psValue = new PropertyModel(0);

        public event EventHandler ValueChanged;

        public double MinValue { get { return minValue; } set { SetAndInvalidate(ref minValue, value); } }
        public double MaxValue { get { return maxValue; } set { SetAndInvalidate(ref maxValue, value); } }

        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    Invalidate();
                    EventHandler handler = ValueChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSMaxValue { get { return psMaxValue; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSMinValue { get { return psMinValue; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSUnitCaption { get { return psUnitCaption; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSValue { get { return psValue; } }
    }
}
