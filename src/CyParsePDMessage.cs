/*
 * Decodes captured message records, each an array of uint words, into the strings and status flags
 * a message list displays, and adds the first row of a detail grid for a chosen record. Calling
 * setMsg stores the record and runs ParseData, which fills every field by calling private Get*
 * helpers in a fixed order. Those helpers all read the header word at index 1 through the shared
 * m_newMsg array rather than a parameter. Later helpers depend on fields set by earlier ones, so
 * properties, getData and the Vbus getters reflect only the most recent setMsg call. The static
 * path decodes the SOP type into a grid row, stops there for reset or invalid types, and otherwise
 * passes the header and raw SOP value to CyParseCCMessage and CyUpdateUIForCCMessage.
 */
namespace FenraNex
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using CCGxProAnalyzer.Properties;

    public class CyParsePDMessage
    {
        /// <summary>
        /// DATAGRID_BACK_COLOR shades the SOP type row added to the detail grid, and the two error
        /// colours mark that row's value cell when the SOP field is invalid.
        /// </summary>
        private static Color DATAGRID_BACK_COLOR = Color.AliceBlue;
        private static Color CCMSG_ERROR_BACK_COLOR = Color.Tomato;
        private static Color CCMSG_ERROR_FORE_COLOR = Color.White;
        private static Color CCMSG_OBJ_HDR_BACK_COLOR = Color.SteelBlue;

        /// <summary>
        /// 64 bytes in one transfer match the 16 uint words of CY_IN_WORDS, which also sizes the
        /// initial m_newMsg array.
        /// </summary>
        private const int CY_IN_XFERSIZE = 64;
        private const int CY_IN_WORDS = 16;
        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;

        /// <summary>
        /// Word positions within one captured record: the header is word 1 and data objects start
        /// at word 2, so up to seven objects (words 2 to 8) fit before TIME_START at word 10.
        /// </summary>
        public enum CyPDMsgIDx : byte
        {
            SNO = 0,
            HDR = 1,
            DATA_OBJ = 2,
            TIME_START = 10,
            TIME_END = 11,
            V_BUS_VOLT = 12,
            V_BUS_CURRENT = 13,
            MARKER = 14,
            CC_LINE_COUNT = 15
        }

        public enum CyDetailIdx : byte
        {
            ITEM = 0,
            VALUE = 1,
        }

        /// <summary>
        /// Values of the 3-bit SOP field at bits 16 to 18 of the header; the field value 7 has no
        /// member and is decoded as Invalid.
        /// </summary>
        public enum CySopType : byte
        {
            SOP_TYPE_SOP = 0,
            SOP_TYPE_SOP_PRIME,
            SOP_TYPE_SOP_DPRIME,
            SOP_TYPE_SOP_PRIME_DEBUG,
            SOP_TYPE_SOP_DPRIME_DEBUG,
            SOP_TYPE_HARD_RESET,
            SOP_TYPE_CABLE_RESET,
        }

        /// <summary>
        /// Names for the low 4 bits of the header when the object count is zero; values 0, 14 and
        /// 15 have no member and fall to the reserved case.
        /// </summary>
        public enum CyMsgHdr : byte
        {

            MSG_HDR_GOOD_CRC = 0x01,
            MSG_HDR_GO_TO_MIN,
            MSG_HDR_ACCEPT,
            MSG_HDR_REJECT,
            MSG_HDR_PING,
            MSG_HDR_PS_READY,
            MSG_HDR_GET_SOURCE_CAP,
            MSG_HDR_GET_SINK_CAP,
            MSG_HDR_DR_SWAP,
            MSG_HDR_PR_SWAP,
            MSG_HDR_VCONN_SWAP,
            MSG_HDR_WAIT,
            MSG_HDR_SOFT_RESET,
        }

        /// <summary>
        /// Names for the same low 4 bits when the object count is non-zero; any value other than 1
        /// to 4 or 15 falls to the reserved or error case.
        /// </summary>
        public enum CyMsgType : byte
        {
            MSG_TYPE_SOURCE_CAP = 0x01,
            MSG_TYPE_REQUEST,
            MSG_TYPE_BIST,
            MSG_TYPE_SINK_CAP,
            MSG_TYPE_VDM = 15,
        }

        public enum CyFixedPeakCurrent : byte
        {
            FIXED_PEAK_CURRENT_DEFAULT = 0x00,
            FIXED_PEAK_CURRENT_100,
            FIXED_PEAK_CURRENT_150,
            FIXED_PEAK_CURRENT_200
        }

        /// <summary>
        /// Shift counts that bring a header field down to bit 0 before masking, for example
        /// RIGHT_SHIFT_12 with OBJ_MASK reads the object count at bits 12 to 14.
        /// </summary>
        private const byte RIGHT_SHIFT_2 = 2;
        private const byte RIGHT_SHIFT_3 = 3;
        private const byte RIGHT_SHIFT_4 = 4;
        private const byte RIGHT_SHIFT_5 = 5;
        private const byte RIGHT_SHIFT_6 = 6;
        private const byte RIGHT_SHIFT_7 = 7;
        private const byte RIGHT_SHIFT_8 = 8;
        private const byte RIGHT_SHIFT_9 = 9;
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_11 = 11;
        private const byte RIGHT_SHIFT_12 = 12;
        private const byte RIGHT_SHIFT_13 = 13;
        private const byte RIGHT_SHIFT_14 = 14;
        private const byte RIGHT_SHIFT_15 = 15;
        private const byte RIGHT_SHIFT_16 = 16;
        private const byte RIGHT_SHIFT_17 = 17;
        private const byte RIGHT_SHIFT_18 = 18;
        private const byte RIGHT_SHIFT_20 = 20;
        private const byte RIGHT_SHIFT_21 = 21;
        private const byte RIGHT_SHIFT_24 = 24;
        private const byte RIGHT_SHIFT_25 = 25;
        private const byte RIGHT_SHIFT_26 = 26;
        private const byte RIGHT_SHIFT_27 = 27;
        private const byte RIGHT_SHIFT_28 = 28;
        private const byte RIGHT_SHIFT_29 = 29;
        private const byte RIGHT_SHIFT_30 = 30;
        private const byte RIGHT_SHIFT_31 = 31;

        /// <summary>
        /// Keeps the low 16 bits of the header for display; the upper bits carry the SOP type and
        /// the capture status bits rather than message content.
        /// </summary>
        private const uint PD_DATA_MASK = 0x0000FFFF;
        private const uint MSG_NAME_MASK = 0x0000000F;
        /// <summary>
        /// Bit 30 is the CRC status and bit 29 the EOP status; a clear bit means that check failed.
        /// </summary>
        private const uint CRC_ERROR_MASK = 0x40000000;
        private const uint EOP_ERROR_MASK = 0x20000000;
        private const uint MSG_ID_MASK = 7;
        private const uint DR_PR_MASK = 1;
        private const uint OBJ_MASK = 7;
        private const uint SOP_TYPE_MASK = 7;
        /// <summary>
        /// Raw current readings are centred on 0x800 (2048): values above it give a positive
        /// current and values below it a negative one, scaled by VBUS_CURRENT_DIVISOR.
        /// </summary>
        private const uint VBUS_CURRENT_THRESHOLD = 0x00000800;
        private const uint VBUS_CURRENT_DIVISOR = 360;
        private const int VBUS_VOLT_VALUE_DIVIDER_VALUE = 11;
        private const int VBUS_VOLT_VALUE_DIVISOR = 2;
        /// <summary>
        /// Record lengths that decide which optional words exist: the current word needs at least
        /// 17 words and the marker word needs more than 13.
        /// </summary>
        private const int DATA_LENGTH_NEW = 17;
        private const int DATA_MARKER_LENGTH = 13;

        /// <summary>
        /// Display strings filled by ParseData; reset and invalid SOP types set all but m_sopType
        /// to empty strings.
        /// </summary>
        private string m_sopType, m_msgName;
        private string m_pwrRole, m_dataRole;
        private string m_msgId, m_objCnt;
        /// <summary>
        /// m_ok is the overall result and is cleared by any failing check; the other four flags
        /// each record one kind of failure.
        /// </summary>
        private bool m_ok, m_hwOk, m_crcOk, m_eopOk, m_msgNameOk;
        private bool m_marker;
        /// <summary>
        /// setMsg replaces this with a reference to the list's own array, so the record is not
        /// copied and all helpers read that same array.
        /// </summary>
        private uint[] m_newMsg = new uint[CY_IN_WORDS];
        /// <summary>
        /// Raw Vbus words; m_vbusCurrent is zero when the record is too short to hold a current
        /// word.
        /// </summary>
        private int m_vbusVolt, m_vbusCurrent;
        /// <summary>
        /// Number of data objects from the header, 0 to 7; GetMsgName and getData both depend on
        /// it.
        /// </summary>
        private uint m_cnt;

        // Method created to set and parse the CC message at the given index.

        public void setMsg(List<uint[]> ccMsgList, int idx)
        {
            // ParseData reads the record through m_newMsg in its helpers, so the field must be
            // assigned before parsing starts.
            m_newMsg = ccMsgList[idx];
            this.ParseData(m_newMsg);
        }

        // Method created to keep track of marker.

        public bool Marker
        {
            get
            {
                return this.m_marker;
            }

            set
            {
                this.m_marker = value;
            }
        }

        // Method created to keep track the status of PD message received.

        public bool PDStatus
        {
            get
            {
                return this.m_ok;
            }

            set
            {
                this.m_ok = value;
            }
        }

        // Method created to keep track of SOP Type.

        public string SopType
        {
            get
            {
                return this.m_sopType;
            }

            set
            {
                this.m_sopType = value;
            }
        }

        // Method created to keep track of Msg Name.

        public string MsgName
        {
            get
            {
                return this.m_msgName;
            }

            set
            {
                this.m_msgName = value;
            }
        }

        // Method created to keep track of Msg Id.

        public string MsgID
        {
            get
            {
                return this.m_msgId;
            }

            set
            {
                this.m_msgId = value;
            }
        }

        // Method created to keep track of Vbus  voltage.

        public string getVbusVolt()
        {
            // Uses integer arithmetic, so the result is truncated before formatting; for example a
            // raw value of 1001 gives 11011 / 2 = 5505.
            return ((this.m_vbusVolt * VBUS_VOLT_VALUE_DIVIDER_VALUE) / VBUS_VOLT_VALUE_DIVISOR).ToString(Resources.VoltConv);
        }

        // Method created to keep track of Vbus current. 

        public string getVbusCurrent()
        {
            // With the divisor of 360, a raw 2408 gives (2408 - 2048) / 360 = 1.0, and a raw 1688
            // gives -(2048 - 1688) / 360 = -1.0.
            double current;
            // A raw value of zero means no current word was captured, because ParseData stores
            // zero for messages shorter than DATA_LENGTH_NEW words, so it is shown as not
            // applicable rather than as a large negative current.
            if (this.m_vbusCurrent == 0)
            {
                return Resources.NotApplicable;
            }

            // Values below the 2048 midpoint are converted as a distance below it and then
            // negated, giving a negative current.
            if (this.m_vbusCurrent < (int)VBUS_CURRENT_THRESHOLD)
            {
                current = -1 * ((double)(VBUS_CURRENT_THRESHOLD - this.m_vbusCurrent) / VBUS_CURRENT_DIVISOR);
            }
            else
            {
                // Raw values at or above 2048 give zero or a positive current.
                current = (double)(this.m_vbusCurrent - VBUS_CURRENT_THRESHOLD) / VBUS_CURRENT_DIVISOR;
            }
            // Rounds to two decimals, so a raw 2100 gives 52 / 360 = 0.1444 and is shown as 0.14.
            return Math.Round(current, 2).ToString();
        }

        // Method created to keep track of object count.

        public string ObjCount
        {
            get
            {
                return this.m_objCnt;
            }

            set
            {
                this.m_objCnt = value;
            }
        }

        // Method created to keep track of Data Role.

        public string DataRole
        {
            get
            {
                return this.m_dataRole;
            }

            set
            {
                this.m_dataRole = value;
            }
        }

        // Method created to keep track of Power Role.

        public string PwrRole
        {
            get
            {
                return this.m_pwrRole;
            }

            set
            {
                this.m_pwrRole = value;
            }
        }

        // Method created to keep track of hardware status.

        public bool HwOK
        {
            get
            {
                return this.m_hwOk;
            }

            set
            {
                this.m_hwOk = value;
            }
        }

        // Method created to keep track of Crc Status.

        public bool CrcOK
        {
            get
            {
                return this.m_crcOk;
            }

            set
            {
                this.m_crcOk = value;
            }
        }

        // Method created to keep track of Eop Status.

        public bool EopOK
        {
            get
            {
                return this.m_eopOk;
            }

            set
            {
                this.m_eopOk = value;
            }
        }

        // Method created to keep track of the Msg Status.

        public bool MsgOK
        {
            get
            {
                return this.m_msgNameOk;
            }

            set
            {
                this.m_msgNameOk = value;
            }
        }

        // Method created to get the data.

        public string getData()
        {
            // Produces the header's low 16 bits followed by each data object as hex strings
            // separated by spaces, or an empty string for reset and invalid SOP types.
            StringBuilder data;

            // Reset and invalid records carry no header content worth showing, and ParseData sets
            // m_cnt to zero for them.
            if ((this.m_sopType != Resources.SOP_TYPE_HARD_RESET) && (this.m_sopType != Resources.SOP_TYPE_CABLE_RESET) && (this.m_sopType != Resources.Invalid))
            {
                data = new StringBuilder(Resources.HexString + (this.m_newMsg[(int)CyPDMsgIDx.HDR] & PD_DATA_MASK).ToString(Resources.HexConversion) + Resources.Space);
                // Loops over m_cnt objects, so a count of 2 appends words 2 and 3 after the
                // header.
                for (int i = 0; i < this.m_cnt; i++)
                {
                    data.Append(Resources.HexString + this.m_newMsg[(int)CyPDMsgIDx.DATA_OBJ + i].ToString(Resources.HexConversion) + Resources.Space);
                }
                return data.ToString();
            }
            // An empty result lets callers show a blank data column for resets and invalid SOP
            // values.
            return string.Empty;
        }

        // Method created to parse the CC pattern received.

        private void ParseData(uint[] newMsg)
        {
            // Capture records differ in length: the current word exists only when the record has
            // at least DATA_LENGTH_NEW words, and the marker word only when it has more than
            // DATA_MARKER_LENGTH words.
            int len = newMsg.Length;

            // Initialize the status flags to true.

            this.m_ok = true;
            // All flags start true on every parse so a failure from the previously parsed record
            // does not carry over; the helpers below only ever clear them.
            this.m_hwOk = true;
            this.m_crcOk = true;
            this.m_eopOk = true;
            this.m_msgNameOk = true;

            // Vbus Volatge.

            this.m_vbusVolt = (int)newMsg[(int)CyPDMsgIDx.V_BUS_VOLT];

            // Vbus Current.

            if (len >= DATA_LENGTH_NEW)
            {
                // Word 13 holds the current only in records of at least 17 words; shorter records
                // get zero, which getVbusCurrent shows as not applicable.
                this.m_vbusCurrent = (int)newMsg[(int)CyPDMsgIDx.V_BUS_CURRENT];
            }
            else
            {
                // Setting zero here also removes any current left over from the previous record.
                this.m_vbusCurrent = 0;
            }

            // SOP Type.

            this.GetSopType(SOP_TYPE_MASK, RIGHT_SHIFT_16);

            // Return if SOP type is a reset or invalid.

            if ((this.m_sopType == Resources.SOP_TYPE_HARD_RESET) || (this.m_sopType == Resources.SOP_TYPE_CABLE_RESET) || (this.m_sopType == Resources.Invalid))
            {
                // Only an invalid SOP value marks the message as failed; hard and cable resets
                // keep m_ok true because they are valid events without header fields.
                if (this.m_sopType == Resources.Invalid)
                {
                    this.m_ok = false;
                }
                // The header fields have no meaning for these types, so the strings are cleared
                // instead of being decoded, and the marker is still read before returning.
                this.m_cnt = 0;
                this.m_objCnt = string.Empty;
                this.m_msgId = string.Empty;
                this.m_dataRole = string.Empty;
                this.m_pwrRole = string.Empty;
                this.m_msgName = string.Empty;
                this.GetMarker();
                return;
            }

            // Hardware status.

            this.GetHardwareStatus(CRC_ERROR_MASK, EOP_ERROR_MASK, RIGHT_SHIFT_31);

            // Object Count.

            this.GetObjCount(OBJ_MASK, RIGHT_SHIFT_12);

            // Msg Id.

            this.GetMsgID(MSG_ID_MASK, RIGHT_SHIFT_9);

            // Data Role.

            this.GetDataRole(DR_PR_MASK, RIGHT_SHIFT_5);

            // Power Role.

            this.GetPwrRole(DR_PR_MASK, RIGHT_SHIFT_8);

            // Msg Name.

            this.GetMsgName();

            // Reset and invalid SOP types read the marker before the early return above.
            this.GetMarker();

        }

        // Method created to Parse the Marker.

        private void GetMarker()
        {
            // Records of 13 words or fewer carry no marker word and always give false.
            if (m_newMsg.Length > DATA_MARKER_LENGTH)
            {
                // The marker is set only when the word equals exactly 1; any other value,
                // including other non-zero values, gives false.
                if (m_newMsg[(int)CyPDMsgIDx.MARKER] == BIT_SET)
                {
                    this.m_marker = true;
                }
                else
                {
                    this.m_marker = false;
                }
            }
            else
            {
                this.m_marker = false;
            }
        }

        // Method created to Msg Name for count 0 for SOP.

        private void GetMsgNameCnt0Sop()
        {
            // The low 4 bits select the control message name; for example a header ending in 0x3
            // gives Accept.
            CyMsgHdr hdrMsg = (CyMsgHdr)((byte)(this.m_newMsg[(int)CyPDMsgIDx.HDR] & MSG_NAME_MASK));

            // On SOP every defined control name is accepted; only unlisted values mark the message
            // as reserved and failed.
            switch (hdrMsg)
            {
                case CyMsgHdr.MSG_HDR_GOOD_CRC:
                    this.m_msgName = Resources.GoodCrc;
                    break;
                case CyMsgHdr.MSG_HDR_GO_TO_MIN:
                    this.m_msgName = Resources.GotoMin;
                    break;
                case CyMsgHdr.MSG_HDR_ACCEPT:
                    this.m_msgName = Resources.Accept;
                    break;
                case CyMsgHdr.MSG_HDR_REJECT:
                    this.m_msgName = Resources.Reject;
                    break;
                case CyMsgHdr.MSG_HDR_PING:
                    this.m_msgName = Resources.Ping;
                    break;
                case CyMsgHdr.MSG_HDR_PS_READY:
                    this.m_msgName = Resources.PSReady;
                    break;
                case CyMsgHdr.MSG_HDR_GET_SOURCE_CAP:
                    this.m_msgName = Resources.GetSrcCap;
                    break;
                case CyMsgHdr.MSG_HDR_GET_SINK_CAP:
                    this.m_msgName = Resources.GetSinkCap;
                    break;
                case CyMsgHdr.MSG_HDR_DR_SWAP:
                    this.m_msgName = Resources.DRSwap;
                    break;
                case CyMsgHdr.MSG_HDR_PR_SWAP:
                    this.m_msgName = Resources.PRSwap;
                    break;
                case CyMsgHdr.MSG_HDR_VCONN_SWAP:
                    this.m_msgName = Resources.VConnSwap;
                    break;
                case CyMsgHdr.MSG_HDR_WAIT:
                    this.m_msgName = Resources.Wait;
                    break;
                case CyMsgHdr.MSG_HDR_SOFT_RESET:
                    this.m_msgName = Resources.SoftRst;
                    break;
                // Values 0, 14 and 15 land here, and both m_ok and m_msgNameOk are cleared.
                default:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Reserved;
                    break;
            }
        }

        // Method created to Msg Name for count 0 for non SOP.

        private void GetMsgNameCnt0NonSop()
        {
            // Same 4-bit lookup as the SOP case, but the result also decides whether the name is
            // allowed on a non-SOP packet.
            CyMsgHdr hdrMsg = (CyMsgHdr)((byte)(this.m_newMsg[(int)CyPDMsgIDx.HDR] & MSG_NAME_MASK));

            switch (hdrMsg)
            {
                case CyMsgHdr.MSG_HDR_GOOD_CRC:
                    this.m_msgName = Resources.GoodCrc;
                    break;
                case CyMsgHdr.MSG_HDR_ACCEPT:
                    this.m_msgName = Resources.Accept;
                    break;
                case CyMsgHdr.MSG_HDR_PING:
                    this.m_msgName = Resources.Ping;
                    break;
                case CyMsgHdr.MSG_HDR_SOFT_RESET:
                    this.m_msgName = Resources.SoftRst;
                    break;
                // Still shows the decoded name, but flags it as not allowed on non-SOP packets;
                // the same holds for every case down to Wait.
                case CyMsgHdr.MSG_HDR_GO_TO_MIN:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.GotoMin;
                    break;
                case CyMsgHdr.MSG_HDR_REJECT:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Reject;
                    break;
                case CyMsgHdr.MSG_HDR_PS_READY:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.PSReady;
                    break;
                case CyMsgHdr.MSG_HDR_GET_SOURCE_CAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.GetSrcCap;
                    break;
                case CyMsgHdr.MSG_HDR_GET_SINK_CAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.GetSinkCap;
                    break;
                case CyMsgHdr.MSG_HDR_DR_SWAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.DRSwap;
                    break;
                case CyMsgHdr.MSG_HDR_PR_SWAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.PRSwap;
                    break;
                case CyMsgHdr.MSG_HDR_VCONN_SWAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.VConnSwap;
                    break;
                case CyMsgHdr.MSG_HDR_WAIT:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Wait;
                    break;
                // Values with no name are shown as reserved and fail both status flags.
                default:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Reserved;
                    break;
            }
        }

        // Method created to Msg Name for counts non-zero for SOP.

        private void GetMsgNameCntNonZeroSop()
        {
            // With a non-zero object count the same 4 bits name a data message, so 0x3 now means
            // BIST instead of Accept.
            CyMsgType hdrMsg = (CyMsgType)((byte)(this.m_newMsg[(int)CyPDMsgIDx.HDR] & MSG_NAME_MASK));

            switch (hdrMsg)
            {
                case CyMsgType.MSG_TYPE_SOURCE_CAP:
                    this.m_msgName = Resources.MSG_TYPE_SRC;
                    break;
                case CyMsgType.MSG_TYPE_REQUEST:
                    this.m_msgName = Resources.MSG_TYPE_REQUEST;
                    break;
                case CyMsgType.MSG_TYPE_BIST:
                    this.m_msgName = Resources.MSG_TYPE_BIST;
                    break;
                case CyMsgType.MSG_TYPE_SINK_CAP:
                    this.m_msgName = Resources.MSG_TYPE_SINK;
                    break;
                case CyMsgType.MSG_TYPE_VDM:
                    this.m_msgName = Resources.MSG_TYPE_VENDOR;
                    break;
                // Any value other than 1 to 4 or 15 is shown as reserved and fails both flags.
                default:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Reserved;
                    break;
            }
        }

        // Method created to Msg Name for count non-zero for non SOP.

        private void GetMsgNameCntNonZeroNonSop()
        {
            // Only BIST and vendor-defined messages pass on non-SOP packets; the three other known
            // data types are named but flagged.
            CyMsgType hdrMsg = (CyMsgType)((byte)(this.m_newMsg[(int)CyPDMsgIDx.HDR] & MSG_NAME_MASK));

            switch (hdrMsg)
            {
                case CyMsgType.MSG_TYPE_BIST:
                    this.m_msgName = Resources.BistString;
                    break;
                case CyMsgType.MSG_TYPE_VDM:
                    this.m_msgName = Resources.VDMString;
                    break;
                // Source capability, request and sink capability keep their names but clear m_ok
                // and m_msgNameOk.
                case CyMsgType.MSG_TYPE_SOURCE_CAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.MSG_TYPE_SRC;
                    break;
                case CyMsgType.MSG_TYPE_REQUEST:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.MSG_TYPE_REQUEST;
                    break;
                case CyMsgType.MSG_TYPE_SINK_CAP:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.MSG_TYPE_SINK;
                    break;
                // Unlike the other three lookups, an unknown value here is shown as an error
                // string rather than reserved.
                default:
                    this.m_ok = false;
                    this.m_msgNameOk = false;
                    this.m_msgName = Resources.Error;
                    break;
            }
        }

        // Method created to get the Msg Name.

        private void GetMsgName()
        {
            // Depends on m_cnt and m_sopType, so it must run after GetObjCount and GetSopType; the
            // count chooses the control or data table.
            if (this.m_cnt == 0)
            {
                // Every SOP type other than plain SOP goes through the stricter non-SOP tables.
                if (this.m_sopType == Resources.SOP_TYPE_SOP)
                {
                    this.GetMsgNameCnt0Sop();
                }
                else
                {
                    this.GetMsgNameCnt0NonSop();
                }
            }
            else
            {
                if (this.m_sopType == Resources.SOP_TYPE_SOP)
                {
                    this.GetMsgNameCntNonZeroSop();
                }
                else
                {
                    this.GetMsgNameCntNonZeroNonSop();
                }
            }
        }

        // Method created to get the hardware status.

        private void GetHardwareStatus(uint crcMask, uint eopMask, byte shift)
        {
            // Bit 31 clear means the capture hardware reported a problem; for example header
            // 0x40000000 fails here, keeps the CRC flag because bit 30 is set, and clears the EOP
            // flag because bit 29 is clear.
            if ((this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) == 0)
            {
                this.m_ok = false;
                this.m_hwOk = false;
                // The CRC and EOP bits are checked only when bit 31 is clear, so with bit 31 set
                // both flags stay true whatever bits 29 and 30 hold.
                if ((this.m_newMsg[(int)CyPDMsgIDx.HDR] & crcMask) == 0)
                {
                    this.m_crcOk = false;
                }
                // Independent of the CRC check, so both flags can be cleared for the same record.
                if ((this.m_newMsg[(int)CyPDMsgIDx.HDR] & eopMask) == 0)
                {
                    this.m_eopOk = false;
                }
            }
        }

        // Method created to get the Msg ID.

        private void GetMsgID(uint mask, byte shift)
        {
            // Bits 9 to 11 give a message ID of 0 to 7, stored as a decimal string.
            this.m_msgId = ((this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) & mask).ToString();
        }

        // Method created to get the Data Role.

        private void GetDataRole(uint mask, byte shift)
        {
            // Bit 5 of the header; on SOP it selects UFP for 0 and DFP for 1.
            uint dr = (this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) & mask;

            if (this.m_sopType == Resources.SOP_TYPE_SOP)
            {
                if (dr == 0)
                {
                    this.m_dataRole = Resources.UfpString;
                }
                else
                {
                    this.m_dataRole = Resources.DfpString;
                }
            }
            else
            {
                // On non-SOP packets a clear bit is expected and shown as reserved, while a set
                // bit is shown as an error and fails m_ok but not m_msgNameOk.
                if (dr == 0)
                {
                    this.m_dataRole = Resources.Reserved;
                }
                else
                {
                    // Only m_ok is cleared, so the header and name flags can still read true for a
                    // message whose role bit is wrong.
                    this.m_ok = false;
                    this.m_dataRole = Resources.Error;
                }
            }
        }

        // Method created to get the Power Role.

        private void GetPwrRole(uint mask, byte shift)
        {
            // Bit 8 of the header; on SOP it selects sink for 0 and source for 1.
            uint pr = (this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) & mask;

            if (this.m_sopType == Resources.SOP_TYPE_SOP)
            {
                if (pr == 0)
                {
                    this.m_pwrRole = Resources.PWR_ROLE_SINK;
                }
                else
                {
                    this.m_pwrRole = Resources.PWR_ROLE_SOURCE;
                }
            }
            else
            {
                // On non-SOP packets the same bit instead tells whether the sender was a port or a
                // cable, and neither value fails the message.
                if (pr == 0)
                {
                    this.m_pwrRole = Resources.PWR_ROLE_DFP_UFP;
                }
                else
                {
                    this.m_pwrRole = Resources.PWR_ROLE_CABLE;
                }
            }
        }

        // Method created to get the Object count.

        private void GetObjCount(uint mask, byte shift)
        {
            // Bits 12 to 14 give 0 to 7 objects; the numeric copy drives the later logic and the
            // string copy is for display.
            this.m_cnt = ((this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) & mask);
            this.m_objCnt = this.m_cnt.ToString();
        }
        
        // Method created to get the sop type.

        private void GetSopType(uint mask, byte shift)
        {
            // Example: header 0x00050000 gives (0x5) & 7 = 5, a hard reset, which makes ParseData
            // stop before the header fields.
            CySopType sop = (CySopType)((byte)((this.m_newMsg[(int)CyPDMsgIDx.HDR] >> shift) & mask));

            switch (sop)
            {
                case CySopType.SOP_TYPE_SOP:
                    this.m_sopType = Resources.SOP_TYPE_SOP;
                    break;
                case CySopType.SOP_TYPE_SOP_PRIME:
                    this.m_sopType = Resources.SOP_TYPE_SOP_PRIME;
                    break;
                case CySopType.SOP_TYPE_SOP_DPRIME:
                    this.m_sopType = Resources.SOP_TYPE_SOP_DPRIME;
                    break;
                case CySopType.SOP_TYPE_SOP_PRIME_DEBUG:
                    this.m_sopType = Resources.SOP_TYPE_SOP_PRIME_DEBUG;
                    break;
                case CySopType.SOP_TYPE_SOP_DPRIME_DEBUG:
                    this.m_sopType = Resources.SOP_TYPE_SOP_DPRIME_DEBUG;
                    break;
                case CySopType.SOP_TYPE_HARD_RESET:
                    this.m_sopType = Resources.SOP_TYPE_HARD_RESET;
                    break;
                case CySopType.SOP_TYPE_CABLE_RESET:
                    this.m_sopType = Resources.SOP_TYPE_CABLE_RESET;
                    break;
                // Only the field value 7 reaches here, since the mask limits the field to 0 to 7.
                default:
                    this.m_sopType = Resources.Invalid;
                    break;
            }
        }

        // Method created to Parse Sop.

        private static bool GetSopType(DataGridView dgv, uint hddr, out uint sopType)
        {
            // Returns false for hard reset, cable reset and invalid values, telling the caller to
            // add no further rows.
            bool valid = true;

            // Cloning row 0 reuses the grid's existing cell layout, so the grid must already
            // contain at least one row.
            DataGridViewRow row = (DataGridViewRow)dgv.Rows[0].Clone();

            row.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row.Cells[(byte)CyDetailIdx.ITEM].Value = Resources.SOP_TYPE;

            // The raw 3-bit value is returned through sopType so the caller can pass it on without
            // decoding it again.
            sopType = ((hddr >> RIGHT_SHIFT_16) & SOP_TYPE_MASK);

            switch ((CySopType)((byte)sopType))
            {
                case CySopType.SOP_TYPE_SOP:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_SOP;
                    break;
                case CySopType.SOP_TYPE_SOP_PRIME:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_SOP_PRIME;
                    break;
                case CySopType.SOP_TYPE_SOP_DPRIME:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_SOP_DPRIME;
                    break;
                case CySopType.SOP_TYPE_SOP_PRIME_DEBUG:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_SOP_PRIME_DEBUG;
                    break;
                case CySopType.SOP_TYPE_SOP_DPRIME_DEBUG:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_SOP_DPRIME_DEBUG;
                    break;
                // Reset types get a normal row but still return false, because they carry no
                // further fields.
                case CySopType.SOP_TYPE_HARD_RESET:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_HARD_RESET;
                    valid = false;
                    break;
                case CySopType.SOP_TYPE_CABLE_RESET:
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.SOP_TYPE_CABLE_RESET;
                    valid = false;
                    break;
                // An invalid value is the only case that gets the error colours on its value cell.
                default:
                    row.Cells[(byte)CyDetailIdx.VALUE].Style.BackColor = CCMSG_ERROR_BACK_COLOR;
                    row.Cells[(byte)CyDetailIdx.VALUE].Style.ForeColor = CCMSG_ERROR_FORE_COLOR;
                    row.Cells[(byte)CyDetailIdx.VALUE].Value = Resources.Invalid;
                    valid = false;
                    break;
            }

            // The new row is added to the end, and clearing the selection keeps it from appearing
            // highlighted.
            dgv.Rows.Add(row);
            dgv.ClearSelection();

            return valid;
        }

        // Method created to Parse and update data for detailed view.

        public static void ParseAndUpdateDataObjForDetailedView(DataGridView dgv, List<uint[]> ccMsgList, int idx)
        {
            // Holds the raw SOP field filled in by GetSopType, not the display string.
            uint sopType;

            // The SOP row is added in both cases; a false result means there is nothing more to
            // decode for this record.
            if (!CyParsePDMessage.GetSopType(dgv, ccMsgList[idx][(int)CyPDMsgIDx.HDR], out sopType))
            {
                // Scrolls so the last added row is visible even when decoding stops early.
                dgv.FirstDisplayedScrollingRowIndex = dgv.RowCount - 1;
                return;
            }

            // Receives the raw header word and SOP value together with the whole list and index,
            // so it can read any word of the chosen record.
            CyParseCCMessage ccMsg = new CyParseCCMessage(ccMsgList[idx][(int)CyPDMsgIDx.HDR], sopType, ccMsgList, idx);
            CyUpdateUIForCCMessage ccMsgUI = new CyUpdateUIForCCMessage(dgv, ccMsg);

            // Runs after both constructors return, so the scroll lands on whichever row is last at
            // that point.
            dgv.FirstDisplayedScrollingRowIndex = dgv.RowCount - 1;
        }
    }
}
