/*
 * Builds ReportForm pages directly, without the main window, and checks the sections and data
 * tables they leave in the report. Header gives a two-channel heading, T1 in degF and P1 in psi,
 * and Listing reads the DataTable bound to a section, found by the section's name in the report's
 * data source. The tests cover how a data listing turns elapsed hours into timestamps and picks
 * channels, how its rows split over at most ten listing sections, and that pages never added stay
 * suppressed.
 */
using System;
using System.Data;
using System.Linq;
using PPSReporting;
using Xunit;

namespace SolvaTo.Tests
{
    public class ReportFormTests
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 1, 8, 0, 0);

        private static ReportForm.HeaderInfo Header()
        {
            ReportForm.HeaderInfo header = new ReportForm.HeaderInfo();
            header.UpdateColumnHeadings(new[] { "T1", "P1" }, new[] { "degF", "psi" });
            return header;
        }

        private static DataTable Listing(Report_MainLayout report, CrystalDecisions.CrystalReports.Engine.Section section)
        {
            return report.DataSource.Tables[section.Name];
        }

        [Fact]
        public void DataListing_RowsHoldStartPlusElapsedHoursAndTheChosenChannels()
        {
            float[][] data = { new[] { 1f, 2f, 3f }, new[] { 10f, 20f, 30f }, new[] { 100f, 200f, 300f } };
            using (ReportForm form = new ReportForm())
            {
                // The channel list {2, 0} puts data[2] in the first column and data[0] in the
                // second, so 100 and 1 share row 0; hours 0, 0.5 and 25.25 give the start plus
                // nothing, 30 minutes, and one day, one hour and fifteen minutes.
                form.AddPage_DataListing(Header(), 1, Start, "Group A", new uint[] { 2, 0 }, data, new[] { 0, 0.5, 25.25 });

                DataTable table = Listing(form.Report, form.Report.GroupHeaderSection10);
                Assert.Equal(new[] { "Time", "T1 (degF)", "P1 (psi)" }, table.Columns.Cast<DataColumn>().Select(c => c.Caption));
                Assert.Equal(new object[] { "2024-03-01 08:00:00", 100f, 1f }, table.Rows[0].ItemArray);
                Assert.Equal(new object[] { "2024-03-01 08:30:00", 200f, 2f }, table.Rows[1].ItemArray);
                Assert.Equal(new object[] { "2024-03-02 09:15:00", 300f, 3f }, table.Rows[2].ItemArray);
            }
        }

        /// <summary>
        /// 5 samples on 2 pages give 2 and 3 rows; 12 pages asked for 25 samples are capped at 10
        /// pages of 2 or 3 rows; 2 samples on 5 pages give only 2 pages of one row, so no shown
        /// page is empty.
        /// </summary>
        [Theory]
        [InlineData(5, 2, new[] { 2, 3 })]
        [InlineData(25, 12, new[] { 2, 3, 2, 3, 2, 3, 2, 3, 2, 3 })]
        [InlineData(2, 5, new[] { 1, 1 })]
        public void DataListing_SpreadsRowsEvenlyOverTheAskedPagesUpToTen(int samples, int pagesAsked, int[] rowsPerPage)
        {
            // The single channel's values equal each sample's hour index, so the listed values
            // show which samples landed on which page.
            double[] hours = Enumerable.Range(0, samples).Select(i => (double)i).ToArray();
            float[][] data = { hours.Select(h => (float)h).ToArray() };
            using (ReportForm form = new ReportForm())
            {
                form.AddPage_DataListing(Header(), pagesAsked, Start, "Group A", new uint[] { 0 }, data, hours);

                Report_MainLayout report = form.Report;
                var sections = new[]
                {
                    report.GroupHeaderSection10, report.GroupHeaderSection11, report.GroupHeaderSection12,
                    report.GroupHeaderSection13, report.GroupHeaderSection14, report.GroupHeaderSection15,
                    report.GroupHeaderSection16, report.GroupHeaderSection17, report.GroupHeaderSection18,
                    report.GroupHeaderSection19
                };
                // A section with Suppress false is a page in use.
                var shown = sections.Where(s => !s.Suppress).ToArray();
                Assert.Equal(rowsPerPage, shown.Select(s => Listing(report, s).Rows.Count));
                // The shown pages are the first ones, and together they list every sample in order.
                Assert.Equal(sections.Take(rowsPerPage.Length), shown);
                Assert.Equal(hours.Select(h => (object)(float)h),
                             shown.SelectMany(s => Listing(report, s).Rows.Cast<DataRow>().Select(r => r[1])));
            }
        }

        [Fact]
        public void PagesNotAdded_StayHidden()
        {
            using (ReportForm form = new ReportForm())
            {
                // Only the cover page is added; every other page must stay hidden.
                form.AddPage_CoverPage("Acme", "W-1", "North", "Eagle", "Sand", "10-20 m", "2024-03-01", "3", new[] { "Gauges Ltd" });

                Report_MainLayout report = form.Report;
                Assert.False(report.ReportHeaderSectionCoverPage.Suppress);
                // An added page both unsuppresses its section and sets its show parameter true,
                // while each page not added keeps its section suppressed and its parameter false.
                Assert.Equal(true, report.Parameter_SubReport_CoverPage.Value);
                foreach (var section in new[] { report.ReportHeaderSectionCoverPageAlternate, report.ReportHeaderSection00,
                                                report.GroupHeaderSection00, report.GroupHeaderSection10, report.GroupHeaderSectionComments })
                    Assert.True(section.Suppress, section.Name);
                foreach (var show in new[] { report.Parameter_SubReport_CoverPageAlternate, report.Parameter_SubReport_Summary,
                                             report.Parameter_SubReport_DataPlot00_Show, report.Parameter_SubReport_DataListing00_Show,
                                             report.Parameter_SubReport_Comments })
                    Assert.Equal(false, show.Value);
            }
        }
    }
}
