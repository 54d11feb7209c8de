/*
 * CyParseSrcPwrSupplyFixed.cs
 * This file defines CyParseSrcPwrSupplyFixed class managing parsing of contents within SOURCE_CAPABILITY data object
 * 
 * */
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    /*This class is to operate on SOURCE_CAPABILITY data object with FIXED POWER SUPPLY type*/
    public class CyParseSrcPwrSupplyFixed
    {
        /// <summary>
        /// Each flag mask picks one bit from 29 down to 25, and the matching shift moves it to bit
        /// 0, so CheckForBitSet only ever sees 0 or 1.
        /// </summary>
        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_20 = 20;
        private const byte RIGHT_SHIFT_25 = 25;
        private const byte RIGHT_SHIFT_26 = 26;
        private const byte RIGHT_SHIFT_27 = 27;
        private const byte RIGHT_SHIFT_28 = 28;
        private const byte RIGHT_SHIFT_29 = 29;
        private const byte RIGHT_SHIFT_30 = 30;
        private const byte RIGHT_SHIFT_31 = 31;
        private const uint GET_FIX_DR_POW_MASK = 0x20000000;
        private const uint GET_FIX_USB_SUSPEND_MASK = 0x10000000;
        private const uint GET_FIX_EXT_POW_MASK = 0x08000000;
        private const uint GET_FIX_USB_COMMN_CAP_MASK = 0x04000000;
        private const uint GET_FIX_DR_SWAP_MASK = 0x02000000;
        /// <summary>
        /// Voltage is in bits 19..10 and maximum current in bits 9..0. Example for a 5 V, 3 A
        /// offer: voltage raw 100 and current raw 300.
        /// </summary>
        private const uint GET_FIX_VOLT_MASK = 0x000FFC00;
        private const uint GET_FIX_MAX_CURR_MASK = 0x000003FF;
        /// <summary>
        /// Peak current sits in bits 21..20. After the shift by 20 it is 0..3, which covers every
        /// value of CyFixedPeakCurrent, so the peak current string is never left empty.
        /// </summary>
        private const uint GET_FIX_PEAK_CURRENT_MASK = 0x00300000;

        public enum CyFixedPeakCurrent : byte
        {
            FIXED_PEAK_CURRENT_DEFAULT = 0x00,
            FIXED_PEAK_CURRENT_100,
            FIXED_PEAK_CURRENT_150,
            FIXED_PEAK_CURRENT_200
        };

        /// <summary>
        /// Get Fixed type Power Supply Type
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// Dual role Power support from the Source
        /// </summary>
        public string DualRolePwr { get; private set; }
        /// <summary>
        /// High USB suspend supported by Source
        /// </summary>
        public string UsbSuspend { get; private set; }
        /// <summary>
        /// Externally powered from Source
        /// </summary>
        public string ExtPwr { get; private set; }
        /// <summary>
        /// USB communication capable Source
        /// </summary>
        public string UsbCommnCapable { get; private set; }
        /// <summary>
        /// Data role swap supported by Source
        /// </summary>
        public string DataRoleSwap { get; private set; }
        /// <summary>
        /// Reserved bit
        /// </summary>
        public string Reserved { get; private set; }
        /// <summary>
        /// Peak current of Source
        /// </summary>
        public string PeakCurrent { get; private set; }
        /// <summary>
        /// Fixed Volt from Source
        /// </summary>
        public string FixedVolt { get; private set; }
        /// <summary>
        /// Fixed Max Current from Source
        /// </summary>
        public string FixedMaxCurrent { get; private set; }

        /// <summary>
        ///Constructor used to initialize the SOURCE_CAPABILITY data object with FIXED POWER SUPPLY type
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        public CyParseSrcPwrSupplyFixed(uint data)
        {
            // This object does not check the type bits. Callers create it only for objects whose
            // bits 31..30 are 0.
            Type = Resources.Fixed;
            
            DualRolePwr = ParseSourcePowerSupplyFixedDualRolePow(data, GET_FIX_DR_POW_MASK, RIGHT_SHIFT_29);
            UsbSuspend = ParseSourcePowerSupplyFixedUsbSuspend(data, GET_FIX_USB_SUSPEND_MASK, RIGHT_SHIFT_28);
            ExtPwr = ParseSourcePowerSupplyFixedExtPowered(data, GET_FIX_EXT_POW_MASK, RIGHT_SHIFT_27);
            UsbCommnCapable = ParseSourcePowerSupplyFixedUsbCommCap(data, GET_FIX_USB_COMMN_CAP_MASK, RIGHT_SHIFT_26);
            DataRoleSwap = ParseSourcePowerSupplyFixedDataRoleSwap(data, GET_FIX_DR_SWAP_MASK, RIGHT_SHIFT_25);
            /*Reserved bits-should be ignored*/
            Reserved = Resources.Value0;
            PeakCurrent = ParseSourcePowerSupplyFixedPeakCurrent(data, GET_FIX_PEAK_CURRENT_MASK, RIGHT_SHIFT_20);
            FixedVolt = ParseSourcePowerSupplyFixedVolt(data, GET_FIX_VOLT_MASK, RIGHT_SHIFT_10);
            FixedMaxCurrent = ParseSourcePowerSupplyFixedMaxCurr(data, GET_FIX_MAX_CURR_MASK);
        }

        /// <summary>
        /// Function used to get Dual role power capable of Source from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's Dual role power support</param>
        /// <param name="shift">Shift value to get the proper Dual role power support of Source</param>
        private static string ParseSourcePowerSupplyFixedDualRolePow(uint data, uint mask, byte shift)
        {
            /*Dual Role Power of FIX power supply*/
            uint tempDualRolePow;
            tempDualRolePow = ((data & mask) >> shift);
            /*Check for set/not set*/
            return CheckForBitSet(tempDualRolePow);
        }

        /// <summary>
        /// Function used to get USB suspend support on Source's VBUS from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's USB suspend support</param>
        /// <param name="shift">Shift value to get the proper USB suspend support of VBUS</param>
        private static string ParseSourcePowerSupplyFixedUsbSuspend(uint data, uint mask, byte shift)
        {
            /*USB Suspend support from VBUS of FIX power supply*/
            uint tempUsbSuspend;
            tempUsbSuspend = ((data & mask) >> shift);
            /*Check for set/not set*/
            return CheckForBitSet(tempUsbSuspend);
        }

        /// <summary>
        /// Function used to get Externally powered status on Source's VBUS from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's Externally powered status on its VBUS</param>
        /// <param name="shift">Shift value to get the proper Externally powered status of Source</param>
        private static string ParseSourcePowerSupplyFixedExtPowered(uint data, uint mask, byte shift)
        {
            /*Externally Power supplied status of FIX power supply*/
            uint tempExtPwred;
            tempExtPwred = ((data & mask) >> shift);
            /*Check for set/not set*/
            return CheckForBitSet(tempExtPwred);
        }

        /// <summary>
        /// Function used to get USB communication capability on Source's VBUS from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's USB communication capability on its VBUS</param>
        /// <param name="shift">Shift value to get the proper USB communication capability support of Source</param>
        private static string ParseSourcePowerSupplyFixedUsbCommCap(uint data, uint mask, byte shift)
        {
            /*USB Communication capable of FIX power supply*/
            uint tempUsbCommCap;
            tempUsbCommCap = ((data & mask) >> shift);
            /*Check for set/not set*/
            return CheckForBitSet(tempUsbCommCap);
        }

        /// <summary>
        /// Function used to get Data Role Swap support from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's Data Role swap support</param>
        /// <param name="shift">Shift value to get the proper Data role swap support of Source</param>
        private static string ParseSourcePowerSupplyFixedDataRoleSwap(uint data, uint mask, byte shift)
        {
            /*Data Role Swap of FIX power supply*/
            uint tempDataRoleSwap;
            tempDataRoleSwap = ((data & mask) >> shift);
            /*Check for set/not set*/
            return CheckForBitSet(tempDataRoleSwap);
        }

        /// <summary>
        /// Function used to get check for the bit set
        /// </summary>
        /// <param name="temp">Value to be checked</param>
        /// <returns></returns>
        private static string CheckForBitSet(uint temp)
        {
            // Any nonzero value reads as YES, so the check still holds if a mask ever covers more
            // than one bit.
            if (BIT_NOT_SET == temp)
            {
                return Resources.NO;
            }
            else
            {
                return Resources.YES;
            }
        }

        /// <summary>
        /// Function used to get peak current of Source from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's peak current</param>
        /// <param name="shift">Shift value to get the proper peak current status of Source</param>
        private static string ParseSourcePowerSupplyFixedPeakCurrent(uint data, uint mask, byte shift)
        {
            string strPeakCurrent = string.Empty;
            // The masked and shifted value is at most 3, so the cast always lands on a defined
            // enum member.
            CyFixedPeakCurrent tempPeakCurrent = (CyFixedPeakCurrent)((data & mask) >> shift);
            switch (tempPeakCurrent)
            {
                case CyFixedPeakCurrent.FIXED_PEAK_CURRENT_DEFAULT:
                    strPeakCurrent = Resources.PeakCurrentDefault;
                    break;
                case CyFixedPeakCurrent.FIXED_PEAK_CURRENT_100:
                    strPeakCurrent = Resources.PeakCurrent100;
                    break;
                case CyFixedPeakCurrent.FIXED_PEAK_CURRENT_150:
                    strPeakCurrent = Resources.PeakCurrent150;
                    break;
                case CyFixedPeakCurrent.FIXED_PEAK_CURRENT_200:
                    strPeakCurrent = Resources.PeakCurrent200;
                    break;
            }
            return strPeakCurrent;
        }

        /// <summary>
        /// Function used to get fixed voltage of Source from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's fixed voltage allowed on its VBUS</param>
        /// <param name="shift">Shift value to get the proper fixed voltage value</param>
        private static string ParseSourcePowerSupplyFixedVolt(uint data, uint mask, byte shift)
        {
            string strFixedVolt = string.Empty;
            /*Fixed Volatge of FIXED power supply*/
            uint tempFixedVolt = 0;
            float voltage;
            tempFixedVolt = ((data & mask) >> shift);
            // The raw count is in 50 mV steps. Example: raw 180 gives 9 V, and raw 100 gives 5 V.
            voltage = tempFixedVolt * 50;
            voltage = (voltage / 1000);
            /*Check if its not a flouting number*/
            if ((voltage % 1) == 0)
            {
                strFixedVolt = tempFixedVolt + Resources.OpenBraces + voltage + Resources.Volt + Resources.CloseBraces;
            }
            else
            {
                strFixedVolt = tempFixedVolt + Resources.OpenBraces + string.Format(Resources.Precision2Digit, voltage) + Resources.Volt + Resources.CloseBraces;
            }
            return strFixedVolt;
        }

        /// <summary>
        /// Function used to get maximum current of Source from SOURCE_CAPABILITY extended message
        /// </summary>
        /// <param name="data">FIXED POWER SUPPLY data object parsed from USB HID report</param>
        /// <param name="mask">Mask value to extract the Source's maximum current allowed on its VBUS</param>
        private static string ParseSourcePowerSupplyFixedMaxCurr(uint data, uint mask)
        {
            string strFixedCurr = string.Empty;
            /*Maximum Current of FIXED power supply*/
            uint tempFixedCurr = 0;
            float current;
            tempFixedCurr = (data & mask);
            // The raw count is in 10 mA steps. Example: raw 300 gives 3 A, and raw 225 gives 2.25
            // A.
            current = (tempFixedCurr * 10);
            current = (current / 1000);
            /*Check if its not a flouting number*/
            if ((current % 1) == 0)
            {
                strFixedCurr = tempFixedCurr + Resources.OpenBraces + current + Resources.Amph + Resources.CloseBraces;
            }
            else
            {
                strFixedCurr = tempFixedCurr + Resources.OpenBraces + string.Format(Resources.Precision2Digit, current) + Resources.Amph + Resources.CloseBraces;
            }
            return strFixedCurr;
        }
    } /*End of the class*/
} /*End of the namespace*/
