/*
 * Decodes one captured message header into display strings and, for messages that carry data
 * objects, hands the shared object list to a matching sub-parser. The constructor stores the
 * header and SOP type, then runs the static Parse helpers, each masking and shifting one bit field
 * of hddr. ParseMsgType also fills m_dataObjCount and m_msgType, and ParsePortRole fills
 * m_dfp_ufp. Those values, set first, choose and feed the VDM, source, sink, request or BIST
 * parser. At most one sub-parser property is set per instance, and all stay null when the object
 * count is zero or the type text matches none of them.
 */
using System;
using System.Collections.Generic;

namespace FenraNex
{
    public class CyParseCCMessage
    {
        /// <summary>
        /// SOP type codes under which header bits 5 and 8 are read as data role and power role; any
        /// other sopType value gets the alternative reading in ParsePortRole and ParsePowerRole.
        /// </summary>
        private static uint SOP_TYPE_SOP = 0x00;
        private static uint SOP_TYPE_SOP_PRIME_DEBUG = 0x03;
        private static uint SOP_TYPE_SOP_DPRIME_DEBUG = 0x04;
        /// <summary>
        /// Codes written to m_dfp_ufp for a DFP or UFP data role; m_dfp_ufp stays 0 for SOP types
        /// outside the three above.
        /// </summary>
        private static ushort DFP_SET = 0x01;
        private static ushort UFP_SET = 0x02;
        private const ushort BIT_NOT_SET = 0x00;
        private const ushort BIT_SET = 0x01;

        /// <summary>
        /// Shift counts that bring the spec revision (bits 6–7), message ID (bits 9–11) and data
        /// object count (bits 12–14) down to bit 0 after masking.
        /// </summary>
        private const byte RIGHT_SHIFT_6 = 6;
        private const byte RIGHT_SHIFT_9 = 9;
        private const byte RIGHT_SHIFT_12 = 12;
        /// <summary>
        /// Keeps the low 16 bits of hddr for the Header text, so any higher bits are left out of
        /// it.
        /// </summary>
        private const uint GET_MSG_HDR_MASK = 0xFFFF;

        private uint m_hddr;
        private uint m_sopType;

        public string Header { get; private set; }

        public string Reserved1 { get; private set; }

        public string DataObj { get; private set; }

        public string MsgID { get; private set; }

        public string PwrRole { get; private set; }

        public string SpecRev { get; private set; }

        public string PortRole { get; private set; }

        public string Reserved2 { get; private set; }

        public string MsgType { get; private set; }

        /// <summary>
        /// SopType is the raw code given to the constructor, not a decoded string.
        /// </summary>
        public uint SopType { get { return m_sopType; } }

        public string MsgTypeString { get { return m_msgType; } }

        public uint ObjectCount { get { return m_dataObjCount; } }

        /// <summary>
        /// Field masks over the header: type in bits 0–3, data role bit 5, spec revision bits 6–7,
        /// power role bit 8, message ID bits 9–11, object count bits 12–14, and single reserved
        /// bits 4 and 15.
        /// </summary>
        private const uint GET_MSG_TYPE_MASK = 0x0F;
        private const uint GET_DATA_OBJ_COUNT_MASK = 0x7000;
        private const uint GET_DR_PR_ROLE_MASK = 0x20;
        private const uint GET_SPEC_REV_MASK = 0xC0;
        private const uint GET_PWR_ROLE_MASK = 0x100;
        private const uint GET_MSG_ID_MASK = 0xE00;
        private const uint GET_RSVD2_MASK = 0x10;
        private const uint GET_RSVD1_MASK = 0x8000;

        /// <summary>
        /// Number of 32-bit data objects, 0 to 7, written by ParseMsgType and passed to whichever
        /// sub-parser is built.
        /// </summary>
        private uint m_dataObjCount;

