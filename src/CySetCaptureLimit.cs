/*
 * Edits the packet capture limit held by the CyAnalyzer form passed to the constructor, which
 * first shows its current SetLimit. OK parses the text and checks it against that form's
 * CCLineData row count and the two limit constants. When a value is accepted, OK writes SetLimit,
 * may clear MaxLimitReached, and closes the dialog. Rejected input shows a message box and leaves
 * the dialog open. Key presses are filtered through a regex pattern read from resources.
 */
using System;
using System.Windows.Forms;
using CCGxProAnalyzer.Properties;
using System.Text.RegularExpressions;

namespace FenraNex
{
    /// <summary>
    /// This Form class contains all the 
    /// methods and properties associated
    /// with capture limit form.
    /// </summary>
    public partial class CySetCaptureLimit : Form
    {
        /// <summary>
        /// The calling analyzer form; OK reads its CCLineData row count and writes its SetLimit and
        /// MaxLimitReached.
        /// </summary>
        private CyAnalyzer m_mainform;
        /// <summary>
        /// Values above DEFAULT_LIMIT up to MAX_LIMIT are accepted with a warning; values above
        /// MAX_LIMIT are refused.
        /// </summary>
        const int DEFAULT_LIMIT = 15000;
        const int MAX_LIMIT = 25000;

        public CySetCaptureLimit(CyAnalyzer MainCallingForm)
        {
            InitializeComponent();
            m_mainform = MainCallingForm;
            MaxLimitTextBox.Text = m_mainform.SetLimit.ToString();
        }

        private void SetLimitOK_Click(object sender, EventArgs e)
        {
            if (MaxLimitTextBox.Text != "")
            {
                int val;
                // Pasted text passes the key-press filter, so it may not be a number at all.
                if (!int.TryParse(MaxLimitTextBox.Text, out val))
                {
                    MessageBox.Show(Resources.InvalidCaptureLimit, Resources.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A limit at or below RowCount minus one is refused: with RowCount 500, any value
                // of 499 or less warns and changes nothing.
                if (val <= (m_mainform.CCLineData.RowCount - 1))
                {
                    MessageBox.Show(Resources.AlredyReachedLimit, Resources.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // For example, 20000 warns but is still stored, and MaxLimitReached is cleared
                // whatever the old limit was.
                if (val > DEFAULT_LIMIT && val <= MAX_LIMIT)
                {
                    MessageBox.Show(Resources.DefaultLimtiExceedError, Resources.ApplicationName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_mainform.SetLimit = val;
                    m_mainform.MaxLimitReached = false;
                    this.Close();
                    return;
                }
                else if (val > MAX_LIMIT)
                {
                    // The dialog stays open here; the box's MaxLength of 5 caps typed input at
                    // 99999.
                    MessageBox.Show(Resources.MaxLimtiExceedError, Resources.ApplicationName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MaxLimitTextBox.Text = val.ToString();
                    return;
                }
                else if (m_mainform.SetLimit < val)
                {
                    // The reached flag is cleared only when the limit is raised; lowering it
                    // leaves the flag as it was.
                    m_mainform.MaxLimitReached = false;
                }
                m_mainform.SetLimit = val;
                this.Close();
            }
            else
            {
                // An empty box falls back to DEFAULT_LIMIT, and the flag is cleared only if that
                // raises the limit.
                MaxLimitTextBox.Text = Resources.DefaultMaxPktLimit;
                MessageBox.Show(Resources.DefaultLimtiSetMsg, Resources.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (m_mainform.SetLimit < DEFAULT_LIMIT)
                    m_mainform.MaxLimitReached = false;
                m_mainform.SetLimit = DEFAULT_LIMIT;
                this.Close();
            }
        }

        /// <summary>
        /// Cancel the applied changes
        /// </summary>
        private void SetLimitCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MaxLimitTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Regex regex = new Regex(Resources.RegExpOnlyDigit);
            // A character matching the resource pattern is swallowed by setting Handled, so it
            // never reaches the text box.
            if (regex.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
                return;
            }
        }

        private void ResetToDefault_Click(object sender, EventArgs e)
        {
            // Reset only fills in the default; OK applies it and Cancel drops it.
            MaxLimitTextBox.Text = Resources.DefaultMaxPktLimit;
        }
    }
}
