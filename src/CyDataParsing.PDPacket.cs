using System;
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    public partial class CyDataParsing
    {
        #region Packet parsing
        /// <summary>
        /// Decodes the next record of CCMsgList (DataGridCount counts from 1) into the sixteen
        /// strings of a grid row, queues it on DataGridList and has the UI add it. With no record
        /// left the list index throws, so no row is added and the callers' handlers catch it.
        /// A stopped parsing thread may still be finishing while a new one starts, so taking the
        /// record and queueing its row is one step under DeviceLock.
        /// </summary>
        public void ParsePDPacket()
        {
            lock (m_analyzer.DeviceLock)
            {
                int index = m_analyzer.DataGridCount - 1;
                UInt32[] record = m_analyzer.CCMsgList[index];
                CyParsePDMessage pdMessage = new CyParsePDMessage();
                pdMessage.setMsg(m_analyzer.CCMsgList, index);

                string[] row = new string[16];
                row[0] = record[(int)CyParsePDMessage.CyPDMsgIDx.SNO].ToString();
                row[1] = pdMessage.PDStatus ? Resources.OK : Resources.Error;
                row[2] = pdMessage.SopType;
                row[3] = pdMessage.MsgName;
                row[4] = pdMessage.MsgID;
                row[5] = pdMessage.DataRole;
                row[6] = pdMessage.PwrRole;
                row[7] = pdMessage.ObjCount;
                row[8] = pdMessage.getData();
                row[9] = record[(int)CyParsePDMessage.CyPDMsgIDx.TIME_START].ToString();
                row[10] = record[(int)CyParsePDMessage.CyPDMsgIDx.TIME_END].ToString();
                row[11] = pdMessage.getVbusVolt();
                row[12] = pdMessage.getVbusCurrent();
                row[13] = record[(int)CyParsePDMessage.CyPDMsgIDx.CC_LINE_COUNT].ToString();
                row[14] = pdMessage.Marker ? Resources.Value1 : Resources.Value0;
                row[15] = index.ToString();

                m_analyzer.DataGridList.Enqueue(row);
                m_analyzer.DataGridCount++;
            }
            m_analyzer.UIUpdate.UpdateDataInUI();
        }
        #endregion
    }
}