        /// <summary>
        /// Names the low four header bits only when the object count is 0; codes 0, 0x0E and 0x0F
        /// have no entry and come out as Invalid.
        /// </summary>
        public enum CyMsgHdr : uint
        {
            MSG_HDR_GOOD_CRC = 0x01,
            MSG_HDR_GO_TO_MIN = 0x02,
            MSG_HDR_ACCEPT = 0x03,
            MSG_HDR_REJECT = 0x04,
            MSG_HDR_PING = 0x05,
            MSG_HDR_PS_READY = 0x06,
            MSG_HDR_GET_SOURCE_CAP = 0x07,
            MSG_HDR_GET_SINK_CAP = 0x08,
            MSG_HDR_DR_SWAP = 0x09,
            MSG_HDR_PR_SWAP = 0x0A,
            MSG_HDR_VCONN_SWAP = 0x0B,
            MSG_HDR_WAIT = 0x0C,
            MSG_HDR_SOFT_RESET = 0x0D
        };

        /// <summary>
        /// Names the same four bits when the object count is nonzero; codes 0 and 5 to 14 have no
        /// entry and come out as Invalid.
        /// </summary>
        public enum CyMsgType : byte
        {
            MSG_TYPE_SOURCE_CAP = 0x01,
            MSG_TYPE_REQUEST = 0x02,
            MSG_TYPE_BIST = 0x03,
            MSG_TYPE_SINK_CAP = 0x04,
            MSG_TYPE_VDM = 0x0F
        };

        public enum CySourceSinkPwrSupply : byte
        {
            PWR_SUPPLY_FIXED = 0x00,
            PWR_SUPPLY_BATTERY = 0x01,
            PWR_SUPPLY_VARIABLE = 0x02
        }

        /// <summary>
        /// Captured records shared with the sub-parsers; m_index selects the record for this
        /// message, whose data objects start at element 2.
        /// </summary>
        private List<UInt32[]> m_dataObj;
        private int m_index;

        /// <summary>
        /// Data role code from ParsePortRole, passed on to CyParseVDM; m_msgType holds the same
        /// text that MsgType returns.
        /// </summary>
        private ushort m_dfp_ufp;
        private string m_msgType;

        /// <summary>
        /// Starts at 3 and is passed by reference to the source and sink capability parsers, which
        /// can therefore overwrite it, and by value to the request and BIST parsers.
        /// </summary>
        private uint m_pwrSupply;

        private CyParseVDM m_vdm;
        private CyParseSrcCapability m_sourceCapability;
        private CyParseSinkCapability m_sinkCapability;
        private CyParseRequestCapability m_requestCapability;
        private CyParseBistCapability m_bistCapability;

        private bool m_flag;

        public CyParseVDM VDM
        {
            get
            { return m_vdm; }
        }

        public CyParseSrcCapability SrcCapability
        {
            get
            { return m_sourceCapability; }
        }

        public CyParseSinkCapability SinkCapability
        {
            get
            { return m_sinkCapability; }
        }

        public CyParseRequestCapability RequestCapability
        {
            get
            { return m_requestCapability; }
        }

        public CyParseBistCapability BistCapability
        {
            get
            { return m_bistCapability; }
        }

