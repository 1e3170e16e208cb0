namespace SolvaTo
{
    #region References
    using System;
    using System.Collections.Generic;
    using System.Text;
    #endregion

    /// <summary>
    /// Byte helpers for the router's frames and configuration block, the date conversion used by
    /// the graphs, and the reduction of a channel to the points a graph can show.
    /// </summary>
    class DataConverter
    {
        /// <summary>Writes the value into the first two bytes, low byte first.</summary>
        public static void Convert16ToBytes(ushort value, ref byte[] bytes)
        {
            bytes[0] = (byte)(value & 0xff);
            bytes[1] = (byte)(value >> 8);
        }

        /// <summary>Reads a little-endian word at the offset.</summary>
        public static ushort GetUInt16FromByteArray(byte[] bytes, int offset)
        {
            return (ushort)(bytes[offset] | (bytes[offset + 1] << 8));
        }

        /// <summary>Joins a high and a low byte (big-endian, as the frames carry serials).</summary>
        public static void Convert16(byte high, byte low, ref ushort value)
        {
            value = (ushort)((high << 8) | low);
        }

        /// <summary>Writes the float's bytes, low byte first.</summary>
        public static void Convert32ToBytes(float value, ref byte[] bytes)
        {
            byte[] b = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(b);
            Array.Copy(b, bytes, 4);
        }

        /// <summary>
        /// Reads a float stored high byte first, as the configuration block holds the k-factors
        /// (the reverse of what Convert32ToBytes gives).
        /// </summary>
        public static float GetFloat32FromByteArray(byte[] bytes, int offset)
        {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
                b[i] = bytes[offset + 3 - i];
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return BitConverter.ToSingle(b, 0);
        }

        /// <summary>ASCII text of the given length, with trailing blanks and NULs trimmed.</summary>
        public static string GetStringFromByteArray(byte[] bytes, int offset, int length)
        {
            return Encoding.ASCII.GetString(bytes, offset, length).TrimEnd(' ', '\0');
        }

        /// <summary>
        /// Converts between DateTime and the graphs' double date values: seconds since
        /// DateTime.MinValue.
        /// </summary>
        public static object Convert(object value, Type conversionType)
        {
            if (conversionType == typeof(double) && value is DateTime)
                return ((DateTime)value).Ticks / 1e7;
            if (conversionType == typeof(DateTime))
                return new DateTime((long)(System.Convert.ToDouble(value) * 1e7));
            return System.Convert.ChangeType(value, conversionType);
        }

        /// <summary>
        /// Reduces a channel to about one minimum and one maximum per pixel column of the graph,
        /// keeping the first and last points, so the plotted line keeps its peaks.
        /// </summary>
        public void ResamplePlotPoints(ref double[] elapsedTime, ref float[] channelData, out double[] plotTime, out double[] plotData, int graphWidth, int graphHeight)
        {
            int count = Math.Min(elapsedTime.Length, channelData.Length);
            int columns = Math.Max(graphWidth, 1);
            List<double> x = new List<double>();
            List<double> y = new List<double>();
            if (count <= 2 * columns)
            {
                for (int i = 0; i < count; i++)
                {
                    x.Add(elapsedTime[i]);
                    y.Add(channelData[i]);
                }
            }
            else
            {
                for (int c = 0; c < columns; c++)
                {
                    int start = (int)((long)c * count / columns);
                    int end = (int)((long)(c + 1) * count / columns);
                    int iMin = start, iMax = start;
                    for (int i = start; i < end; i++)
                    {
                        if (channelData[i] < channelData[iMin]) iMin = i;
                        if (channelData[i] > channelData[iMax]) iMax = i;
                    }
                    int first = Math.Min(iMin, iMax), second = Math.Max(iMin, iMax);
                    x.Add(elapsedTime[first]);
                    y.Add(channelData[first]);
                    if (second != first)
                    {
                        x.Add(elapsedTime[second]);
                        y.Add(channelData[second]);
                    }
                }
                if (x[x.Count - 1] != elapsedTime[count - 1])
                {
                    x.Add(elapsedTime[count - 1]);
                    y.Add(channelData[count - 1]);
                }
            }
            plotTime = x.ToArray();
            plotData = y.ToArray();
        }
    }
}
