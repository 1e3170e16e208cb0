namespace SolvaTo
{
    #region Tool and device types
    /// <summary>Radio family of the connected tool; compared as an int with FormMain.toolType.</summary>
    public enum ToolType
    {
        XBRF = 0,
        XBEE = 1
    }

    /// <summary>Kind of the connected tool, as int constants to compare with FormMain.toolType.</summary>
    public static class TOOL_TYPE
    {
        public const int ROUTER = 0;
        public const int SYSTEM = 1;
    }

    /// <summary>Device IDs reported in SystemSettings.DeviceID.</summary>
    public enum DeviceID
    {
        /// <summary>The three-sensor LoRa gateway (Configuration.DEVICEID_GATEWAYLORA).</summary>
        LoraThreeSensors = Configuration.DEVICEID_GATEWAYLORA
    }
    #endregion

    #region Constants
    /// <summary>Constants shared by the radio settings.</summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// LoRa transmission modes as stored in SystemSettings.LoraMode. The mode combo box offers
        /// mode 1 at index 0 and mode 3 at index 1.
        /// </summary>
        public enum LoraTransmissionModeEnum
        {
            Mode1_Normal = 1,
            Mode3_PowerSaving = 3
        }
    }
    #endregion

    #region Sensor and layout types
    /// <summary>Sensor type codes, the same values as the Sensor.SENSOR_TYPE constants.</summary>
    public enum SensorTypes
    {
        temperature = (int)Sensor.SENSOR_TYPE_TEMPERATURE
    }

    /// <summary>Graph layouts passed to the graph groups' SetLayoutMode.</summary>
    public enum LayoutMode
    {
        W1200H537 = 1,
        MainFieldPanoram = 2,
        MainDataTable = 3,
        W1470H537 = 4,
        W1470H1397 = 5
    }
    #endregion
}