        /// <summary>
        /// Every header field is decoded here, so all string properties are set by the time
        /// construction ends.
        /// </summary>
        public CyParseCCMessage(uint hddr, uint sopType, List<UInt32[]> dataObj, int idx)
        {
            m_hddr = hddr;
            m_sopType = sopType;

            m_dataObj = dataObj;
            m_index = idx;

            m_pwrSupply = 3;

            // Example: hddr 0x00011161 puts only 0x1161 into the hex text.
            Header = CCGxProAnalyzer.Properties.Resources.HexString + ((hddr & GET_MSG_HDR_MASK).ToString(CCGxProAnalyzer.Properties.Resources.HexConversion));

            Reserved1 = ParseCCMessageRsvd1(m_hddr, GET_RSVD1_MASK);

            // Shows the same count that ParseMsgType later stores in m_dataObjCount, as decimal
            // text.
            DataObj = ParseDataObj(m_hddr, ref m_flag, GET_DATA_OBJ_COUNT_MASK, RIGHT_SHIFT_12);

            MsgID = ParseMsgID(m_hddr, GET_MSG_ID_MASK, RIGHT_SHIFT_9);

            PwrRole = ParsePowerRole(m_sopType, m_hddr, GET_PWR_ROLE_MASK);

            SpecRev = ParseSpecRev(m_hddr, GET_SPEC_REV_MASK, RIGHT_SHIFT_6);

            // Must run before the dispatch below, because m_dfp_ufp is read when CyParseVDM is
            // built.
            PortRole = ParsePortRole(m_sopType, m_hddr, ref m_dfp_ufp, GET_DR_PR_ROLE_MASK);

            Reserved2 = ParseCCMessageRsvd2(m_hddr, GET_RSVD2_MASK);

            // Worked example with SOP type 0 and hddr 0x1161: count (0x1000 >> 12) = 1 and type 1
            // give source capabilities; bit 8 set gives Source, bit 5 set gives DFP, bits 6–7 = 1
            // give Rev2_0, and the message ID is 0. With count 0, as in 0x0041, the same type 1
            // reads as GoodCRC instead.
            MsgType = ParseMsgType(m_sopType,
                        m_hddr, ref m_dataObjCount, ref m_msgType, GET_MSG_TYPE_MASK,
                        GET_DATA_OBJ_COUNT_MASK, RIGHT_SHIFT_12);

            // Dispatch compares the returned text with the resource strings; an Invalid or
            // control-message type matches none of them and leaves every sub-parser property null.
            if (String.Compare(MsgType, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_VDM) == 0)
            {
                if (0 < m_dataObjCount)
                { m_vdm = new CyParseVDM(m_dataObjCount, m_dataObj, m_index, m_dfp_ufp); }
            }
            else if (String.Compare(MsgType, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SOURCE_CAP) == 0)
            {
                if (0 < m_dataObjCount)
                { m_sourceCapability = new CyParseSrcCapability(m_dataObj, m_dataObjCount, m_index, ref m_pwrSupply); }
            }
            else if (String.Compare(MsgType, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SINK_CAP) == 0)
            {
                if (0 < m_dataObjCount)
                { m_sinkCapability = new CyParseSinkCapability(m_dataObj, m_dataObjCount, m_index, ref m_pwrSupply); }
            }
            else if (String.Compare(MsgType, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_REQUEST) == 0)
            {
                if (0 < m_dataObjCount)
                { m_requestCapability = new CyParseRequestCapability(m_dataObj, m_dataObjCount, idx, m_pwrSupply); }
            }
            else if (String.Compare(MsgType, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_BIST) == 0)
            {
                if (0 < m_dataObjCount)
                { m_bistCapability = new CyParseBistCapability(m_dataObj, m_dataObjCount, idx, m_pwrSupply); }
            }
        }

