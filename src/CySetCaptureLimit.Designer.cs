namespace FenraNex
{
    partial class CySetCaptureLimit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CySetCaptureLimit));
            this.SetLimitOK = new System.Windows.Forms.Button();
            this.SetLimitCancel = new System.Windows.Forms.Button();
            this.MaxPacketCaptureLabel = new System.Windows.Forms.Label();
            this.MaxLimitTextBox = new System.Windows.Forms.TextBox();
            this.ResetToDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SetLimitOK
            // 
            this.SetLimitOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SetLimitOK.Location = new System.Drawing.Point(29, 42);
            this.SetLimitOK.Name = "SetLimitOK";
            this.SetLimitOK.Size = new System.Drawing.Size(75, 23);
            this.SetLimitOK.TabIndex = 0;
            this.SetLimitOK.Text = "OK";
            this.SetLimitOK.UseVisualStyleBackColor = true;
            this.SetLimitOK.Click += new System.EventHandler(this.SetLimitOK_Click);
            // 
            // SetLimitCancel
            // 
            this.SetLimitCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SetLimitCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SetLimitCancel.Location = new System.Drawing.Point(110, 42);
            this.SetLimitCancel.Name = "SetLimitCancel";
            this.SetLimitCancel.Size = new System.Drawing.Size(75, 23);
            this.SetLimitCancel.TabIndex = 1;
            this.SetLimitCancel.Text = "Cancel";
            this.SetLimitCancel.UseVisualStyleBackColor = true;
            this.SetLimitCancel.Click += new System.EventHandler(this.SetLimitCancel_Click);
            // 
            // MaxPacketCaptureLabel
            // 
            this.MaxPacketCaptureLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MaxPacketCaptureLabel.AutoSize = true;
            this.MaxPacketCaptureLabel.Location = new System.Drawing.Point(8, 12);
            this.MaxPacketCaptureLabel.Name = "MaxPacketCaptureLabel";
            this.MaxPacketCaptureLabel.Size = new System.Drawing.Size(152, 13);
            this.MaxPacketCaptureLabel.TabIndex = 2;
            this.MaxPacketCaptureLabel.Text = "Maximum Packet Capture Limit";
            // 
            // MaxLimitTextBox
            // 
            this.MaxLimitTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MaxLimitTextBox.Location = new System.Drawing.Point(166, 12);
            this.MaxLimitTextBox.MaxLength = 5;
            this.MaxLimitTextBox.Name = "MaxLimitTextBox";
            this.MaxLimitTextBox.Size = new System.Drawing.Size(100, 20);
            this.MaxLimitTextBox.TabIndex = 3;
            this.MaxLimitTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaxLimitTextBox_KeyPress);
            // 
            // ResetToDefault
            // 
            this.ResetToDefault.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ResetToDefault.Location = new System.Drawing.Point(191, 42);
            this.ResetToDefault.Name = "ResetToDefault";
            this.ResetToDefault.Size = new System.Drawing.Size(75, 23);
            this.ResetToDefault.TabIndex = 4;
            this.ResetToDefault.Text = "Reset";
            this.ResetToDefault.UseVisualStyleBackColor = true;
            this.ResetToDefault.Click += new System.EventHandler(this.ResetToDefault_Click);
            // 
            // CySetCaptureLimit
            // 
            this.AcceptButton = this.SetLimitOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CancelButton = this.SetLimitCancel;
            this.ClientSize = new System.Drawing.Size(278, 75);
            this.Controls.Add(this.ResetToDefault);
            this.Controls.Add(this.MaxLimitTextBox);
            this.Controls.Add(this.MaxPacketCaptureLabel);
            this.Controls.Add(this.SetLimitCancel);
            this.Controls.Add(this.SetLimitOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCaptureLimit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Capture Limit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button SetLimitOK;
        private System.Windows.Forms.Button SetLimitCancel;
        private System.Windows.Forms.Label MaxPacketCaptureLabel;
        private System.Windows.Forms.TextBox MaxLimitTextBox;
        private System.Windows.Forms.Button ResetToDefault;
    }
}
