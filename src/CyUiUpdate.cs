/*
 * Moves parsed message rows from the analyzer's DataGridList queue into the CCLineData grid on the
 * UI dispatcher, coloring each row by its status, data role and bookmark fields. UpdateDataInUI
 * queues one idle-priority batch that drains the queue, hides the progress bar and scrolls to the
 * newest row once parsing has been told to stop, and restarts the device when a resume is pending
 * and the queue is empty. AddParsedDataInGrid dequeues under DeviceLock and advances the progress
 * bar, DisplayedMsg and the total-packet status text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Threading;

namespace FenraNex
{
    public class CyUiUpdate : Form
    {

        #region variable
        CyAnalyzer m_analyzer;
        CyUiUpdateStatus m_UiStatusUpdate;
        /// <summary>
        /// Default row background; PowderBlue marks OK rows whose role field is the DFP string,
        /// Tomato marks rows whose status field is not OK.
        /// </summary>
        static Color DATAGRID_BACK_COLOR = Color.AliceBlue;
        static Color DFP_BACK_COLOR = Color.PowderBlue;
        static Color CCMSG_ERROR_BACK_COLOR = Color.Tomato;
        static Color ADD_BOOKMARK_FORE_COLOR = Color.Red;
        static Color REMOVE_BOOKMARK_FORE_COLOR = Color.Black;

        //This final sequence position in file data buffer for add/remove bookmarks
        int BOOKMARK_INDEX = 14;
        //Flag to always display recently added packets
        bool m_scrollBarSet = true;
        #endregion

        #region Event Update Status bar
        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);
        public event StatusUpdateEventHandler OnTotalPktUpdate;
        /// <summary>
        /// Raised once per added row with the packet-count text; does nothing when there are no
        /// subscribers.
        /// </summary>
        protected virtual void UpdateTotalPkt(string Status)
        {
            StatusEventArgs args = new StatusEventArgs(Status);
            if (OnTotalPktUpdate != null)
            {
                OnTotalPktUpdate(this, args);
            }
        }
        #endregion

        #region Constructor
        public CyUiUpdate(CyAnalyzer PDAnalyzer)
        {
            m_analyzer = PDAnalyzer;
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);
        }
        #endregion

        #region Public Functions
        public void UpdateDataInUI()
        {
            // BeginInvoke returns at once; the delegate runs later on the UI thread at
            // ApplicationIdle priority.
            m_analyzer.UIDispatcher.BeginInvoke(
                new Action(
                    delegate
                    {
                        // Layout is suspended for the whole batch so adding many rows does not
                        // relayout the grid after each one.
                        m_analyzer.CCLineData.SuspendLayout();
                        // Bounds the batch to 500 rounds; each round drains whatever is queued, so
                        // rows enqueued during the batch are still picked up before it ends.
                        int passes = 500;
                        while (passes-- > 0)
                        {
                            while (m_analyzer.DataGridListCount > 0)
                            {
                                AddParsedDataInGrid();
                            }
                            // Once the parsing stop flag is set, the progress bar is reset and
                            // hidden.
                            if ((m_analyzer.DisplayedMsg == m_analyzer.ParsedPDPacket && m_analyzer.PDDataParsing.StopDataParsingThreadFlag) || (m_analyzer.PDDataParsing.StopDataParsingThreadFlag))
                            {
                                m_analyzer.CaptureProgressBar.Maximum = 0;
                                m_analyzer.CaptureProgressBar.Visible = false;
                            
                                //Display Recently Added Packet
                                if (m_scrollBarSet == false)
                                {
                                    // m_scrollBarSet is false only after a row has been added, so
                                    // the grid scrolls to the last row once per run of new rows;
                                    // e.g. 11 rows scrolls to index 10.
                                    m_analyzer.CCLineData.FirstDisplayedScrollingRowIndex = m_analyzer.CCLineData.RowCount - 1;
                                    m_scrollBarSet = true;
                                }
                            }
                            // The device restarts only after every queued row is shown;
                            // ResumeDevice is cleared first so StartDevice runs once per request.
                            if (m_analyzer.ResumeDevice && m_analyzer.DataGridListCount == 0)
                            {
                                m_analyzer.ResumeDevice = false;
                                m_analyzer.StartDevice();
                            }
                        }
                        m_analyzer.CCLineData.ResumeLayout();
                    }),
                  DispatcherPriority.ApplicationIdle, null
                );
        }
        #endregion

        #region Internal functions
        private void AddParsedDataInGrid()
        {
            // Indices into the message array, which must hold at least 16 entries since cells 0 to
            // 15 are copied from it.
            const int STATUS_INDEX = 1;      //Captured CC Line data OK Bit
            const int DATA_ROLE_INDEX = 5;   //Captured CC Line data Packet is DFP or not
            string[] msg = null;

            m_scrollBarSet = false; //Display recently added packet
            m_analyzer.CaptureProgressBar.Maximum = m_analyzer.DataGridListCount;
            if (m_analyzer.CaptureProgressBar.Visible == false)
            {
                m_analyzer.StatusBar.Refresh();
                m_analyzer.CaptureProgressBar.Visible = true;
            }
            lock (m_analyzer.DeviceLock)
            {
                // The dequeue is taken under DeviceLock, the lock the analyzer uses for its shared
                // state.
                msg = m_analyzer.DataGridList.Dequeue();
            }
            if (msg != null)
            {
                // Cloning the first row gives the new row the grid's cell layout, so Cells[0] to
                // Cells[15] exist before values are set.
                var row = (DataGridViewRow)m_analyzer.CCLineData.Rows[0].Clone();

                row.DefaultCellStyle.BackColor = DATAGRID_BACK_COLOR;
                row.Cells[0].Value = msg[0];
                row.Cells[1].Value = msg[1];
                // An OK status allows the DFP color; any other status forces the error color
                // whatever the role.
                if (msg[STATUS_INDEX] == CCGxProAnalyzer.Properties.Resources.OK)   //Data Packet is OK or not
                {
                    if (msg[DATA_ROLE_INDEX] == CCGxProAnalyzer.Properties.Resources.DfpString)   //Data packet is DFP or not
                    {
                        row.DefaultCellStyle.BackColor = DFP_BACK_COLOR;
                    }
                }
                else
                {
                    row.DefaultCellStyle.BackColor = CCMSG_ERROR_BACK_COLOR;
                }
                row.Cells[2].Value = msg[2];
                row.Cells[3].Value = msg[3];
                row.Cells[4].Value = msg[4];
                row.Cells[5].Value = msg[5];
                row.Cells[6].Value = msg[6];
                row.Cells[7].Value = msg[7];
                row.Cells[8].Value = msg[8];
                row.Cells[9].Value = msg[9];
                row.Cells[10].Value = msg[10];
                row.Cells[11].Value = msg[11];
                row.Cells[12].Value = msg[12];
                row.Cells[13].Value = msg[13];
                row.Cells[14].Value = msg[14];
                row.Cells[15].Value = msg[15];
                // Field 14 is both copied to cell 14 and used as the bookmark flag: equal to the
                // Value1 resource draws the row text red, anything else black.
                if (msg[BOOKMARK_INDEX] == CCGxProAnalyzer.Properties.Resources.Value1)
                {
                    row.DefaultCellStyle.ForeColor = ADD_BOOKMARK_FORE_COLOR;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = REMOVE_BOOKMARK_FORE_COLOR;
                }
                m_analyzer.CCLineData.Rows.Add(row);
                Caluculate(1);
                m_analyzer.CaptureProgressBar.PerformStep();
                m_analyzer.DisplayedMsg++;
                // The count shown is RowCount - 1, e.g. 6 grid rows report 5 packets.
                UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());
            }
        }

        void Caluculate(int i)
        {
            Math.Pow(i,i);
        }
    #endregion
    }
}
