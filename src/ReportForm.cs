using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using SolvaTo;

namespace PPSReporting
{
    /// <summary>
    /// Read-only print preview of a report. The caller adds the pages it wants, then shows the
    /// form; every page of the layout that was not added stays hidden. The pages sit in these
    /// sections of Report_MainLayout, in this order: cover page, alternate cover page, summary,
    /// plot pages 00 to 09 (GroupHeaderSection00 to 09), listing pages 00 to 09
    /// (GroupHeaderSection10 to 19) and comments. The data of a page goes into a table named after
    /// its section; the header block of a page into a table "section name.Header" ahead of it.
    /// </summary>
    public class ReportForm : Form
    {
        #region Header information

        /// <summary>
        /// The captions and values printed at the top of the plot, listing and comments pages, and
        /// the column headings of the data listing.
        /// </summary>
        public class HeaderInfo
        {
            // Order of the six entries: client, test date, formation, well name, location, field.
            internal string[] Values = new string[6];
            internal string[] Labels = new string[6];
            internal string[] Columns = new string[0];
            internal string[] Units = new string[0];

            public void UpdateHeaderValues(string client, string testDate, string formation,
                                            string wellName, string location, string field)
            {
                Values = new string[] { client, testDate, formation, wellName, location, field };
            }

            public void UpdateHeaderLabels(string client, string testDate, string formation,
                                            string wellName, string location, string field)
            {
                Labels = new string[] { client, testDate, formation, wellName, location, field };
            }

            /// <summary>
            /// One heading and unit for each channel of the data listing, in the order of the
            /// channel indices given to AddPage_DataListing.
            /// </summary>
            public void UpdateColumnHeadings(string[] columns, string[] units)
            {
                Columns = columns ?? new string[0];
                Units = units ?? new string[0];
            }

            /// <summary>
            /// Client and well name, for the page footers.
            /// </summary>
            internal string FooterText()
            {
                return (Labels[0] + " " + Values[0]).Trim() + "    " + (Labels[3] + " " + Values[3]).Trim();
            }
        }

        #endregion

        private const int MaxPages = 10;
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private CrystalReportViewer crystalReportViewer;
        private readonly Report_MainLayout report = new Report_MainLayout();
        private readonly DataSet pages = new DataSet("Report");

        private Section[] plotSections;
        private IParameterField[] plotShow;
        private IParameterField[] plotFooter;
        private Section[] listingSections;
        private IParameterField[] listingShow;
        private IParameterField[] listingFooter;

        private Image logoImage;
        private int plotCount;
        private int listingCount;

