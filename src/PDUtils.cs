/*
 * Decodes 32-bit data words into labelled display strings. Each class takes one word in its
 * constructor, and most of them mask and shift out bit fields and store the results as text
 * properties, with labels and formats taken from the application's resource strings.
 * CyParseVDMDiscoverIdentity uses a position index to choose whether the header, certification,
 * product, cable or AMA parser runs. It carries the header's product type to a later word through
 * a ref parameter, so the header word must be parsed first. CyParseVDMDiscoverSVID splits a word
 * into two 16-bit halves while advancing a counter held by the caller.
 */
using CyUSB;
using System;

namespace FenraNex
{
    /// <summary>
    /// Splits one 32-bit word into two 16-bit values, each shown as hex, and records the position
    /// each value took in the caller's running count. All properties are filled once in the
    /// constructor; SVIDLower and SVIDUpper keep public setters, so callers may overwrite that text
    /// afterwards.
    /// </summary>
    public class CyParseVDMDiscoverSVID
    {
        /// <summary>
        /// Item holds the resource label for this kind of word; Value holds the whole word as hex,
        /// prefixed by the HexString resource and formatted with the HexConversion format string.
        /// </summary>
        public String Item{ get; private set; }

        public String Value { get; private set; }

        public String SVIDLower { get; set; }

        public String SVIDUpper { get; set; }

        private const byte RIGHT_SHIFT_16 = 16;
        /// <summary>
        /// Keeps bits 31..16; shifted right by 16 this gives the word's high half, which the
        /// constructor stores as SVIDLower.
        /// </summary>
        private const UInt32 GET_LOWER_SVID_MASK = 0xFFFF0000;
        /// <summary>
        /// Keeps bits 15..0, which become SVIDUpper with no shift.
        /// </summary>
        private const UInt32 GET_UPPER_SVID_MASK = 0X0000FFFF;

        /// <summary>
        /// When the half taken from bits 31..16 equals this value, ParseSVIDLower appends the
        /// DisplayPort resource text to the hex; ParseSVIDUpper never compares against it.
        /// </summary>
        private const UInt32 DISPLAY_PORT = 0xFF01;

