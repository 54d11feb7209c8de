/*
 * Decodes one 32-bit unsigned word into display strings. The constructor masks and shifts fixed
 * bit fields out of the word and passes each one to a private static helper, which turns the raw
 * value into a text from the application's resources. Every property is filled once in the
 * constructor, so an instance is a finished snapshot of one word, and only HWVersion has a public
 * setter. The single-bit helpers pick one of two texts depending on whether the bit is zero. The
 * multi-bit helpers map known values to texts and send any other value to the Invalid text.
 */
namespace FenraNex
{
    public class CyParseAMAVDO
    {
        /// <summary>
        /// Item is always the AMAVDO resource label and Value the hex text of the raw word; the
        /// constructor sets both once.
        /// </summary>
        public string Item { get; private set; }
        public string Value { get; private set; }
        public string HWVersion { get; set; }
        public string FWversion { get; private set; }
        public string Reserved { get; private set; }
        public string SSTX1Support { get; private set; }
        public string SSTX2Support { get; private set; }
        public string SSRX1Support { get; private set; }
        public string SSRX2Support { get; private set; }

        public string VConnPower { get; private set; }
        public string VconnRequired { get; private set; }
        public string VbusRequired { get; private set; }
        public string UsbSignallingSupport { get; private set; }

        /// <summary>
        /// Compared against the masked and shifted uint results below; the ushort widens to uint
        /// for the comparison.
        /// </summary>
        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET     = 1;

        /// <summary>
        /// Shift counts that move a masked field down to bit 0; the VbusRequired call uses a
        /// literal 3 instead of one of these constants.
        /// </summary>
        private const byte RIGHT_SHIFT_4  = 4;
        private const byte RIGHT_SHIFT_5  = 5;
        private const byte RIGHT_SHIFT_8  = 8;
        private const byte RIGHT_SHIFT_9  = 9;
        private const byte RIGHT_SHIFT_10  = 10;
        private const byte RIGHT_SHIFT_11  = 11;
        private const byte RIGHT_SHIFT_24 = 24;
        private const byte RIGHT_SHIFT_28 = 28;

        /// <summary>
        /// Selects bits 27 to 24, read as FWversion; HWVersion needs no mask because shifting a
        /// uint right by 28 drops every lower bit.
        /// </summary>
        private const uint GET_AMA_MASK = 0x0f000000;
        private const uint GET_AMA_SSTX1_MASK = 0x00000800;//Mask BIT-11
        private const uint GET_AMA_SSTX2_MASK = 0x00000400;//Mask BIT-10
        private const uint GET_AMA_SSRX1_MASK = 0x00000200;//Mask BIT-9
        private const uint GET_AMA_SSRX2_MASK = 0x00000100;//Mask BIT-8
        /// <summary>
        /// After shifting right by 5 this three-bit field ranges from 0 to 7, one more value than
        /// CyVconnPower names.
        /// </summary>
        private const uint GET_VCONN_POW_MASK = 0x000000E0;//Mask BIT-7,6,5
        private const uint GET_VCONN_REQ_MASK = 0x00000010;
        private const uint GET_VBUS_REQ_MASK = 0x00000008;
        /// <summary>
        /// Bits 2 to 0 are already at bit 0, so they are read with no shift and range from 0 to 7.
        /// </summary>
        private const uint GET_USB_SIGNALLING_MASK = 0x00000007;

        /// <summary>
        /// Values of the three-bit signalling field that ParseAMAVdoUsbSignal treats as known; its
        /// cases cast them to uint to compare with the masked word.
        /// </summary>
        public enum CyUsbSupport : byte
        {
            USB_SIGNALLING_SUPPORT_USB_2_0_ONLY     = 0x00,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1     = 0x01,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2 = 0x02,
            USB_SIGNALLING_SUPPORT_USB_3_X          = 0x03
        };

        public enum CyUsbSignallingSupport : byte
        {
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_USB_2_0        = 0x01,
            USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2_USB_2_0   = 0x02,
            USB_SIGNALLING_SUPPORT_USB_2_0_BILLBOARD_ONLY      = 0x03
        };