        public ReportForm()
        {
            InitializeComponent();

            plotSections = new Section[]
            {
                report.GroupHeaderSection00, report.GroupHeaderSection01, report.GroupHeaderSection02,
                report.GroupHeaderSection03, report.GroupHeaderSection04, report.GroupHeaderSection05,
                report.GroupHeaderSection06, report.GroupHeaderSection07, report.GroupHeaderSection08,
                report.GroupHeaderSection09
            };
            plotShow = new IParameterField[]
            {
                report.Parameter_SubReport_DataPlot00_Show, report.Parameter_SubReport_DataPlot01_Show,
                report.Parameter_SubReport_DataPlot02_Show, report.Parameter_SubReport_DataPlot03_Show,
                report.Parameter_SubReport_DataPlot04_Show, report.Parameter_SubReport_DataPlot05_Show,
                report.Parameter_SubReport_DataPlot06_Show, report.Parameter_SubReport_DataPlot07_Show,
                report.Parameter_SubReport_DataPlot08_Show, report.Parameter_SubReport_DataPlot09_Show
            };
            plotFooter = new IParameterField[]
            {
                report.Parameter_SubreportDataPlot00_FooterInfo, report.Parameter_SubreportDataPlot01_FooterInfo,
                report.Parameter_SubreportDataPlot02_FooterInfo, report.Parameter_SubreportDataPlot03_FooterInfo,
                report.Parameter_SubreportDataPlot04_FooterInfo, report.Parameter_SubreportDataPlot05_FooterInfo,
                report.Parameter_SubreportDataPlot06_FooterInfo, report.Parameter_SubreportDataPlot07_FooterInfo,
                report.Parameter_SubreportDataPlot08_FooterInfo, report.Parameter_SubreportDataPlot09_FooterInfo
            };
            listingSections = new Section[]
            {
                report.GroupHeaderSection10, report.GroupHeaderSection11, report.GroupHeaderSection12,
                report.GroupHeaderSection13, report.GroupHeaderSection14, report.GroupHeaderSection15,
                report.GroupHeaderSection16, report.GroupHeaderSection17, report.GroupHeaderSection18,
                report.GroupHeaderSection19
            };
            listingShow = new IParameterField[]
            {
                report.Parameter_SubReport_DataListing00_Show, report.Parameter_SubReport_DataListing01_Show,
                report.Parameter_SubReport_DataListing02_Show, report.Parameter_SubReport_DataListing03_Show,
                report.Parameter_SubReport_DataListing04_Show, report.Parameter_SubReport_DataListing05_Show,
                report.Parameter_SubReport_DataListing06_Show, report.Parameter_SubReport_DataListing07_Show,
                report.Parameter_SubReport_DataListing08_Show, report.Parameter_SubReport_DataListing09_Show
            };
            listingFooter = new IParameterField[]
            {
                report.Parameter_SubreportDataListing00_FooterInfo, report.Parameter_SubreportDataListing01_FooterInfo,
                report.Parameter_SubreportDataListing02_FooterInfo, report.Parameter_SubreportDataListing03_FooterInfo,
                report.Parameter_SubreportDataListing04_FooterInfo, report.Parameter_SubreportDataListing05_FooterInfo,
                report.Parameter_SubreportDataListing06_FooterInfo, report.Parameter_SubreportDataListing07_FooterInfo,
                report.Parameter_SubreportDataListing08_FooterInfo, report.Parameter_SubreportDataListing09_FooterInfo
            };

            // Every page starts hidden; adding a page shows it.
            SetPageShown(report.ReportHeaderSectionCoverPage, report.Parameter_SubReport_CoverPage, false);
            SetPageShown(report.ReportHeaderSectionCoverPageAlternate, report.Parameter_SubReport_CoverPageAlternate, false);
            SetPageShown(report.ReportHeaderSection00, report.Parameter_SubReport_Summary, false);
            SetPageShown(report.GroupHeaderSectionComments, report.Parameter_SubReport_Comments, false);
            for (int i = 0; i < MaxPages; i++)
            {
                SetPageShown(plotSections[i], plotShow[i], false);
                SetPageShown(listingSections[i], listingShow[i], false);
            }

            report.DataSource = pages;
        }

        /// <summary>
        /// The report being built, as the viewer is given it.
        /// </summary>
        internal Report_MainLayout Report
        {
            get { return report; }
        }

        #region Form setup

        private void InitializeComponent()
        {
            this.crystalReportViewer = new CrystalReportViewer();
            this.SuspendLayout();
            //
            // crystalReportViewer
            //
            this.crystalReportViewer.Dock = DockStyle.Fill;
            this.crystalReportViewer.Name = "crystalReportViewer";
            //
            // ReportForm
            //
            this.ClientSize = new Size(900, 700);
            this.Controls.Add(this.crystalReportViewer);
            this.Name = "ReportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Report Preview";
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            crystalReportViewer.ReportSource = report;
        }

        #endregion

        #region Logo and cover pages

        /// <summary>
        /// Loads the logo shown on the cover pages added after this call. An empty path means no
        /// logo; a file that cannot be read as an image throws.
        /// </summary>
        public void AddLogoImage(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                logoImage = null;
                return;
            }
            // A copy, so the file is not kept open while the report is shown.
            using (Image fromFile = Image.FromFile(path))
            {
                logoImage = new Bitmap(fromFile);
            }
        }

        /// <summary>
        /// Cover page from values alone, under the default captions.
        /// </summary>
        public void AddPage_CoverPage(string client, string wellName, string location, string field,
                                        string formation, string testInterval, string testDate, string testNumber,
                                        string[] serviceCompany)
        {
            AddPage_CoverPage("Client", client, "Well Name", wellName, "Location", location,
                                "Field", field, "Formation", formation, "Test Interval", testInterval,
                                "Test Date", testDate, "Test Number", testNumber,
                                new string[] { "Service Company" }, serviceCompany);
        }

