// Stands in for the report viewer control (namespace CrystalDecisions.Windows.Forms). It lays out
// no real report: it lists plainly, page after page, what the report was given. For each section
// that is not suppressed, in section order, it shows the tables that belong to that section (see
// Engine.cs): a table with one row as "caption: value" lines and pictures, any other table as a
// list of rows under its column captions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private const int MaxListRows = 30;

        private readonly FlowLayoutPanel pagePanel;
        private ReportClass reportSource;

        public CrystalReportViewer()
        {
            pagePanel = new FlowLayoutPanel();
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.FlowDirection = FlowDirection.TopDown;
            pagePanel.WrapContents = false;
            pagePanel.AutoScroll = true;
            pagePanel.BackColor = Color.White;
            Controls.Add(pagePanel);
            pagePanel.Resize += (sender, e) => FitWidths();
        }

        /// <summary>
        /// The report to show. Setting it lays the pages out again.
        /// </summary>
        public ReportClass ReportSource
        {
            // The library viewer types this property as object and also accepts a report file
            // path, whereas this stub accepts only a ReportClass.
            get { return reportSource; }
            set
            {
                reportSource = value;
                ShowReport();
            }
        }

        private int ContentWidth
        {
            get { return Math.Max(200, pagePanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 12); }
        }

        private void ShowReport()
        {
            pagePanel.SuspendLayout();
            Control[] old = new Control[pagePanel.Controls.Count];
            pagePanel.Controls.CopyTo(old, 0);
            pagePanel.Controls.Clear();
            foreach (Control c in old)
                c.Dispose();

            if (reportSource != null && reportSource.DataSource != null)
            {
                foreach (Section section in reportSource.ReportDefinition.Sections)
                {
                    if (section.Suppress)
                        continue;
                    List<DataTable> tables = new List<DataTable>();
                    foreach (DataTable table in reportSource.DataSource.Tables)
                        if (table.TableName == section.Name || table.TableName.StartsWith(section.Name + "."))
                            tables.Add(table);
                    if (tables.Count == 0)
                        continue;

                    AddPageBreak();
                    foreach (DataTable table in tables)
                    {
                        // Row count alone decides the layout here. One row gives caption lines, so
                        // a details table that holds one record is drawn as fields, and an empty
                        // table as an empty list one row high. The library viewer instead repeats
                        // a details section once per record.
                        if (table.Rows.Count == 1)
                            AddFields(table);
                        else
                            AddRows(table);
                    }
                }
            }
            FitWidths();
            pagePanel.ResumeLayout();
        }

        private void AddPageBreak()
        {
            Label rule = new Label();
            rule.BorderStyle = BorderStyle.Fixed3D;
            rule.Height = 3;
            rule.Margin = new Padding(6, pagePanel.Controls.Count == 0 ? 6 : 24, 6, 12);
            pagePanel.Controls.Add(rule);
        }

        private void AddFields(DataTable table)
        {
            DataRow row = table.Rows[0];
            foreach (DataColumn column in table.Columns)
            {
                object value = row[column];
                if (value == DBNull.Value || value == null)
                    continue;

                Image image = value as Image;
                if (image != null)
                {
                    PictureBox picture = new PictureBox();
                    picture.Image = image;
                    picture.SizeMode = PictureBoxSizeMode.Zoom;
                    picture.Margin = new Padding(6);
                    pagePanel.Controls.Add(picture);
                    continue;
                }

                Label label = new Label();
                label.AutoSize = true;
                label.Margin = new Padding(6, 2, 6, 2);
                label.Text = string.IsNullOrEmpty(column.Caption)
                    ? Convert.ToString(value)
                    : column.Caption + ": " + Convert.ToString(value);
                pagePanel.Controls.Add(label);
            }
        }

        private void AddRows(DataTable table)
        {
            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;
            list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            list.Margin = new Padding(6);
            list.BeginUpdate();
            foreach (DataColumn column in table.Columns)
            {
                int width = TextRenderer.MeasureText(column.Caption, list.Font).Width;
                if (table.Rows.Count > 0)
                    width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(table.Rows[0][column]), list.Font).Width);
                list.Columns.Add(column.Caption, width + 20);
            }
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem(Convert.ToString(row[0]));
                for (int i = 1; i < table.Columns.Count; i++)
                    item.SubItems.Add(Convert.ToString(row[i]));
                list.Items.Add(item);
            }
            list.EndUpdate();

            int rowHeight = list.Font.Height + 6;
            // A list stops growing at MaxListRows rows and scrolls inside itself. The library
            // viewer spreads long data over further pages instead.
            list.Height = (Math.Min(Math.Max(table.Rows.Count, 1), MaxListRows) + 1) * rowHeight + 8;
            pagePanel.Controls.Add(list);
        }

        /// <summary>
        /// Stretches every item to the panel's width; pictures keep their aspect ratio.
        /// </summary>
        private void FitWidths()
        {
            int width = ContentWidth;
            foreach (Control c in pagePanel.Controls)
            {
                PictureBox picture = c as PictureBox;
                if (picture != null)
                {
                    int w = Math.Min(width, picture.Image.Width);
                    picture.Size = new Size(w, Math.Max(1, w * picture.Image.Height / picture.Image.Width));
                }
                else if (c is Label && ((Label)c).AutoSize)
                    c.MaximumSize = new Size(width, 0);
                else
                    c.Width = width;
            }
        }
    }
}