        /// <summary>
        /// Returns the type text and, through the ref parameters, the object count and the same
        /// text. The count decides which table applies: nonzero selects CyMsgType data messages and
        /// zero selects CyMsgHdr control messages, so one four-bit code names two different
        /// messages.
        /// </summary>
        private static string ParseMsgType(uint sopType, uint hddr, ref uint dataObjCnt, ref string msgType, uint msgTypeMask, uint objMask, byte shift)
        {
            uint msgHdr;

            msgHdr = hddr & msgTypeMask;
            // The count is read before the switch because it chooses which switch runs; the mask
            // 0x7000 shifted by 12 gives at most 7.
            dataObjCnt = (hddr & objMask) >> shift;

            if (dataObjCnt > 0)
            {
                switch ((CyMsgType)msgHdr)
                {
                    case CyMsgType.MSG_TYPE_SOURCE_CAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SOURCE_CAP;
                        break;

                    case CyMsgType.MSG_TYPE_REQUEST:
                        msgType = CCGxProAnalyzer.Properties.Resources.MSG_TYPE_REQUEST;
                        break;

                    case CyMsgType.MSG_TYPE_BIST:
                        msgType = CCGxProAnalyzer.Properties.Resources.MSG_TYPE_BIST;
                        break;

                    case CyMsgType.MSG_TYPE_SINK_CAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SINK_CAP;
                        break;

                    case CyMsgType.MSG_TYPE_VDM:
                        msgType = CCGxProAnalyzer.Properties.Resources.MSG_TYPE_VDM;
                        break;

                    default:
                        msgType = CCGxProAnalyzer.Properties.Resources.Invalid;
                        break;
                }
            }
            else
            {
                switch ((CyMsgHdr)msgHdr)
                {
                    case CyMsgHdr.MSG_HDR_GOOD_CRC:
                        msgType = CCGxProAnalyzer.Properties.Resources.GoodCrc;
                        break;

                    case CyMsgHdr.MSG_HDR_GO_TO_MIN:
                        msgType = CCGxProAnalyzer.Properties.Resources.GotoMin;
                        break;

                    case CyMsgHdr.MSG_HDR_ACCEPT:
                        msgType = CCGxProAnalyzer.Properties.Resources.Accept;
                        break;

                    case CyMsgHdr.MSG_HDR_REJECT:
                        msgType = CCGxProAnalyzer.Properties.Resources.Reject;
                        break;

                    case CyMsgHdr.MSG_HDR_PING:
                        msgType = CCGxProAnalyzer.Properties.Resources.Ping;
                        break;

                    case CyMsgHdr.MSG_HDR_PS_READY:
                        msgType = CCGxProAnalyzer.Properties.Resources.PSReady;
                        break;

                    case CyMsgHdr.MSG_HDR_GET_SOURCE_CAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.GetSrcCap;
                        break;

                    case CyMsgHdr.MSG_HDR_GET_SINK_CAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.GetSinkCap;
                        break;

                    case CyMsgHdr.MSG_HDR_DR_SWAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.DRSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_PR_SWAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.PRSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_VCONN_SWAP:
                        msgType = CCGxProAnalyzer.Properties.Resources.VConnSwap;
                        break;

                    case CyMsgHdr.MSG_HDR_WAIT:
                        msgType = CCGxProAnalyzer.Properties.Resources.Wait;
                        break;

                    case CyMsgHdr.MSG_HDR_SOFT_RESET:
                        msgType = CCGxProAnalyzer.Properties.Resources.SoftRst;
                        break;

                    default:
                        msgType = CCGxProAnalyzer.Properties.Resources.Invalid;
                        break;
                }
            }

            return msgType;
        }

        /// <summary>
        /// For SOP, SOP'_Debug and SOP"_Debug bit 5 is the data role, which sets dfp_ufp to
        /// DFP_SET or UFP_SET; other SOP types show only the raw bit and leave dfp_ufp at 0.
        /// </summary>
        private static string ParsePortRole(uint sopType, uint hddr, ref ushort dfp_ufp, uint mask)
        {
            string data = String.Empty;

            // Reset first, so for an SOP type outside the three listed the caller's variable ends
            // as 0 rather than keeping an earlier role code.
            dfp_ufp = 0;

            if ((sopType == SOP_TYPE_SOP) || (sopType == SOP_TYPE_SOP_PRIME_DEBUG) || (sopType == SOP_TYPE_SOP_DPRIME_DEBUG))
            {
                uint portRole = hddr & mask;

                if (portRole != 0x00)
                {
                    data = CCGxProAnalyzer.Properties.Resources.DFP;
                    dfp_ufp = DFP_SET;
                }
                else
                {
                    data = CCGxProAnalyzer.Properties.Resources.UFP;
                    dfp_ufp = UFP_SET;
                }
            }
            else
            {
                uint portRole = hddr & mask;

                if (portRole != 0x00)
                {
                    data = CCGxProAnalyzer.Properties.Resources.Value1;
                }
                else
                {
                    data = CCGxProAnalyzer.Properties.Resources.Value0;
                }
            }

            return data;
        }

