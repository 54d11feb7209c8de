/*
 * Fills a two-column DataGridView with the fields of one parsed CC message. Every row is a clone
 * of the grid's row 0, with a label in cell 0 and a parsed value in cell 1. The constructor passes
 * the grid and the CyParseCCMessage to UpdateUiForCCMsg. That method appends the message header
 * rows in a fixed order, then compares MsgTypeString with resource strings to pick one section
 * writer: VDM, source capability, sink capability, request or BIST. Each section writer walks
 * ObjectCount objects, writes a bold white-on-SteelBlue title row per object and calls small
 * static helpers for the field rows, so on-screen row order is exactly the call order. The code
 * here only appends rows, and only the stored message is kept between calls.
 */
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace FenraNex
{
    public class CyUpdateUIForCCMessage
    {
        /// <summary>
        /// Holds the message given to the constructor. The constructor passes it straight to the
        /// rendering call; the static writers below receive their data through parameters instead
        /// of reading this field.
        /// </summary>
        private CyParseCCMessage m_parsedCCMsg;

        private static Color CCMSG_ERROR_BACK_COLOR = Color.Tomato;
        /// <summary>
        /// Background for ordinary field rows. It is set through DefaultCellStyle, so one
        /// assignment colors both the label and the value cell of a row.
        /// </summary>
        private static Color DATAGRID_BACK_COLOR = Color.AliceBlue;
        /// <summary>
        /// White text on the SteelBlue of the next field marks title rows: the message header, each
        /// data object and each VDM sub-object. Title rows set these colors per cell rather than
        /// through DefaultCellStyle.
        /// </summary>
        private static Color CCMSG_OBJ_HDR_FORE_COLOR = Color.White;
        /// <summary>
        /// Title-row background. A per-cell style takes precedence over a row's DefaultCellStyle,
        /// so title rows stay SteelBlue even where the row default is also set to AliceBlue.
        /// </summary>
        private static Color CCMSG_OBJ_HDR_BACK_COLOR = Color.SteelBlue;
        /// <summary>
        /// One shared regular font, built once at type load from the font family named in the
        /// resources at 8.25 points. Despite its name, it is assigned to cell 0 (the label) of
        /// value rows, and no method here gives cell 1 a font. Title rows instead create a new bold
        /// font on every call.
        /// </summary>
        private static Font ValueColumnFont = new Font(CCGxProAnalyzer.Properties.Resources.FontMSSansSerif, 8.25f, FontStyle.Regular);

        /// <summary>
        /// Compared with the DisplayPort flag taken from the VDM header. A value of 1 sends
        /// Discover Mode objects to the DisplayPort breakdown and stops UpdateUiVDMMode from adding
        /// its generic Enter, Exit and Attention rows.
        /// </summary>
        private static uint DISPLAY_PORT_SET = 1;
        /// <summary>
        /// When the DfpUfp value equals 2, UpdateUiDPStatus writes the full status breakdown:
        /// reserved bits, seven flag rows and the DFP/UFP row. Any other value shows only the title
        /// and the DFP/UFP row.
        /// </summary>
        private static uint UFP_SENT = 2;

        /// <summary>
        /// Values of vdmHeader.StructuredVDM. The vendor-ID label tests for 1 and the field layout
        /// tests for 0 (next constant), so a value other than 0 or 1 gets the VID label together
        /// with the structured field rows.
        /// </summary>
        private static uint STRUCTURED_VDM = 1;
        private static uint UNSTRUCTURED_VDM = 0;

        /// <summary>
        /// Loop state for UpdateUiVDM. The first data object writes the VDM header and switches
        /// this to the PARSED value below; every later object goes to a command-specific writer.
        /// </summary>
        private static uint VDM_HEADER_NOT_PARSED = 0;

        private static uint VDM_HEADER_PARSED = 1;

        /// <summary>
        /// These are uint copies of the enum values, so they compare directly with the uint
        /// PwrSupply field without a cast at each use. For example, PWR_SUPPLY_BATTERY is 1u.
        /// </summary>
        private static uint PWR_SUPPLY_FIXED = (uint)CySourceSinkPwrSupply.PWR_SUPPLY_FIXED;
        private static uint PWR_SUPPLY_BATTERY = (uint)CySourceSinkPwrSupply.PWR_SUPPLY_BATTERY;
        private static uint PWR_SUPPLY_VARIABLE = (uint)CySourceSinkPwrSupply.PWR_SUPPLY_VARIABLE; 


        /// <summary>
        /// A GiveBackFlagValue of 1 switches the label of a request's last row from the maximum
        /// form to the minimum form, for both current and power.
        /// </summary>
        private static uint GIVE_FLAG_SET = 1;

        /// <summary>
        /// A BistModeType of 2 labels the last row of a BIST object as the error counter. Every
        /// other mode labels the same value as reserved bits.
        /// </summary>
        private static uint BIST_MODE_RETURNED_COUNTER = 2;

        /// <summary>
        /// Command codes. UpdateUiVDM matches them against vdmHeader.CommandType, and
        /// UpdateUiVDMMode against its commandType argument; each comparison casts the member to
        /// byte. Codes 0x10 and 0x11 select the DisplayPort status and configure layouts.
        /// </summary>
        public enum CyCmdType : byte
        {
            COMMAND_TYPE_DISCOVER_IDENTITY   = 0x01,
            COMMAND_TYPE_DISCOVER_SVID_VDO   = 0x02,
            COMMAND_TYPE_DISCOVER_MODE       = 0x03,
            COMMAND_TYPE_ENTER_MODE          = 0x04,
            COMMAND_TYPE_EXIT_MODE           = 0x05,
            COMMAND_TYPE_ATTENTION           = 0x06,
            COMMAND_TYPE_DP                  = 0x10,
            COMMAND_TYPE_DP_CONFIG           = 0x11
        };

        /// <summary>
        /// Position of a Discover Identity data object within the message. UpdateUiVDM passes its
        /// loop index: object 1 after the VDM header is the ID header, 2 the cert stat VDO, 3 the
        /// product VDO and 4 the cable or AMA VDO. Index 0 never reaches this map because the
        /// header consumes it.
        /// </summary>
        public enum CyVDMElement : byte
        {
            VDM_ID_HEADER = 0x01,
            VDM_CERT_STAT_VDO = 0x02,
            VDM_PROD_VDO = 0x03,
            VDM_CABLE_AMA_VDO = 0x04
        };

        /// <summary>
        /// Holds the same numeric codes as CyCmdType under other names; for example 0x10 is
        /// VDM_DISCOVER_DISPLAYPORT_STATUS_UPDATE here and COMMAND_TYPE_DP there. The switches in
        /// this class use CyCmdType.
        /// </summary>
        public enum CyVdmType : byte
        {
            VDM_DISCOVER_IDENTITY  = 0x01,
            VDM_DISCOVER_SVID      = 0x02,
            VDM_DISCOVER_MODES     = 0x03,
            VDM_DISCOVER_ENTER_MODE = 0x04,
            VDM_DISCOVER_EXIT_MODE = 0x05,
            VDM_DISCOVER_ATTENTION = 0x06,
            VDM_DISCOVER_DISPLAYPORT_STATUS_UPDATE = 0x10,
            VDM_DISCOVER_DISPLAYPORT_CONFIGURE = 0x11
        };

        /// <summary>
        /// Matches the two grid columns: ITEM is cell 0, the label, and VALUE is cell 1, the parsed
        /// value. The methods below index the cells with the literals 0 and 1.
        /// </summary>
        public enum CyDetailIdx : byte
        {
            ITEM = 0x00,
            VALUE = 0x01
        };

        /// <summary>
        /// Product type codes 1 to 5 for a Discover Identity ID header. The rows below show
        /// ProdType exactly as the parser supplies it and do not map it through this enum.
        /// </summary>
        public enum CyProdType : byte
        {
            PROD_TYPE_HUB = 0x01,
            PROD_TYPE_PERIPHERAL = 0x02,
            PROD_TYPE_PASSIVE_CABLE = 0x03,
            PROD_TYPE_ACTIVE_CABLE = 0x04,
            PROD_TYPE_AMA = 0x05
        };

        /// <summary>
        /// Supply kind of one capability or request object. The source and sink loops switch on
        /// these members cast to byte, and the uint copies above serve the request label tests. A
        /// value outside 0 to 2 selects no layout.
        /// </summary>
        public enum CySourceSinkPwrSupply : byte
        {
            PWR_SUPPLY_FIXED = 0x00,
            PWR_SUPPLY_BATTERY = 0x01,
            PWR_SUPPLY_VARIABLE = 0x02
        };
        /// <summary>
        /// All rendering happens during construction: the grid has its rows before the constructor
        /// returns, so callers need no further call. The grid must already contain a row 0, because
        /// every added row is cloned from it; on an empty grid Rows[0] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CyUpdateUIForCCMessage(DataGridView dgv,
                                      CyParseCCMessage parsedCCMsg)
        {
            m_parsedCCMsg = parsedCCMsg;
            UpdateUiForCCMsg(dgv, m_parsedCCMsg);
        }

        /// <summary>
        /// Writes the first row of every rendering: a title row with the Header resource as its
        /// label and the parsed Header as its value, both bold Courier New 10 in white on
        /// SteelBlue. Colors are set per cell rather than through DefaultCellStyle, so it matches
        /// the object title rows, not the value rows.
        /// </summary>
        static private void UpdateUiHeader(DataGridView dgv,
                                           CyParseCCMessage parsedCCMsg)
        {
            // Row 0 serves as the template. Cloning it gives a row with the grid's column layout,
            // so Cells[0] and Cells[1] exist. Rows.Add then appends the clone after every row
            // added so far.
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.Header;
            // A new Font object is created for each title cell. Every title writer in this class
            // repeats the same face and size, except the ones that derive bold from dgv.Font.
            row1.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row1.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row1.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row1.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row1.Cells[1].Value = parsedCCMsg.Header;
            row1.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row1.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row1.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;

            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the DataObj field as a value row, third after the header title and the first
        /// reserved row. The number of objects actually rendered later comes from ObjectCount in
        /// UpdateUiForCCMsg, not from the value shown here.
        /// </summary>
        static private void UpdateUiDataObj(DataGridView dgv,
                                            CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            // One DefaultCellStyle assignment colors both cells AliceBlue; only the label cell
            // gets the smaller regular font.
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DataObjBits;
            row1.Cells[1].Value = parsedCCMsg.DataObj;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the message ID value row, placed between the data-object row and the power role
        /// row.
        /// </summary>
        static private void UpdateUiMsgID(DataGridView dgv,
                                          CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MsgIDBits;
            row1.Cells[1].Value = parsedCCMsg.MsgID;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Gives the same bits one of two labels: for SopType 0, 3 or 4 the row is labeled as power
        /// role, for any other SopType as cable plug. The value cell shows PwrRole unchanged either
        /// way, so only the label depends on SopType.
        /// </summary>
        static private void UpdateUiPowerRole(DataGridView dgv,
                                              CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            // Example: SopType 1 fails all three tests and gets CablePlugBits; SopType 3 passes
            // and gets PowerRoleBits. UpdateUiPortRole tests the same three values.
            if(parsedCCMsg.SopType == 0 ||
               parsedCCMsg.SopType == 3 ||
               parsedCCMsg.SopType == 4)
            {
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PowerRoleBits;
            }
            else
            {
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CablePlugBits;
            }
            row1.Cells[1].Value = parsedCCMsg.PwrRole;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the specification revision row. There is no branching: the parsed SpecRev is
        /// shown as given.
        /// </summary>
        static private void UpdateUiSpecRev(DataGridView dgv,
                                            CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SpecRevBits;
            row1.Cells[1].Value = parsedCCMsg.SpecRev;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Uses the same SopType test as UpdateUiPowerRole. For 0, 3 or 4 the bits are labeled as
        /// port data role, and for any other SopType as reserved bits, while PortRole is shown as
        /// the value in both cases.
        /// </summary>
        static private void UpdateUiPortRole(DataGridView dgv,
                                             CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            if (parsedCCMsg.SopType == 0 ||
                parsedCCMsg.SopType == 3 ||
                parsedCCMsg.SopType == 4)
            {
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PortDataRoleBits;
            }
            else
            {
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PortRoleReservedBits;
            }
            row1.Cells[1].Value = parsedCCMsg.PortRole;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the message type row, the last header row before the per-type sections. The
        /// routing in UpdateUiForCCMsg compares MsgTypeString, not the MsgType value displayed
        /// here.
        /// </summary>
        static private void UpdateUiMsgType(DataGridView dgv,
                                            CyParseCCMessage parsedCCMsg)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MsgTypeBits;
            row1.Cells[1].Value = parsedCCMsg.MsgType;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes two rows for an unstructured VDM header: the VDM type and the vendor-use bits.
        /// UpdateUiVDM calls it instead of the seven structured rows when StructuredVDM is 0.
        /// </summary>
        static private void UpdateUiUnStructuredVDM(DataGridView dgv,
                                                    CyParseUnStructuredVDM unStructuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VdmType;
            row1.Cells[1].Value = unStructuredVDM.VDMType;
            dgv.Rows.Add(row1);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VendorUse;
            row3.Cells[1].Value = unStructuredVDM.Vendor;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the VDM type row for the structured layout only. The unstructured writer builds
        /// its own type row from its own data object.
        /// </summary>
        static private void UpdateUiVDMType(DataGridView dgv,
                                            CyParseStructuredVDM structuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VdmType;
            row1.Cells[1].Value = structuredVDM.VDMType;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the structured VDM version row, second in the structured layout after the VDM
        /// type.
        /// </summary>
        static private void UpdateUiVDMVer(DataGridView dgv,
                                           CyParseStructuredVDM structuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.StucturedVDMVer;
            row1.Cells[1].Value = structuredVDM.VDMVersion;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the object position row, fourth in the structured layout after the first reserved
        /// field.
        /// </summary>
        static private void UpdateUiVDMObjPosition(DataGridView dgv,
                                                   CyParseStructuredVDM structuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ObjPosition;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = structuredVDM.ObjPosition;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the command type row from the structured data. UpdateUiVDM routes the later
        /// objects by vdmHeader.CommandType, not by this displayed field.
        /// </summary>
        static private void UpdateUiVDMCommandType(DataGridView dgv,
                                                   CyParseStructuredVDM structuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CmdType;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = structuredVDM.CommandType;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the VDM command row, the last row of the structured layout, after the second
        /// reserved field.
        /// </summary>
        static private void UpdateUiVDMCommand(DataGridView dgv,
                                                   CyParseStructuredVDM structuredVDM)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.Command;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = structuredVDM.VDMCommand;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the structured VDM header fields in a fixed order: type, version, reserved1,
        /// object position, command type, reserved2, command. The two reserved rows are built
        /// inline and the other fields go through helpers, so a new field must be placed at its
        /// matching position in this sequence.
        /// </summary>
        static private void UpdateUiStructuredVDM(DataGridView dgv,
                                                  CyParseStructuredVDM structuredVDM)
        {
            UpdateUiVDMType(dgv, structuredVDM);
            UpdateUiVDMVer(dgv, structuredVDM);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.StructVDMRsvd1;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = structuredVDM.Reserved1;
            dgv.Rows.Add(row2);

            UpdateUiVDMObjPosition(dgv, structuredVDM);

            UpdateUiVDMCommandType(dgv, structuredVDM);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.StructVDmRsvd2;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[1].Value = structuredVDM.Reserved2;
            dgv.Rows.Add(row3);

            UpdateUiVDMCommand(dgv, structuredVDM);
        }

        /// <summary>
        /// Writes the host capability row of the ID header. The label is wrapped in a
        /// StringBuilder, so the cell holds a StringBuilder instance rather than a string; code
        /// that reads cell values back should expect that type.
        /// </summary>
        static private void  UpdateUiVDMUsbHostCap(DataGridView dgv,
                                                   CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;

            StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.HostCapable);
            row2.Cells[0].Value = tempStr;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = idHeader.HostCapability;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the device capability row, directly after host capability. Its label is also
        /// stored as a StringBuilder.
        /// </summary>
        static private void UpdateUiVDMUsbDevCapable(DataGridView dgv,
                                                     CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;

            StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.UsbDevCapable);

            row3.Cells[0].Value = tempStr;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[1].Value = idHeader.UsbDevCapable;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the product type row with ProdType as parsed. Whether element 4 is later drawn as
        /// a cable or an AMA VDO depends on which VDO object exists, not on this row.
        /// </summary>
        static private void UpdateUiVDMProductType(DataGridView dgv,
                                                   CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;

            StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.ProdType);
            row4.Cells[0].Value = tempStr;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[1].Value = idHeader.ProdType;           
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the modal operation row, the last StringBuilder-labeled ID header field before
        /// the reserved bits.
        /// </summary>
        static private void UpdateUiVDMModalOperation(DataGridView dgv,
                                                      CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();

            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;

            StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.ModalOperation);
            row5.Cells[0].Value = tempStr;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[1].Value = idHeader.ModalOperation;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the vendor ID row that closes the ID header block. Its label is a plain resource
        /// string.
        /// </summary>
        static private void UpdateUiVDMUsbVendor(DataGridView dgv,
                                                 CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbVendorID;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[1].Value = idHeader.UsbVendorID;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Renders data object 1 of a Discover Identity VDM. It writes a title row, then host
        /// capability, device capability, product type, modal operation, reserved bits and vendor
        /// ID, in that order.
        /// </summary>
        static private void UpdateUiVDMIDHeader(DataGridView dgv,
                                                CyParseVDMDiscoverIdentityHeader idHeader)
        {
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            // The label cell takes the fixed IDHeader resource and the value cell takes Item. The
            // product, cable, AMA, SVID, mode and DP title rows instead put Item in cell 0 and
            // Value in cell 1.
            rowO.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.IDHeader;
            rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Value = idHeader.Item;
            rowO.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowO);

            UpdateUiVDMUsbHostCap(dgv, idHeader);

            UpdateUiVDMUsbDevCapable(dgv, idHeader);

            UpdateUiVDMProductType(dgv, idHeader);

            UpdateUiVDMModalOperation(dgv, idHeader);

            // Reserved bits are written inline, between modal operation and vendor ID.
            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();

            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.IDHeaderRsvd;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[1].Value = idHeader.Reserved;
            dgv.Rows.Add(row6);

            UpdateUiVDMUsbVendor(dgv, idHeader);
        }

        /// <summary>
        /// Renders data object 2 of a Discover Identity VDM: a title row (CertStatVDO resource with
        /// Item), then the reserved bits and the test ID.
        /// </summary>
        static private void UpdateUiVDMCertStatVDO(DataGridView dgv,
                                                   CyParseCertStatVDO certStatVDO)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CertStatVDO;
            row0.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Value = certStatVDO.Item;
            row0.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(row0);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();
            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CertStatRsvd;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[1].Value = certStatVDO.Reserved;
            dgv.Rows.Add(row3);

            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();
            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CertStatTestID;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[1].Value = certStatVDO.TestID;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Renders data object 3: a title row with Item and Value, then product ID and bcdDevice
        /// rows. The title row also sets DefaultCellStyle to AliceBlue, but the explicit per-cell
        /// SteelBlue assignments take precedence for both cells.
        /// </summary>
        static private void UpdateUiVDMProdVDO(DataGridView dgv,
                                               CyParseProductVDO prodVDO)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Value = prodVDO.Item;
            row0.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Value = prodVDO.Value;
            row0.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VdmProdID;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = prodVDO.ProdID;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.bcdDev;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = prodVDO.BcdDevice;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the cable type row, the first field row after the cable VDO's version and
        /// reserved rows.
        /// </summary>
        static private void UpdateUiCableVDOCableType(DataGridView dgv,
                                                      CyParseCableVDO cableVDO)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CableVDOType;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[1].Value = cableVDO.CableType;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the PlugorRecpt field under the TypeCTo label resource, second in the cable field
        /// sequence.
        /// </summary>
        static private void UpdateUiCableVDOCtoPlugOrRecpt(DataGridView dgv,
                                                           CyParseCableVDO cableVDO)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.TypeCTo;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = cableVDO.PlugorRecpt;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the cable latency row, third in the cable field sequence.
        /// </summary>
        static private void UpdateUiCableVDOCblLatency(DataGridView dgv,
                                                       CyParseCableVDO cableVDO)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CableLatency;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = cableVDO.CableLatency;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the cable termination row, fourth in the sequence and before the four
        /// lane-support rows.
        /// </summary>
        static private void UpdateUiCableVDOCblTerminationType(DataGridView dgv,
                                                               CyParseCableVDO cableVDO)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CableTermination;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[1].Value = cableVDO.CableTermination;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the first of four lane-support rows, which UpdateUiVDMCableVDO writes in the
        /// order SSTX1, SSTX2, SSRX1, SSRX2. The AMA VDO has its own four helpers with separate
        /// label resources.
        /// </summary>
        static private void UpdateUiCableVDOSSTX1Support(DataGridView dgv,
                                                         CyParseCableVDO cableVDO)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SSTX1Support;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[1].Value = cableVDO.SSTX1Support;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the second lane-support row, from SSTX2Support.
        /// </summary>
        static private void UpdateUiCableVDOSSTX2Support(DataGridView dgv,
                                                         CyParseCableVDO cableVDO)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();

            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row5.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SSTX2Support;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[1].Value = cableVDO.SSTX2Support;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the third lane-support row, from SSRX1Support.
        /// </summary>
        static private void UpdateUiCableVDOSSRX1Support(DataGridView dgv,
                                                         CyParseCableVDO cableVDO)
        {
            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();

            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SSRX1Support;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[1].Value = cableVDO.SSRX1Support;
            dgv.Rows.Add(row6);
        }

        /// <summary>
        /// Writes the fourth lane-support row, from SSRX2Support, which ends the lane group.
        /// </summary>
        static private void UpdateUiCableVDOSSRX2Support(DataGridView dgv,
                                                         CyParseCableVDO cableVDO)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SSRX2Support;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[1].Value = cableVDO.SSRX2Support;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Writes the VBUS current-handling row, placed after the lane rows.
        /// </summary>
        static private void UpdateUiCableVDOVbusCurHandling(DataGridView dgv,
                                                            CyParseCableVDO cableVDO)
        {
            DataGridViewRow row8 = (DataGridViewRow)dgv.Rows[0].Clone();

            row8.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VbusHandling;
            row8.Cells[0].Style.Font = ValueColumnFont;
            row8.Cells[1].Value = cableVDO.VbusCurrentHandling;
            dgv.Rows.Add(row8);
        }

        /// <summary>
        /// Writes the VbusThroughCable row, directly after current handling.
        /// </summary>
        static private void UpdateUiCableVDOVbusThrCbl(DataGridView dgv,
                                                       CyParseCableVDO cableVDO)
        {
            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();

            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VbusThrCable;
            row9.Cells[0].Style.Font = ValueColumnFont;
            row9.Cells[1].Value = cableVDO.VbusThroughCable;
            dgv.Rows.Add(row9);
        }

        /// <summary>
        /// Writes SopControllerStatus under the SopCntrPresent label resource.
        /// </summary>
        static private void UpdateUiCableVDOSopController(DataGridView dgv,
                                                          CyParseCableVDO cableVDO)
        {
            DataGridViewRow rowA = (DataGridViewRow)dgv.Rows[0].Clone();

            rowA.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowA.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SopCntrPresent;
            rowA.Cells[0].Style.Font = ValueColumnFont;
            rowA.Cells[1].Value = cableVDO.SopControllerStatus;
            dgv.Rows.Add(rowA);
        }

        /// <summary>
        /// Writes the USB signalling support row, the last row of the cable VDO. It shares its
        /// label resource with UpdateUiAMAVdoUsbSignal.
        /// </summary>
        static private void UpdateUiCableVDOUsbSignallingSupport(DataGridView dgv,
                                                                 CyParseCableVDO cableVDO)
        {
            DataGridViewRow rowB = (DataGridViewRow)dgv.Rows[0].Clone();

            rowB.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowB.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbSignallingSupport;
            rowB.Cells[0].Style.Font = ValueColumnFont;
            rowB.Cells[1].Value = cableVDO.UsbSignallingSupport; 
            dgv.Rows.Add(rowB);
        }

        /// <summary>
        /// Renders data object 4 when the parser produced a cable VDO. It writes a title row,
        /// hardware version, firmware version and reserved bits inline, then twelve field rows
        /// through helpers. The AMA writer starts with the same first three rows but labels its
        /// reserved bits with AMARsvd instead of CblVdoRsvd.
        /// </summary>
        static private void UpdateUiVDMCableVDO(DataGridView dgv,
                                                CyParseCableVDO cableVDO)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.Cells[0].Value = cableVDO.Item;
            row0.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Value = cableVDO.Value;
            row0.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(row0);

            // Versions and reserved bits are written inline before the helper calls, so on screen
            // they come before the cable type.
            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();
            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.HWVersion;
            row9.Cells[0].Style.Font = ValueColumnFont;
            row9.Cells[1].Value = cableVDO.HWVersion;
            dgv.Rows.Add(row9);

            DataGridViewRow rowA = (DataGridViewRow)dgv.Rows[0].Clone();
            rowA.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowA.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.FWVersion;
            rowA.Cells[0].Style.Font = ValueColumnFont;
            rowA.Cells[1].Value = cableVDO.FWversion;
            dgv.Rows.Add(rowA);

            DataGridViewRow rowC = (DataGridViewRow)dgv.Rows[0].Clone();
            rowC.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowC.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CblVdoRsvd;
            rowC.Cells[0].Style.Font = ValueColumnFont;
            rowC.Cells[1].Value = cableVDO.Reserved;
            dgv.Rows.Add(rowC);

            UpdateUiCableVDOCableType(dgv, cableVDO);
            UpdateUiCableVDOCtoPlugOrRecpt(dgv, cableVDO);
            UpdateUiCableVDOCblLatency(dgv, cableVDO);
            UpdateUiCableVDOCblTerminationType(dgv, cableVDO);
            UpdateUiCableVDOSSTX1Support(dgv, cableVDO);
            UpdateUiCableVDOSSTX2Support(dgv, cableVDO);
            UpdateUiCableVDOSSRX1Support(dgv, cableVDO);
            UpdateUiCableVDOSSRX2Support(dgv, cableVDO);
            UpdateUiCableVDOVbusCurHandling(dgv, cableVDO);
            UpdateUiCableVDOVbusThrCbl(dgv, cableVDO);
            UpdateUiCableVDOSopController(dgv, cableVDO);
            UpdateUiCableVDOUsbSignallingSupport(dgv, cableVDO);
        }

        /// <summary>
        /// Writes the first AMA lane-support row. The four AMA lane helpers use AMA-specific label
        /// resources, while their values come from CyParseAMAVDO fields named like the cable VDO's.
        /// </summary>
        static private void UpdateUiAMAVdoSSTX1(DataGridView dgv,
                                                CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.AMASSTX1Support;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[1].Value = amaVdo.SSTX1Support;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the second AMA lane row, from SSTX2Support.
        /// </summary>
        static private void UpdateUiAMAVdoSSTX2(DataGridView dgv,
                                                CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.AMASSTX2Support;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = amaVdo.SSTX2Support;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the third AMA lane row, from SSRX1Support.
        /// </summary>
        static private void UpdateUiAMAVdoSSRX1(DataGridView dgv,
                                                CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.AMASSRX1Support;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = amaVdo.SSRX1Support;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the fourth AMA lane row, from SSRX2Support.
        /// </summary>
        static private void UpdateUiAMAVdoSSRX2(DataGridView dgv,
                                                CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.AMASSRX2Support;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[1].Value = amaVdo.SSRX2Support;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the VCONN power row, the first AMA field after the lane group.
        /// </summary>
        static private void UpdateUiAMAVdoVConnPower(DataGridView dgv,
                                                     CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VConnPower;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[1].Value = amaVdo.VConnPower;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the VconnRequired value under the VConnReq label.
        /// </summary>
        static private void UpdateUiAMAVdoVConnReq(DataGridView dgv,
                                                   CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();

            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row5.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VConnReq;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[1].Value = amaVdo.VconnRequired;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the VbusRequired value under the VBusReq label.
        /// </summary>
        static private void UpdateUiAMAVdoVbusReq(DataGridView dgv,
                                                  CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();

            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VBusReq;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[1].Value = amaVdo.VbusRequired;
            dgv.Rows.Add(row6);
        }

        /// <summary>
        /// Writes the USB signalling row, which closes the AMA block and uses the same label
        /// resource as the cable VDO's last row.
        /// </summary>
        static private void UpdateUiAMAVdoUsbSignal(DataGridView dgv,
                                                    CyParseAMAVDO amaVdo)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbSignallingSupport;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[1].Value = amaVdo.UsbSignallingSupport;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Renders data object 4 when the parser produced an AMA VDO instead of a cable VDO. It
        /// writes a title, hardware and firmware version and the AMA reserved bits, then eight
        /// helper rows: four lanes, VCONN power, VCONN required, VBUS required and USB signalling.
        /// </summary>
        static private void UpdateUiVDMAMAVDO(DataGridView dgv,
                                              CyParseAMAVDO amaVdo)
        {
            DataGridViewRow rowV = (DataGridViewRow)dgv.Rows[0].Clone();

            rowV.Cells[0].Value = amaVdo.Item;
            rowV.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowV.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowV.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowV.Cells[1].Value = amaVdo.Value;
            rowV.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowV.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowV.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowV);

            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();
            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.HWVersion;
            row9.Cells[0].Style.Font = ValueColumnFont;
            row9.Cells[1].Value = amaVdo.HWVersion;
            dgv.Rows.Add(row9);

            DataGridViewRow rowA = (DataGridViewRow)dgv.Rows[0].Clone();
            rowA.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowA.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.FWVersion;
            rowA.Cells[0].Style.Font = ValueColumnFont;
            rowA.Cells[1].Value = amaVdo.FWversion;
            dgv.Rows.Add(rowA);

            DataGridViewRow rowC = (DataGridViewRow)dgv.Rows[0].Clone();
            rowC.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowC.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.AMARsvd;
            rowC.Cells[0].Style.Font = ValueColumnFont;
            rowC.Cells[1].Value = amaVdo.Reserved;
            dgv.Rows.Add(rowC);

            UpdateUiAMAVdoSSTX1(dgv, amaVdo);
            UpdateUiAMAVdoSSTX2(dgv, amaVdo);
            UpdateUiAMAVdoSSRX1(dgv, amaVdo);
            UpdateUiAMAVdoSSRX2(dgv, amaVdo);
            UpdateUiAMAVdoVConnPower(dgv, amaVdo);
            UpdateUiAMAVdoVConnReq(dgv, amaVdo);
            UpdateUiAMAVdoVbusReq(dgv, amaVdo);
            UpdateUiAMAVdoUsbSignal(dgv, amaVdo);
        }
        /// <summary>
        /// Chooses the layout for one Discover Identity data object by its position. idx is
        /// UpdateUiVDM's loop index: 1 gives the ID header, 2 the cert stat VDO, 3 the product VDO
        /// and 4 the cable or AMA VDO. Index 5 and above match no case and add no rows.
        /// </summary>
        static private void UpdateUiVDMDiscoverIdentity(DataGridView dgv,
                                                        uint idx, 
                                                        CyParseVDMDiscoverIdentity discoverIdentity)
        {
            // The (byte) cast keeps the low eight bits of idx before the enum conversion, so an
            // index of 257 would select the ID header case just as index 1 does.
            CyVDMElement element = (CyVDMElement)(byte)idx;
            switch (element)
            {
                case CyVDMElement.VDM_ID_HEADER:
                    UpdateUiVDMIDHeader(dgv, discoverIdentity.DiscoverIDHeader);
                    break;

                case CyVDMElement.VDM_CERT_STAT_VDO:
                    UpdateUiVDMCertStatVDO(dgv, discoverIdentity.CertStatVDO);
                    break;

                case CyVDMElement.VDM_PROD_VDO:
                    UpdateUiVDMProdVDO(dgv, discoverIdentity.ProdVDO);
                    break;

                case CyVDMElement.VDM_CABLE_AMA_VDO:
                    // Passive and active cables share one VDO layout, and AMA has its own; the
                    // parser made the one that the ID header's product type names. Other
                    // product types add no rows for this object.
                    if (discoverIdentity.CableVDO != null)
                    {
                        // When both objects are present, the cable VDO is shown, because it is
                        // tested first.
                        UpdateUiVDMCableVDO(dgv, discoverIdentity.CableVDO);
                    }
                    else if (discoverIdentity.AMAVDO != null)
                    {
                        UpdateUiVDMAMAVDO(dgv, discoverIdentity.AMAVDO);
                    }
                    break;
            }
        }

        /// <summary>
        /// Renders one Discover SVID data object as a title row followed by a lower and an upper
        /// SVID row. Each label joins SVIDString, the index the parser stored and a lower or upper
        /// suffix, so the numbering comes from the parser, not from dataObjIdx.
        /// </summary>
        static private void UpdateUiVDMDiscoverSVID(DataGridView dgv,
                                                   CyParseVDMDiscoverSVID discoverSVID)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.Cells[0].Value = discoverSVID.Item;
            row0.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            row0.Cells[1].Value = discoverSVID.Value;
            row0.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            row0.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            row0.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            // The concatenation converts the index with its default ToString. Example:
            // SVIDLowerIndex 3 gives SVIDString + "3" + SVIDLower.
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SVIDString + discoverSVID.SVIDLowerIndex + CCGxProAnalyzer.Properties.Resources.SVIDLower;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = discoverSVID.SVIDLower;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SVIDString + discoverSVID.SVIDUpperIndex + CCGxProAnalyzer.Properties.Resources.SVIDUpper;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[1].Value = discoverSVID.SVIDUpper;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the USB 2.0 signalling row. It is the first of four capability helpers that
        /// UpdateUiVDMDisplayPort calls after its inline rows, in the order USB 2.0 signalling,
        /// receptacle indication, signalling, port capability.
        /// </summary>
        static private void UpdateUiVDMDisplayPortUSBRev2Signal(DataGridView dgv,
                                                   CyParseVDMDisplayPort displayPort)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();
            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.Usb2_0Signalling;
            row0.Cells[1].Value = displayPort.UsbRev2Signal;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the receptacle indication row, the second DisplayPort capability row.
        /// </summary>
        static private void UpdateUiVDMDisplayPortReceptacleIndication(DataGridView dgv,
                                                   CyParseVDMDisplayPort displayPort)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();
            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ReceptIndication;
            row0.Cells[1].Value = displayPort.ReceptacleIndication;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the signalling row, the third DisplayPort capability row.
        /// </summary>
        static private void UpdateUiVDMDisplayPortSignalling(DataGridView dgv,
                                                   CyParseVDMDisplayPort displayPort)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SignallingForDP;
            row1.Cells[1].Value = displayPort.Signalling;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the port capability row, which ends the DisplayPort mode breakdown.
        /// </summary>
        static private void UpdateUiVDMDisplayPortCapability(DataGridView dgv,
                                                   CyParseVDMDisplayPort displayPort)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PortCapability;
            row2.Cells[1].Value = displayPort.PortCapability;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the seven field rows of a Discover Mode object when the VDM header flags
        /// DisplayPort: reserved bits, UFP_D and DFP_D pin assignments, then four capability rows.
        /// It writes no title of its own, because UpdateUiVDMDiscoverMode has already written one.
        /// </summary>
        static private void UpdateUiVDMDisplayPort(DataGridView dgv,
                                                   CyParseVDMDisplayPort displayPort)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();
            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DPRsvd1;
            row0.Cells[1].Value = displayPort.Reserved;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UfpDPinAssign;
            row1.Cells[1].Value = displayPort.UFPDPinAssignment;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DfpDPinAssign;
            row2.Cells[1].Value = displayPort.DFPDPinAssignment;
            dgv.Rows.Add(row2);

            UpdateUiVDMDisplayPortUSBRev2Signal(dgv, displayPort);
            UpdateUiVDMDisplayPortReceptacleIndication(dgv, displayPort);
            UpdateUiVDMDisplayPortSignalling(dgv, displayPort);
            UpdateUiVDMDisplayPortCapability(dgv, displayPort);
        }

        /// <summary>
        /// Writes a title row for one Discover Mode object, then either the DisplayPort breakdown
        /// or a single generic mode row. The choice depends on the DisplayPort flag that
        /// UpdateUiVDM copies from the VDM header, so every mode object of one message uses the
        /// same layout.
        /// </summary>
        static private void UpdateUiVDMDiscoverMode(DataGridView dgv,
                                                    uint DisplayPort, 
                                                    CyParseVDMDiscoverMode discoverModes)
        {
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            rowO.Cells[0].Value = discoverModes.Item;
            rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Value = discoverModes.Value;
            rowO.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowO);

            // Display port if DP is this mode discovered
            if (DisplayPort == DISPLAY_PORT_SET)
            {
                UpdateUiVDMDisplayPort(dgv, discoverModes.DisplayPort);
            }
            else
            {
                // Generic case: one row whose label joins DiscMode, the parser's DiscoverModeIndex
                // and DiscModeBits. For example, index 2 reads DiscMode + "2" + DiscModeBits, and
                // the value is the raw Mode field.
                DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

                row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;

                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DiscMode + discoverModes.DiscoverModeIndex + CCGxProAnalyzer.Properties.Resources.DiscModeBits;

                row1.Cells[0].Style.Font = ValueColumnFont;
                row1.Cells[1].Value = discoverModes.Mode;
                dgv.Rows.Add(row1);
            }
        }

        /// <summary>
        /// Writes the HPD state value under its label.
        /// </summary>
        static private void UpdateUiDPStatusHPDState(DataGridView dgv,
                                                     CyParseDisplayPortStatus displayPortStatus)
        {
            // UpdateUiDPStatus calls this after the IRQ_HPD row, so on screen the HPD state
            // follows IRQ_HPD even though this helper is declared first.
            DataGridViewRow rowD = (DataGridViewRow)dgv.Rows[0].Clone();

            rowD.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowD.Cells[0].Style.Font = ValueColumnFont;
            rowD.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.HPDStateBits;
            rowD.Cells[1].Value = displayPortStatus.HPDState;
            dgv.Rows.Add(rowD);
        }

        /// <summary>
        /// Writes the IRQ_HPD row, the first of the seven flag rows that UpdateUiDPStatus writes
        /// after the reserved bits when the DfpUfp value is 2.
        /// </summary>
        static private void UpdateUiDPStatusIRQHPD(DataGridView dgv,
                                                   CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow rowC = (DataGridViewRow)dgv.Rows[0].Clone();

            rowC.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowC.Cells[0].Style.Font = ValueColumnFont;
            rowC.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.IRQHPDBits;
            rowC.Cells[1].Value = displayPortStatus.IRQHPD;
            dgv.Rows.Add(rowC);
        }

        /// <summary>
        /// Writes the exit-DP-mode request row, the third flag row after IRQ_HPD and HPD state.
        /// </summary>
        static private void UpdateUiDPStatusExitDpModeReq(DataGridView dgv,
                                                          CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();

            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ExitDpModeBits;
            row5.Cells[1].Value = displayPortStatus.ExitDpModeReq;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the USB configuration request row, the fourth flag row.
        /// </summary>
        static private void UpdateUiDPStatusUsbConfigReq(DataGridView dgv,
                                                         CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();
            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbCfgReqBits;
            row6.Cells[1].Value = displayPortStatus.UsbConfigReq;
            dgv.Rows.Add(row6);
        }

        /// <summary>
        /// Writes the multi-function preference row, the fifth flag row.
        /// </summary>
        static private void UpdateUiDPStatusMultiFunc(DataGridView dgv,
                                                      CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MultFuncPrefBits;
            row7.Cells[1].Value = displayPortStatus.MultiFunc;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Writes the enabled row, the sixth flag row.
        /// </summary>
        static private void UpdateUiDPStatusEnabled(DataGridView dgv,
                                                    CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow row8 = (DataGridViewRow)dgv.Rows[0].Clone();

            row8.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row8.Cells[0].Style.Font = ValueColumnFont;
            row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.EnabledBits;
            row8.Cells[1].Value = displayPortStatus.Enabled;
            dgv.Rows.Add(row8);
        }

        /// <summary>
        /// Writes the power-low row, the last of the seven flag rows.
        /// </summary>
        static private void UpdateUiDPStatusPowerLow(DataGridView dgv,
                                                     CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();

            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Style.Font = ValueColumnFont;
            row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrLowBits;
            row9.Cells[1].Value = displayPortStatus.PowerLow;
            dgv.Rows.Add(row9);
        }

        /// <summary>
        /// Writes the DFP/UFP connected row. It is the only field row written regardless of the
        /// dfp_ufp argument and closes every DP status block.
        /// </summary>
        static private void UpdateUiDPStatusDfpUfp(DataGridView dgv,
                                                   CyParseDisplayPortStatus displayPortStatus)
        {
            DataGridViewRow rowB = (DataGridViewRow)dgv.Rows[0].Clone();

            rowB.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            rowB.Cells[0].Style.Font = ValueColumnFont;
            rowB.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DfpDUfpConnectedBits;
            rowB.Cells[1].Value = displayPortStatus.DfpUfp;
            dgv.Rows.Add(rowB);
        }

        /// <summary>
        /// Renders a DisplayPort status object. When dfp_ufp equals 2 the block has ten rows:
        /// title, reserved bits, seven flags and the DFP/UFP row. Any other value gives only the
        /// title and the DFP/UFP row. UpdateUiVDM calls it for command 0x10, and UpdateUiVDMMode
        /// calls it for a DisplayPort Attention.
        /// </summary>
        static private void UpdateUiDPStatus(DataGridView dgv,
                                             ushort dfp_ufp,
                                             CyParseDisplayPortStatus displayPortStatus)
        { 
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            rowO.Cells[0].Value = displayPortStatus.Item;
            rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Value = displayPortStatus.Value;
            rowO.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowO);

            // The ushort is widened to uint for the comparison. Example: 2 matches; 0 or 1 skip
            // straight to the DFP/UFP row.
            if (dfp_ufp == UFP_SENT)
            {
                DataGridViewRow rowA = (DataGridViewRow)dgv.Rows[0].Clone();

                rowA.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                rowA.Cells[0].Style.Font = ValueColumnFont;
                rowA.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DpStatusRsvd1Bits;
                rowA.Cells[1].Value = displayPortStatus.Reserved;
                dgv.Rows.Add(rowA);

                UpdateUiDPStatusIRQHPD(dgv, displayPortStatus);
                UpdateUiDPStatusHPDState(dgv, displayPortStatus);
                UpdateUiDPStatusExitDpModeReq(dgv, displayPortStatus);
                UpdateUiDPStatusUsbConfigReq(dgv, displayPortStatus);
                UpdateUiDPStatusMultiFunc(dgv, displayPortStatus);
                UpdateUiDPStatusEnabled(dgv, displayPortStatus);
                UpdateUiDPStatusPowerLow(dgv, displayPortStatus);
            }

            UpdateUiDPStatusDfpUfp(dgv, displayPortStatus);
        }

        /// <summary>
        /// Renders Enter Mode, Exit Mode and Attention objects. It prepares a title row that names
        /// the command with vdmMode.Data in hex, and a value row holding EnterExitModeData. Both
        /// rows are added only when DisplayPort is not set. When it is set, an Attention object is
        /// shown through UpdateUiDPStatus, and Enter or Exit objects add no rows.
        /// </summary>
        static private void UpdateUiVDMMode(DataGridView dgv, 
                                            ushort DfpUfp,
                                            uint commandType,
                                            uint DisplayPort, 
                                            CyParseVDMMode vdmMode)
        {
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            rowO.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            // tempStatus starts empty, so a commandType other than the three mode codes leaves the
            // title label empty. UpdateUiVDM routes objects here by the header's CommandType, but
            // this method tests the separate parsedVDM.CommandType passed in.
            string tempStatus = string.Empty;
            if (commandType == (byte)CyCmdType.COMMAND_TYPE_ENTER_MODE)
            {
                // Data.ToString takes the HexConversion resource as its format string. The result
                // sits between the command's prefix resource and CloseBraces.
                tempStatus = CCGxProAnalyzer.Properties.Resources.EnterModeHex + vdmMode.Data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CloseBraces;
            }
            else if (commandType == (byte)CyCmdType.COMMAND_TYPE_EXIT_MODE)
            {
                tempStatus = CCGxProAnalyzer.Properties.Resources.ExitModeHex + vdmMode.Data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CloseBraces;
            }
            else if (commandType == (byte)CyCmdType.COMMAND_TYPE_ATTENTION)
            {
                // A DisplayPort Attention gets no hex title here, because its DP status block
                // supplies its own title row.
                if (DisplayPort != DISPLAY_PORT_SET)
                {
                    tempStatus = CCGxProAnalyzer.Properties.Resources.AttentionHex + vdmMode.Data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CloseBraces;
                }
            }
            rowO.Cells[0].Value = tempStatus;
            // The title font is the grid's own font made bold, not the Courier New face that most
            // other title rows use.
            rowO.Cells[0].Style.Font = new Font(dgv.Font, FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            // The title row is built in every case but appended only outside DisplayPort mode.
            if (DisplayPort != DISPLAY_PORT_SET)
            {
                dgv.Rows.Add(rowO);
            }

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            // The second pass over commandType replaces the title text with the matching ...Bits
            // label for the value row.
            if (commandType == (byte)CyCmdType.COMMAND_TYPE_ENTER_MODE)
            {
                tempStatus = CCGxProAnalyzer.Properties.Resources.EnterModeBits;
            }
            else if (commandType == (byte)CyCmdType.COMMAND_TYPE_EXIT_MODE)
            {
                tempStatus = CCGxProAnalyzer.Properties.Resources.ExitModeBits;
            }
            else if (commandType == (byte)CyCmdType.COMMAND_TYPE_ATTENTION)
            {
                if (DisplayPort != DISPLAY_PORT_SET)
                {
                    tempStatus = CCGxProAnalyzer.Properties.Resources.AttentionBits;
                }
                else
                {
                    // The DP status rows are appended here. row1 is not added in this branch, so
                    // the status block stands alone under the VDM header.
                    UpdateUiDPStatus(dgv, DfpUfp, vdmMode.DisplayPortStatus);
                }
            }

            // For a commandType that matches none of the three codes, tempStatus is still empty at
            // this point, so the value row has no label.
            row1.Cells[0].Value = tempStatus;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[1].Value = vdmMode.EnterExitModeData;
            if (DisplayPort != DISPLAY_PORT_SET)
            {
                dgv.Rows.Add(row1);
            }
        }

        /// <summary>
        /// Writes a title row for a DisplayPort configure object, with Item in cell 0 and Value in
        /// cell 1, bold Courier New in white on SteelBlue.
        /// </summary>
        static private void UpdateUiDpConfigure(DataGridView dgv,
                                                CyParseVDMDisplayPortConfiguration displayPortConfig)
        {
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            rowO.Cells[0].Value = displayPortConfig.Item;
            rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Value = displayPortConfig.Value;
            rowO.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowO);
        }

        /// <summary>
        /// Writes the ConfigUFP value under the ConfigUFPPinAssignBits label, placed between the
        /// two reserved rows of the configure block.
        /// </summary>
        static private void UpdateUiConfigUfpUPinAssignment(DataGridView dgv,
                                                            CyParseVDMDisplayPortConfiguration displayPortConfig)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ConfigUFPPinAssignBits;
            row2.Cells[1].Value = displayPortConfig.ConfigUFP;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the signalling-for-DP-protocol row, after the second reserved field.
        /// </summary>
        static private void UpdateUiSignallingDPProtocol(DataGridView dgv,
                                                         CyParseVDMDisplayPortConfiguration displayPortConfig)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SignallingForDPProtocol;
            row3.Cells[1].Value = displayPortConfig.SignallingDPProtocol;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the select configuration row, the last row of the configure block.
        /// </summary>
        static private void UpdateUiSelectConfig(DataGridView dgv,
                                                 CyParseVDMDisplayPortConfiguration displayPortConfig)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SelectConfiguraion;
            row4.Cells[1].Value = displayPortConfig.SelectConfig;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the full block for a DisplayPort configure object (command 0x11). Each object
        /// gets six rows: title, reserved1, UFP pin assignment, reserved2, signalling and select
        /// configuration.
        /// </summary>
        static private void UpdateUiVDMDisplayPortConfiguration(DataGridView dgv,
                                                                CyParseVDMDisplayPortConfiguration displayPortConfig)
        {
            DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

            rowO.Cells[0].Value = displayPortConfig.Item;
            rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            rowO.Cells[1].Value = displayPortConfig.Value;
            rowO.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                10,
                                                FontStyle.Bold);
            rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
            rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
            dgv.Rows.Add(rowO);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DpConfigRsvd1;
            row1.Cells[1].Value = displayPortConfig.Reserved1;
            dgv.Rows.Add(row1);

            UpdateUiConfigUfpUPinAssignment(dgv, displayPortConfig);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();
            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;        
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DpConfigRsvd2;
            row3.Cells[1].Value = displayPortConfig.Reserved2;
            dgv.Rows.Add(row3);

            UpdateUiSignallingDPProtocol(dgv, displayPortConfig);
            UpdateUiSelectConfig(dgv, displayPortConfig);
        }

        /// <summary>
        /// Walks dataObjCnt data objects of a VDM. Index 0 is the VDM header: a VDM message banner,
        /// the header's title row, the vendor ID row and the structured or unstructured header
        /// fields. Each later index is routed by vdmHeader.CommandType to a writer that reads the
        /// parser's per-command array at the same dataObjIdx, so slot 0 of those arrays is never
        /// read here.
        /// </summary>
        static private void UpdateUiVDM(DataGridView dgv,
                                        uint dataObjCnt,
                                        CyParseVDM parsedVDM)
        {
            uint dataObjIdx;
            // headerParsed is local, so each call starts again with the header and the value
            // changes only once per call.
            uint headerParsed = VDM_HEADER_NOT_PARSED;
            StringBuilder tempStr;
            // vdmHeader stays null until the first iteration assigns it. The else branch that
            // reads it runs only after index 0 has passed.
            CyParseVDMHeader vdmHeader = null;

            // Written only in the Discover Mode case; the other cases read vdmHeader.DisplayPort
            // directly.
            uint DisplayPort = 0;

            for(dataObjIdx = 0; dataObjIdx < dataObjCnt; dataObjIdx++)
            {
                // A row is cloned on every iteration but used only on the header iteration; the
                // command writers clone their own rows.
                DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

                if (headerParsed == VDM_HEADER_NOT_PARSED)
                {
                    vdmHeader = parsedVDM.VDMHeader;

                    // StructuredVDM 1 gives the SVID label text and any other value gives VID.
                    // tempStr is used only in the vendor ID label below.
                    if (vdmHeader.StructuredVDM == STRUCTURED_VDM)
                    {
                        tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.SVIDString);
                    }
                    else
                    {
                        tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.VIDString);
                    }
                    // Banner row: only the label cell has text, and cell 1 gets the banner color
                    // without a value.
                    StringBuilder vdmMsgStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.VDMMsg);
                    rowO.Cells[0].Value = vdmMsgStr;
                    rowO.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                        10,
                                                        FontStyle.Bold);
                    rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                    rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                    rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                    dgv.Rows.Add(rowO);

                    // Title row for the VDM header object itself, with its Item and Value.
                    DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
                    
                    row1.Cells[0].Value = vdmHeader.Item;
                    row1.Cells[0].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                        10,
                                                        FontStyle.Bold);
                    row1.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                    row1.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                    row1.Cells[1].Value = vdmHeader.Value;
                    row1.Cells[1].Style.Font = new Font(CCGxProAnalyzer.Properties.Resources.FontCourierNew,
                                                        10,
                                                        FontStyle.Bold);
                    row1.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                    row1.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                    dgv.Rows.Add(row1);


                    DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();                    
                    row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                    row2.Cells[0].Style.Font = ValueColumnFont;
                    // The label joins VendorIDString, OpenBraces, the SVID or VID text,
                    // CloseBraces and VendorIDBits; the concatenation calls ToString on the
                    // StringBuilder.
                    row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VendorIDString + CCGxProAnalyzer.Properties.Resources.OpenBraces + tempStr + CCGxProAnalyzer.Properties.Resources.CloseBraces + CCGxProAnalyzer.Properties.Resources.VendorIDBits;
                    row2.Cells[1].Value = vdmHeader.VendorID;
                    dgv.Rows.Add(row2);

                    // This tests 0 for unstructured, while the label above tests 1 for structured,
                    // so a value of 2 gets the VID label with the structured rows.
                    if (vdmHeader.StructuredVDM == UNSTRUCTURED_VDM)
                    {
                        UpdateUiUnStructuredVDM(dgv, vdmHeader.UnStructuredVDMData);
                    }
                    else
                    {
                        UpdateUiStructuredVDM(dgv, vdmHeader.StructuredVDMData);
                    }

                    headerParsed = VDM_HEADER_PARSED;
                }
                else
                {
                    // Example, Discover Identity with dataObjCnt 5: index 0 writes the header,
                    // then indices 1 to 4 write the ID header, cert stat, product VDO and cable or
                    // AMA VDO. A command code not listed here adds nothing for its objects.
                    switch (vdmHeader.CommandType)
                    {
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_IDENTITY:
                            UpdateUiVDMDiscoverIdentity(dgv, dataObjIdx, parsedVDM.DiscoverIdentity[dataObjIdx]);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_SVID_VDO:
                            UpdateUiVDMDiscoverSVID(dgv, parsedVDM.DiscoverSVID[dataObjIdx]);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_MODE:
                            // The flag is copied before each Discover Mode call; the local has no
                            // effect outside this case.
                            DisplayPort = vdmHeader.DisplayPort;
                            UpdateUiVDMDiscoverMode(dgv, DisplayPort, parsedVDM.DiscoverMode[dataObjIdx]);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_ENTER_MODE:
                        case (byte)CyCmdType.COMMAND_TYPE_EXIT_MODE:
                        case (byte)CyCmdType.COMMAND_TYPE_ATTENTION:
                            // parsedVDM.CommandType, not the header's value, is passed to
                            // UpdateUiVDMMode to choose the labels. The header's DisplayPort flag
                            // decides whether DP status rows replace the mode rows.
                            UpdateUiVDMMode(dgv, parsedVDM.DfpUfp, parsedVDM.CommandType, vdmHeader.DisplayPort, parsedVDM.VDMMode[dataObjIdx]);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DP:
                            // DP status objects use parsedVDM.DfpUfp to choose between the full
                            // and the short layout.
                            UpdateUiDPStatus(dgv, parsedVDM.DfpUfp, parsedVDM.DPStatus[dataObjIdx]);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DP_CONFIG:
                            UpdateUiVDMDisplayPortConfiguration(dgv, parsedVDM.DPConfiguration[dataObjIdx]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the dual-role power row, the first flag of a fixed source object after its
        /// supply-type row.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedDualRolePow(DataGridView dgv,
                                                                      CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DualRolePwrBits;
            row1.Cells[1].Value = srcFixed.DualRolePwr;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the USB suspend support row, the second flag. Sink fixed objects show higher
        /// capability in this position instead.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedUsbSuspend(DataGridView dgv,
                                                                     CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbSuspendSupportBits;
            row2.Cells[1].Value = srcFixed.UsbSuspend;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the externally-powered row, the third flag of the fixed source layout.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedExtPowered(DataGridView dgv,
                                                                    CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ExtPoweredBits;
            row3.Cells[1].Value = srcFixed.ExtPwr;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the USB communications capable row, the fourth flag.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedUsbCommCap(DataGridView dgv,
                                                                     CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbCommCapableBits;
            row4.Cells[1].Value = srcFixed.UsbCommnCapable;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the data role swap row, the last flag before the reserved bits.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedDataRoleSwap(DataGridView dgv,
                                                                       CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();

            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DataRoleSwapBits;
            row5.Cells[1].Value = srcFixed.DataRoleSwap;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the peak current row, the first field after the reserved bits. The sink fixed
        /// layout has no such row.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedPeakCurrent(DataGridView dgv,
                                                                      CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PeakCurrentBits;
            row7.Cells[1].Value = srcFixed.PeakCurrent;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Writes FixedVolt under the VoltInMvBits label, shown as the parser supplies it.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedVolt(DataGridView dgv,
                                                               CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row8 = (DataGridViewRow)dgv.Rows[0].Clone();

            row8.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row8.Cells[0].Style.Font = ValueColumnFont;
            row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VoltInMvBits;
            row8.Cells[1].Value = srcFixed.FixedVolt;
            dgv.Rows.Add(row8);
        }

        /// <summary>
        /// Writes the maximum current row, the last row of the fixed source layout.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixedMaxCurr(DataGridView dgv,
                                                                  CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();

            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Style.Font = ValueColumnFont;
            row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxCurrBits;
            row9.Cells[1].Value = srcFixed.FixedMaxCurrent;
            dgv.Rows.Add(row9);
        }
        /// <summary>
        /// Writes the fixed source object layout: a supply-type row valued with the Fixed resource,
        /// five flag rows, reserved bits, peak current, voltage and maximum current, ten rows in
        /// all.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyFixed(DataGridView dgv,
                                                           CyParseSrcPwrSupplyFixed srcFixed)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Fixed;
            dgv.Rows.Add(row0);

            UpdateUiSourcePowerSupplyFixedDualRolePow(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedUsbSuspend(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedExtPowered(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedUsbCommCap(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedDataRoleSwap(dgv, srcFixed);

            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();
            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.FixedRsvd1;
            row6.Cells[1].Value = srcFixed.Reserved;
            dgv.Rows.Add(row6);

            UpdateUiSourcePowerSupplyFixedPeakCurrent(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedVolt(dgv, srcFixed);
            UpdateUiSourcePowerSupplyFixedMaxCurr(dgv, srcFixed);
        }

        /// <summary>
        /// Writes the battery source layout: a supply-type row valued with the Battery resource,
        /// then maximum voltage, minimum voltage and maximum allowable power.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyBattery(DataGridView dgv,
                                                             CyParseSrcPwrSupplyBattery srcbattery)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Battery;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxVoltBits;
            row1.Cells[1].Value = srcbattery.MaxVolt;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinVoltBits;
            row2.Cells[1].Value = srcbattery.MinVolt;
            dgv.Rows.Add(row2);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxAllowablePowerBits;
            row3.Cells[1].Value = srcbattery.MaxAllowablePower;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the variable source layout: supply type, maximum and minimum voltage, and maximum
        /// current. The current row reuses MaxCurrBits, the same label as the last fixed source
        /// row.
        /// </summary>
        static private void UpdateUiSourcePowerSupplyVariable(DataGridView dgv,
                                                              CyParseSrcPwrSupplyVariable srcVariable)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Variable;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
     
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxVoltBits;
            row1.Cells[1].Value = srcVariable.MaxVolt;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinVoltBits;
            row2.Cells[1].Value = srcVariable.MinVolt;
            dgv.Rows.Add(row2);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();
            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxCurrBits;
            row3.Cells[1].Value = srcVariable.MaxAllowableCurrent;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes each source capability object: a bold title numbered from 1 holding the raw
        /// DataObjValue, then the layout chosen by PwrSupply[idx]. The Fixed, Battery and Variable
        /// arrays are indexed with the same idx, and only the array that matches PwrSupply is read.
        /// Unlike in UpdateUiVDM, index 0 is a real object here.
        /// </summary>
        static private void UpdateUiSrcCapability(DataGridView dgv,
                                                  uint dataObjCnt,
                                                  CyParseSrcCapability srcCapability)
        {
            for (var idx = 0; idx < dataObjCnt; idx++)
            {
                DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

                // Numbering adds one to idx, so the first object reads PwrDataObjSrc + "1".
                StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.PwrDataObjSrc + (idx + 1));
                rowO.Cells[0].Value = tempStr;
                rowO.Cells[0].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                rowO.Cells[1].Value = srcCapability.DataObjValue[idx];
                rowO.Cells[1].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                dgv.Rows.Add(rowO);

                // A PwrSupply value outside 0 to 2 leaves only the title row for that object.
                switch (srcCapability.PwrSupply[idx])
                {
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_FIXED:
                        UpdateUiSourcePowerSupplyFixed(dgv, srcCapability.Fixed[idx]);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_BATTERY:
                        UpdateUiSourcePowerSupplyBattery(dgv, srcCapability.Battery[idx]);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_VARIABLE:
                        UpdateUiSourcePowerSupplyVariable(dgv, srcCapability.Variable[idx]);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the Fixed supply-type row of the sink fixed layout.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedType(DataGridView dgv)
        {
            // Takes no data object: the value cell holds the Fixed resource text, not parsed data.
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();
            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Fixed;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the dual-role power row, the first flag of a fixed sink object.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedDualRolePower(DataGridView dgv,
                                                                        CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DualRolePwrBits;
            row1.Cells[1].Value = sinkFixed.DualRolePwr;
            dgv.Rows.Add(row1);
        }

        /// <summary>
        /// Writes the higher capability row. It exists only in the sink fixed layout, which has USB
        /// suspend in this position on the source side.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedHigherCap(DataGridView dgv,
                                                                    CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.HigherCapabilityBits;
            row2.Cells[1].Value = sinkFixed.HigherCapability;
            dgv.Rows.Add(row2);
        }

        /// <summary>
        /// Writes the externally-powered row, the third flag of the sink fixed layout.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedExtPow(DataGridView dgv,
                                                                 CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();
            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ExtPoweredBits;
            row3.Cells[1].Value = sinkFixed.ExtPwr;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes the USB communications capable row, the fourth flag.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedUsbCommCapable(DataGridView dgv,
                                                                         CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbCommCapableBits;
            row4.Cells[1].Value = sinkFixed.UsbCommnCapable;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// Writes the data role swap row under DataRoleSwapBits, the last flag before the sink
        /// reserved bits.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedRoleSwap(DataGridView dgv,
                                                                   CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row5 = (DataGridViewRow)dgv.Rows[0].Clone();
            row5.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row5.Cells[0].Style.Font = ValueColumnFont;
            row5.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.DataRoleSwapBits;
            row5.Cells[1].Value = sinkFixed.DataRoleSwap;
            dgv.Rows.Add(row5);
        }

        /// <summary>
        /// Writes the sink voltage row under VoltInMvBits, the same label as the source fixed
        /// voltage.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedVolt(DataGridView dgv,
                                                               CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.VoltInMvBits;
            row7.Cells[1].Value = sinkFixed.Volt;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Writes the operational current row, which ends the fixed sink layout.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixedOpeCurrent(DataGridView dgv,
                                                                     CyParseSinkPwrSupplyFixed sinkFixed)
        {
            DataGridViewRow row8 = (DataGridViewRow)dgv.Rows[0].Clone();

            row8.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row8.Cells[0].Style.Font = ValueColumnFont;
            row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.OperationalCurrentBits;
            row8.Cells[1].Value = sinkFixed.OperationalCurrent;
            dgv.Rows.Add(row8);
        }

        /// <summary>
        /// Writes the battery sink layout. Its last row shows MaxAllowablePower under the
        /// OperationalPwrIn250 label, where the source battery layout uses MaxAllowablePowerBits.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyBattery(DataGridView dgv,
                                                           CyParseSinkPwrSupplyBattery sinkBattery)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Battery;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxVoltBits;
            row1.Cells[1].Value = sinkBattery.MaxVolt;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinVoltBits;
            row2.Cells[1].Value = sinkBattery.MinVolt;
            dgv.Rows.Add(row2);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.OperationalPwrIn250;
            row3.Cells[1].Value = sinkBattery.MaxAllowablePower;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Fixed sink PDO layout.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyFixed(DataGridView dgv,
                                                         CyParseSinkPwrSupplyFixed sinkFixed)
        {
            // Row order: supply type, dual role, higher capability, externally powered, USB
            // communications, data role swap, reserved bits, voltage and operational current. That
            // is nine rows, one fewer than the fixed source layout, which also has peak current.
            UpdateUiSinkPowerSupplyFixedType(dgv);
            UpdateUiSinkPowerSupplyFixedDualRolePower(dgv, sinkFixed);
            UpdateUiSinkPowerSupplyFixedHigherCap(dgv, sinkFixed);
            UpdateUiSinkPowerSupplyFixedExtPow(dgv, sinkFixed);
            UpdateUiSinkPowerSupplyFixedUsbCommCapable(dgv, sinkFixed);
            UpdateUiSinkPowerSupplyFixedRoleSwap(dgv, sinkFixed);
            DataGridViewRow row6 = (DataGridViewRow)dgv.Rows[0].Clone();
            row6.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row6.Cells[0].Style.Font = ValueColumnFont;
            row6.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.SinkRsvd1;
            row6.Cells[1].Value = sinkFixed.Reserved;
            dgv.Rows.Add(row6);

            UpdateUiSinkPowerSupplyFixedVolt(dgv, sinkFixed);
            UpdateUiSinkPowerSupplyFixedOpeCurrent(dgv, sinkFixed);
        }

        /// <summary>
        /// Writes the variable sink layout. Its last row shows MaxAllowableCurrent labeled as
        /// operational current, where the source variable layout labels it as maximum current.
        /// </summary>
        static private void UpdateUiSinkPowerSupplyVariable(DataGridView dgv,
                                                            CyParseSinkPwrSupplyVariable sinkVariable)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.PwrSupplyType;
            row0.Cells[1].Value = CCGxProAnalyzer.Properties.Resources.Variable;
            dgv.Rows.Add(row0);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxVoltBits;
            row1.Cells[1].Value = sinkVariable.MaxVolt;
            dgv.Rows.Add(row1);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinVoltBits;
            row2.Cells[1].Value = sinkVariable.MinVolt;
            dgv.Rows.Add(row2);

            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();
            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.OperationalCurrentBits;
            row3.Cells[1].Value = sinkVariable.MaxAllowableCurrent;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Works like UpdateUiSrcCapability but with PwrObjSink titles and the sink layouts.
        /// Numbering starts at 1, and the per-type arrays share idx with PwrSupply and
        /// DataObjValue.
        /// </summary>
        static private void UpdateUiSinkCapability(DataGridView dgv,
                                                   uint dataObjCnt,
                                                   CyParseSinkCapability sinkCapability)
        {
            for (var idx = 0; idx < dataObjCnt; idx++)
            {
                DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

                StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.PwrObjSink + (idx + 1));
                rowO.Cells[0].Value = tempStr;
                rowO.Cells[0].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                rowO.Cells[1].Value = sinkCapability.DataObjValue[idx];
                rowO.Cells[1].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                dgv.Rows.Add(rowO);

                // An unmatched PwrSupply value gives a title row alone.
                switch (sinkCapability.PwrSupply[idx])
                {
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_FIXED:
                        UpdateUiSinkPowerSupplyFixed(dgv, sinkCapability.Fixed[idx]);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_BATTERY:
                        UpdateUiSinkPowerSupplyBattery(dgv, sinkCapability.Battery[idx]);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_VARIABLE:
                        UpdateUiSinkPowerSupplyVariable(dgv, sinkCapability.Variable[idx]);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the no-USB-suspend row, the fourth flag row of a request, after the USB capable
        /// row.
        /// </summary>
        static private void UpdateUiNoUsbSuspend(DataGridView dgv,
                                                 CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row7 = (DataGridViewRow)dgv.Rows[0].Clone();

            row7.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row7.Cells[0].Style.Font = ValueColumnFont;
            row7.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.NoUsbSuspendBits;
            row7.Cells[1].Value = requestCapabilityData.NoUsbSuspend;
            dgv.Rows.Add(row7);
        }

        /// <summary>
        /// Writes the displayed GiveBackFlag. The separate GiveBackFlagValue field is the one that
        /// chooses the label of the request's last row.
        /// </summary>
        static private void UpdateUiGiveBackFlag(DataGridView dgv,
                                                 CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.GiveBackFlagBits;
            row0.Cells[1].Value = requestCapabilityData.GiveBackFlag;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes the capability mismatch row, directly after the give-back row.
        /// </summary>
        static private void UpdateUiCapabilityMismatch(DataGridView dgv,
                                                       CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row3 = (DataGridViewRow)dgv.Rows[0].Clone();

            row3.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row3.Cells[0].Style.Font = ValueColumnFont;
            row3.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CapMismatchBits;
            row3.Cells[1].Value = requestCapabilityData.CapabilityMismatch;
            dgv.Rows.Add(row3);
        }

        /// <summary>
        /// Writes UsbCapable under the UsbCommCaoableReqBits label resource, between capability
        /// mismatch and no-USB-suspend.
        /// </summary>
        static private void UpdateUiUSBCapable(DataGridView dgv,
                                               CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row4 = (DataGridViewRow)dgv.Rows[0].Clone();

            row4.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row4.Cells[0].Style.Font = ValueColumnFont;
            row4.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.UsbCommCaoableReqBits;
            row4.Cells[1].Value = requestCapabilityData.UsbCapable;
            dgv.Rows.Add(row4);
        }

        /// <summary>
        /// The label depends on the supply type: Fixed (0) or Variable (2) gets
        /// OpeCurrentReq10mABits and Battery (1) gets OpeCurrentReq250mWBits. For any other value
        /// this method sets no label, but the value row is still added.
        /// </summary>
        static private void UpdateUiOperatingCurrent(DataGridView dgv,
                                                     CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row8 = (DataGridViewRow)dgv.Rows[0].Clone();

            row8.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row8.Cells[0].Style.Font = ValueColumnFont;
            if (requestCapabilityData.PwrSupply == PWR_SUPPLY_FIXED || requestCapabilityData.PwrSupply == PWR_SUPPLY_VARIABLE)
            {
                row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.OpeCurrentReq10mABits;
            }
            else if (requestCapabilityData.PwrSupply == PWR_SUPPLY_BATTERY)
            {
                row8.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.OpeCurrentReq250mWBits;
            }

            row8.Cells[1].Value = requestCapabilityData.OperatingCurrent;
            dgv.Rows.Add(row8);
        }

        /// <summary>
        /// Picks one of four labels with two tests. The supply type picks the current form (Fixed
        /// or Variable) or the power form (Battery), and GiveBackFlagValue 1 picks minimum over
        /// maximum. Example: Battery with flag 1 gets MinOperPower250mWBits; Fixed with flag 0 gets
        /// MaxOperCurr10mABits.
        /// </summary>
        static private void UpdateUiMinMaxOperatingCurrent(DataGridView dgv,
                                                           CyParseRequestCapabilityData requestCapabilityData)
        {
            DataGridViewRow row9 = (DataGridViewRow)dgv.Rows[0].Clone();

            row9.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row9.Cells[0].Style.Font = ValueColumnFont;
            if (requestCapabilityData.PwrSupply == PWR_SUPPLY_FIXED || requestCapabilityData.PwrSupply == PWR_SUPPLY_VARIABLE)
            {
                if (requestCapabilityData.GiveBackFlagValue == GIVE_FLAG_SET)
                {
                    row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinOperCurr10mABits;
                }
                else
                {
                    row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxOperCurr10mABits;
                }
            }
            else if (requestCapabilityData.PwrSupply == PWR_SUPPLY_BATTERY)
            {
                if (requestCapabilityData.GiveBackFlagValue == GIVE_FLAG_SET)
                {
                    row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MinOperPower250mWBits;
                }
                else
                {
                    row9.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.MaxOperPower250mWBits;
                }
            }

            row9.Cells[1].Value = requestCapabilityData.MinMaxOperatingCurrent;
            dgv.Rows.Add(row9);
        }

        /// <summary>
        /// Writes ten rows per request object: a title numbered from 1 with its DataObjValue,
        /// reserved1, object position, give back, capability mismatch, USB capable, no USB suspend,
        /// reserved2, operating current and the min/max row.
        /// </summary>
        static private void UpdateUiRequestCapability(DataGridView dgv,
                                                      uint dataObjCnt,
                                                      CyParseRequestCapability requestCapability)
        {
            for (var idx = 0; idx < dataObjCnt; idx++)
            {
                CyParseRequestCapabilityData requestData = requestCapability.RequestCapabilityData[idx];

                // A failed parse ends the whole loop with an error box. Rows already added for
                // earlier objects stay, and later objects are not shown; for example, with three
                // objects and the second failing, the grid keeps the first block only.
                if(requestData.Success == false)
                {
                    MessageBox.Show(CCGxProAnalyzer.Properties.Resources.RequestError,
                                    CCGxProAnalyzer.Properties.Resources.ApplicationName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

                StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.ReqDataObj + (idx + 1));
                rowO.Cells[0].Value = tempStr;
                rowO.Cells[0].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                rowO.Cells[1].Value = requestData.DataObjValue;
                rowO.Cells[1].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                dgv.Rows.Add(rowO);

                DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();
                row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                row1.Cells[0].Style.Font = ValueColumnFont;
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ReqCapRsvd1;
                row1.Cells[1].Value = requestData.Reserved1;
                dgv.Rows.Add(row1);

                DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

                row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                row2.Cells[0].Style.Font = ValueColumnFont;
                row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ObjPosiBits;
                row2.Cells[1].Value = requestData.ObjPosition;
                dgv.Rows.Add(row2);

                UpdateUiGiveBackFlag(dgv, requestData);

                UpdateUiCapabilityMismatch(dgv, requestData);

                UpdateUiUSBCapable(dgv, requestData);


                UpdateUiNoUsbSuspend(dgv, requestData);

                DataGridViewRow rowC = (DataGridViewRow)dgv.Rows[0].Clone();
             
                rowC.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                rowC.Cells[0].Style.Font = ValueColumnFont;
                rowC.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.ReqCapRsvd2;
                rowC.Cells[1].Value = requestData.Reserved2;
                dgv.Rows.Add(rowC);

                UpdateUiOperatingCurrent(dgv, requestData);

                UpdateUiMinMaxOperatingCurrent(dgv, requestData);
            }
        }

        /// <summary>
        /// Writes the BIST mode row, directly after each BIST object's title.
        /// </summary>
        static private void UpdateUiBistMode(DataGridView dgv,
                                             CyParseBistCapabilityData bistCapabilityData)
        {
            DataGridViewRow row0 = (DataGridViewRow)dgv.Rows[0].Clone();

            row0.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row0.Cells[0].Style.Font = ValueColumnFont;
            row0.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.BistModeBits ;
            row0.Cells[1].Value = bistCapabilityData.BistMode;
            dgv.Rows.Add(row0);
        }

        /// <summary>
        /// Writes per BIST object a title numbered from 1, the BIST mode, the reserved bits, and
        /// one more row whose label depends on the mode type. All value rows read the
        /// CyParseBistCapabilityData at the same idx.
        /// </summary>
        static private void UpdateUiBistCapability(DataGridView dgv,
                                                   uint dataObjCnt,
                                                   CyParseBistCapability bistCapability)
        {
            for (var idx = 0; idx < dataObjCnt; idx++)
            {
                CyParseBistCapabilityData bistData = bistCapability.BistCapabilityData[idx];

                DataGridViewRow rowO = (DataGridViewRow)dgv.Rows[0].Clone();

                StringBuilder tempStr = new StringBuilder(CCGxProAnalyzer.Properties.Resources.BistDataObjMits + (idx + 1));
                rowO.Cells[0].Value = tempStr;
                rowO.Cells[0].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[0].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[0].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                rowO.Cells[1].Value = bistData.DataObjValue;
                rowO.Cells[1].Style.Font = new Font(dgv.Font, FontStyle.Bold);
                rowO.Cells[1].Style.ForeColor = CCMSG_OBJ_HDR_FORE_COLOR;
                rowO.Cells[1].Style.BackColor = CCMSG_OBJ_HDR_BACK_COLOR;
                dgv.Rows.Add(rowO);

                UpdateUiBistMode(dgv, bistData);

                DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

                row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                row1.Cells[0].Style.Font = ValueColumnFont;
                row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.BistModeRsvd1;
                row1.Cells[1].Value = bistData.Reserved1;
                dgv.Rows.Add(row1);

                DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();
                row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                row2.Cells[0].Style.Font = ValueColumnFont;

                // The value is ReturnedErrorCounter in both branches; only the label changes. Mode
                // type 2 names it the error counter, while for example mode 5 labels it
                // BistModeRsvd2.
                if (bistData.BistModeType == BIST_MODE_RETURNED_COUNTER)
                {
                    row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.BistErrCounterBits;
                }
                else
                {
                    row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.BistModeRsvd2;
                }

                row2.Cells[1].Value = bistData.ReturnedErrorCounter;
                dgv.Rows.Add(row2);
            }
        }

        /// <summary>
        /// Writes the fixed header sequence: title, reserved1, data objects, message ID, power
        /// role, spec revision, port role, reserved2 and message type. MsgTypeString then picks one
        /// section writer. An unmatched type, or an ObjectCount of 0, ends the rendering after the
        /// header rows.
        /// </summary>
        static private void UpdateUiForCCMsg(DataGridView dgv,
                                             CyParseCCMessage parsedCCMsg)
        {
            UpdateUiHeader(dgv, parsedCCMsg);

            DataGridViewRow row1 = (DataGridViewRow)dgv.Rows[0].Clone();

            row1.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row1.Cells[0].Style.Font = ValueColumnFont;
            row1.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CCRsvd1;
            row1.Cells[1].Value = parsedCCMsg.Reserved1;
            dgv.Rows.Add(row1);

            UpdateUiDataObj(dgv, parsedCCMsg);

            UpdateUiMsgID(dgv, parsedCCMsg);

            UpdateUiPowerRole(dgv, parsedCCMsg);

            UpdateUiSpecRev(dgv, parsedCCMsg);

            UpdateUiPortRole(dgv, parsedCCMsg);

            DataGridViewRow row2 = (DataGridViewRow)dgv.Rows[0].Clone();

            row2.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
            row2.Cells[0].Style.Font = ValueColumnFont;
            row2.Cells[0].Value = CCGxProAnalyzer.Properties.Resources.CCRsvd2;
            row2.Cells[1].Value = parsedCCMsg.Reserved2;
            dgv.Rows.Add(row2);

            UpdateUiMsgType(dgv, parsedCCMsg);

            // string.Compare with two strings is culture-sensitive and case-sensitive and returns
            // 0 only for equal text. The first matching branch wins.
            if (string.Compare(parsedCCMsg.MsgTypeString, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_VDM) == 0)
            {
                // With ObjectCount 0 no section rows appear, not even the VDM banner, which
                // UpdateUiVDM writes only on its first iteration.
                if (parsedCCMsg.ObjectCount > 0)
                {
                    UpdateUiVDM(dgv, parsedCCMsg.ObjectCount, parsedCCMsg.VDM);
                }
            }
            else if (string.Compare(parsedCCMsg.MsgTypeString, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SOURCE_CAP) == 0)
            {
                // Source capability objects are numbered from index 0, unlike VDM objects, whose
                // index 0 is the header.
                if (parsedCCMsg.ObjectCount > 0)
                {
                    UpdateUiSrcCapability(dgv, parsedCCMsg.ObjectCount, parsedCCMsg.SrcCapability);
                }
            }
            else if (string.Compare(parsedCCMsg.MsgTypeString, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_SINK_CAP) == 0)
            {
                if (parsedCCMsg.ObjectCount > 0)
                {
                    UpdateUiSinkCapability(dgv, parsedCCMsg.ObjectCount, parsedCCMsg.SinkCapability);
                }
            }
            else if (string.Compare(parsedCCMsg.MsgTypeString, CCGxProAnalyzer.Properties.Resources.MSG_TYPE_REQUEST) == 0)
            {
                // A request whose parse failed shows an error box from inside this call, after the
                // header rows have already been added.
                if (parsedCCMsg.ObjectCount > 0)
                {
                    UpdateUiRequestCapability(dgv, parsedCCMsg.ObjectCount, parsedCCMsg.RequestCapability);
                }
            }
            else if (string.Compare(parsedCCMsg.MsgTypeString, CCGxProAnalyzer.Properties.Resources.BistString) == 0)
            {
                if (parsedCCMsg.ObjectCount > 0)
                {
                    UpdateUiBistCapability(dgv, parsedCCMsg.ObjectCount, parsedCCMsg.BistCapability);
                }
            }
        }
    }
}
