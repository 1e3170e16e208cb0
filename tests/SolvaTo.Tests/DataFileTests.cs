using System.IO;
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

            Assert.True(new DataFile().ReadFile(path, out time, out data, out header, out error));

            // Blank lines are dropped; a word that is no number marks a header line.
            Assert.Equal(new[] { "Time Stamp:        2024-03-05 09:30:00", "Elapsed Time  A B" }, header);
            Assert.Equal(new System.DateTime(2024, 3, 5, 9, 30, 0), FormMain.StartTimeDateTimeF);
            // An unreadable value is NaN; a row of another width ends the data, the rest stays 0.
            Assert.Equal(new[] { 0.0, 0.5, 0.0, 0.0 }, time);
            Assert.Equal(new[] { 1.5f, float.NaN, 0f, 0f }, data[0]);
            Assert.Equal(new[] { 2.5f, 3.5f, 0f, 0f }, data[1]);
        }
    }
}