        /// <summary>
        /// Two-bit revision: 0 gives Rev1_0, 1 gives Rev2_0, and 2 or 3 give Reserved followed by
        /// the value in braces; hddr 0xC0, for example, yields value 3.
        /// </summary>
        private static string ParseSpecRev(uint hddr, uint mask, byte shift)
        {
            string data = string.Empty;

            uint val = (hddr & mask) >> shift;

            if (val == 0x00)
            {
                data = CCGxProAnalyzer.Properties.Resources.Rev1_0;
            }
            else if (val == 0x01)
            {
                data = CCGxProAnalyzer.Properties.Resources.Rev2_0;
            }
            else
            {
                data = CCGxProAnalyzer.Properties.Resources.Reserved + CCGxProAnalyzer.Properties.Resources.OpenBraceWithSpace + val.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CloseBraceWithSpace;
            }

            return data;
        }

        /// <summary>
        /// Bit 8 is the power role for SOP, SOP'_Debug and SOP"_Debug; for other SOP types it is
        /// shown as cable plug versus port.
        /// </summary>
        private static string ParsePowerRole(uint sopType, uint hddr , uint mask)
        {
            string data = String.Empty;

            if ((sopType == SOP_TYPE_SOP) || (sopType == SOP_TYPE_SOP_PRIME_DEBUG) || (sopType == SOP_TYPE_SOP_DPRIME_DEBUG))
            {
                uint pwrRole = hddr & mask;

                // BIT_NOT_SET is 0, so any nonzero masked value counts as set.
                if (pwrRole != BIT_NOT_SET)
                {
                    data = CCGxProAnalyzer.Properties.Resources.Source;
                }
                else
                {
                    data = CCGxProAnalyzer.Properties.Resources.Sink;
                }
            }
            else
            {
                uint pwrRole = hddr & mask;

                if (pwrRole != BIT_NOT_SET)
                {
                    data = CCGxProAnalyzer.Properties.Resources.CablePlug;
                }
                else
                {
                    data = CCGxProAnalyzer.Properties.Resources.DFP_UPF;
                }
            }

            return data;
        }

        /// <summary>
        /// Message ID from bits 9–11 as decimal text, 0 to 7; hddr 0x0E00, for example, gives 7.
        /// </summary>
        private static string ParseMsgID(UInt32 hddr, UInt32 mask, byte shift)
        {
            return (((hddr & mask) >> shift).ToString());
        }

        /// <summary>
        /// Returns the bit 12–14 object count as decimal text and clears flag when it is 0; a
        /// nonzero count leaves flag as it was.
        /// </summary>
        private static string ParseDataObj(UInt32 hddr, ref bool flag, UInt32 mask, byte shift)
        {
            UInt32 dataObj = ( hddr & mask ) >> shift;

            if( 0 == dataObj )
            {
                flag = false;
            }

            return (dataObj.ToString());
        }

        /// <summary>
        /// Bit 4 is shown only as Value1 or Value0; the other header bits do not affect it.
        /// </summary>
        private static string ParseCCMessageRsvd2(UInt32 hddr, UInt32 mask)
        {
            string data = String.Empty;

            uint rsvd = hddr & mask;

            if (rsvd != BIT_NOT_SET)
            {
                data = CCGxProAnalyzer.Properties.Resources.Value1;
            }
            else
            {
                data = CCGxProAnalyzer.Properties.Resources.Value0;
            }

            return data;
        }

        /// <summary>
        /// Bit 15 is shown as Value1 or Value0, in the same way as ParseCCMessageRsvd2.
        /// </summary>
        private static string ParseCCMessageRsvd1(UInt32 hddr, UInt32 mask)
        {
            string data = String.Empty;

            uint rsvd = hddr & mask;

            if (rsvd != BIT_NOT_SET)
            {
                data = CCGxProAnalyzer.Properties.Resources.Value1;
            }
            else
            {
                data = CCGxProAnalyzer.Properties.Resources.Value0;
            }

            return data;
        }
    }
}