        /// <summary>
        /// Named values of the shifted three-bit power field; 7 has no member and ends up as
        /// Invalid.
        /// </summary>
        public enum CyVconnPower : byte
        {
            V_CONN_POWER_1W   = 0x00,
            V_CONN_POWER_1_5W = 0x01,
            V_CONN_POWER_2W   = 0x02,
            V_CONN_POWER_3W   = 0x03,
            V_CONN_POWER_4W   = 0x04,
            V_CONN_POWER_5W   = 0x05,
            V_CONN_POWER_6W   = 0x06
        };

        public CyParseAMAVDO(uint data)
        {            
            Item = CCGxProAnalyzer.Properties.Resources.AMAVDO;
            // The hex prefix text comes first, then the whole word formatted with the resource
            // format string, so the exact look depends on the resources.
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            // Example: data 0x12000000 gives HWVersion "1" from bits 31 to 28 and FWversion "2"
            // from bits 27 to 24.
            HWVersion =  (data >> RIGHT_SHIFT_28).ToString();
            FWversion = ((data & GET_AMA_MASK) >> RIGHT_SHIFT_24).ToString();
            // Always the Value0 resource text; no bits of data are read for it.
            Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
            // Bits 11, 10, 9 and 8 are each decoded on their own into Fixed or Configurable.
            SSTX1Support = ParseAMAVdoSSTX1(data, GET_AMA_SSTX1_MASK, RIGHT_SHIFT_11);
            SSTX2Support = ParseAMAVdoSSTX2(data, GET_AMA_SSTX2_MASK, RIGHT_SHIFT_10);
            SSRX1Support = ParseAMAVdoSSRX1(data, GET_AMA_SSRX1_MASK, RIGHT_SHIFT_9);
            SSRX2Support = ParseAMAVdoSSRX2(data, GET_AMA_SSRX2_MASK, RIGHT_SHIFT_8);

            VConnPower   = ParseAMAVdoVConnPower(data, GET_VCONN_POW_MASK, RIGHT_SHIFT_5);
            // Bit 4 and bit 3 each become YES when set and NO when clear.
            VconnRequired = ParseAMAVdoVConnReq(data, GET_VCONN_REQ_MASK, RIGHT_SHIFT_4);
            VbusRequired  = ParseAMAVdoVbusReq(data, GET_VBUS_REQ_MASK, 3);
            UsbSignallingSupport = ParseAMAVdoUsbSignal(data, GET_USB_SIGNALLING_MASK);
        }


        /// <summary>
        /// Only zero versus nonzero matters: a clear bit gives Fixed and a set bit gives
        /// Configurable, so the shift never changes which branch runs. The three helpers below
        /// repeat this logic for their own bits.
        /// </summary>
        private static string ParseAMAVdoSSTX1(uint data, uint mask, byte shift)
        {
            string SSTX1 = null;
            uint parsedData = 0x00;

            parsedData = ((data & mask) >> shift);
            if (parsedData == BIT_NOT_SET)
            {
                SSTX1 = CCGxProAnalyzer.Properties.Resources.Fixed;
            }
            else
            {
                SSTX1 = CCGxProAnalyzer.Properties.Resources.Configurable;
            }

            return SSTX1;
        }

        private static string ParseAMAVdoSSTX2(uint data, uint mask, byte shift)
        {
            string SSTX2 = null;
            uint parsedData = 0x00;

            parsedData = ((data & mask) >> shift);
            if (parsedData == BIT_NOT_SET)
            {
                SSTX2 = CCGxProAnalyzer.Properties.Resources.Fixed;

            }
            else
            {
                SSTX2 = CCGxProAnalyzer.Properties.Resources.Configurable;
            }

            return SSTX2;
        }

        private static string ParseAMAVdoSSRX1(uint data, uint mask, byte shift)
        {
            string SSRX1 = null;
            uint parsedData = 0x00;

            parsedData = ((data & mask) >> shift);
            if (parsedData == BIT_NOT_SET)
            {
                SSRX1 = CCGxProAnalyzer.Properties.Resources.Fixed;

            }
            else
            {
                SSRX1 = CCGxProAnalyzer.Properties.Resources.Configurable;
            }

            return SSRX1;
        }

