/*
 * Holds the sensor, equation and system settings, and turns raw sensor readings into display
 * units. GetFinalValue picks a conversion by sensor type and reads the chosen unit and pressure
 * offset from CurrentSysSettings. It gets the sensor's kFactor from CurrentSensorConfig through
 * GetSensorkFactor and scales by the parallel unit-factor arrays. Both fields must be filled
 * before conversions mean anything.
 */
using SolvaTo.Properties;

namespace SolvaTo
{
    public class Configuration
    {
        public struct SensorConfiguration
        {
            public uint channelID;
            public string channelNameDisplay;
            public string channelName;
            public uint sensorType;
            public float kFactor;
            public uint sensorSN;
            public float lowAlarm;
            public float lowerHighAlarm;
            public float highAlarm;
            public float timeOfLastAlarm;
            public uint groupNumber;
            public string groupName;
            public uint unitID;
            public string unitName;
        }

        public struct EquationConfiguration
        {
            public uint channelID;
            public uint sensorNumber;
            public string channelName;
            public int equationType;
            public uint windowLength;
            public float lowAlarm;
            public float highAlarm;
            public float timeOfLastAlarm;
            public uint groupNumber;
            public string groupName;
            public uint unitID;
            public string unitName;
        }

        public struct SystemSettings
        {
            public ushort RouterID;
            public uint RecordingRate;
            public string[] UnitSet;
            public uint RadioChannel;
            public uint RadioChannelSpacer;
            public uint TotalGroups;
            public uint TotalChannels;
            public string JobStartTime;
            public ushort GatewaySN;
            public ushort ConfigurationID;
            public ushort ModbusSlaveAddress;
            public int CommunicationType;
            public int DataFormatType;
            public int ParityModeType;
            public int ParityEnabledType;
            public int StopBitsType;
            public int BaudRateType;
            public ushort SamplingRate;
            public ushort PushDataRate;
            public ushort GSMID;

            public ushort PressureUnit;          //0: kPA; 1: PSI; 2: BAR
            public ushort AtmosphericPressure;
            public ushort PressureOffset;    //0: Absolute pressure; 1: Gauge pressure
            public ushort TemperatureUnit;   //0: Celsius Degree; 1: Fahrenheit Degree
            public ushort FlowUnit;          //0: Pulse; 1: GPM
            public ushort XBEEPreambleID;    // XBEE preamble ID, 2 ~ 32767
            public ushort XBEENetworkID;     // XBEE network ID, 1 ~ 255
            public ushort XBEEPowerLevel;    // XBEE power level, 0~4
            public ushort SDCardFileNumber;
            public ushort DeviceID;
            public ushort FirmwareVersion;
            public ushort PCBVersion;
            public string LSDID;
            public ushort SamplingRate2;
            public ushort SamplingDuration;
            public ushort SamplingDuration2;
            public byte SerialPortDisabled;
            public byte LoraRadioChannel;
            public byte LoraMode;
            public ushort LoraSyncword;
            public ushort LoraPowerLevel;
        }

        public string[] nameondisplay = new string[16];
        public const uint SystemCapacity = 60;
        public const ushort FIRMWARE_DUAL_RATES = 32;
        public const byte SERIAL_PORT_DISABLED = 255;

        // If there are some new sensor types, please revised "Configuration.cs" file, "..//Sensor" type name information;
        // every sensor type corresponds to a name, and a default unit.
        public string[] PressureUnits = new string[] { "kPa", "psi", "bar" };
        /// <summary>
        /// Parallel to PressureUnits and indexed by SystemSettings.PressureUnit. The psi entry is
        /// 1.0, so GetFinalValue takes readings in psi and multiplies them out to kPa or bar. A
        /// PressureUnit above 2 indexes past the end and throws.
        /// </summary>
        public double[] PressureUnitFactor = new double[] { 6.894757270812988, 1.0, 0.0689476 };

        public string[] TemperatureUnits = new string[] { "degC", "degF" };

        /// <summary>
        /// FlowUnit indexes both this array and FlowrateUnitFactor, so the two must keep the same
        /// length and order.
        /// </summary>
        public string[] FlowrateUnits = new string[] { "Pulse", "GPM", "LPM", "M3M", "F3M", "BPM", "kg/s" };
        public double[] FlowrateUnitFactor = new double[] { 1, 60, 227.12470704, 0.22712472, 8.020833360000001, 1.4285714399999998, 3.7853999999999997 }; // units conversion factors to PULSE for equipped > 373 only

        /// <summary>
        /// Names follow Sensor's type codes 1 through 5 in order, so entry i matches code i + 1.
        /// </summary>
        public string[] TypeList = new string[] { "Pressure", "Temperature", "Flowrate", "P+T", "Pressure(Quartz)" };