        /// <summary>
        /// Cover page from caption/value pairs. A second call replaces the first.
        /// </summary>
        public void AddPage_CoverPage(string clientCaption, string client, string wellNameCaption, string wellName,
                                        string locationCaption, string location, string fieldCaption, string field,
                                        string formationCaption, string formation, string testIntervalCaption, string testInterval,
                                        string testDateCaption, string testDate, string testNumberCaption, string testNumber,
                                        string[] serviceCompanyCaption, string[] serviceCompany)
        {
            Section section = report.ReportHeaderSectionCoverPage;
            DataTable table = NewPageTable(section.Name);
            AddCaptionValues(table, clientCaption, client, wellNameCaption, wellName, locationCaption, location,
                                fieldCaption, field, formationCaption, formation, testIntervalCaption, testInterval,
                                testDateCaption, testDate, testNumberCaption, testNumber,
                                JoinLines(serviceCompanyCaption), JoinLines(serviceCompany));

            report.Parameter_SubreportCoverPage_FooterInfo.Value = (clientCaption + " " + client).Trim() + "    " +
                                                                    (wellNameCaption + " " + wellName).Trim();
            SetPageShown(section, report.Parameter_SubReport_CoverPage, true);
        }

        /// <summary>
        /// Alternate cover page: the cover page's caption/value pairs followed by three summary
        /// caption/value pairs.
        /// </summary>
        public void AddPage_CoverPageAlternate(string clientCaption, string client, string wellNameCaption, string wellName,
                                                string locationCaption, string location, string fieldCaption, string field,
                                                string formationCaption, string formation, string testIntervalCaption, string testInterval,
                                                string testDateCaption, string testDate, string testNumberCaption, string testNumber,
                                                string[] serviceCompanyCaption, string[] serviceCompany,
                                                string summaryCaption1, string summary1, string summaryCaption2, string summary2,
                                                string summaryCaption3, string summary3)
        {
            Section section = report.ReportHeaderSectionCoverPageAlternate;
            DataTable table = NewPageTable(section.Name);
            AddCaptionValues(table, clientCaption, client, wellNameCaption, wellName, locationCaption, location,
                                fieldCaption, field, formationCaption, formation, testIntervalCaption, testInterval,
                                testDateCaption, testDate, testNumberCaption, testNumber,
                                JoinLines(serviceCompanyCaption), JoinLines(serviceCompany),
                                summaryCaption1, summary1, summaryCaption2, summary2, summaryCaption3, summary3);

            SetPageShown(section, report.Parameter_SubReport_CoverPageAlternate, true);
        }

        #endregion

        #region Plot, listing and comments pages

        /// <summary>
        /// Adds the next of the ten plot pages: the header, the title (and subtitle, if any) and
        /// the picture.
        /// </summary>
        public void AddPage_DataPlot(HeaderInfo header, string title, string subtitle, Image image)
        {
            if (plotCount >= MaxPages)
                throw new InvalidOperationException("The report holds at most " + MaxPages + " plot pages.");

            Section section = plotSections[plotCount];
            AddHeaderTable(section, header, string.IsNullOrEmpty(subtitle) ? title : title + Environment.NewLine + subtitle);
            DataTable table = NewPageTable(section.Name);
            table.Columns.Add("Plot", typeof(Image)).Caption = "";
            table.Rows.Add(image);

            plotFooter[plotCount].Value = header.FooterText();
            SetPageShown(section, plotShow[plotCount], true);
            plotCount++;
        }