        /// <summary>
        /// Index the running counter held before SVIDLower was parsed; set only in the constructor.
        /// </summary>
        private UInt32 m_svidLowerIndex;
        public UInt32 SVIDLowerIndex
        {
            get
            {
                return m_svidLowerIndex;
            }
        }
        /// <summary>
        /// Index before SVIDUpper was parsed, which is always one more than SVIDLowerIndex.
        /// </summary>
        private UInt32 m_svidUpperIndex;
        public UInt32 SVIDUpperIndex
        {
            get
            {
                return m_svidUpperIndex;
            }
        }
        /// <summary>
        /// The dp argument is not read here. svidIndex is the caller's running index, which
        /// carries on from one data object to the next.
        /// </summary>
        public CyParseVDMDiscoverSVID(UInt32 data, UInt32 dp, ref UInt32 svidIndex)
        {
            Item = CCGxProAnalyzer.Properties.Resources.DiscoverSVIDVDO;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            // Each index is captured before the matching parse call because each parse increments
            // svidIndex. Example: svidIndex 4 on entry gives SVIDLowerIndex 4 and SVIDUpperIndex
            // 5, and returns 6 to the caller, ready for the next word.
            m_svidLowerIndex = svidIndex;
            SVIDLower = ParseSVIDLower(data, ref svidIndex, GET_LOWER_SVID_MASK, RIGHT_SHIFT_16);
            m_svidUpperIndex = svidIndex;
            SVIDUpper = ParseSVIDUpper(data, ref svidIndex, GET_UPPER_SVID_MASK);
        }
        /// <summary>
        /// Masks and shifts data down to one value and formats it as prefixed hex, adding the
        /// DisplayPort label when it equals DISPLAY_PORT. Example: data 0xFF011234 with the high
        /// mask and a shift of 16 gives 0xFF01, which matches and gets the label.
        /// </summary>
        private static String ParseSVIDLower(UInt32 data, ref UInt32 svidIndex, UInt32 mask, byte shift)
        {
            string temp = String.Empty;
            UInt32 value = ((data & mask) >> shift);

            if (value == DISPLAY_PORT)
            {
                temp = CCGxProAnalyzer.Properties.Resources.HexString + value.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.DisplayPort;
            }
            else
            {
                temp = CCGxProAnalyzer.Properties.Resources.HexString + value.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            }
            // The increment runs on every call, including when the value is zero, so the caller's
            // count advances by two for each word.
            svidIndex++;
            return temp;
        }
        /// <summary>
        /// Masks without shifting, so the result is 16 bits only because the mask passed in covers
        /// the low bits; for 0xFF011234 it yields 0x1234. Always advances svidIndex by one.
        /// </summary>
        private static String ParseSVIDUpper(UInt32 data, ref UInt32 svidIndex, UInt32 mask)
        {
            UInt32 value = (data & mask);
            svidIndex++;
            return CCGxProAnalyzer.Properties.Resources.HexString + value.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
        }
    }
    /// <summary>
    /// Parses one word of an identity response by its position. idx picks which of the four parsers
    /// runs, and only that parser's property is set on this instance. prodType carries the product
    /// type from the header word to a later cable or AMA word, so the caller must pass the same
    /// variable to each instance in order, header first.
    /// </summary>
    public class CyParseVDMDiscoverIdentity
    {
        /// <summary>
        /// Same values as the header class's CyProdType, but the two are distinct types, so values
        /// cross between them through byte casts.
        /// </summary>
        public enum CyProdType : byte
        {
            PROD_TYPE_HUB = 1,
            PROD_TYPE_PERIPHERAL,
            PROD_TYPE_PASSIVE_CABLE,
            PROD_TYPE_ACTIVE_CABLE,
            PROD_TYPE_AMA
        }
        /// <summary>
        /// Positions of words within the response, starting at 1. idx values outside 1..4 match no
        /// case, and the constructor then sets no property.
        /// </summary>
        public enum CyVDMElement : byte
        {
            VDM_ID_HEADER = 1,
            VDM_CERT_STAT_VDO,
            VDM_PROD_VDO,
            VDM_CABLE_AMA_VDO,
        };
        /// <summary>
        /// Each getter below returns null unless the constructor's switch chose that word for this
        /// instance.
        /// </summary>
        private CyParseVDMDiscoverIdentityHeader m_vdmHeader;
        public CyParseVDMDiscoverIdentityHeader DiscoverIDHeader
        {
            get
            {
                return m_vdmHeader;
            }
        }
        private CyParseCertStatVDO m_certStatVDO;
        public CyParseCertStatVDO CertStatVDO
        {
            get
            {
                return m_certStatVDO;
            }
        }
        private CyParseProductVDO m_prodVDO;
        public CyParseProductVDO ProdVDO
        {
            get
            {
                return m_prodVDO;
            }
        }

        private CyParseCableVDO m_cableVDO;
        public CyParseCableVDO CableVDO
        {
            get
            {
                return m_cableVDO;
            }
        }

