/*
 * Decodes one battery-type sink capability data object into text: maximum voltage from bits 20 to
 * 29, minimum voltage from bits 10 to 19 and maximum power from bits 0 to 9. The constructor runs
 * the three field parsers on the same word. Each parser masks and shifts its field, scales it, and
 * returns the raw count followed by the scaled value and unit inside the brace resources. Bits 30
 * and 31, which carry the supply type, are not read here.
 */
using System;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex
{
    public class CyParseSinkPwrSupplyBattery
    {
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_20 = 20;
        /// <summary>
        /// Ten-bit fields; after masking and shifting each ranges from 0 to 1023.
        /// </summary>
        private const uint GET_BATTERY_MAX_VOLT_MASK = 0x3FF00000;
        private const uint GET_BATTERY_MIN_VOLT_MASK = 0xFFC00;
        private const uint GET_BATTERY_MAX_POWER_MASK = 0x3FF;




        public string Type { get; private set; }

        /// <summary>
        /// Get maximum voltage
        /// </summary>
        public string MaxVolt { get; private set; }

        /// <summary>
        /// Get minimum voltage
        /// </summary>
        public string MinVolt { get; private set; }

        /// <summary>
        /// Get maximum allowable power
        /// </summary>
        public string MaxAllowablePower { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public CyParseSinkPwrSupplyBattery(uint data)
        {
            Type = Properties.Resources.Battery;
            MaxVolt = ParseSinkPowerSupplyBatteryMaxVolt(data, GET_BATTERY_MAX_VOLT_MASK, RIGHT_SHIFT_20);
            MinVolt = ParseSinkPowerSupplyBatteryMinVolt(data, GET_BATTERY_MIN_VOLT_MASK, RIGHT_SHIFT_10);
            MaxAllowablePower = ParseSinkPowerSupplyBatteryMaxPower(data, GET_BATTERY_MAX_POWER_MASK);
        }
        /// <summary>
        /// Get maximum voltage
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        private static string ParseSinkPowerSupplyBatteryMaxVolt(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // Voltage uses 50 mV units. Example: 100 gives 5000 / 1000 = 5 volts, a whole number
            // printed without formatting, while 1023 gives 51.15 and takes the Precision2Digit
            // branch.
            dvalue = (data & mask) >> shift;

            temp = dvalue * 50;
            temp = temp / 1000;
            // The whole-number test picks plain float text for exact values and the formatted
            // string otherwise.
            bool isWholeNumber = temp % 1 == 0;

            if (isWholeNumber)
            {
                result = dvalue + Properties.Resources.OpenBraces + temp + Properties.Resources.Volt + Properties.Resources.CloseBraces;
            }
            else
            {
                result = dvalue + Properties.Resources.OpenBraces + String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Volt + Properties.Resources.CloseBraces;
            }
            return result;
        }

        /// <summary>
        /// Get minimum voltage
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        private static string ParseSinkPowerSupplyBatteryMinVolt(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // Same 50 mV scaling as the maximum, applied to bits 10 to 19. Example: 70 gives 3.5
            // volts, printed through the format string.
            dvalue = (data & mask) >> shift;

            temp = dvalue * 50;
            temp = temp / 1000;
            bool isWholeNumber = temp % 1 == 0;

            if (isWholeNumber)
            {
                result = dvalue + Properties.Resources.OpenBraces + temp + Properties.Resources.Volt + Properties.Resources.CloseBraces;
            }
            else
            {
                result = dvalue + Properties.Resources.OpenBraces + String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Volt + Properties.Resources.CloseBraces;
            }
            return result;
        }

        /// <summary>
        /// Get maximum allowable power
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        private static string ParseSinkPowerSupplyBatteryMaxPower(uint data, uint mask)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // Power needs no shift and uses 250 mW units, so 60 gives 15 watts and 5 gives 1.25
            // watts. The largest product, 1023 × 250, fits easily in a uint.
            dvalue = data & mask;

            temp = dvalue * 250;
            temp = temp / 1000;
            bool isWholeNumber = temp % 1 == 0;

            if (isWholeNumber)
            {
                result = dvalue + Properties.Resources.OpenBraces + temp + Properties.Resources.Watt + Properties.Resources.CloseBraces;
            }
            else
            {
                result = dvalue + Properties.Resources.OpenBraces + String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Watt + Properties.Resources.CloseBraces;
            }
            return result;
        }
    }
}
