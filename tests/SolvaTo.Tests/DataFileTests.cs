/*
 * Covers DataFile's two file jobs: reading a logged data file back into time, channel and header
 * arrays, and the write/read round trip of the configuration file. The log test builds a short
 * file with a header, an unreadable value and a short row, to pin down where the header ends and
 * where reading stops. The configuration test saves repeatedly, to show that the gateway section
 * is carried along once and never doubled.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SolvaTo.Tests
{
    public class DataFileTests
    {
        [Fact]
        public void ReadFile_SplitsHeaderFromData_AtTheFirstAllNumericLine()
        {
            string path = Path.Combine(Ui.NewDirectory(), "split.log");
            File.WriteAllText(path,
                "Time Stamp:        2024-03-05 09:30:00\n\nElapsed Time  A B\n" +
                "0.0 1.5 2.5\n0.5 x 3.5\n1.0 2.0\n1.5 9 9\n");
            double[] time;
            float[][] data;
            string[] header;
            string error;

            // ReadFile reports success through its return value and fills the four out arrays;
            // error only matters when it returns false.
            Assert.True(new DataFile().ReadFile(path, out time, out data, out header, out error));

            // Blank lines are dropped; a word that is no number marks a header line.
            Assert.Equal(new[] { "Time Stamp:        2024-03-05 09:30:00", "Elapsed Time  A B" }, header);
            // ReadFile also parses the Time Stamp line into the static
            // FormMain.StartTimeDateTimeF, so that result lands in shared state rather than in an
            // out value.
            Assert.Equal(new System.DateTime(2024, 3, 5, 9, 30, 0), FormMain.StartTimeDateTimeF);
            // An unreadable value is NaN; a row of another width ends the data, the rest stays 0.
            Assert.Equal(new[] { 0.0, 0.5, 0.0, 0.0 }, time);
            Assert.Equal(new[] { 1.5f, float.NaN, 0f, 0f }, data[0]);
            Assert.Equal(new[] { 2.5f, 3.5f, 0f, 0f }, data[1]);
        }

        [Fact]
        public void ConfigurationFile_KeepsTheRoutersEquations_AndOneGatewaySection()
        {
            string path = Path.Combine(Ui.NewDirectory(), "sys.cfg");
            DataFile file = new DataFile();
            var sensors = new[] { new Configuration.SensorConfiguration { channelID = 1, channelName = "P1", sensorSN = 500, sensorType = 1, kFactor = 1, groupNumber = 1, groupName = "GROUP01", unitName = "kPaa" } };
            var settings = new Configuration.SystemSettings { UnitSet = new[] { "kPa", "degC", "GPM" }, TotalChannels = 2, TotalGroups = 1 };
            var equations = new[] { new Configuration.EquationConfiguration { sensorNumber = 1, channelName = "dP", windowLength = 5, groupNumber = 1, groupName = "GROUP01" } };
            var read = new Configuration.EquationConfiguration[0];

            // A file with the gateway's section alone: the router keeps its text to write back.
            file.WriteConfigurationFile(path, sensors, settings, 1, read);
            // The file was just written with the fourth argument 1 and is read back with 0. The
            // arrays filled here are reused as inputs by the saves below.
            file.ReadConfigurationFile(path, ref sensors, ref settings, 0, ref read);
            // Two saves in a row must both give one equation and a single gateway section, so the
            // carried text is never appended a second time.
            for (int save = 0; save < 2; save++)
            {
                file.WriteConfigurationFile(path, sensors, settings, 0, equations);
                Assert.True(file.ReadConfigurationFile(path, ref sensors, ref settings, 0, ref read));
                Assert.Single(read);
                Assert.Equal(1, Regex.Matches(File.ReadAllText(path), "Gateway Configuration File").Count);
            }
        }
    }
}
