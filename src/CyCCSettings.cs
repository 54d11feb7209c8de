/*
 * Dialog for choosing the termination on each of the two CC lines of the CyAnalyzer main form,
 * encoded as 1 = Rp, 2 = Ra, 3 = Rd and 0 = none. The constructor copies the main form's
 * TerminationSettingsCC1 and TerminationSettingsCC2 into the radio buttons. The CheckedChanged
 * handlers keep the two lines consistent: Rp on one line leaves only Rp enabled on the other,
 * while Ra or Rd clears and disables Rp on the other. OK encodes the checked buttons back to bytes
 * and sends them, Reset sends 0,0 at once, and Cancel only closes.
 */
using System;
using System.Windows.Forms;

namespace FenraNex
{
    public partial class CyCCSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// The main form supplies the starting values, receives the chosen termination, and owns
        /// the status label that Reset writes to.
        /// </summary>
        private FenraNex.CyAnalyzer m_mainform;

        public CyCCSettings(FenraNex.CyAnalyzer MainCallingForm)
        {
            InitializeComponent();
            this.m_mainform = MainCallingForm;

            // Setting Checked here raises the CheckedChanged handlers wired in
            // InitializeComponent, so the other line's buttons are already enabled or disabled to
            // match the loaded value. Any value other than 1, 2 or 3 leaves CC1 with nothing
            // checked.
            if (this.m_mainform.TerminationSettingsCC1 == 1)
                RpCC1.Checked = true;
            else if (this.m_mainform.TerminationSettingsCC1 == 2)
                RaCC1.Checked = true;
            else if (this.m_mainform.TerminationSettingsCC1 == 3)
                RdCC1.Checked = true;
            else
            {
                RpCC1.Checked = false;
                RaCC1.Checked = false;
                RdCC1.Checked = false;
            }

            if (this.m_mainform.TerminationSettingsCC2 == 1)
                RpCC2.Checked = true;
            else if (this.m_mainform.TerminationSettingsCC2 == 2)
                RaCC2.Checked = true;
            else if (this.m_mainform.TerminationSettingsCC2== 3)
                RdCC2.Checked = true;
            else
            {
                RpCC2.Checked = false;
                RaCC2.Checked = false;
                RdCC2.Checked = false;
            }
        }

        /// <summary>
        /// True only when none of the six buttons is checked.
        /// </summary>
        bool NothingChecked()
        {
            if (RpCC1.Checked == false && RaCC1.Checked == false && RdCC1.Checked == false &&
                RpCC2.Checked == false && RaCC2.Checked == false && RdCC2.Checked == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void CCSetOkButton_Click(object sender, EventArgs e)
        {
            byte cc1 = 0;
            byte cc2 = 0;

            // With nothing selected on either line, OK closes without calling
            // SendCCTerminationSetttings at all.
            if (NothingChecked() == true)
            {
                Close();
                return;
            }

            // A line with no checked button encodes as 0, so choosing only Rd on CC2 sends cc1 = 0
            // and cc2 = 3.
            if (RpCC1.Checked == true)
                cc1 = 1;
            else if (RaCC1.Checked == true)
                cc1 = 2;
            else if (RdCC1.Checked == true)
                cc1 = 3;
            else
                cc1 = 0;

            if (RpCC2.Checked == true)
                cc2 = 1;
            else if (RaCC2.Checked == true)
                cc2 = 2;
            else if (RdCC2.Checked == true)
                cc2 = 3;
            else
                cc2 = 0;

            // Sends 0,0 first and waits 300 ms before sending the chosen pair, so the clear always
            // comes before the new values. The Sleep blocks the UI thread for that time.
            this.m_mainform.SendCCTerminationSetttings(0, 0);
            System.Threading.Thread.Sleep(300);
            this.m_mainform.SendCCTerminationSetttings(cc1, cc2);
            Close();
        }


        private void CCSetCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // The dialog stays open after Reset, with all buttons unchecked and enabled.
            ClearCCSettingsInUI();
            SendResetCommand();
        }

        /// <summary>
        /// This re-enables every button because the CheckedChanged handlers may have disabled some
        /// of them. Those handlers change Enabled only when a button becomes checked, so unchecking
        /// alone would not restore the buttons.
        /// </summary>
        public void ClearCCSettingsInUI()
        {
            RaCC1.Checked = false;
            RaCC1.Enabled = true;
            RdCC1.Checked = false;
            RdCC1.Enabled = true;
            RpCC1.Checked = false;
            RpCC1.Enabled = true;

            RaCC2.Checked = false;
            RaCC2.Enabled = true;
            RdCC2.Checked = false;
            RdCC2.Enabled = true;
            RpCC2.Checked = false;
            RpCC2.Enabled = true;
        }

        private void SendResetCommand()
        {
            m_mainform.SendCCTerminationSetttings(0, 0);
            // Reports the reset on the main form's status bar using a resource string.
            m_mainform.StatusLabel.Text = CCGxProAnalyzer.Properties.Resources.CCSettingCleared;
        }

        private void RpCC1_CheckedChanged(object sender, EventArgs e)
        {
            if (RpCC1.Checked == true)
            {
                RaCC2.Enabled = false;
                RdCC2.Enabled = false;
                RpCC2.Enabled = true;
            }
        }

        /// <summary>
        /// Ra on CC1 rules out Rp on CC2, which is unchecked and disabled, while Ra and Rd on CC2
        /// stay available.
        /// </summary>
        private void RaCC1_CheckedChanged(object sender, EventArgs e)
        {
            if (RaCC1.Checked == true)
            {
                RaCC2.Enabled = true;
                RdCC2.Enabled = true;
                RpCC2.Checked = false;
                RpCC2.Enabled = false;
            }
        }

        /// <summary>
        /// Rd on CC1 applies the same restriction as Ra, so CC2 may be Ra or Rd but not Rp.
        /// </summary>
        private void RdCC1_CheckedChanged(object sender, EventArgs e)
        {
            if (RdCC1.Checked == true)
            {
                RaCC2.Enabled = true;
                RdCC2.Enabled = true;
                RpCC2.Checked = false;
                RpCC2.Enabled = false;
            }
        }

        /// <summary>
        /// Rp on CC2 leaves only Rp selectable on CC1, as Rp on CC1 does for CC2.
        /// </summary>
        private void RpCC2_CheckedChanged(object sender, EventArgs e)
        {
            if (RpCC2.Checked == true)
            {
                RaCC1.Enabled = false;
                RdCC1.Enabled = false;
                RpCC1.Enabled = true;
            }
        }

        /// <summary>
        /// This mirrors RaCC1_CheckedChanged in the other direction, clearing and disabling Rp on
        /// CC1.
        /// </summary>
        private void RaCC2_CheckedChanged(object sender, EventArgs e)
        {
            if (RaCC2.Checked == true)
            {
                RaCC1.Enabled = true;
                RdCC1.Enabled = true;
                RpCC1.Checked = false;
                RpCC1.Enabled = false;
            }
        }

        private void RdCC2_CheckedChanged(object sender, EventArgs e)
        {
            if (RdCC2.Checked == true)
            {
                RaCC1.Enabled = true;
                RdCC1.Enabled = true;
                RpCC1.Checked = false;
                RpCC1.Enabled = false;
            }
        }
    }
}
