// Stand-in for National Instruments' Legend Windows Forms control (Measurement Studio): one row
// per item, a bar in the colour of the item's plot followed by the item's text.
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class Legend : Control
    {
        public Legend()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Items = new ItemList<LegendItem>();
            Items.Added = item => item.Changed = Invalidate;
            Items.Changed = Invalidate;
        }

        public ItemList<LegendItem> Items { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int rowHeight = Font.Height + 4;
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    int top = i * rowHeight + 2;
                    LegendItem item = Items[i];
                    Color color = item.Source != null ? item.Source.LineColor : ForeColor;
                    using (Brush bar = new SolidBrush(color))
                    {
                        e.Graphics.FillRectangle(bar, 4, top + rowHeight / 2 - 2, 20, 3);
                    }
                    e.Graphics.DrawString(item.Text, Font, textBrush, 30, top);
                }
            }
        }
    }
}
