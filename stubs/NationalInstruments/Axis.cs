// Stand-in for the axes of National Instruments' Measurement Studio graphs: Axis, XAxis, YAxis,
// their scale divisions, AxisMode and LineStyle. They only hold settings; ScatterGraph hands them
// to ZedGraph when it draws, and every change asks the graph to draw again.
using System;
using System.Drawing;
using NationalInstruments.Common;

namespace NationalInstruments.UI
{
    public enum AxisMode
    {
        Fixed,
        AutoScaleLoose
    }

    public enum LineStyle
    {
        Solid,
        Dash
    }

    public class ScaleDivisions
    {
        internal Action Changed = delegate { };
        private Color gridColor = Color.LightGray;
        private LineStyle gridLineStyle;
        private bool gridVisible;

        public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; Changed(); }
        }

        public LineStyle GridLineStyle
        {
            get { return gridLineStyle; }
            set { gridLineStyle = value; Changed(); }
        }

        public bool GridVisible
        {
            get { return gridVisible; }
            set { gridVisible = value; Changed(); }
        }
    }

    public class ScaleLabeledDivisions : ScaleDivisions
    {
        private FormatString labelFormat;

        /// <summary>With a DateTime format the axis values are seconds since DateTime.MinValue.</summary>
        public FormatString LabelFormat
        {
            get { return labelFormat; }
            set { labelFormat = value; Changed(); }
        }
    }

    public class Axis
    {
        internal Action Changed = delegate { };
        private string caption = "";
        private Font captionFont;
        private bool visible = true;
        private Range range = new Range(0, 10);
        private AxisMode mode = AxisMode.Fixed;
        private Color baseLineColor = Color.Black;
        private bool baseLineVisible = true;

        public Axis()
        {
            MajorDivisions = new ScaleLabeledDivisions();
            MinorDivisions = new ScaleDivisions();
            MajorDivisions.Changed = () => Changed();
            MinorDivisions.Changed = () => Changed();
        }

        public ScaleLabeledDivisions MajorDivisions { get; private set; }

        public ScaleDivisions MinorDivisions { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        /// <summary>Null draws the caption in the graph's font.</summary>
        public Font CaptionFont
        {
            get { return captionFont; }
            set { captionFont = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        /// <summary>Shown when Mode is Fixed; otherwise the axis fits the data.</summary>
        public Range Range
        {
            get { return range; }
            set { range = value; Changed(); }
        }

        public AxisMode Mode
        {
            get { return mode; }
            set { mode = value; Changed(); }
        }

        public Color BaseLineColor
        {
            get { return baseLineColor; }
            set { baseLineColor = value; Changed(); }
        }

        public bool BaseLineVisible
        {
            get { return baseLineVisible; }
            set { baseLineVisible = value; Changed(); }
        }
    }

    public class XAxis : Axis
    {
    }

    public class YAxis : Axis
    {
    }
}
