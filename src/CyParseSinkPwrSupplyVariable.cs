/*
 * Decodes one variable-type sink capability data object into text. It reads maximum voltage from
 * bits 20 to 29 and minimum voltage from bits 10 to 19, both in 50 mV units, and maximum current
 * from bits 0 to 9 in 10 mA units. The constructor runs the three field parsers on the same word.
 * Each returns the raw count followed by the scaled value and unit inside the brace resources. The
 * supply type in bits 30 and 31 is not checked here.
 */
using System;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex
{
    public class CyParseSinkPwrSupplyVariable
    {
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_20 = 20;
        /// <summary>
        /// Ten-bit fields, each 0 to 1023 after masking and shifting.
        /// </summary>
        private const uint GET_VAR_MAX_VOLT_MASK = 0x3FF00000;
        private const uint GET_VAR_MIN_VOLT_MASK = 0xFFC00;
        private const uint GET_VAR_MAX_CURRENT_MASK = 0x3FF;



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
        /// Get maximum allowable current
        /// </summary>
        public string MaxAllowableCurrent { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public CyParseSinkPwrSupplyVariable(uint data)
        {
            Type = Properties.Resources.Variable;
            MaxVolt = ParseSinkPowerSupplyVariableMaxVolt(data, GET_VAR_MAX_VOLT_MASK, RIGHT_SHIFT_20);
            MinVolt = ParseSinkPowerSupplyVariableMinVolt(data, GET_VAR_MIN_VOLT_MASK, RIGHT_SHIFT_10);
            MaxAllowableCurrent = ParseSinkPowerSupplyVariableMaxCurrent(data, GET_VAR_MAX_CURRENT_MASK);
        }

        /// <summary>
        /// Get maximum voltage
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        private static string ParseSinkPowerSupplyVariableMaxVolt(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // Example: a maximum field of 400 gives 400 × 50 / 1000 = 20 volts, a whole number
            // printed unformatted.
            dvalue = (data & mask) >> shift;

            temp = dvalue * 50;
            temp = temp / 1000;
            bool isWholeNumber = temp % 1 == 0;

            if (isWholeNumber)
            {
                result = dvalue+Properties.Resources.OpenBraces+temp+Properties.Resources.Volt+Properties.Resources.CloseBraces;
            }
            else
            {
                result = dvalue+Properties.Resources.OpenBraces+String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Volt + Properties.Resources.CloseBraces;
            }
            return result;
        }

        /// <summary>
        /// Get minimum voltage
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        private static string ParseSinkPowerSupplyVariableMinVolt(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // Same scaling on bits 10 to 19. A field of 101 gives 5.05 volts, which goes through
            // the Precision2Digit format.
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
        /// Get maximum allowable current
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        private static string ParseSinkPowerSupplyVariableMaxCurrent(uint data, uint mask)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            // The current field needs no shift. A field of 150 gives 150 × 10 / 1000 = 1.5 amps,
            // which is not whole and so is formatted, while 300 gives a plain 3.
            dvalue = data & mask;

            temp = dvalue * 10;
            temp = temp / 1000;
            bool isWholeNumber = temp % 1 == 0;

            if (isWholeNumber)
            {
                result = dvalue + Properties.Resources.OpenBraces + temp + Properties.Resources.Amph + Properties.Resources.CloseBraces;
            }
            else
            {
                result = dvalue + Properties.Resources.OpenBraces + String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Amph + Properties.Resources.CloseBraces;
            }
            return result;
        }
    }
}