        private CyParseAMAVDO m_amaVDO;
        public CyParseAMAVDO AMAVDO
        {
            get
            {
                return m_amaVDO;
            }
        }
        public CyParseVDMDiscoverIdentity(UInt32 data, UInt32 idx, ref UInt32 prodType)
        {
            // idx is cut to its low byte before the enum cast, so 0x104 is treated like 4.
            CyVDMElement vdmIndex = (CyVDMElement)((byte)idx);
            switch (vdmIndex)
            {
                case CyVDMElement.VDM_ID_HEADER:
                    m_vdmHeader = new CyParseVDMDiscoverIdentityHeader(data);
                    // Writes the header's 3-bit product type back to the caller; the
                    // VDM_CABLE_AMA_VDO case in a later instance reads it.
                    prodType = (byte)(m_vdmHeader.ProdTypeValue);
                    break;

                case CyVDMElement.VDM_CERT_STAT_VDO:
                    m_certStatVDO = new CyParseCertStatVDO(data);
                    break;

                case CyVDMElement.VDM_PROD_VDO:
                    m_prodVDO = new CyParseProductVDO(data);
                    break;

                case CyVDMElement.VDM_CABLE_AMA_VDO:
                    // The fourth word is parsed as a cable word for product types 3 and 4 and as
                    // an AMA word for type 5. It is skipped for any other value, including the hub
                    // and peripheral types, or whatever prodType holds if no header was parsed
                    // first.
                    if (((CyProdType)(prodType)) == CyProdType.PROD_TYPE_PASSIVE_CABLE 
                        || ((CyProdType)(prodType)) == CyProdType.PROD_TYPE_ACTIVE_CABLE)
                        m_cableVDO = new CyParseCableVDO(data);
                    else if(((CyProdType)(prodType)) == CyProdType.PROD_TYPE_AMA)
                        m_amaVDO = new CyParseAMAVDO(data);
                    break;
            }
        }
    }
    /// <summary>
    /// Decodes the identity header word into yes/no flags for bits 31, 30 and 26, a product type
    /// name from bits 29..27, and the vendor ID from bits 15..0 as hex. The numeric product type is
    /// also kept in ProdTypeValue for the dispatching class.
    /// </summary>
    public class CyParseVDMDiscoverIdentityHeader
    {
        public enum CyProdType : byte
        {
            PROD_TYPE_HUB = 1,
            PROD_TYPE_PERIPHERAL,
            PROD_TYPE_PASSIVE_CABLE,
            PROD_TYPE_ACTIVE_CABLE,
            PROD_TYPE_AMA
        }

        public String Item { get; private set; }
        public String Value { get; private set; }

        /// <summary>
        /// Unlike its neighbours, HostCapability has a public setter, so callers can replace the
        /// parsed text.
        /// </summary>
        public String HostCapability { get; set; }
        public String UsbDevCapable { get; private set; }
        public String ProdType { get; private set; }
        public String ModalOperation { get; private set; }
        public String Reserved { get; private set; }
        public String UsbVendorID { get; private set; }

        /// <summary>
        /// A one-bit field that equals this after masking and shifting down to bit 0 is shown as
        /// YES.
        /// </summary>
        private const ushort BIT_SET = 1;

        private CyProdType m_prodTypeValue;
        public CyProdType ProdTypeValue
        {
            get
            {
                return m_prodTypeValue;
            }
        }

        private const byte RIGHT_SHIFT_26 = 26;
        private const byte RIGHT_SHIFT_27 = 27;
        private const byte RIGHT_SHIFT_30 = 30;
        private const byte RIGHT_SHIFT_31 = 31;

        /// <summary>
        /// Covers bits 29..27; shifted right by 27 it leaves a value from 0 to 7.
        /// </summary>
        private const UInt32 GET_PROD_TYPE_MASK = 0x38000000;
        private const UInt32 GET_HOST_CAP_MASK = 0x80000000;
        private const UInt32 GET_USB_DEV_CAP_MASK = 0x40000000;
        private const UInt32 GET_MODAL_OPER_MASK = 0x04000000;
        private const UInt32 GET_USB_VENDOR_ID_MASK = 0x0000FFFF;

