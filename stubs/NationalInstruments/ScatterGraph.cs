// Stand-in for National Instruments' XYGraph and ScatterGraph Windows Forms controls (Measurement
// Studio). The graph keeps axes and plots and draws them with a ZedGraph GraphPane: the first Y
// axis on the left, the others on the right, one line per plot against its own Y axis. Dragging a
// rectangle with the left button zooms; ResetZoomPan puts the ranges back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Common;
using Z = ZedGraph;

namespace NationalInstruments.UI.WindowsForms
{
    public class XYGraph : Control
    {
        public XYGraph()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            XAxes = new ItemList<XAxis>();
            YAxes = new ItemList<YAxis>();
            Annotations = new ItemList<object>();
            XAxes.Added = axis => axis.Changed = Invalidate;
            YAxes.Added = axis => axis.Changed = Invalidate;
            XAxes.Changed = Invalidate;
            YAxes.Changed = Invalidate;
            Annotations.Changed = Invalidate;
        }

        public ItemList<XAxis> XAxes { get; private set; }

        public ItemList<YAxis> YAxes { get; private set; }

        /// <summary>
        /// Changing an annotation only causes a redraw, because BuildPane never draws annotations.
        /// Measurement Studio draws a graph's annotations on the plot area.
        /// </summary>
        public ItemList<object> Annotations { get; private set; }
    }

    public class ScatterGraph : XYGraph
    {
        // Date axes hold seconds since DateTime.MinValue; ZedGraph's dates are days since 1899-12-30.
        private static readonly double XDateZero = new DateTime(1899, 12, 30).Ticks / 1e7;

        private readonly Dictionary<Axis, Tuple<Range, AxisMode>> unzoomed = new Dictionary<Axis, Tuple<Range, AxisMode>>();
        private Z.GraphPane shownPane;
        private Point? dragStart;
        private Rectangle dragRect;

        public ScatterGraph()
        {
            BackColor = Color.White;
            Plots = new ItemList<ScatterPlot>();
            Plots.Added = plot =>
            {
                plot.Changed = Invalidate;
                if (PlotLineColorGenerator != null)
                {
                    plot.LineColor = PlotLineColorGenerator.NextColor();
                }
            };
            Plots.Changed = Invalidate;
        }

        public ItemList<ScatterPlot> Plots { get; private set; }

        /// <summary>Gives each plot added to Plots its line colour.</summary>
        public ColorGenerator PlotLineColorGenerator { get; set; }

        /// <summary>The graph drawn into a new Bitmap of the given size.</summary>
        public Image ToImage(Size size)
        {
            Bitmap image = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                BuildPane(g, new Rectangle(Point.Empty, size)).Draw(g);
            }
            return image;
        }

        /// <summary>Gives the axes back the ranges and modes they had before zooming.</summary>
        public void ResetZoomPan()
        {
            foreach (KeyValuePair<Axis, Tuple<Range, AxisMode>> entry in unzoomed)
            {
                entry.Key.Range = entry.Value.Item1;
                entry.Key.Mode = entry.Value.Item2;
            }
            unzoomed.Clear();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            shownPane = BuildPane(e.Graphics, ClientRectangle);
            shownPane.Draw(e.Graphics);
            if (dragStart != null)
            {
                e.Graphics.DrawRectangle(Pens.Gray, dragRect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any left drag wider and taller than 4 pixels zooms every axis. No setting turns this
            // off or limits it to one direction, whereas Measurement Studio controls this through
            // the graph's InteractionMode.
            if (e.Button == MouseButtons.Left)
            {
                dragStart = e.Location;
                dragRect = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart != null)
            {
                Point start = dragStart.Value;
                dragRect = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y),
                    Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragStart != null && dragRect.Width > 4 && dragRect.Height > 4 && shownPane != null)
            {
                Zoom(shownPane, dragRect);
            }
            dragStart = null;
            Invalidate();
        }

        private void Zoom(Z.GraphPane pane, Rectangle rect)
        {
            double x1, x2, unused;
            double[] y1, y2, y21, y22;
            pane.ReverseTransform(new PointF(rect.Left, rect.Bottom), out x1, out unused, out y1, out y21);
            pane.ReverseTransform(new PointF(rect.Right, rect.Top), out x2, out unused, out y2, out y22);
            if (XAxes.Count > 0)
            {
                bool dates = IsDateAxis(XAxes[0]);
                ZoomAxis(XAxes[0], FromPane(x1, dates), FromPane(x2, dates));
            }
            for (int i = 0; i < YAxes.Count; i++)
            {
                if (i == 0)
                {
                    ZoomAxis(YAxes[i], y1[0], y2[0]);
                }
                else
                {
                    ZoomAxis(YAxes[i], y21[i - 1], y22[i - 1]);
                }
            }
        }

        private void ZoomAxis(Axis axis, double minimum, double maximum)
        {
            if (!unzoomed.ContainsKey(axis))
            {
                unzoomed[axis] = Tuple.Create(axis.Range, axis.Mode);
            }
            axis.Mode = AxisMode.Fixed;
            axis.Range = new Range(minimum, maximum);
        }

        private Z.GraphPane BuildPane(Graphics g, Rectangle rect)
        {
            Z.GraphPane pane = new Z.GraphPane(rect, "", "", "");
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.IsFontsScaled = false;
            pane.IsPenWidthScaled = false;
            pane.Fill = new Z.Fill(BackColor);
            pane.Chart.Fill = new Z.Fill(BackColor);

            bool dates = XAxes.Count > 0 && IsDateAxis(XAxes[0]);
            pane.XAxis.IsVisible = false;
            // Only the first X axis is drawn, and every plot is placed against it, so any further
            // X axes in XAxes are ignored. Measurement Studio can draw several X axes and tie each
            // plot to its own.
            if (XAxes.Count > 0)
            {
                Apply(XAxes[0], pane.XAxis, dates);
            }

            // YAxes[0] is ZedGraph's left Y axis, YAxes[i] its right (Y2) axis i - 1. Each list
            // keeps at least one (hidden) axis, as ZedGraph expects.
            pane.YAxisList.Clear();
            pane.Y2AxisList.Clear();
            for (int i = 0; i < YAxes.Count; i++)
            {
                Z.Axis axis = i == 0 ? (Z.Axis)pane.YAxisList[pane.YAxisList.Add("")] : pane.Y2AxisList[pane.Y2AxisList.Add("")];
                // Y axes are always applied with dates false, so a Y axis whose label format is
                // DateTime still shows plain numbers. Measurement Studio formats any axis by its
                // label format.
                Apply(YAxes[i], axis, false);
            }
            if (pane.YAxisList.Count == 0)
            {
                pane.YAxisList[pane.YAxisList.Add("")].IsVisible = false;
            }
            if (pane.Y2AxisList.Count == 0)
            {
                pane.Y2AxisList[pane.Y2AxisList.Add("")].IsVisible = false;
            }

            foreach (ScatterPlot plot in Plots)
            {
                Z.PointPairList points = new Z.PointPairList();
                int count = Math.Min(plot.X.Length, plot.Y.Length);
                for (int i = 0; i < count; i++)
                {
                    points.Add(ToPane(plot.X[i], dates), plot.Y[i]);
                }
                Z.LineItem line = pane.AddCurve("", points, plot.LineColor, Z.SymbolType.None);
                line.Line.Width = plot.LineWidth;
                line.Line.IsAntiAlias = true;
                int axisIndex = Math.Max(YAxes.IndexOf(plot.YAxis), 0);
                line.IsY2Axis = axisIndex > 0;
                line.YAxisIndex = Math.Max(axisIndex - 1, 0);
            }

            pane.AxisChange(g);
            return pane;
        }

        private void Apply(Axis source, Z.Axis axis, bool dates)
        {
            axis.IsVisible = source.Visible;
            axis.Title.Text = source.Caption;
            SetFont(axis.Title.FontSpec, source.CaptionFont ?? Font);
            SetFont(axis.Scale.FontSpec, Font);
            axis.Color = source.BaseLineColor;
            axis.IsAxisSegmentVisible = source.BaseLineVisible;
            SetGrid(axis.MajorGrid, source.MajorDivisions);
            SetGrid(axis.MinorGrid, source.MinorDivisions);
            if (source.Mode == AxisMode.Fixed)
            {
                axis.Scale.Min = ToPane(source.Range.Minimum, dates);
                axis.Scale.Max = ToPane(source.Range.Maximum, dates);
            }
            if (dates)
            {
                FormatString format = source.MajorDivisions.LabelFormat;
                axis.Type = Z.AxisType.Date;
                axis.ScaleFormatEvent += (pane, zedAxis, value, index) => format.FormatValue(FromPane(value, true));
            }
        }

        private void SetFont(Z.FontSpec spec, Font font)
        {
            spec.Family = font.FontFamily.Name;
            spec.Size = font.SizeInPoints;
            spec.IsBold = font.Bold;
            spec.IsItalic = font.Italic;
            spec.FontColor = ForeColor;
        }

        private static void SetGrid(Z.MinorGrid grid, ScaleDivisions divisions)
        {
            grid.IsVisible = divisions.GridVisible;
            grid.Color = divisions.GridColor;
            // Only LineStyle.Dash gives a broken grid line (4 on, 4 off); every other style,
            // dotted ones included, is drawn solid. Measurement Studio draws each line style as
            // named.
            grid.DashOn = divisions.GridLineStyle == LineStyle.Dash ? 4 : 1;
            grid.DashOff = divisions.GridLineStyle == LineStyle.Dash ? 4 : 0;
        }

        private static bool IsDateAxis(Axis axis)
        {
            FormatString format = axis.MajorDivisions.LabelFormat;
            return format != null && format.Mode == FormatStringMode.DateTime;
        }

        private static double ToPane(double value, bool dates)
        {
            return dates ? (value - XDateZero) / 86400 : value;
        }

        private static double FromPane(double value, bool dates)
        {
            return dates ? value * 86400 + XDateZero : value;
        }
    }
}
