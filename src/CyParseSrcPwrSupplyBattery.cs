/*
 * CyParseSrcPwrSupplyBattery.cs
 * This file defines CyParseSrcPwrSupplyBattery class managing parsing of contents within SOURCE_CAPABILITY data object
 * 
 * */
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    /*This class is to operate on SOURCE_CAPABILITY data object with BATTERY POWER SUPPLY type*/
    public class CyParseSrcPwrSupplyBattery
    {
        /// <summary>
        /// Field positions match the variable supply: bits 29..20, 19..10 and 9..0, each 10 bits
        /// wide.
        /// </summary>
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_20 = 20;
        private const uint GET_BATTERY_MAX_VOLT_MASK = 0x3FF00000;
        private const uint GET_BATTERY_MIN_VOLT_MASK = 0x000FFC00;
        private const uint GET_BATTERY_MAX_POWER_MASK = 0x000003FF;

        /// <summary>
        /// Get Battery type Power Supply Type
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// Get Battery type Power Supply Maximum Voltage(50mV unit)
        /// </summary>
        public string MaxVolt { get; private set; }
        /// <summary>
        /// Get Battery type Power Supply Minimum Voltage(50mV unit)
        /// </summary>
        public string MinVolt { get; private set; }
        /// <summary>
        /// Get Battery type Power Supply Maximum allowable Power(250mW unit)
        /// </summary>
        public string MaxAllowablePower { get; private set; }

        /// <summary>
        /// Constructor used to initialize the SOURCE_CAPABILITY data object with BATTERY POWER SUPPLY type
        /// </summary>
        /// <param name="data">BATTERY POWER SUPPLY data object parsed from USB HID report</param>
        public CyParseSrcPwrSupplyBattery(uint data)
        {
            Type = Resources.Battery;
            MaxVolt = ParseSourcePowerSupplyBatteryMaxVolt(data, GET_BATTERY_MAX_VOLT_MASK, RIGHT_SHIFT_20);
            MinVolt = ParseSourcePowerSupplyBatteryMinVolt(data, GET_BATTERY_MIN_VOLT_MASK, RIGHT_SHIFT_10);
            // A shift of 0 is passed because this field already occupies the lowest 10 bits.
            MaxAllowablePower = ParseSourcePowerSupplyBatteryMaxPower(data, GET_BATTERY_MAX_POWER_MASK, 0);
        }

        /// <summary>
        /// Function used to get maximum voltage of BATTERY type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">BATTERY POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the maximum voltage of BATTERY type power supply</param>
        /// <param name="shift">Shift value to get the proper maximum voltage value</param>
        private static string ParseSourcePowerSupplyBatteryMaxVolt(uint data, uint mask, byte shift)
        {
            string strMaxBatteryVolt = string.Empty;
            /*Maximum Voltage of BATTERY type power supply*/
            float tempMaxVolt;
            uint batMaxVolt = 0;
            batMaxVolt = ((data & mask) >> shift);
            // The raw count is in 50 mV steps. Example: raw 240 gives 12 V, and raw 241 gives
            // 12.05 V.
            tempMaxVolt = batMaxVolt * 50;
            tempMaxVolt = (tempMaxVolt / 1000);
            /*Check if its not a flouting number*/
            if ((tempMaxVolt % 1) == 0)
            {
                strMaxBatteryVolt = batMaxVolt + Resources.OpenBraces + tempMaxVolt + Resources.Volt + Resources.CloseBraces;
            }
            else
            {
                strMaxBatteryVolt = batMaxVolt + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMaxVolt) + Resources.Volt + Resources.CloseBraces;
            }
            return strMaxBatteryVolt;
        }

        /// <summary>
        /// Function used to get minimum voltage of BATTERY type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">BATTERY POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the minimum voltage of BATTERY type power supply</param>
        /// <param name="shift">Shift value to get the proper minimum voltage value</param>
        private static string ParseSourcePowerSupplyBatteryMinVolt(uint data, uint mask, byte shift)
        {
            string strMinBatteryVolt = string.Empty;
            /*Minimum Voltage of BATTERY type power supply*/
            float tempMinVolt;
            uint batMinVolt = 0;
            batMinVolt = ((data & mask) >> shift);
            // The same conversion applies as for maximum voltage. The output string puts the raw
            // count first and the converted value in braces.
            tempMinVolt = batMinVolt * 50;
            tempMinVolt = (tempMinVolt / 1000);
            /*Check if its not a flouting number*/
            if ((tempMinVolt % 1) == 0)
            {
                strMinBatteryVolt = batMinVolt + Resources.OpenBraces + tempMinVolt + Resources.Volt + Resources.CloseBraces;
            }
            else
            {
                strMinBatteryVolt = batMinVolt + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMinVolt) + Resources.Volt + Resources.CloseBraces;
            }
            return strMinBatteryVolt;
        }

        /// <summary>
        /// Function used to get maximum power of BATTERY type power supply from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">BATTERY POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the maximum power of BATTERY type power supply</param>
        /// <param name="shift">Shift value to get the proper maximum power value</param>
        private static string ParseSourcePowerSupplyBatteryMaxPower(uint data, uint mask, byte shift)
        {
            string strMaxBatteryPower = string.Empty;
            /*Maximum Power of BATTERY type power supply*/
            float tempMaxPower;
            uint batMaxPower = 0;
            batMaxPower = ((data & mask) >> shift);
            // This field holds power in 250 mW units. Example: raw 100 gives 25 W, shown as a
            // whole number.
            tempMaxPower = batMaxPower * 250;
            tempMaxPower = (tempMaxPower / 1000);
            /*Check if its not a flouting number*/
            if ((tempMaxPower % 1) == 0)
            {
                strMaxBatteryPower = batMaxPower + Resources.OpenBraces + tempMaxPower + Resources.Watt + Resources.CloseBraces;
            }
            else
            {
                strMaxBatteryPower = batMaxPower + Resources.OpenBraces + string.Format(Resources.Precision2Digit, tempMaxPower) + Resources.Watt + Resources.CloseBraces;
            }
            return strMaxBatteryPower;
        }
    } /*End of the class*/
} /*End of the namespace*/
