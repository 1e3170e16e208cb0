/*
 * Defines the numeric sensor type codes and display names that GetFinalValue switches on.
 */
namespace SolvaTo
{
    class Sensor
    {
        /// <summary>
        /// Codes 0 to 5 pair in order with the name strings below, where 0 goes with "None".
        /// </summary>
        public const uint SENSOR_TYPE_NONE = 0x00;
        public const uint SENSOR_TYPE_PRESSURE = 0x01;
        public const uint SENSOR_TYPE_TEMPERATURE = 0x02;
        public const uint SENSOR_TYPE_FLOW = 0x03;
        public const uint SENSOR_TYPE_PRESSURE_TEMPERATURE = 0x04;
        public const uint SENSOR_TYPE_PRESSURE_QUARTZ = 0x05;

        public const string SENSOR_TYPE_NAME_NONE = "None";
        public const string SENSOR_TYPE_NAME_PRESSURE = "Pressure";
        public const string SENSOR_TYPE_NAME_TEMPERATURE = "Temperature";
        public const string SENSOR_TYPE_NAME_FLOW = "Flowrate";
        public const string SENSOR_TYPE_NAME_PRESSURE_TEMPERATURE = "P+T";
        public const string SENSOR_TYPE_NAME_PRESSURE_QUARTZ = "Pressure(Quartz)";

    }
}
