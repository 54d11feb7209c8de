/*
 * Builds PD capture records in memory, decodes them with CyParsePDMessage, and checks both the
 * summary fields a grid row shows and the item list the detailed view writes into a DataGridView.
 * Each record comes from Record(serial, word, objects...), where the second argument ORs status
 * bits, the SOP type field at bit 16 and the 16-bit PD header, and any further arguments are data
 * objects. Decode and Details always treat the last record passed as the one under test, so
 * earlier records serve only as context, as a Request needs the Source Capabilities before it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FenraNex;
using Xunit;
using Res = CCGxProAnalyzer.Properties.Resources;
using static CCGxProAnalyzer.Tests.TestSupport;

namespace CCGxProAnalyzer.Tests
{
    /// <summary>
    /// The decoding rules of CyParsePDMessage on records built here.
    /// </summary>
    public class DecodingTests
    {
        /// <summary>
        /// setMsg gets the whole list and the index of its last entry, so a record can be read
        /// against the ones before it.
        /// </summary>
        private static CyParsePDMessage Decode(params uint[][] records)
        {
            CyParsePDMessage message = new CyParsePDMessage();
            List<uint[]> list = new List<uint[]>(records);
            message.setMsg(list, list.Count - 1);
            return message;
        }

        [Fact]
        public void ControlAndDataMessagesOnSop()
        {
            // A GoodCRC with 5 in the header's message ID field (bits 9 to 11) reads back as MsgID
            // "5", and the decoder reports its roles as UFP and sink.
            CyParsePDMessage goodCrc = Decode(Record(1, RECEIVED_OK | GOOD_CRC | (5u << 9)));
            Assert.True(goodCrc.PDStatus);
            Assert.Equal(Res.SOP_TYPE_SOP, goodCrc.SopType);
            Assert.Equal(Res.GoodCrc, goodCrc.MsgName);
            Assert.Equal("5", goodCrc.MsgID);
            Assert.Equal(Res.UfpString, goodCrc.DataRole);
            Assert.Equal(Res.PWR_ROLE_SINK, goodCrc.PwrRole);
            Assert.Equal("0", goodCrc.ObjCount);

            // The header printed first is 0x2161, whose object count field (bits 12 to 14) is 2,
            // matching the two objects passed; getData writes the header and each object in hex
            // without leading zeros, each followed by a space.
            CyParsePDMessage sourceCap = Decode(Record(2, RECEIVED_OK | SOURCE_CAP, 0x0001912C, 0x0002D12C));
            Assert.True(sourceCap.PDStatus);
            Assert.Equal(Res.MSG_TYPE_SRC, sourceCap.MsgName);
            Assert.Equal(Res.DfpString, sourceCap.DataRole);
            Assert.Equal(Res.PWR_ROLE_SOURCE, sourceCap.PwrRole);
            Assert.Equal("2", sourceCap.ObjCount);
            Assert.Equal("0x2161 0x1912C 0x2D12C ", sourceCap.getData());

            // Message type 14 with no objects names no control message, so PDStatus and MsgOK both
            // fail and the name is Reserved.
            CyParsePDMessage reserved = Decode(Record(3, RECEIVED_OK | 0x000E));
            Assert.False(reserved.PDStatus);
            Assert.False(reserved.MsgOK);
            Assert.Equal(Res.Reserved, reserved.MsgName);
        }

        [Fact]
        public void SopPrimeAllowsOnlyCableMessages()
        {
            // 0x0101 is a GoodCRC with header bit 8 set, which on SOP' is read as the cable role,
            // while the data role bit is shown as Reserved.
            CyParsePDMessage goodCrc = Decode(Record(1, RECEIVED_OK | SOP_PRIME | 0x0101));
            Assert.True(goodCrc.PDStatus);
            Assert.Equal(Res.SOP_TYPE_SOP_PRIME, goodCrc.SopType);
            Assert.Equal(Res.Reserved, goodCrc.DataRole);
            Assert.Equal(Res.PWR_ROLE_CABLE, goodCrc.PwrRole);

            // Messages outside the cable set fail PDStatus on SOP' even though their type names
            // still decode.
            CyParsePDMessage psReady = Decode(Record(2, RECEIVED_OK | SOP_PRIME | 0x0006));
            Assert.False(psReady.PDStatus);
            Assert.Equal(Res.PSReady, psReady.MsgName);

            CyParsePDMessage request = Decode(Record(3, RECEIVED_OK | SOP_PRIME | 0x1002, 0x1004B12C));
            Assert.False(request.PDStatus);
            Assert.Equal(Res.MSG_TYPE_REQUEST, request.MsgName);

            // 0x102F sets header bit 5, which on SOP' decodes to Error in the data role, where
            // 0x0101 above, with it clear, gave Reserved.
            CyParsePDMessage vdm = Decode(Record(4, RECEIVED_OK | SOP_PRIME | 0x102F, 0xFF008001));
            Assert.False(vdm.PDStatus);
            Assert.Equal(Res.VDMString, vdm.MsgName);
            Assert.Equal(Res.Error, vdm.DataRole);
        }

        [Fact]
        public void ResetsAndInvalidSopTypesCarryNoHeader()
        {
            // Reset SOP types carry no header, so the name and the data text stay empty strings.
            CyParsePDMessage hardReset = Decode(Record(1, RECEIVED_OK | HARD_RESET | GOOD_CRC));
            Assert.True(hardReset.PDStatus);
            Assert.Equal(Res.SOP_TYPE_HARD_RESET, hardReset.SopType);
            Assert.Equal(string.Empty, hardReset.MsgName);
            Assert.Equal(string.Empty, hardReset.getData());

            // SOP type 6 at bit 16 is a cable reset and passes; 7 is outside the known types,
            // decodes as Invalid and fails even with a GoodCRC header.
            CyParsePDMessage cableReset = Decode(Record(2, RECEIVED_OK | (6u << 16)));
            Assert.True(cableReset.PDStatus);
            Assert.Equal(Res.SOP_TYPE_CABLE_RESET, cableReset.SopType);

            CyParsePDMessage invalid = Decode(Record(3, RECEIVED_OK | (7u << 16) | GOOD_CRC));
            Assert.False(invalid.PDStatus);
            Assert.Equal(Res.Invalid, invalid.SopType);
        }

        [Fact]
        public void HardwareStatusBitsMarkCrcAndEopErrors()
        {
            // With bit 29 (0x20000000) in place of RECEIVED_OK the CRC check fails, and bit 30
            // (0x40000000) fails only the EOP check; the CRC case also fails HwOK and PDStatus.
            CyParsePDMessage crcError = Decode(Record(1, 0x20000000 | GOOD_CRC));
            Assert.False(crcError.PDStatus);
            Assert.False(crcError.HwOK);
            Assert.False(crcError.CrcOK);
            Assert.True(crcError.EopOK);

            CyParsePDMessage eopError = Decode(Record(2, 0x40000000 | GOOD_CRC));
            Assert.True(eopError.CrcOK);
            Assert.False(eopError.EopOK);

            CyParsePDMessage received = Decode(Record(3, RECEIVED_OK | GOOD_CRC));
            Assert.True(received.HwOK && received.CrcOK && received.EopOK);
        }

        [Fact]
        public void VbusScalingAndMarker()
        {
            // Word 12 holds the VBUS reading: 1000 decodes to 5500 under VoltConv, a scale of 5.5
            // per count. Word 14 equal to 1 sets Marker and 2 clears it. This record is shorter
            // than 18 words, so word 13 is not read and the current shows NotApplicable.
            uint[] record = Record(1, RECEIVED_OK | GOOD_CRC);
            record[12] = 1000;
            record[14] = 1;
            CyParsePDMessage shortRecord = Decode(record);
            Assert.Equal(5500.ToString(Res.VoltConv), shortRecord.getVbusVolt());
            Assert.Equal(Res.NotApplicable, shortRecord.getVbusCurrent());
            Assert.True(shortRecord.Marker);

            // Live captures hold 18 words, so the current word is read.
            uint[] longRecord = new uint[18];
            record.CopyTo(longRecord, 0);
            // 2768 is expected to read 2 A and 1688 to read -1 A; both fit (word - 2048) / 360,
            // e.g. (2768 - 2048) / 360 = 2.
            longRecord[13] = 2768;
            longRecord[14] = 2;
            // Decode runs afresh for each assertion on the same array, so the change to
            // longRecord[13] below is picked up.
            Assert.Equal(2.ToString(), Decode(longRecord).getVbusCurrent());
            Assert.False(Decode(longRecord).Marker);
            longRecord[13] = 1688;
            Assert.Equal((-1).ToString(), Decode(longRecord).getVbusCurrent());
        }
    }

    /// <summary>
    /// The detailed view of one record, as the main window fills it.
    /// </summary>
    public class DetailedViewTests
    {
        /// <summary>
        /// The detailed view of the last record; no message box may open.
        /// </summary>
        private static List<string> Details(params uint[][] records)
        {
            // Each call builds a throwaway grid with the two columns the view fills; the rows come
            // back as "item = value" strings, the form the assertions compare against.
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("Item", "Item");
                grid.Columns.Add("Value", "Value");
                grid.Height = 2000;
                // Dialogs collects the text of any message box opened during the call, so an empty
                // list shows the record decoded without an error message.
                Assert.Empty(Dialogs(() => CyParsePDMessage.ParseAndUpdateDataObjForDetailedView(grid, new List<uint[]>(records), records.Length - 1)));
                return TestSupport.Details(grid);
            }
        }

        [Fact]
        public void SourceCapabilitiesListEachPowerObject()
        {
            // Two objects give two numbered source PDO rows; 0x0001912C holds 100 in bits 10 to
            // 19, shown as 100 x 50 mV = 5 V, with the Fixed type.
            List<string> details = Details(Record(1, RECEIVED_OK | SOURCE_CAP, 0x0001912C, 0x0002D12C));
            Assert.Contains(Res.SOP_TYPE + " = " + Res.SOP_TYPE_SOP, details);
            Assert.Contains(Res.Header + " = 0x2161", details);
            Assert.Contains(details, d => d.StartsWith(Res.PwrDataObjSrc + "1"));
            Assert.Contains(details, d => d.StartsWith(Res.PwrDataObjSrc + "2"));
            Assert.Contains(details, d => d.Contains(Res.Fixed));
            Assert.Contains(details, d => d.Contains("5") && d.Contains(Res.Volt));
        }

        [Fact]
        public void RequestShowsObjectPositionAndCurrents()
        {
            // The Request, last in the list, is read against the Source Capabilities before it;
            // 0x1004B12C has position 1 in bits 28 to 30 and 300 in bits 10 to 19, shown as 300 x
            // 10 mA = 3 A.
            List<string> details = Details(Record(1, RECEIVED_OK | SOURCE_CAP, 0x0001912C, 0x0002D12C), Record(2, RECEIVED_OK | REQUEST, 0x1004B12C));
            Assert.Contains(details, d => d.StartsWith(Res.ReqDataObj + "1"));
            Assert.Contains(details, d => d.StartsWith(Res.ObjPosiBits) && d.EndsWith("1"));
            Assert.Contains(details, d => d.StartsWith(Res.OpeCurrentReq10mABits) && d.Contains("3") && d.Contains(Res.Amph));

            // Position 3 of a two-object Source Capabilities names no object.
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("Item", "Item");
                grid.Columns.Add("Value", "Value");
                List<uint[]> records = new List<uint[]> { Record(1, RECEIVED_OK | SOURCE_CAP, 0x0001912C, 0x0002D12C), Record(2, RECEIVED_OK | REQUEST, 0x3004B12C) };
                // With position 3 the decoder opens a RequestError message, and that is the only
                // message shown.
                Assert.Equal(new[] { Res.RequestError }, Dialogs(() => CyParsePDMessage.ParseAndUpdateDataObjForDetailedView(grid, records, 1)));
            }
        }

        [Fact]
        public void BatteryObjectsShowPowerAndVoltagesUnderTheirLabels()
        {
            // Battery: 20 V maximum, 5 V minimum, 100 x 250 mW.
            const uint BATTERY = 0x59019064;
            // Under a Source Capabilities header (0x1161) the battery object shows its power, 100
            // x 250 mW = 25 W; under a Sink Capabilities header (0x1044, type 4) it shows the
            // voltages, 400 x 50 mV = 20 V and 100 x 50 mV = 5 V.
            Assert.Contains(Res.MaxAllowablePowerBits + " = 100 (25" + Res.Watt + ")", Details(Record(1, RECEIVED_OK | 0x1161, BATTERY)));
            List<string> sink = Details(Record(1, RECEIVED_OK | 0x1044, BATTERY));
            Assert.Contains(Res.MaxVoltBits + " = 400 (20" + Res.Volt + ")", sink);
            Assert.Contains(Res.MinVoltBits + " = 100 (5" + Res.Volt + ")", sink);
        }

        [Fact]
        public void BistShowsItsMode()
        {
            // Header 0x1043 is a one-object BIST message; the top four bits of its object, 5 here,
            // pick the mode text checked below.
            List<string> details = Details(Record(1, RECEIVED_OK | 0x1043, 0x50000000));
            Assert.Contains(details, d => d.StartsWith(Res.BistDataObjMits + "1"));
            Assert.Contains(details, d => d.StartsWith(Res.BistModeBits) && d.Contains(Res.BistMode6));
        }

        [Fact]
        public void DiscoverIdentityVdmShowsItsHeader()
        {
            // 0xFF008001 is a VDM header with SVID 0xFF00, the structured bit 15 set and command
            // 1, Discover Identity.
            List<string> details = Details(Record(1, RECEIVED_OK | SOP_PRIME | 0x164F, 0xFF008001));
            Assert.Contains(Res.SOP_TYPE + " = " + Res.SOP_TYPE_SOP_PRIME, details);
            Assert.Contains(details, d => d.Contains(Res.VDMHeder));
            Assert.Contains(details, d => d.Contains(Res.StructuredVDM));
            Assert.Contains(details, d => d.Contains(Res.DiscoverID));
        }

        [Fact]
        public void DiscoverIdentityShowsEachObjectOfACableOrAnAma()
        {
            // ACK with ID header, cert stat, product and cable or AMA VDO.
            List<string> cable = Details(Record(1, RECEIVED_OK | SOP_PRIME | 0x564F, 0xFF008041, 0x18000000, 0x00000007, 0x12340000, 0));
            Assert.Single(cable, d => d.Contains(Res.ProdVDO));
            Assert.Single(cable, d => d.StartsWith(Res.CertStatVDO));
            Assert.Contains(cable, d => d.StartsWith(Res.CableVDO));

            // AMA VDO with VBUS required and VCONN not.
            List<string> ama = Details(Record(1, RECEIVED_OK | 0x504F, 0xFF008041, 0x28000000, 0, 0x12340000, 0x00000008));
            Assert.Contains(Res.VBusReq + " = " + Res.YES, ama);
            Assert.Contains(Res.VConnReq + " = " + Res.NO, ama);
        }

        [Fact]
        public void DiscoverSvidsNumbersTheSvidsAcrossObjects()
        {
            // The SVIDs are 0x1234 and 0x5678 in the first object and 0x9ABC in the upper half of
            // the second, so numbering runs on across objects and the third SVID sits in an upper
            // half.
            List<string> details = Details(Record(1, RECEIVED_OK | 0x304F, 0xFF008042, 0x12345678, 0x9ABC0000));
            Assert.Contains(details, d => d.StartsWith(Res.SVIDString + "2" + Res.SVIDLower));
            Assert.Contains(details, d => d.StartsWith(Res.SVIDString + "3" + Res.SVIDUpper));
        }

        [Fact]
        public void HardResetStopsAfterTheSopType()
        {
            // A hard reset yields exactly one row, its SOP type, and nothing after it.
            Assert.Equal(new List<string> { Res.SOP_TYPE + " = " + Res.SOP_TYPE_HARD_RESET }, Details(Record(1, RECEIVED_OK | HARD_RESET)));
        }
    }
}
