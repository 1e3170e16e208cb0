// Stand-in for National Instruments' Range (Measurement Studio): the interval from Minimum to
// Maximum that the graph axes show.
namespace NationalInstruments
{
    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; private set; }

        public double Maximum { get; private set; }
    }
}
