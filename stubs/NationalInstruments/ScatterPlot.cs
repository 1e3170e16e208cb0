// Stand-in for National Instruments' ScatterPlot, LegendItem, plot colour generator and the
// graphs' item collections (Measurement Studio). A plot holds its points and line settings;
// ScatterGraph draws it with ZedGraph.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>A list that tells its owner when items are added, removed or cleared.</summary>
    public class ItemList<T> : Collection<T>
    {
        internal Action<T> Added = delegate { };
        internal Action Changed = delegate { };

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added(item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    /// <summary>Hands out its colours in turn, starting again after the last.</summary>
    public class ColorGenerator
    {
        private readonly Color[] colors;
        private int next;

        public ColorGenerator(params Color[] colors)
        {
            this.colors = colors;
        }

        internal Color NextColor()
        {
            Color color = colors[next];
            next = (next + 1) % colors.Length;
            return color;
        }
    }

    public class ScatterPlot
    {
        internal Action Changed = delegate { };
        internal double[] X = new double[0];
        internal double[] Y = new double[0];
        private Color lineColor = Color.Red;
        private float lineWidth = 1;
        private YAxis yAxis;

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Changed(); }
        }

        public float LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; Changed(); }
        }

        /// <summary>The graph's Y axis the plot is drawn against; null means the first one.</summary>
        public YAxis YAxis
        {
            get { return yAxis; }
            set { yAxis = value; Changed(); }
        }

        /// <summary>Replaces the plot's points.</summary>
        public void PlotXY(double[] x, double[] y)
        {
            X = (double[])x.Clone();
            Y = (double[])y.Clone();
            Changed();
        }
    }

    public class LegendItem
    {
        internal Action Changed = delegate { };
        private string text;
        private ScatterPlot source;

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        /// <summary>The plot whose line colour the legend shows.</summary>
        public ScatterPlot Source
        {
            get { return source; }
            set { source = value; Changed(); }
        }
    }
}
