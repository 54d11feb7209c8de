/*
 * Decodes one 32-bit USB Power Delivery request data object into display strings. The constructor
 * first reads the object position from bits 28 to 30. It then walks backwards through the captured
 * packets to the nearest source capabilities message, and that message's parsed supply types give
 * the kind of the requested object. Only after this lookup does it decode flag bits 27 to 24 and
 * the two 10-bit current fields, so the units chosen for the currents follow whatever supply type
 * m_pwrSupply holds once the lookup is done. The header helper maps message type codes to resource
 * names for the backward search.
 */
using CyUSB;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex {
    public class CyParseRequestCapabilityData {

        #region Enums

        /// <summary>
        /// Control message type codes. They are matched against the low four bits of a message
        /// header when that header carries no data objects.
        /// </summary>
        public enum CyMsgHdr : uint
        {
            MSG_HDR_GOOD_CRC = 0x1,
            MSG_HDR_GO_TO_MIN = 0x2,
            MSG_HDR_ACCEPT = 0x3,
            MSG_HDR_REJECT = 0x4,
            MSG_HDR_PING = 0x5,
            MSG_HDR_PS_READY = 0x6,
            MSG_HDR_GET_SOURCE_CAP = 0x7,
            MSG_HDR_GET_SINK_CAP = 0x8,
            MSG_HDR_DR_SWAP = 0x9,
            MSG_HDR_PR_SWAP = 0xa,
            MSG_HDR_VCONN_SWAP = 0xb,
            MSG_HDR_WAIT = 0xc,
            MSG_HDR_SOFT_RESET = 0xd,
        }

        /// <summary>
        /// Data message type codes. They are matched against the same low four header bits when the
        /// header's data object count is nonzero.
        /// </summary>
        public enum CyMsgType : byte
        {
            MSG_TYPE_SOURCE_CAP = 0x1,
            MSG_TYPE_REQUEST =	0x2,
            MSG_TYPE_BIST = 0x3,
            MSG_TYPE_SINK_CAP = 0x4,
            MSG_TYPE_VDM = 0xF,
        }



        #endregion

        #region Fields

        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;
        /// <summary>
        /// Supply type codes as held in m_pwrSupply. They select amps or watts in the current
        /// parsers, and any other value yields empty current strings.
        /// </summary>
        private const ushort PWR_SUPPLY_FIXED = 0;
        private const ushort PWR_SUPPLY_BATTERY = 1;
        private const ushort PWR_SUPPLY_VARIABLE = 2;

        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_24 = 24;
        private const byte RIGHT_SHIFT_25 = 25;
        private const byte RIGHT_SHIFT_26 = 26;
        private const byte RIGHT_SHIFT_27 = 27;
        private const byte RIGHT_SHIFT_28 = 28;
        private const byte RIGHT_SHIFT_30 = 30;

        /// <summary>
        /// Object position occupies bits 28 to 30, so after the 28-bit shift it ranges from 0 to 7.
        /// </summary>
        private const uint GET_OBJ_POSITION_MASK = 0x70000000;
        /// <summary>
        /// Low 10 bits of the request word, read without a shift.
        /// </summary>
        private const uint GET_MIN_MAX_OPER_CURRENT_MASK = 0x3FF;
        /// <summary>
        /// Bits 10 to 19, shifted down by 10 so the field ranges from 0 to 1023.
        /// </summary>
        private const uint GET_OPER_CURRENT_MASK = 0xFFC00;
        /// <summary>
        /// Each flag mask selects one bit (27, 26, 25 and 24), so the matching shift always leaves
        /// 0 or 1.
        /// </summary>
        private const uint GET_GIVEBACK_MASK = 0x8000000;
        private const uint GET_CAP_MISMATCH_MASK = 0x4000000;
        private const uint GET_USB_CAPABLE_MASK = 0x2000000;
        private const uint GET_NO_USB_SUSPEND_MASK = 0x1000000;
        /// <summary>
        /// Header masks: the message type is in the low four bits and the data object count is in
        /// bits 12 to 14, which is 0 to 7 after the 12-bit shift.
        /// </summary>
        private const uint GET_MSG_TYPE_MASK = 0xF;
        private const uint GET_DATA_OBJ_COUNT_MASK = 0x7000;
        private const byte RIGHT_SHIFT_12 = 0xC;





        /// <summary>
        /// Raw give-back bit (0 or 1), written by ParseGiveBackFlag through a ref argument and
        /// exposed by GiveBackFlagValue.
        /// </summary>
        private uint m_giveBackData;
        /// <summary>
        /// Supply type. It starts as the caller's value and is passed by ref into the source
        /// capability parser. On a successful lookup it is replaced by the type of the requested
        /// object, and the current parsers read it afterwards.
        /// </summary>
        private uint m_pwrSupply;
        /// <summary>
        /// Source capabilities message found by the backward search; it stays null when the search
        /// reaches no such packet.
        /// </summary>
        private CyParseSrcCapability m_sourceCapability;

        #endregion


        #region Properties

        public string DataObjValue { get; private set; }
        /// <summary>
        /// Reserved1 and Reserved2 are always set to the Value0 resource rather than read from the
        /// word.
        /// </summary>
        public string Reserved1 { get; private set; }

        public string ObjPosition { get; private set; }
        public string GiveBackFlag { get; private set; }
        public string CapabilityMismatch { get; private set; }
        public string UsbCapable { get; private set; }
        public string NoUsbSuspend { get; private set; }
        public string Reserved2 { get; private set; }

        public string OperatingCurrent { get; private set; }
        public string MinMaxOperatingCurrent { get; private set; }
        /// <summary>
        /// Result of the source capability lookup. It is false when idx is 0, when no earlier
        /// source capabilities packet is found, or when the object position names no object in that
        /// packet.
        /// </summary>
        public bool Success { get; private set; }
        public uint PwrSupply
        {
            get
            {
                return m_pwrSupply;
            }
        }
        public uint GiveBackFlagValue
        {
            get { return m_giveBackData; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        /// <param name="pwrSupply"></param>
        public CyParseRequestCapabilityData(List<uint[]> dataObj, uint data, int idx, uint pwrSupply)
        {

            // idx is this request's position in dataObj. pwrSupply is only a starting value, since
            // the lookup below may replace it.
            m_pwrSupply = pwrSupply;
            // To check for successful request capability
            Success = false;

            DataObjValue = Properties.Resources.HexString + data.ToString(Properties.Resources.HexConversion);
            Reserved1 = Properties.Resources.Value0;
            // Example: request word 0x2304B12C gives (0x20000000 >> 28) = 2, the second object.
            ObjPosition =  ((data & GET_OBJ_POSITION_MASK) >> RIGHT_SHIFT_28).ToString();
            
            // The object position is passed unchanged; one that names no object of the source
            // capability fails the lookup.
            Success = GetSourceTypeFromPreviousSrcCapability(dataObj, idx, ((data & GET_OBJ_POSITION_MASK) >> RIGHT_SHIFT_28), ref m_pwrSupply);

            // These calls must follow the lookup because the current parsers take m_pwrSupply,
            // which the lookup may have replaced. For 0x2304B12C the give-back and mismatch flags
            // read NO and USB capable and no USB suspend read YES. Both current fields hold 300,
            // which is 3 amps for a fixed supply.
            GiveBackFlag = ParseGiveBackFlag(data, ref m_giveBackData, GET_GIVEBACK_MASK, RIGHT_SHIFT_27);
            CapabilityMismatch = ParseCapabilityMismatch(data, GET_CAP_MISMATCH_MASK, RIGHT_SHIFT_26);
            UsbCapable = ParseUSBCapable(data, GET_USB_CAPABLE_MASK, RIGHT_SHIFT_25);
            NoUsbSuspend = ParseNoUsbSuspend(data, GET_NO_USB_SUSPEND_MASK, RIGHT_SHIFT_24);
            Reserved2 = Properties.Resources.Value0;
            OperatingCurrent = ParseOperatingCurrent(data, m_pwrSupply, GET_OPER_CURRENT_MASK, RIGHT_SHIFT_10);
            MinMaxOperatingCurrent = ParseMinMaxOperatingCurrent(data, m_pwrSupply, GET_MIN_MAX_OPER_CURRENT_MASK);
        }

        /// <summary>
        /// Searches from packet idx, inclusive, down to packet 0 for the first header whose type is
        /// source capabilities with a nonzero object count. That packet is parsed, and the supply
        /// type at the one-based object position is written to result. The search stops at that
        /// first match even when the position check fails there, and earlier packets are not tried.
        /// </summary>
        private bool GetSourceTypeFromPreviousSrcCapability(List<uint[]> dataObj, int idx, uint ObjPos, ref uint result)
        {
            uint dataObjCnt = 0;
            string msgType = string.Empty;
            uint zeroObjCntFlag = 1;

            // A request at list position 0 returns false at once without examining packet 0
            // itself.
            if (idx == 0)
            {
                return false;
            }

            for (int i = idx; i >= 0; i--)
            {
                // Packet layout as used here: element 0 holds a one-based sequence number, turned
                // into a zero-based list position for the source capability parser. Element 1
                // holds the message header.
                uint[] packet = dataObj[i];
                int index = (int)packet[0] - 1;

                // msgType is both passed by ref and assigned from the return value, and both carry
                // the same name.
                msgType = ParseMsgType(zeroObjCntFlag, packet[1], ref dataObjCnt, 
                    ref msgType, GET_MSG_TYPE_MASK, GET_DATA_OBJ_COUNT_MASK, RIGHT_SHIFT_12);

                // The match is on the resource text, so it holds only while ParseMsgType returns
                // exactly the MSG_TYPE_SOURCE_CAP resource for type 1 with a count above zero.
                if (string.Compare(msgType, Properties.Resources.MSG_TYPE_SOURCE_CAP) == 0 && 
                    dataObjCnt > 0)
                {
                    // The constructor receives m_pwrSupply by ref, so the field may change here
                    // even when the bounds check below then fails.
                    m_sourceCapability = new CyParseSrcCapability(dataObj, dataObjCnt, index, ref m_pwrSupply);
                    // ObjPos is one-based; position 1 maps to element 0. Position 0 and positions
                    // beyond the parsed object count name no object.
                    if (ObjPos == 0 || ObjPos > m_sourceCapability.PwrSupply.Length)
                        return false;
                    // Because the constructor passes m_pwrSupply itself as result, this assignment
                    // overwrites the field. Example: ObjPos 2 with three parsed objects stores
                    // PwrSupply[1].
                    result = m_sourceCapability.PwrSupply[ObjPos - 1];
                    return true;
                }
            }
            // Reached when no packet from idx down to 0 is a source capabilities message with data
            // objects.
            return false;
        }

        /// <summary>
        /// Splits a header into type and data object count and returns the resource name for that
        /// type. A nonzero count selects the data message table and zero selects the control table,
        /// so code 0x1 reads as source capabilities or as GoodCRC depending on the count. Codes
        /// missing from the chosen table give the Invalid resource, and sopType is not read.
        /// Example: header 0x1161 gives type 1 and count 1, hence source capabilities.
        /// </summary>
        private static string ParseMsgType(uint sopType, uint hddr, ref uint dataObjCnt, ref string msgType, uint msgTypeMask, uint objMask, byte shift)
        {
            uint msgHdrType = hddr & msgTypeMask;
            dataObjCnt = (hddr & objMask) >> shift;

            if (dataObjCnt > 0)
            {
                // After masking, the type is at most 0xF, so the byte cast loses nothing.
                switch ((CyMsgType)((byte)msgHdrType))
                {
                    case CyMsgType.MSG_TYPE_SOURCE_CAP:
                        msgType = Properties.Resources.MSG_TYPE_SOURCE_CAP;
                        break;

                    case CyMsgType.MSG_TYPE_REQUEST:
                        msgType = Properties.Resources.MSG_TYPE_REQUEST;
                        break;

                    case CyMsgType.MSG_TYPE_BIST:
                        msgType = Properties.Resources.MSG_TYPE_BIST;
                        break;

                    case CyMsgType.MSG_TYPE_SINK_CAP:
                        msgType = Properties.Resources.MSG_TYPE_SINK_CAP;
                        break;

                    case CyMsgType.MSG_TYPE_VDM:
                        msgType = Properties.Resources.MSG_TYPE_VDM;
                        break;

                    default:
                        msgType = Properties.Resources.Invalid;
                        break;
                }
            }
            else
            {
                switch ((CyMsgHdr)msgHdrType)
                {
                    case CyMsgHdr.MSG_HDR_GOOD_CRC:
                        msgType = Properties.Resources.GoodCrc;
                        break;

                    case CyMsgHdr.MSG_HDR_GO_TO_MIN:
                        msgType = Properties.Resources.GotoMin;
                        break;

                    case CyMsgHdr.MSG_HDR_ACCEPT:
                        msgType = Properties.Resources.Accept;
                        break;

                    case CyMsgHdr.MSG_HDR_REJECT:
                        msgType = Properties.Resources.Reject;
                        break;

                    case CyMsgHdr.MSG_HDR_PING:
                        msgType = Properties.Resources.Ping;
                        break;

                    case CyMsgHdr.MSG_HDR_PS_READY:
                        msgType = Properties.Resources.PSReady;
                        break;

                    case CyMsgHdr.MSG_HDR_GET_SOURCE_CAP:
                        msgType = Properties.Resources.GetSrcCap;
                        break;

                    case CyMsgHdr.MSG_HDR_GET_SINK_CAP:
                        msgType = Properties.Resources.GetSinkCap;
                        break;

                    case CyMsgHdr.MSG_HDR_DR_SWAP:
                        msgType = Properties.Resources.DRSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_PR_SWAP:
                        msgType = Properties.Resources.PRSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_VCONN_SWAP:
                        msgType = Properties.Resources.VConnSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_WAIT:
                        msgType = Properties.Resources.Wait;
                        break;

                    case CyMsgHdr.MSG_HDR_SOFT_RESET:
                        msgType = Properties.Resources.SoftRst;
                        break;

                    default:
                        msgType = Properties.Resources.Invalid;
                        break;
                }
            }
            return msgType;
        }

        /// <summary>
        /// Scales the low 10-bit field by supply type. Fixed and variable use 10 mA units shown in
        /// amps, battery uses 250 mW units shown in watts, and any other type returns an empty
        /// string. The output is the raw count followed by the scaled value and unit inside the
        /// brace resources.
        /// </summary>
        private static string ParseMinMaxOperatingCurrent(uint data, uint pwrType, uint mask)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            dvalue = data & mask;

            if (pwrType == PWR_SUPPLY_FIXED || pwrType == PWR_SUPPLY_VARIABLE)
            {
                // The product is formed as a uint before conversion to float; at most 1023 × 250,
                // so it cannot overflow. Example: 300 gives 3000 / 1000 = 3.
                temp = dvalue * 10;
                temp = temp / 1000;
                // Whole values print through the plain float conversion, and others go through the
                // Precision2Digit format, e.g. 150 gives 1.5.
                bool isWholeNumber = temp % 1 == 0;

                if (isWholeNumber)
                {
                    result = dvalue + Properties.Resources.OpenBraces + temp + Properties.Resources.Amph + Properties.Resources.CloseBraces;
                }
                else
                {
                    result = dvalue + Properties.Resources.OpenBraces + String.Format(Properties.Resources.Precision2Digit, temp) + Properties.Resources.Amph + Properties.Resources.CloseBraces;
                }
            }
            else if (pwrType == PWR_SUPPLY_BATTERY)
            {
                // Battery example: 60 × 250 / 1000 = 15 watts, which is whole. A field of 5 gives
                // 1.25, which takes the formatted branch.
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
            }
            return result;
        }

        /// <summary>
        /// Same scaling and text layout as the minimum/maximum parser, applied to bits 10 to 19.
        /// The caller must pass the supply type after the lookup so the units match the requested
        /// object.
        /// </summary>
        private static string ParseOperatingCurrent(uint data, uint pwrSupply, uint mask, byte shift)
        {
            string result = string.Empty;
            float temp;
            uint dvalue = 0;

            dvalue = (data & mask) >> shift;

            if (pwrSupply == PWR_SUPPLY_FIXED || pwrSupply == PWR_SUPPLY_VARIABLE)
            {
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
            }
            else if (pwrSupply == PWR_SUPPLY_BATTERY)
            {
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
            }
            return result;
        }

        private static string ParseGiveBackFlag(uint data, ref uint giveBackData, uint mask, byte shift)
        {
            // The raw bit is also stored through giveBackData, so the numeric value stays
            // available alongside the YES/NO text.
            giveBackData = (data & mask) >> shift;
            return CheckForBitSet(giveBackData);
        }


        /// <summary>
        /// This and the two flag parsers below differ only in the mask and shift they receive.
        /// </summary>
        private static string ParseCapabilityMismatch(uint data, uint mask, byte shift)
        {
            uint temp = 0;
            temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }


        private static string ParseUSBCapable(uint data, uint mask, byte shift)
        {
            uint temp = 0;
            temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }


        private static string ParseNoUsbSuspend(uint data, uint mask, byte shift)
        {
            uint temp = 0;
            temp = (data & mask) >> shift;
            return CheckForBitSet(temp);
        }

        /// <summary>
        /// Any nonzero value counts as set and reads YES; only zero reads NO.
        /// </summary>
        private static string CheckForBitSet(uint temp)
        {
            if (temp == 0)
            {
                return Properties.Resources.NO;
            }
            return Properties.Resources.YES;
        }

        #endregion
    }
}
