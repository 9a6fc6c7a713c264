// Stand-in for the missing common panels library: MyChart, a titled chart user control wrapping a chart control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

namespace CommonDtmPanels.Common
{
    /// <summary>
    /// A chart with an optional coloured title band above it. The axes, legend and tooltips of the
    /// inner ChartControl are set through the properties below; series are added with AddSeries,
    /// found by name with GetSeries and all removed (with the extra axes) by Clear.
    /// </summary>
    public class MyChart : UserControl
    {
        private readonly ChartControl chartControl;
        private readonly Label titleLabel;
        private readonly Label spinnerLabel;
        private bool customTitle;
        private string title = string.Empty;

        public MyChart()
        {
            chartControl = new ChartControl(false) { Dock = DockStyle.Fill, Name = "chartControl" };
            titleLabel = new Label
            {
                Dock = DockStyle.Top,
                Height = 24,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(159, 160, 164),
                Visible = false,
                Name = "titleLabel"
            };
            spinnerLabel = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 18,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "...",
                Visible = false,
                Name = "spinnerLabel"
            };
            Controls.Add(chartControl);
            Controls.Add(spinnerLabel);
            Controls.Add(titleLabel);
        }

        #region Properties

        /// <summary>The inner chart.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartControl ChartControl
        {
            get { return chartControl; }
        }

        /// <summary>Action the chart's data comes from (kept for the page).</summary>
        public string ActionId { get; set; }

        /// <summary>The title is drawn in a coloured band above the chart instead of inside it.</summary>
        public bool CustomTitle
        {
            get { return customTitle; }
            set
            {
                customTitle = value;
                ApplyTitle();
            }
        }

        public Color CustomTitleBackColor
        {
            get { return titleLabel.BackColor; }
            set { titleLabel.BackColor = value; }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value ?? string.Empty;
                ApplyTitle();
            }
        }

        public bool ShowLegend
        {
            get { return chartControl.ShowLegend; }
            set { chartControl.ShowLegend = value; }
        }

        public Color LegendForeColor
        {
            get { return chartControl.Legend.ForeColor; }
            set { chartControl.Legend.ForeColor = value; }
        }

        public Size LegendItemSize
        {
            get { return chartControl.Legend.ItemsSize; }
            set { chartControl.Legend.ItemsSize = value; }
        }

        public ChartLegendRepresentationType LegendRepresentationType
        {
            get { return chartControl.Legend.RepresentationType; }
            set { chartControl.Legend.RepresentationType = value; }
        }

        /// <summary>Shows a busy indicator under the chart.</summary>
        public bool ShowSpinner
        {
            get { return spinnerLabel.Visible; }
            set { spinnerLabel.Visible = value; }
        }

        public bool ShowTooltip
        {
            get { return chartControl.ShowToolTips; }
            set { chartControl.ShowToolTips = value; }
        }

        public string XAxisTitle
        {
            get { return chartControl.PrimaryXAxis.Title; }
            set { chartControl.PrimaryXAxis.Title = value; }
        }

        public string YAxisTitle
        {
            get { return chartControl.PrimaryYAxis.Title; }
            set { chartControl.PrimaryYAxis.Title = value; }
        }

        public MinMaxInfo XAxisRange
        {
            get { return chartControl.PrimaryXAxis.Range; }
            set { chartControl.PrimaryXAxis.Range = value; }
        }

        public ChartAxisRangePaddingType XAxisRangePaddingType
        {
            get { return chartControl.PrimaryXAxis.RangePaddingType; }
            set { chartControl.PrimaryXAxis.RangePaddingType = value; }
        }

        public ChartAxisRangePaddingType YAxisRangePaddingType
        {
            get { return chartControl.PrimaryYAxis.RangePaddingType; }
            set { chartControl.PrimaryYAxis.RangePaddingType = value; }
        }

        public ChartAxisRangeType XAxisRangeType
        {
            get { return chartControl.PrimaryXAxis.RangeType; }
            set { chartControl.PrimaryXAxis.RangeType = value; }
        }

        public ChartValueType XAxisValueType
        {
            get { return chartControl.PrimaryXAxis.ValueType; }
            set { chartControl.PrimaryXAxis.ValueType = value; }
        }

        public string XAxisDateTimeFormat
        {
            get { return chartControl.PrimaryXAxis.DateTimeFormat; }
            set { chartControl.PrimaryXAxis.DateTimeFormat = value; }
        }

        #endregion

        #region Series

        public void AddSeries(ChartSeries series)
        {
            if (series != null)
            {
                chartControl.Series.Add(series);
            }
        }

        /// <summary>The series with the name, or null.</summary>
        public ChartSeries GetSeries(string name)
        {
            if (name == null)
            {
                return null;
            }
            foreach (ChartSeries series in chartControl.Series)
            {
                if (series != null && series.Name == name)
                {
                    return series;
                }
            }
            return null;
        }

        /// <summary>Removes every series and every axis but the two primary ones.</summary>
        public void Clear()
        {
            chartControl.BeginUpdate();
            try
            {
                chartControl.Series.Clear();
                for (int i = chartControl.Axes.Count - 1; i >= 0; i--)
                {
                    ChartAxis axis = chartControl.Axes[i];
                    if (axis != chartControl.PrimaryXAxis && axis != chartControl.PrimaryYAxis)
                    {
                        chartControl.Axes.Remove(axis);
                    }
                }
            }
            finally
            {
                chartControl.EndUpdate();
            }
        }

        #endregion

        private void ApplyTitle()
        {
            titleLabel.Text = title;
            titleLabel.Visible = customTitle && title.Length > 0;
            chartControl.Title.Text = customTitle ? string.Empty : title;
            chartControl.Title.Visible = !customTitle && title.Length > 0;
        }
    }
}
