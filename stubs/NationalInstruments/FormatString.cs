// Stand-in for National Instruments' FormatString and FormatStringMode (Measurement Studio): how an
// axis labels its values. Only the date-and-time mode is used; its values are seconds since
// DateTime.MinValue.
using System;

namespace NationalInstruments.Common
{
    public enum FormatStringMode
    {
        DateTime
    }

    public class FormatString
    {
        public FormatString(FormatStringMode mode, string format)
        {
            Mode = mode;
            Format = format;
        }

        public FormatStringMode Mode { get; private set; }

        public string Format { get; private set; }

        internal string FormatValue(double seconds)
        {
            return new DateTime((long)(seconds * 1e7)).ToString(Format);
        }
    }
}