        /// <summary>
        /// Lists the samples, one row each: the time (start plus the sample's elapsed hours) and
        /// the value of each chosen channel. The rows are spread evenly over the number of pages
        /// asked for, at most the listing pages still free and at most one page per row; each
        /// page carries the header and the column headings with units.
        /// </summary>
        /// <param name="channelIndex">0-based indices into data, one per listed column.</param>
        /// <param name="data">data[channel][sample].</param>
        /// <param name="elapsedHours">Elapsed hours of each sample since start.</param>
        public void AddPage_DataListing(HeaderInfo header, int pageCount, DateTime start, string groupName,
                                        uint[] channelIndex, float[][] data, double[] elapsedHours)
        {
            if (listingCount >= MaxPages)
                throw new InvalidOperationException("The report holds at most " + MaxPages + " listing pages.");

            int samples = elapsedHours.Length;
            foreach (uint ch in channelIndex)
                samples = Math.Min(samples, data[ch].Length);

            int count = Math.Max(1, Math.Min(pageCount, MaxPages - listingCount));
            if (samples > 0)
                count = Math.Min(count, samples);

            for (int page = 0; page < count; page++)
            {
                Section section = listingSections[listingCount];
                string title = groupName + "    (page " + (page + 1) + " of " + count + ")";
                AddHeaderTable(section, header, title);

                DataTable table = NewPageTable(section.Name);
                table.Columns.Add("Time", typeof(string));
                for (int c = 0; c < channelIndex.Length; c++)
                {
                    string heading = c < header.Columns.Length ? header.Columns[c] : "Channel " + (channelIndex[c] + 1);
                    if (c < header.Units.Length && !string.IsNullOrEmpty(header.Units[c]))
                        heading += " (" + header.Units[c] + ")";
                    table.Columns.Add("Channel" + c, typeof(float)).Caption = heading;
                }

                // Page boundaries at page * samples / count keep the page sizes within one row
                // of each other.
                int first = (int)((long)page * samples / count);
                int end = (int)((long)(page + 1) * samples / count);
                for (int i = first; i < end; i++)
                {
                    object[] row = new object[channelIndex.Length + 1];
                    row[0] = start.AddHours(elapsedHours[i]).ToString(TimeFormat, CultureInfo.InvariantCulture);
                    for (int c = 0; c < channelIndex.Length; c++)
                        row[c + 1] = data[channelIndex[c]][i];
                    table.Rows.Add(row);
                }

                listingFooter[listingCount].Value = header.FooterText();
                SetPageShown(section, listingShow[listingCount], true);
                listingCount++;
            }
        }

        /// <summary>
        /// Comments page: the header, the title and the lines of text.
        /// </summary>
        public void AddPage_CommentsPage(HeaderInfo header, string title, string[] lines)
        {
            Section section = report.GroupHeaderSectionComments;
            AddHeaderTable(section, header, title);
            DataTable table = NewPageTable(section.Name);
            table.Columns.Add("Comments", typeof(string)).Caption = "";
            table.Rows.Add(JoinLines(lines));

            report.Parameter_SubreportComments_FooterInfo.Value = header.FooterText();
            SetPageShown(section, report.Parameter_SubReport_Comments, true);
        }

        #endregion

        #region Helpers

        private static void SetPageShown(Section section, IParameterField show, bool shown)
        {
            section.Suppress = !shown;
            show.Value = shown;
        }

        /// <summary>
        /// A new, empty table for the page, in place of any the page had.
        /// </summary>
        private DataTable NewPageTable(string name)
        {
            if (pages.Tables.Contains(name))
                pages.Tables.Remove(name);
            return pages.Tables.Add(name);
        }

        /// <summary>
        /// The header block of a page: its title, then the six header captions and values.
        /// </summary>
        private void AddHeaderTable(Section section, HeaderInfo header, string title)
        {
            DataTable table = NewPageTable(section.Name + ".Header");
            table.Columns.Add("Title", typeof(string)).Caption = "";
            string[] names = { "Client", "TestDate", "Formation", "WellName", "Location", "Field" };
            for (int i = 0; i < names.Length; i++)
                table.Columns.Add(names[i], typeof(string)).Caption = header.Labels[i] ?? "";

            object[] row = new object[names.Length + 1];
            row[0] = title;
            Array.Copy(header.Values, 0, row, 1, names.Length);
            table.Rows.Add(row);
        }

        /// <summary>
        /// Fills a one-row page table: the logo, if any, then one column per caption/value pair.
        /// </summary>
        private void AddCaptionValues(DataTable table, params string[] captionValuePairs)
        {
            table.Columns.Add("Logo", typeof(Image)).Caption = "";
            for (int i = 0; i < captionValuePairs.Length; i += 2)
                table.Columns.Add("Field" + (i / 2), typeof(string)).Caption = captionValuePairs[i] ?? "";

            object[] row = new object[table.Columns.Count];
            row[0] = (object)logoImage ?? DBNull.Value;
            for (int i = 1; i < captionValuePairs.Length; i += 2)
                row[i / 2 + 1] = captionValuePairs[i];
            table.Rows.Add(row);
        }

        private static string JoinLines(string[] lines)
        {
            return lines == null ? "" : string.Join(Environment.NewLine, lines);
        }

        #endregion
    }
}
