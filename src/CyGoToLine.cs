#region Imports

using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

#endregion

namespace FenraNex
{
    /// <summary>
    ///     Displays the Go To Line Window 
    /// </summary>
    public partial class CyGoToLine : Form
    {
        #region Private Fields (MEMBER VARIABLES)
        /// <summary>
        ///     Member variable that points to the Parent Form
        /// </summary>
        private CyAnalyzer m_mainForm;

        /// <summary>
        ///     Holds the value of the packet with the smallest index in the data grid/collection 
        /// </summary>
        private int m_startIndex;
        /// <summary>
        ///     Holds the value of the packet with the largest index in the data grid/collection
        /// </summary>
        private int m_endIndex;
        #endregion 

        /// <summary>
        ///     Public Constructor
        /// </summary>
        /// <param name="MainCallingForm"></param>
        public CyGoToLine(CyAnalyzer MainCallingForm)
        {
            InitializeComponent();
            // With one row or fewer, both indexes stay 0.
            m_mainForm = MainCallingForm;
            //Calculate the start and end indexes from the data grid
            if (m_mainForm.CCLineData.RowCount > 1)
            {
                DataGridViewRow firstRow = m_mainForm.CCLineData.Rows[0];
                // The last grid row is skipped and the end index is read from the one before it,
                // so at least two rows are needed. With 5 rows, the range comes from rows 0 and 3.
                DataGridViewRow lastRow = m_mainForm.CCLineData.Rows[m_mainForm.CCLineData.RowCount - 2];
                m_startIndex = Convert.ToInt32(firstRow.Cells[0].Value);
                m_endIndex = Convert.ToInt32(lastRow.Cells[0].Value);
                GoToPacketLabel.Text = CCGxProAnalyzer.Properties.Resources.PktNumber + m_startIndex + " - " + m_endIndex + CCGxProAnalyzer.Properties.Resources.CloseBraces;
                this.ActiveControl = GoToTextBox;
            }
        }

        #region Event Handlers
        /// <summary>
        ///     Event Handler for a Button on the Windows Form
        ///     Close the Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToCancelButton_Click(object sender, EventArgs e)
        {
            // Escape also lands here, because this button is the form's CancelButton.
            this.Close();
        }

        /// <summary>
        ///     Event Handler for a Button on the Windows Form
        ///     Accept the input from the input form and close the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToOKButton_Click(object sender, EventArgs e)
        {
            // Empty text sets 0 and leaves the dialog open.
            if (GoToTextBox.Text != string.Empty)
            {
                //Retreive the packet number from the Windows Form; pasted text passes the key
                //filter, so a value that is no number is refused like an out-of-range one.
                int packet;
                bool isNumber = int.TryParse(GoToTextBox.Text, out packet);
                m_mainForm.GoToPktLimit = packet;
                // Both ends are inclusive. The value is stored before this check, so an
                // out-of-range number stays in GoToPktLimit after the error.
                if (isNumber && m_mainForm.GoToPktLimit >= m_startIndex && m_mainForm.GoToPktLimit <= m_endIndex)
                {
                    // The dialog closes only for an in-range number.
                    this.Close();
                }
                else
                {
                    MessageBox.Show(CCGxProAnalyzer.Properties.Resources.InvalidPDNumber, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                //The text box is empty, default to 0
                m_mainForm.GoToPktLimit = 0;
            }
        }

        /// <summary>
        ///     Event Handler for a Keypress in the Input Text Field
        ///     Validate the input so that only a numeric value is accepted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Validation for user input to accept only integer
            Regex match = new Regex(CCGxProAnalyzer.Properties.Resources.RegExpOnlyDigit);
            if (match.IsMatch(e.KeyChar.ToString()))
            {
                // Setting Handled drops the key, so the RegExpOnlyDigit pattern must match the
                // characters to be rejected.
                e.Handled = true;
            }
        }
        #endregion      
    }
}