        public CyParseVDMDiscoverIdentityHeader(UInt32 data)
        {
            Item = CCGxProAnalyzer.Properties.Resources.IDHeader;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            HostCapability = ParseUsbHostCapability(data, GET_HOST_CAP_MASK, RIGHT_SHIFT_31);
            UsbDevCapable = ParseUsbDevCapability(data, GET_USB_DEV_CAP_MASK, RIGHT_SHIFT_30);
            // The backing field is passed by ref, so ParseProdType both returns the name and
            // stores the number behind ProdTypeValue.
            ProdType = ParseProdType(data, ref m_prodTypeValue, GET_PROD_TYPE_MASK, RIGHT_SHIFT_27);
            ModalOperation = ParseModalOperation(data, GET_MODAL_OPER_MASK, RIGHT_SHIFT_26);
            // Reserved is always shown as the Value0 resource; no data bits are read for it.
            Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
            UsbVendorID = ParseUsbVendorID(data, GET_USB_VENDOR_ID_MASK);
        }
        /// <summary>
        /// Values 1 to 5 map to their names, while 0, 6 and 7 fall to the default and give the
        /// Error resource; prodTypeValue still holds the raw number in every case. Example: data
        /// 0x18000000 shifted right by 27 gives 3, the passive cable name.
        /// </summary>
        private static String ParseProdType(UInt32 data, ref CyProdType prodTypeValue, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            prodTypeValue =(CyProdType)((byte)((data & mask) >> shift));
            switch (prodTypeValue)
            {
                case CyProdType.PROD_TYPE_HUB:
                    ret = CCGxProAnalyzer.Properties.Resources.PROD_TYPE_HUB;
                    break;
                case CyProdType.PROD_TYPE_PERIPHERAL:
                    ret = CCGxProAnalyzer.Properties.Resources.PROD_TYPE_PERIPHERAL;
                    break;
                case CyProdType.PROD_TYPE_PASSIVE_CABLE:
                    ret = CCGxProAnalyzer.Properties.Resources.PROD_TYPE_PASSIVE_CABLE;
                    break;
                case CyProdType.PROD_TYPE_ACTIVE_CABLE:
                    ret = CCGxProAnalyzer.Properties.Resources.PROD_TYPE_ACTIVE_CABLE;
                    break;
                case CyProdType.PROD_TYPE_AMA:
                    ret = CCGxProAnalyzer.Properties.Resources.PROD_TYPE_AMA;
                    break;
                default:
                    ret = CCGxProAnalyzer.Properties.Resources.Error;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Only bit 31 survives the mask, so after a 31-bit shift the result is 0 or 1, and 1 gives
        /// YES. Example: 0x80000000 gives YES, and 0x7FFFFFFF gives NO.
        /// </summary>
        private static String ParseUsbHostCapability(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            if (((data & mask) >> shift) == BIT_SET)
            {
                ret = CCGxProAnalyzer.Properties.Resources.YES;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.NO;
            }
            return ret;
        }
        /// <summary>
        /// Applies the same test to bit 30.
        /// </summary>
        private static String ParseUsbDevCapability(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            if (((data & mask) >> shift) == BIT_SET)
            {
                ret = CCGxProAnalyzer.Properties.Resources.YES;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.NO;
            }
            return ret;
        }
        /// <summary>
        /// Applies the same test to bit 26.
        /// </summary>
        private static String ParseModalOperation(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            if (((data & mask) >> shift) == BIT_SET)
            {
                ret = CCGxProAnalyzer.Properties.Resources.YES;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.NO;
            }
            return ret;
        }
        /// <summary>
        /// Shows the low 16 bits as prefixed hex; the upper bits do not affect the result.
        /// </summary>
        private static String ParseUsbVendorID(UInt32 data, UInt32 mask)
        {
            string ret = String.Empty;
            UInt32 vendorid = (data & mask);
            ret = CCGxProAnalyzer.Properties.Resources.HexString + vendorid.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            return ret;
        }
    }
    /// <summary>
    /// Decodes the certification status word. Only bits 15..0 are read, as TestID, and Reserved is
    /// fixed to the Value0 resource.
    /// </summary>
    public class CyParseCertStatVDO
    {
        public String Item { get; private set; }
        public String Value { get; private set; }
        public String Reserved { get; set; }
        public String TestID { get; private set; }

        private const UInt32 GET_TESTID_MASK = 0x0000FFFF;

        public CyParseCertStatVDO(UInt32 data)
        {
            Item = CCGxProAnalyzer.Properties.Resources.CertStatVDO;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
            TestID = ParseCertStatVDOTestID(data);
        }
        /// <summary>
        /// Unlike the other fields, TestID is formatted as plain decimal with no prefix: data
        /// 0xABCD0010 gives "16".
        /// </summary>
        private static String ParseCertStatVDOTestID(UInt32 data)
        {
            return (data & GET_TESTID_MASK).ToString();
        }
    }
    /// <summary>
    /// Splits the product word into ProdID from bits 31..16 and BcdDevice from bits 15..0, both as
    /// prefixed hex. Example: 0x12340100 gives ProdID from 0x1234 and BcdDevice from 0x100.
    /// </summary>
    public class CyParseProductVDO
    {
        public String Item { get; private set; }
        public String Value { get; private set; }
        public String ProdID { get; set; }
        public String BcdDevice { get; private set; }
        private const byte RIGHT_SHIFT_16 = 16;
        private const UInt32 GET_PRODID_MASK = 0XFFFF0000;
        private const UInt32 GET_BCD_DEV_MASK = 0x0000FFFF;
        public CyParseProductVDO(UInt32 data)
        {
            Item = CCGxProAnalyzer.Properties.Resources.ProdVDO;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            ProdID = ParseProdVDOProdID(data, GET_PRODID_MASK, RIGHT_SHIFT_16);
            BcdDevice = ParseProdVDOBcdDevice(data, GET_BCD_DEV_MASK);
        }
        private static String ParseProdVDOProdID(UInt32 data, UInt32 mask, byte shift)
        {
            UInt32 prodID = (data & mask) >> shift;
            return CCGxProAnalyzer.Properties.Resources.HexString + prodID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
        }
        private static String ParseProdVDOBcdDevice(UInt32 data, UInt32 mask)
        {
            UInt32 bcdDev = (data & mask);
            return CCGxProAnalyzer.Properties.Resources.HexString + bcdDev.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
        }
    }
    /// <summary>
    /// Decodes the cable word into hardware and firmware versions, connector and latency details,
    /// per-lane configurability, current rating and signalling support. Each multi-bit field is
    /// cast to a local enum and mapped to a resource string, and each one-bit field becomes one of
    /// two strings.
    /// </summary>
    public class CyParseCableVDO
    {
        public String Item { get; private set; }
        public String Value { get; private set; }
        public String HWVersion { get; set; }
        public String FWversion { get; private set; }
        public String Reserved { get; private set; }
        public String CableType { get; private set; }
        public String PlugorRecpt { get; private set; }
        public String CableLatency { get; private set; }
        public String CableTermination { get; private set; }
        public String SSTX1Support { get; private set; }
        public String SSTX2Support { get; private set; }
        public String SSRX1Support { get; private set; }
        public String SSRX2Support { get; private set; }
        public String VbusCurrentHandling { get; private set; }
        public String VbusThroughCable { get; private set; }
        public String SopControllerStatus { get; private set; }
        public String UsbSignallingSupport { get; private set; }

        /// <summary>
        /// Used for the 2-bit field in bits 19..18, so all four values are named and the switch
        /// always assigns a string.
        /// </summary>
        public enum CyTypeCTo : byte
        {
            TYPE_C_TO_TYPE_A = 0,
            TYPE_C_TO_TYPE_B,
            TYPE_C_TO_TYPE_C,
            TYPE_C_TO_RESERVED
        }
        /// <summary>
        /// Used for the 4-bit field in bits 16..13; values 11 to 15 have no member and reach the
        /// Invalid default.
        /// </summary>
        public enum CyCblLatency : byte
        {
            CABLE_LATENCY_RESERVED = 0,
            CABLE_LATENCY_LESS_THAN_10NS,
            CABLE_LATENCY_10NS_TO_20NS,
            CABLE_LATENCY_20NS_TO_30NS,
            CABLE_LATENCY_30NS_TO_40NS,
            CABLE_LATENCY_40NS_TO_50NS,
            CABLE_LATENCY_50NS_TO_60NS,
            CABLE_LATENCY_60NS_TO_70NS,
            CABLE_LATENCY_1000NS,
            CABLE_LATENCY_2000NS,
            CABLE_LATENCY_3000NS
        }
        /// <summary>
        /// Used for the 2-bit field in bits 12..11; all four values are covered.
        /// </summary>
        public enum CyCblterminationType : byte
        {
            CABLE_TERMINATION_TYPE_BOTH_END_PASSIVE_VCON_NOT_REQ = 0,
            CABLE_TERMINATION_TYPE_BOTH_END_PASSIVE_VCON_REQ,
            CABLE_TERMINATION_TYPE_ONE_END_ACTIVE_ONE_END_PASSIVE,
            CABLE_TERMINATION_TYPE_BOTH_END_ACTIVE
        }
        /// <summary>
        /// Used for the 3-bit field in bits 2..0; values 4 to 7 have no member and give Reserved.
        /// </summary>
        public enum CyUsbSupport : byte
        {
            USB_SIGNALLING_SUPPORT_USB_2_0_ONLY = 0,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2,
            USB_SIGNALLING_SUPPORT_USB_3_X
        }

        //Cable VDO BITS NOT USED
        public enum CyUsbSignallingSupport : byte
        {
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_USB_2_0 = 1,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2_USB_2_0,
            USB_SIGNALLING_SUPPORT_USB_2_0_BILLBOARD_ONLY
        }
        /// <summary>
        /// Used for the 2-bit field in bits 6..5; all four values are covered.
        /// </summary>
        public enum CyVbusCurrent : byte
        {
            VBUS_CURRENT_1_5A = 0,
            VBUS_CURRENT_3A,
            VBUS_CURRENT_5A,
            VBUS_CURRENT_RESERVED
        }
        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;
        private const byte RIGHT_SHIFT_3 = 3;
        private const byte RIGHT_SHIFT_4 = 4;
        private const byte RIGHT_SHIFT_5 = 5;
        private const byte RIGHT_SHIFT_7 = 7;
        private const byte RIGHT_SHIFT_8 = 8;
        private const byte RIGHT_SHIFT_9 = 9;
        private const byte RIGHT_SHIFT_10 = 10;
        private const byte RIGHT_SHIFT_11 = 11;
        private const byte RIGHT_SHIFT_13 = 13;
        private const byte RIGHT_SHIFT_17 = 17;
        private const byte RIGHT_SHIFT_18 = 18;
        private const byte RIGHT_SHIFT_24 = 24;
        private const byte RIGHT_SHIFT_28 = 28;

        private const UInt32 GET_FW_VER_MASK = 0x0F000000;
        private const UInt32 GET_CABLE_TYPE_MASK = 0x000C0000;
        private const UInt32 GET_PLUG_OR_RECEPT_MASK = 0x00020000;
        private const UInt32 GET_CABLE_LATENCY_MASK = 0x0001E000;
        private const UInt32 GET_CABLE_TERMINATION_TYPE_MASK = 0x00001800;
        private const UInt32 GET_SSTX1_MASK = 0x00000400;
        private const UInt32 GET_SSTX2_MASK = 0x00000200;
        private const UInt32 GET_SSRX1_MASK = 0x00000100;
        private const UInt32 GET_SSRX2_MASK = 0x00000080;
        private const UInt32 GET_CURRENT_HANDLING_MASK = 0x00000060;
        private const UInt32 GET_VBUS_THRU_CABLE_MASK = 0x00000010;
        private const UInt32 GET_SOP_CONTROLLER_MASK = 0x00000008;
        private const UInt32 GET_USB_SIGNALLING_MASK = 0x00000007;

        public CyParseCableVDO(UInt32 data)
        {
            Item = CCGxProAnalyzer.Properties.Resources.CableVDO;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            // No mask is needed, because shifting a 32-bit unsigned value right by 28 leaves only
            // bits 31..28, so HWVersion is 0 to 15 in decimal. FWversion takes bits 27..24 the
            // same way: 0x5A000000 gives HWVersion "5" and FWversion "10".
            HWVersion = (data >> RIGHT_SHIFT_28).ToString();
            FWversion = ((data & GET_FW_VER_MASK) >> RIGHT_SHIFT_24).ToString();
            // Reserved is the Value0 resource and is not read from data.
            Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
            CableType = ParseCableVdoCableType(data, GET_CABLE_TYPE_MASK, RIGHT_SHIFT_18);
            PlugorRecpt = ParseCableVdoCtoPlugOrRecpt(data, GET_PLUG_OR_RECEPT_MASK, RIGHT_SHIFT_17);
            CableLatency = ParseCableVdoCblLatency(data, GET_CABLE_LATENCY_MASK, RIGHT_SHIFT_13);
            CableTermination = ParseCableVdoCblTerminationType(data, GET_CABLE_TERMINATION_TYPE_MASK, RIGHT_SHIFT_11);
            SSTX1Support = ParseCableVdoSSTX1Support(data, GET_SSTX1_MASK, RIGHT_SHIFT_10);
            SSTX2Support = ParseCableVdoSSTX2Support(data, GET_SSTX2_MASK, RIGHT_SHIFT_9);
            SSRX1Support = ParseCableVdoSSRX1Support(data, GET_SSRX1_MASK, RIGHT_SHIFT_8);
            SSRX2Support = ParseCableVdoSSRX2Support(data, GET_SSRX2_MASK, RIGHT_SHIFT_7);
            VbusCurrentHandling = ParseCableVdoVbusCurHandling(data, GET_CURRENT_HANDLING_MASK, RIGHT_SHIFT_5);
            VbusThroughCable = ParseCableVdoVbusThrCbl(data, GET_VBUS_THRU_CABLE_MASK, RIGHT_SHIFT_4);
            SopControllerStatus = ParseCableVdoSopController(data, GET_SOP_CONTROLLER_MASK, RIGHT_SHIFT_3);
            UsbSignallingSupport = ParseCableVdoUsbSignal(data, GET_USB_SIGNALLING_MASK);
        }
        /// <summary>
        /// Example: data 0x00080000 masks to 0x80000, and the shift by 18 leaves 2, which gives
        /// TypeC.
        /// </summary>
        private static String ParseCableVdoCableType(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            CyTypeCTo cableType = CyTypeCTo.TYPE_C_TO_TYPE_A;
            cableType = (CyTypeCTo)((byte)((data & mask) >> shift));
            switch (cableType)
            {
                case CyTypeCTo.TYPE_C_TO_TYPE_A:
                    ret = CCGxProAnalyzer.Properties.Resources.TypeA;
                    break;
                case CyTypeCTo.TYPE_C_TO_TYPE_B:
                    ret = CCGxProAnalyzer.Properties.Resources.TypeB;
                    break;
                case CyTypeCTo.TYPE_C_TO_TYPE_C:
                    ret = CCGxProAnalyzer.Properties.Resources.TypeC;
                    break;
                case CyTypeCTo.TYPE_C_TO_RESERVED:
                    ret = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Bit 17 clear gives Plug; set gives Recept.
        /// </summary>
        private static String ParseCableVdoCtoPlugOrRecpt(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 cableRecpt = 0;
            cableRecpt = (data & mask) >> shift;
            if (cableRecpt == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.Plug;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.Recept;
            }
            return ret;
        }
        /// <summary>
        /// Example: data 0x00004000 masks to 0x4000, and the shift by 13 leaves 2, which gives the
        /// Latency10To20NS resource.
        /// </summary>
        private static String ParseCableVdoCblLatency(UInt32 data, UInt32 mask, byte shift)
        {

            string ret = String.Empty;
            CyCblLatency cableLatency = CyCblLatency.CABLE_LATENCY_RESERVED;
            cableLatency = (CyCblLatency)((byte)((data & mask) >> shift));
            switch (cableLatency)
            {
                case CyCblLatency.CABLE_LATENCY_RESERVED:
                    ret = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
                case CyCblLatency.CABLE_LATENCY_LESS_THAN_10NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency10NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_10NS_TO_20NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency10To20NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_20NS_TO_30NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency20To30NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_30NS_TO_40NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency30To40NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_40NS_TO_50NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency40To50NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_50NS_TO_60NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency50To60NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_60NS_TO_70NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency60To70NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_1000NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency100NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_2000NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency200NS;
                    break;
                case CyCblLatency.CABLE_LATENCY_3000NS:
                    ret = CCGxProAnalyzer.Properties.Resources.Latency300NS;
                    break;
                default:
                    ret = CCGxProAnalyzer.Properties.Resources.Invalid;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Example: data 0x00001800 shifted right by 11 gives 3, which selects TerminationType4.
        /// </summary>
        private static String ParseCableVdoCblTerminationType(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            CyCblterminationType cableTermination = CyCblterminationType.CABLE_TERMINATION_TYPE_BOTH_END_PASSIVE_VCON_NOT_REQ;
            cableTermination = (CyCblterminationType)((byte)((data & mask) >> shift));
            switch (cableTermination)
            {
                case CyCblterminationType.CABLE_TERMINATION_TYPE_BOTH_END_PASSIVE_VCON_NOT_REQ:
                    ret = CCGxProAnalyzer.Properties.Resources.TerminationType1;
                    break;
                case CyCblterminationType.CABLE_TERMINATION_TYPE_BOTH_END_PASSIVE_VCON_REQ:
                    ret = CCGxProAnalyzer.Properties.Resources.TerminationType2;
                    break;
                case CyCblterminationType.CABLE_TERMINATION_TYPE_ONE_END_ACTIVE_ONE_END_PASSIVE:
                    ret = CCGxProAnalyzer.Properties.Resources.TerminationType3;
                    break;
                case CyCblterminationType.CABLE_TERMINATION_TYPE_BOTH_END_ACTIVE:
                    ret = CCGxProAnalyzer.Properties.Resources.TerminationType4;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Bit 10 clear gives Fixed, and set gives Configurable; the next three parsers repeat this
        /// test for bits 9, 8 and 7.
        /// </summary>
        private static String ParseCableVdoSSTX1Support(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = ((data & mask) >> shift);
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.Fixed;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.Configurable;
            }
            return ret;
        }
        private static String ParseCableVdoSSTX2Support(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = ((data & mask) >> shift);
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.Fixed;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.Configurable;
            }
            return ret;
        }
        private static String ParseCableVdoSSRX1Support(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = ((data & mask) >> shift);
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.Fixed;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.Configurable;
            }
            return ret;
        }
        private static String ParseCableVdoSSRX2Support(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = ((data & mask) >> shift);
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.Fixed;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.Configurable;
            }
            return ret;
        }
        /// <summary>
        /// Example: data 0x00000020 shifted right by 5 gives 1, which selects Curr3A.
        /// </summary>
        private static String ParseCableVdoVbusCurHandling(UInt32 data, UInt32 mask, byte shift)
        {

            string ret = String.Empty;
            CyVbusCurrent vbusCurHanding = CyVbusCurrent.VBUS_CURRENT_1_5A;
            vbusCurHanding = (CyVbusCurrent)((byte)((data & mask) >> shift));
            switch (vbusCurHanding)
            {
                case CyVbusCurrent.VBUS_CURRENT_1_5A:
                    ret = CCGxProAnalyzer.Properties.Resources.Curr1_5A;
                    break;
                case CyVbusCurrent.VBUS_CURRENT_3A:
                    ret = CCGxProAnalyzer.Properties.Resources.Curr3A;
                    break;
                case CyVbusCurrent.VBUS_CURRENT_5A:
                    ret = CCGxProAnalyzer.Properties.Resources.Curr5A;
                    break;
                case CyVbusCurrent.VBUS_CURRENT_RESERVED:
                    ret = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Bit 4 set gives YES and clear gives NO; ParseCableVdoSopController applies the same rule
        /// to bit 3.
        /// </summary>
        private static String ParseCableVdoVbusThrCbl(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = ((data & mask) >> shift);
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.NO;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.YES;
            }
            return ret;
        }
        private static String ParseCableVdoSopController(UInt32 data, UInt32 mask, byte shift)
        {
            string ret = String.Empty;
            UInt32 support = 0;
            support = (data & mask) >> shift;
            if (support == 0)
            {
                ret = CCGxProAnalyzer.Properties.Resources.NO;
            }
            else
            {
                ret = CCGxProAnalyzer.Properties.Resources.YES;
            }
            return ret;
        }
        /// <summary>
        /// No shift is needed because the field starts at bit 0. Example: 0x00000003 gives USB3X,
        /// and 0x00000005 has no member and gives Reserved.
        /// </summary>
        private static String ParseCableVdoUsbSignal(UInt32 data, UInt32 mask)
        {
            string ret = String.Empty;
            CyUsbSupport usbSignalling = CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_2_0_ONLY;
            usbSignalling = (CyUsbSupport)((byte)(data & mask));
            switch (usbSignalling)
            {
                case CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_2_0_ONLY:
                    ret = CCGxProAnalyzer.Properties.Resources.USB_SIGNALLING_SUPPORT_USB_2_0_ONLY;
                    break;
                case CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1:
                    ret = CCGxProAnalyzer.Properties.Resources.USB3_1Gen1;
                    break;
                case CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2:
                    ret = CCGxProAnalyzer.Properties.Resources.USB3_1Gen1Gen2;
                    break;
                case CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_X:
                    ret = CCGxProAnalyzer.Properties.Resources.USB3X;
                    break;
                default:
                    ret = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }
            return ret;
        }
    }
}
