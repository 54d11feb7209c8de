/*
 * CyParseSrcPwrSupplyVariable.cs
 * This file defines CyParseSrcPwrSupplyVariable class managing parsing of contents within SOURCE_CAPABILITY data object
 * 
 * */
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    /*This class is to operate on SOURCE_CAPABILITY data object with VARIABLE POWER SUPPLY type*/
    public class CyParseSrcPwrSupplyVariable
    {
        /// <summary>
        /// Layout used here: maximum voltage in bits 29..20, minimum voltage in bits 19..10,
        /// maximum current in bits 9..0. Each field is 10 bits wide, so its raw value is 0..1023.
        /// </summary>
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_20 = 20;
        private const uint GET_VAR_MAX_VOLT_MASK = 0x3FF00000;
        private const uint GET_VAR_MIN_VOLT_MASK = 0x000FFC00;
        private const uint GET_VAR_MAX_CURRENT_MASK = 0x000003FF;

        /// <summary>
        /// Get Variable type Power Supply Type
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// Get Variable type Power Supply Maximum Voltage(50mV unit)
        /// </summary>
        public string MaxVolt { get; private set; }
        /// <summary>
        /// Get Variable type Power Supply Minimum Voltage(50mV unit)
        /// </summary>
        public string MinVolt { get; private set; }
        /// <summary>
        /// Get Variable type Power Supply Maximum Current(10mA unit)
        /// </summary>
        public string MaxAllowableCurrent { get; private set; }

        /// <summary>
        /// Constructor used to initialize the SOURCE_CAPABILITY data object with VARIABLE POWER SUPPLY type
        /// </summary>
        /// <param name="data">VARIABLE POWER SUPPLY data object parsed from USB HID report</param>
        public CyParseSrcPwrSupplyVariable(uint data)
        {
            Type = Resources.Variable;
            // Each field is masked first and then shifted, so neighbouring fields and the type
            // bits never leak into the result.
            MaxVolt = ParseSourcePowerSupplyVariableMaxVolt(data, GET_VAR_MAX_VOLT_MASK, RIGHT_SHIFT_20);
            MinVolt = ParseSourcePowerSupplyVariableMinVolt(data, GET_VAR_MIN_VOLT_MASK, RIGHT_SHIFT_10);
            MaxAllowableCurrent = ParseSourcePowerSupplyVariableMaxCurrent(data, GET_VAR_MAX_CURRENT_MASK);
        }

        /// <summary>
        /// Function used to get maximum voltage of VARIABLE type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">VARIABLE POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the maximum voltage of VARIABLE type power supply</param>
        /// <param name="shift">Shift value to get the proper maximum voltage value</param>
        private static string ParseSourcePowerSupplyVariableMaxVolt(uint data, uint mask, byte shift)
        {
            string strMaxVariableVolt = string.Empty;
            /*Maximum Voltage of VARIABLE type power supply*/
            float tempMaxVolt;
            uint varMaxVolt = 0;
            varMaxVolt = ((data & mask) >> shift);
            // The raw count is in 50 mV steps and is converted to volts. Example: raw 100 gives
            // 5000 mV, which is 5 V; raw 101 gives 5.05 V.
            tempMaxVolt = varMaxVolt * 50;
            tempMaxVolt = (tempMaxVolt / 1000);
            /*Check if its not a flouting number*/
            if ((tempMaxVolt % 1) == 0)
            {
                strMaxVariableVolt = varMaxVolt + Resources.OpenBraces + tempMaxVolt + Resources.Volt + Resources.CloseBraces;
            }
            else
            {
                strMaxVariableVolt = varMaxVolt + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMaxVolt) + Resources.Volt + Resources.CloseBraces;
            }
            return strMaxVariableVolt;
        }

        /// <summary>
        /// Function used to get minimum voltage of VARIABLE type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">VARIABLE POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the minimum voltage of VARIABLE type power supply</param>
        /// <param name="shift">Shift value to get the proper minimum voltage value</param>
        private static string ParseSourcePowerSupplyVariableMinVolt(uint data, uint mask, byte shift)
        {
            string strMinVariableVolt = string.Empty;
            /*Minimum Voltage of VARIABLE type power supply*/
            float tempMinVolt;
            uint varMinVolt = 0;
            varMinVolt = ((data & mask) >> shift);
            // The same 50 mV scaling applies as for maximum voltage. Example: raw 60 gives 3 V,
            // and raw 66 gives 3.3 V, which goes through the fractional branch.
            tempMinVolt = varMinVolt * 50;
            tempMinVolt = (tempMinVolt / 1000);
            /*Check if its not a flouting number*/
            if ((tempMinVolt % 1) == 0)
            {
                strMinVariableVolt = varMinVolt + Resources.OpenBraces + tempMinVolt + Resources.Volt + Resources.CloseBraces;
            }
            else
            {
                strMinVariableVolt = varMinVolt + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMinVolt)  + Resources.Volt + Resources.CloseBraces;
            }
            return strMinVariableVolt;
        }

        /// <summary>
        /// Function used to get maximum current of VARIABLE type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">VARIABLE POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the maximum current of VARIABLE type power supply</param>
        private static string ParseSourcePowerSupplyVariableMaxCurrent(uint data, uint mask)
        {
            string strMaxVariableCurr = string.Empty;
            /*Maximum Current of VARIABLE type power supply*/
            float tempMaxCurr;
            uint varMaxCurr = 0;
            // The current field already sits at bit 0, so no shift is needed.
            varMaxCurr = (data & mask);
            // The raw count is in 10 mA steps. Example: raw 300 gives 3 A, printed whole; raw 150
            // gives 1.5 A, which uses the precision format.
            tempMaxCurr = varMaxCurr * 10;
            tempMaxCurr = (tempMaxCurr / 1000);
            /*Check if its not a flouting number*/
            if ((tempMaxCurr % 1) == 0)
            {
                strMaxVariableCurr = varMaxCurr + Resources.OpenBraces + tempMaxCurr + Resources.Amph + Resources.CloseBraces;
            }
            else
            {
                strMaxVariableCurr = varMaxCurr + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMaxCurr) + Resources.Amph + Resources.CloseBraces;
            }
            return strMaxVariableCurr;
        }
    }/*End of the class*/
}/*End of the namespace*/