        private static string ParseAMAVdoSSRX2(uint data, uint mask, byte shift)
        {
            string SSRX2 = null;
            uint parsedData = 0x00;

            parsedData = ((data & mask) >> shift);
            if (parsedData == BIT_NOT_SET)
            {
                SSRX2 = CCGxProAnalyzer.Properties.Resources.Fixed;

            }
            else
            {
                SSRX2 = CCGxProAnalyzer.Properties.Resources.Configurable;
            }

            return SSRX2;
        }

        private static string ParseAMAVdoVConnPower(uint data, uint mask, byte shift)
        {
            string vconnpow = null;
            CyVconnPower parsedData = CyVconnPower.V_CONN_POWER_1W;

            // C# allows a cast to an enum value with no matching member, so 7 reaches the default
            // branch. Example: data 0x60 masks to 0x60, shifts to 3 and gives Power3w, while data
            // 0xE0 gives 7 and so Invalid.
            parsedData = (CyVconnPower)((data & mask) >> shift);
            switch (parsedData)
            {
                case CyVconnPower.V_CONN_POWER_1W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power1w;
                    break;
                case CyVconnPower.V_CONN_POWER_1_5W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power1_5w;
                    break;
                case CyVconnPower.V_CONN_POWER_2W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power2w;
                    break;
                case CyVconnPower.V_CONN_POWER_3W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power3w;
                    break;
                case CyVconnPower.V_CONN_POWER_4W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power4w;
                    break;
                case CyVconnPower.V_CONN_POWER_5W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power5w;
                    break;
                case CyVconnPower.V_CONN_POWER_6W:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Power6w;
                    break;
                default:
                    vconnpow = CCGxProAnalyzer.Properties.Resources.Invalid;
                    break;
            }

              return vconnpow;
        }

        /// <summary>
        /// Returns YES for any nonzero masked bit and NO otherwise; ParseAMAVdoVbusReq below does
        /// the same for its own bit.
        /// </summary>
        private static string ParseAMAVdoVConnReq(uint data, uint mask, byte shift)
        {
            string vConnReq = null;
            uint parsedData = 0x00;

            parsedData = (data & mask) >> shift;
            if (parsedData == BIT_NOT_SET)
            {
                vConnReq = CCGxProAnalyzer.Properties.Resources.NO;
            }
            else
            {
                vConnReq = CCGxProAnalyzer.Properties.Resources.YES;
            }
            return vConnReq;
        }

        private static string ParseAMAVdoVbusReq(uint data, uint mask, byte shift)
        {
            string vBusReq = null;
            uint parsedData = 0x00;

            parsedData = (data & mask) >> shift;
            if (parsedData == BIT_NOT_SET)
            {
                vBusReq = CCGxProAnalyzer.Properties.Resources.NO;
            }
            else
            {
                vBusReq = CCGxProAnalyzer.Properties.Resources.YES;
            }
            return vBusReq;
        }

        private static string ParseAMAVdoUsbSignal(uint data, uint mask)
        {
            string usbSignal = null;
            uint parsedData = 0x00;


            // Values 0 to 3 each select a resource text by their CyUsbSupport number, and values 4
            // to 7 fall to Invalid. Example: data 0x0B masks to 3 and selects the billboard-only
            // text.
            parsedData = (data & mask);
            switch(parsedData)
            {
                case (uint)CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_2_0_ONLY:
                    usbSignal = CCGxProAnalyzer.Properties.Resources.USB_SIGNALLING_SUPPORT_USB_2_0_ONLY;
                    break;
                case (uint)CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1:
                    usbSignal = CCGxProAnalyzer.Properties.Resources.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_USB_2_0;
                    break;
                case (uint)CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2:
                    usbSignal = CCGxProAnalyzer.Properties.Resources.USB_SIGNALLING_SUPPORT_USB_3_1_GEN1_GEN2_USB_2_0;
                    break;
                case (uint)CyUsbSupport.USB_SIGNALLING_SUPPORT_USB_3_X:
                    usbSignal = CCGxProAnalyzer.Properties.Resources.USB_SIGNALLING_SUPPORT_USB_2_0_BILLBOARD_ONLY;
                    break;
                default:
                    usbSignal = CCGxProAnalyzer.Properties.Resources.Invalid;
                    break;
            }
                
          
            return usbSignal;
        }
    }

}
