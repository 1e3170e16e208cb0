/*
 * Checks how Configuration.GetFinalValue turns a raw reading into the shown value. The result
 * depends on the sensor type and on the unit fields of CurrentSysSettings. For flow it also uses
 * the kFactor of the CurrentSensorConfig entry whose sensorSN equals the serial passed second.
 * Each test builds its own Configuration, so unit choices never carry over between tests. Only the
 * global Density setting is shared, and it is put back afterwards.
 */
using Xunit;

namespace SolvaTo.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void GetFinalValue_ConvertsPressureByUnitAndOffset()
        {
            Configuration c = new Configuration();
            c.CurrentSysSettings.PressureUnit = 0;
            // Unit 0 multiplies by 6.894757, so 100 gives 689.4757, compared to three decimals.
            Assert.Equal(689.4757, c.GetFinalValue(100f, 1, Sensor.SENSOR_TYPE_PRESSURE), 3);
            c.CurrentSysSettings.PressureUnit = 2;
            // Unit 2 gives a hundredth of unit 0: 100 × 0.0689476 = 6.89476. The P+T type converts
            // exactly as plain pressure does.
            Assert.Equal(6.89476, c.GetFinalValue(100f, 1, Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE), 4);
            // Gauge: AtmosphericPressure is in tenths, 147 removes 14.7 before scaling.
            c.CurrentSysSettings.PressureUnit = 1;
            c.CurrentSysSettings.PressureOffset = 1;
            c.CurrentSysSettings.AtmosphericPressure = 147;
            // Unit 1 leaves the value unscaled, so only the offset shows: 100 − 14.7 = 85.3.
            Assert.Equal(85.3, c.GetFinalValue(100f, 1, Sensor.SENSOR_TYPE_PRESSURE_QUARTZ), 3);
        }

        [Fact]
        public void GetFinalValue_ConvertsTemperatureToFahrenheit()
        {
            Configuration c = new Configuration();
            // A new Configuration reports temperature unchanged, so unit 0 passes the value
            // through.
            Assert.Equal(25f, c.GetFinalValue(25f, 1, Sensor.SENSOR_TYPE_TEMPERATURE));
            c.CurrentSysSettings.TemperatureUnit = 1;
            // 25 × 9/5 + 32 = 77.
            Assert.Equal(77f, c.GetFinalValue(25f, 1, Sensor.SENSOR_TYPE_TEMPERATURE), 3);
        }

        [Fact]
        public void GetFinalValue_ScalesFlowByTheSensorsKFactorAndDensity()
        {
            Configuration c = new Configuration();
            c.CurrentSensorConfig = new[] { new Configuration.SensorConfiguration { sensorSN = 42, kFactor = 100f } };
            // Flow unit 0 returns the raw 10 without dividing by the k-factor of 100.
            Assert.Equal(10f, c.GetFinalValue(10f, 42, Sensor.SENSOR_TYPE_FLOW));
            c.CurrentSysSettings.FlowUnit = 1;
            // Unit 1 divides by the k-factor and multiplies by 60: 10 / 100 × 60 = 6.
            Assert.Equal(6f, c.GetFinalValue(10f, 42, Sensor.SENSOR_TYPE_FLOW), 4);
            // A serial with no entry is scaled by 1.
            Assert.Equal(600f, c.GetFinalValue(10f, 7, Sensor.SENSOR_TYPE_FLOW), 3);
            // kg/s takes the density setting (default 1000 kg/m3) as a factor of density/1000.
            c.CurrentSysSettings.FlowUnit = 6;
            // Density is an application-wide setting, so the finally block restores the 1000
            // default for every later test.
            Properties.Settings.Default.Density = 800f;
            try
            {
                // 10 / 100 × 3.7854 × 800/1000 ≈ 0.3028.
                Assert.Equal(10f / 100f * 3.7854f * 0.8f, c.GetFinalValue(10f, 42, Sensor.SENSOR_TYPE_FLOW), 4);
            }
            finally
            {
                Properties.Settings.Default.Density = 1000f;
            }
        }
    }
}
