/*
 * Decodes one fixed-type sink capability data object into text. The constructor reads five
 * single-bit flags, bits 29 down to 25, as YES or NO. It reads the voltage from bits 10 to 19 in
 * 50 mV units and the operational current from bits 0 to 9 in 10 mA units. Reserved is always set
 * to the Value0 resource rather than read. Each numeric result is the raw count followed by the
 * scaled value and unit inside the brace resources.
 */
using System;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex
{
    public class CyParseSinkPwrSupplyFixed
    {
        #region Enum

        public enum CyFixedPeakCurrent : byte
        {
            FIXED_PEAK_CURRENT_DEFAULT = 0,
            FIXED_PEAK_CURRENT_100 = 1,
            FIXED_PEAK_CURRENT_150 = 2,
            FIXED_PEAK_CURRENT_200 = 3,
        }

        #endregion


        #region Fields

        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_25 = 25;
        private const byte RIGHT_SHIFT_26 = 26;
        private const byte RIGHT_SHIFT_27 = 27;
        private const byte RIGHT_SHIFT_28 = 28;
        private const byte RIGHT_SHIFT_29 = 29;
        private const byte RIGHT_SHIFT_30 = 30;

        /// <summary>
        /// Each flag mask is one bit and is paired with the shift of the same bit number, so the
        /// flag parsers see only 0 or 1.
        /// </summary>
        private const uint GET_FIX_DR_POW_MASK = 0x20000000;
        private const uint GET_FIX_HIG_CAP_MASK = 0x10000000;
        private const uint GET_FIX_EXT_POW_MASK = 0x8000000;
        private const uint GET_FIX_USB_COMMN_CAP_MASK = 0x4000000;
        private const uint GET_FIX_DR_SWAP_MASK = 0x2000000;
        /// <summary>
        /// Ten-bit numeric fields: voltage at bits 10 to 19 and current at bits 0 to 9.
        /// </summary>
        private const uint GET_FIX_VOLT_MASK = 0xFFC00;
        private const uint GET_FIX_MAX_CURR_MASK = 0x3FF;
        private const uint GET_FIX_PEAK_CURRENT_MASK = 0x300000;


        #endregion


        #region Properties

        public string Type { get; private set; }

        /// <summary>
        /// Get dual role power
        /// </summary>
        public string DualRolePwr { get; private set; }

        /// <summary>
        /// Get higher capability
        /// </summary>
        public string HigherCapability { get; private set; }

        /// <summary>
        /// Get external power
        /// </summary>
        public string ExtPwr { get; private set; }

        /// <summary>
        /// Get usb communication capable
        /// </summary>
        public string UsbCommnCapable { get; private set; }

        /// <summary>
        /// Get data role swap
        /// </summary>
        public string DataRoleSwap { get; private set; }

        /// <summary>
        /// Get reserved bits
        /// </summary>
        public string Reserved { get; private set; }

        /// <summary>
        /// Get voltage in instance value
        /// </summary>
        public string Volt { get; private set; }

        /// <summary>
        /// Get operational current
        /// </summary>
        public string OperationalCurrent { get; private set; }

        #endregion


        #region Methods

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data"></param>
        public CyParseSinkPwrSupplyFixed(uint data)
        {
            // Example: word 0x0001912C has no flag bits set, so all five flags read NO. Its
            // voltage field of 100 gives 5 volts and its current field of 300 gives 3 amps.
            Type = Properties.Resources.Fixed;
            DualRolePwr = ParseSinkPowerSupplyFixedDualRolePow(data, GET_FIX_DR_POW_MASK, RIGHT_SHIFT_29);
            HigherCapability = ParseSinkPowerSupplyFixedHigherCap(data, GET_FIX_HIG_CAP_MASK, RIGHT_SHIFT_28);
            ExtPwr = ParseSinkPowerSupplyFixedExtPowered(data, GET_FIX_EXT_POW_MASK, RIGHT_SHIFT_27);
            UsbCommnCapable = ParseSinkPowerSupplyFixedUsbCommCap(data, GET_FIX_USB_COMMN_CAP_MASK, RIGHT_SHIFT_26);
            DataRoleSwap = ParseSinkPowerSupplyFixedDataRoleSwap(data, GET_FIX_DR_SWAP_MASK, RIGHT_SHIFT_25);
            // Bits 20 to 24 are not decoded; the displayed value is fixed.
            Reserved = Properties.Resources.Value0;
            Volt = ParseSinkPowerSupplyFixedVolt(data, GET_FIX_VOLT_MASK, RIGHT_SHIFT_10);
            OperationalCurrent = ParseSinkPowerSupplyFixedMaxCurr(data, GET_FIX_MAX_CURR_MASK);
        }

        /// <summary>
        /// Parse dual role power
        /// </summary>
        private static string ParseSinkPowerSupplyFixedDualRolePow(uint data, uint mask, byte shift)
        {
            // The five flag parsers share this shape and differ only in mask and shift.
            uint temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }

        /// <summary>
        /// Parse higher capability
        /// </summary>
        private static string ParseSinkPowerSupplyFixedHigherCap(uint data, uint mask, byte shift)
        {
            uint temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }

        /// <summary>
        /// Parse external power
        /// </summary>
        private static string ParseSinkPowerSupplyFixedExtPowered(uint data, uint mask, byte shift)
        {
            uint temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }

        /// <summary>
        /// Parse usb communication capable
        /// </summary>
        private static string ParseSinkPowerSupplyFixedUsbCommCap(uint data, uint mask, byte shift)
        {
            uint temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }

        /// <summary>
        /// parse data role swap
        /// </summary>
        private static string ParseSinkPowerSupplyFixedDataRoleSwap(uint data, uint mask, byte shift)
        {
            uint temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }


        /// <summary>
        /// Any nonzero input reads YES; zero reads NO.
        /// </summary>
        private static string CheckForBitSet(uint temp)
        {
            if (temp == 0)
            {
                return Properties.Resources.NO;
            }
            return Properties.Resources.YES;
        }

        /// <summary>
        /// Parse voltage in instance
        /// </summary>
        private static string ParseSinkPowerSupplyFixedVolt(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint dvalue = 0;
            // Example: (0x0001912C & 0xFFC00) >> 10 = 100, and 100 × 50 / 1000 = 5, a whole number
            // printed directly. A field of 101 would give 5.05 and go through Precision2Digit.
            dvalue = (data & mask) >> shift;
            bool isWholeNumber;
            float temp = dvalue * 50;
            temp = temp / 1000;
            isWholeNumber = temp % 1 == 0;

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
        /// Parse maximum current
        /// </summary>
        private static string ParseSinkPowerSupplyFixedMaxCurr(uint data, uint mask)
        {
            string result = string.Empty;
            uint dvalue = 0;

            // The low field needs no shift and uses 10 mA units, so 300 gives 3 amps and 150 gives
            // 1.5 amps, the latter printed through the format string.
            dvalue = data & mask;
            bool isWholeNumber;
            float temp = dvalue * 10;
            temp = temp / 1000;
            isWholeNumber = temp % 1 == 0;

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

        #endregion
    }
}