        public uint LengthOfEE = 200;
        /// <summary>
        /// GetSensorkFactor searches only this array. It starts empty, so every lookup falls back
        /// to a kFactor of 1 until it is filled.
        /// </summary>
        public SensorConfiguration[] CurrentSensorConfig = new SensorConfiguration[] { }; 
        // this is default configuration, but contains 0 elements
        public SensorConfiguration[] RealTimeSensorConfig = new SensorConfiguration[] { };
        public SystemSettings RealTimeSysSettings = new SystemSettings();

        public SensorConfiguration[] DataFileSensorConfig = new SensorConfiguration[] { };
        public SystemSettings DataFileSysSettings = new SystemSettings();

        /// <summary>
        /// Has no initializer, so this struct starts with every field zero: kPa, absolute pressure,
        /// Celsius and pulse units until real settings are assigned.
        /// </summary>
        public SystemSettings CurrentSysSettings;

        public EquationConfiguration[] CurrentEquationConfig = new EquationConfiguration[] { };

        public const int EQUATION_TYPE_AVERAGE = 0;
        public const int EQUATION_TYPE_AVG_DIFF = 1;

        public const float MAX_ALARM = 1000000000000000f;
        public const float MIN_ALARM = -1000000000000000f;

        public const int DEVICEID_GATEWAYLR = 39;
        public const int DEVICEID_GATEWAYLORA = 40;

        /// <summary>
        /// Converts one raw reading into the unit selected in CurrentSysSettings. Unknown types,
        /// SENSOR_TYPE_NONE among them, come back unchanged. The kFactor is fetched on every call,
        /// but only flow conversions use it.
        /// </summary>
        public float GetFinalValue(float originalValue, uint sensorSn, uint sensortype)
        {
            uint unitType = 0;
            float kFactor = GetSensorkFactor(sensorSn);
            float converted_value;

            switch (sensortype)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    unitType = CurrentSysSettings.PressureUnit;
                    // Gauge mode subtracts the atmospheric pressure, which is stored in tenths.
                    // With AtmosphericPressure 147, a raw 100 becomes 85.3, and with PressureUnit
                    // 0 that is 85.3 × 6.894757 ≈ 588.1 kPa.
                    if (CurrentSysSettings.PressureOffset == 1) //gauge pressure
                        originalValue = originalValue - (float)(CurrentSysSettings.AtmosphericPressure/10.0);

                    converted_value = (float)(originalValue * PressureUnitFactor[unitType]); 
                    break;
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    unitType = CurrentSysSettings.TemperatureUnit;
                    // Raw temperatures are taken as Celsius, so 25 becomes 25 × 1.8 + 32 = 77.
                    if (unitType == 1)      // Fahrenheit Degree
                        converted_value = (float)(originalValue * 1.8 + 32);
                    else
                        converted_value = originalValue;
                    break;
                // Units other than pulse first divide by the sensor's kFactor and then scale. For
                // example, 10 pulses with kFactor 100 in GPM (factor 60) give 0.1 × 60 = 6.
                case Sensor.SENSOR_TYPE_FLOW:
                    unitType = CurrentSysSettings.FlowUnit;
                    // Index 6 also multiplies by Settings.Default.Density / 1000. With kFactor 1
                    // and Density 1000, 10 pulses give 10 × 3.7854 = 37.854.
                    if (unitType == 0)      // PULSE
                        converted_value = originalValue;
                    else if (unitType == 6) // kg/s
                        converted_value = (float)((originalValue/kFactor) * FlowrateUnitFactor[unitType] * (Settings.Default.Density/1000.0));
                    else // any unit equal or > EQUIPPED_FLOW as listed in "DataProcessing.h"
                        converted_value = (float)((originalValue / kFactor) * FlowrateUnitFactor[unitType]); 
                    break;
                default:
                    converted_value = originalValue;
                    break;
            }

            return converted_value;
        }

        /// <summary>
        /// Scans CurrentSensorConfig by serial number, and the first match wins if serials repeat.
        /// It returns 1 when nothing matches or the array is empty, so flow values then scale by
        /// the unit factor alone.
        /// </summary>
        private float GetSensorkFactor(uint sensorsn)
        {
            float f = 1;
            for (int i = 0; i < this.CurrentSensorConfig.Length; i++)
            {
                if (this.CurrentSensorConfig[i].sensorSN == sensorsn)
                {
                    f = this.CurrentSensorConfig[i].kFactor;
                    break;
                }
            }
            return f;
        }
    }
}
