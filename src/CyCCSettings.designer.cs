namespace FenraNex
{
    partial class CyCCSettings : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyCCSettings)); 
            this.CCSetOkButton = new System.Windows.Forms.Button();
            this.CCSetCancelButton = new System.Windows.Forms.Button();
            this.CCSetSplit = new System.Windows.Forms.SplitContainer();
            this.RaCC1 = new System.Windows.Forms.RadioButton();
            this.RdCC1 = new System.Windows.Forms.RadioButton();
            this.RpCC1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.CC1Linelabel = new System.Windows.Forms.Label();
            this.CC2LineLabel = new System.Windows.Forms.Label();
            this.RdCC2 = new System.Windows.Forms.RadioButton();
            this.RaCC2 = new System.Windows.Forms.RadioButton();
            this.RpCC2 = new System.Windows.Forms.RadioButton();
            this.ResetButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CCSetSplit)).BeginInit();
            this.CCSetSplit.Panel1.SuspendLayout();
            this.CCSetSplit.Panel2.SuspendLayout();
            this.CCSetSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // CCSetOkButton
            // 
            this.CCSetOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.CCSetOkButton.Location = new System.Drawing.Point(14, 102);
            this.CCSetOkButton.Name = "CCSetOkButton";
            this.CCSetOkButton.Size = new System.Drawing.Size(62, 23);
            this.CCSetOkButton.TabIndex = 8;
            this.CCSetOkButton.Text = "OK";
            this.CCSetOkButton.UseVisualStyleBackColor = true;
            this.CCSetOkButton.Click += new System.EventHandler(this.CCSetOkButton_Click);
            // 
            // CCSetCancelButton
            // 
            this.CCSetCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.CCSetCancelButton.Location = new System.Drawing.Point(82, 102);
            this.CCSetCancelButton.Name = "CCSetCancelButton";
            this.CCSetCancelButton.Size = new System.Drawing.Size(60, 23);
            this.CCSetCancelButton.TabIndex = 9;
            this.CCSetCancelButton.Text = "Cancel";
            this.CCSetCancelButton.UseVisualStyleBackColor = true;
            this.CCSetCancelButton.Click += new System.EventHandler(this.CCSetCancelButton_Click);
            // 
            // CCSetSplit
            // 
            this.CCSetSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.CCSetSplit.Location = new System.Drawing.Point(0, 0);
            this.CCSetSplit.Name = "CCSetSplit";
            this.CCSetSplit.Panel1.Controls.Add(this.RaCC1);
            this.CCSetSplit.Panel1.Controls.Add(this.RdCC1);
            this.CCSetSplit.Panel1.Controls.Add(this.RpCC1);
            this.CCSetSplit.Panel1.Controls.Add(this.label1);
            this.CCSetSplit.Panel1.Controls.Add(this.CC1Linelabel);
            // 
            // CCSetSplit.Panel2
            // 
            this.CCSetSplit.Panel2.Controls.Add(this.CC2LineLabel);
            this.CCSetSplit.Panel2.Controls.Add(this.RdCC2);
            this.CCSetSplit.Panel2.Controls.Add(this.RaCC2);
            this.CCSetSplit.Panel2.Controls.Add(this.RpCC2);
            this.CCSetSplit.Size = new System.Drawing.Size(214, 96);
            this.CCSetSplit.SplitterDistance = 111;
            this.CCSetSplit.TabIndex = 10;
            // 
            // RaCC1
            // 
            this.RaCC1.AutoSize = true;
            this.RaCC1.Location = new System.Drawing.Point(45, 52);
            this.RaCC1.Name = "RaCC1";
            this.RaCC1.Size = new System.Drawing.Size(39, 17);
            this.RaCC1.TabIndex = 2;
            this.RaCC1.TabStop = true;
            this.RaCC1.Text = "Ra";
            this.RaCC1.UseVisualStyleBackColor = true;
            this.RaCC1.CheckedChanged += new System.EventHandler(this.RaCC1_CheckedChanged);
            // 
            // RdCC1
            // 
            this.RdCC1.AutoSize = true;
            this.RdCC1.Location = new System.Drawing.Point(45, 75);
            this.RdCC1.Name = "RdCC1";
            this.RdCC1.Size = new System.Drawing.Size(39, 17);
            this.RdCC1.TabIndex = 3;
            this.RdCC1.TabStop = true;
            this.RdCC1.Text = "Rd";
            this.RdCC1.UseVisualStyleBackColor = true;
            this.RdCC1.CheckedChanged += new System.EventHandler(this.RdCC1_CheckedChanged);
            // 
            // RpCC1
            // 
            this.RpCC1.AutoSize = true;
            this.RpCC1.Location = new System.Drawing.Point(45, 29);
            this.RpCC1.Name = "RpCC1";
            this.RpCC1.Size = new System.Drawing.Size(39, 17);
            this.RpCC1.TabIndex = 1;
            this.RpCC1.TabStop = true;
            this.RpCC1.Text = "Rp";
            this.RpCC1.UseVisualStyleBackColor = true;
            this.RpCC1.CheckedChanged += new System.EventHandler(this.RpCC1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CC Line 1:";
            // 
            // CC1Linelabel
            // 
            this.CC1Linelabel.AutoSize = true;
            this.CC1Linelabel.Location = new System.Drawing.Point(42, 9);
            this.CC1Linelabel.Name = "CC1Linelabel";
            this.CC1Linelabel.Size = new System.Drawing.Size(56, 13);
            this.CC1Linelabel.TabIndex = 0;
            this.CC1Linelabel.Text = "CC Line 1:";
            // 
            // CC2LineLabel
            // 
            this.CC2LineLabel.AutoSize = true;
            this.CC2LineLabel.Location = new System.Drawing.Point(21, 9);
            this.CC2LineLabel.Name = "CC2LineLabel";
            this.CC2LineLabel.Size = new System.Drawing.Size(56, 13);
            this.CC2LineLabel.TabIndex = 3;
            this.CC2LineLabel.Text = "CC Line 2:";
            // 
            // RdCC2
            // 
            this.RdCC2.AutoSize = true;
            this.RdCC2.Location = new System.Drawing.Point(24, 75);
            this.RdCC2.Name = "RdCC2";
            this.RdCC2.Size = new System.Drawing.Size(39, 17);
            this.RdCC2.TabIndex = 2;
            this.RdCC2.TabStop = true;
            this.RdCC2.Text = "Rd";
            this.RdCC2.UseVisualStyleBackColor = true;
            this.RdCC2.CheckedChanged += new System.EventHandler(this.RdCC2_CheckedChanged);
            // 
            // RaCC2
            // 
            this.RaCC2.AutoSize = true;
            this.RaCC2.Location = new System.Drawing.Point(24, 52);
            this.RaCC2.Name = "RaCC2";
            this.RaCC2.Size = new System.Drawing.Size(39, 17);
            this.RaCC2.TabIndex = 1;
            this.RaCC2.TabStop = true;
            this.RaCC2.Text = "Ra";
            this.RaCC2.UseVisualStyleBackColor = true;
            this.RaCC2.CheckedChanged += new System.EventHandler(this.RaCC2_CheckedChanged);
            // 
            // RpCC2
            // 
            this.RpCC2.AutoSize = true;
            this.RpCC2.Location = new System.Drawing.Point(24, 29);
            this.RpCC2.Name = "RpCC2";
            this.RpCC2.Size = new System.Drawing.Size(39, 17);
            this.RpCC2.TabIndex = 0;
            this.RpCC2.TabStop = true;
            this.RpCC2.Text = "Rp";
            this.RpCC2.UseVisualStyleBackColor = true;
            this.RpCC2.CheckedChanged += new System.EventHandler(this.RpCC2_CheckedChanged);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.ResetButton.Location = new System.Drawing.Point(148, 102);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(54, 23);
            this.ResetButton.TabIndex = 11;
            this.ResetButton.Text = "Reset";
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // CyCCSettings
            // 
            this.AcceptButton = this.CCSetOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(214, 131);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.CCSetSplit);
            this.Controls.Add(this.CCSetCancelButton);
            this.Controls.Add(this.CCSetOkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CCSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CC Termination Settings";
            this.CCSetSplit.Panel1.ResumeLayout(false);
            this.CCSetSplit.Panel1.PerformLayout();
            this.CCSetSplit.Panel2.ResumeLayout(false);
            this.CCSetSplit.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CCSetSplit)).EndInit();
            this.CCSetSplit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button CCSetOkButton;
        private System.Windows.Forms.Button CCSetCancelButton;
        private System.Windows.Forms.SplitContainer CCSetSplit;
        private System.Windows.Forms.Label CC1Linelabel;
        private System.Windows.Forms.Label CC2LineLabel;
        private System.Windows.Forms.RadioButton RaCC1;
        private System.Windows.Forms.RadioButton RdCC1;
        private System.Windows.Forms.RadioButton RpCC1;
        private System.Windows.Forms.RadioButton RdCC2;
        private System.Windows.Forms.RadioButton RaCC2;
        private System.Windows.Forms.RadioButton RpCC2;
        private System.Windows.Forms.Button ResetButton;
        private System.Windows.Forms.Label label1;
    }
}
