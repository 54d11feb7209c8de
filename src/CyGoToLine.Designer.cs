namespace FenraNex
{
    partial class CyGoToLine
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyGoToLine));
            this.GoToPacketLabel = new System.Windows.Forms.Label();
            this.GoToOKButton = new System.Windows.Forms.Button();
            this.GoToCancelButton = new System.Windows.Forms.Button();
            this.GoToTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // GoToPacketLabel
            // 
            this.GoToPacketLabel.AutoSize = true;
            this.GoToPacketLabel.Location = new System.Drawing.Point(26, 13);
            this.GoToPacketLabel.Name = "GoToPacketLabel";
            this.GoToPacketLabel.Size = new System.Drawing.Size(81, 13);
            this.GoToPacketLabel.TabIndex = 0;
            this.GoToPacketLabel.Text = "Packet Number";
            // 
            // GoToOKButton
            // 
            this.GoToOKButton.Location = new System.Drawing.Point(139, 56);
            this.GoToOKButton.Name = "GoToOKButton";
            this.GoToOKButton.Size = new System.Drawing.Size(75, 23);
            this.GoToOKButton.TabIndex = 1;
            this.GoToOKButton.Text = "OK";
            this.GoToOKButton.UseVisualStyleBackColor = true;
            this.GoToOKButton.Click += new System.EventHandler(this.GoToOKButton_Click);
            // 
            // GoToCancelButton
            // 
            this.GoToCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.GoToCancelButton.Location = new System.Drawing.Point(232, 56);
            this.GoToCancelButton.Name = "GoToCancelButton";
            this.GoToCancelButton.Size = new System.Drawing.Size(75, 23);
            this.GoToCancelButton.TabIndex = 2;
            this.GoToCancelButton.Text = "Cancel";
            this.GoToCancelButton.UseVisualStyleBackColor = true;
            this.GoToCancelButton.Click += new System.EventHandler(this.GoToCancelButton_Click);
            // 
            // GoToTextBox
            // 
            this.GoToTextBox.Location = new System.Drawing.Point(29, 30);
            this.GoToTextBox.MaxLength = 5;
            this.GoToTextBox.Name = "GoToTextBox";
            this.GoToTextBox.Size = new System.Drawing.Size(278, 20);
            this.GoToTextBox.TabIndex = 3;
            this.GoToTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GoToTextBox_KeyPress);
            // 
            // CyGoToLine
            // 
            this.AcceptButton = this.GoToOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CancelButton = this.GoToCancelButton;
            this.ClientSize = new System.Drawing.Size(334, 84);
            this.Controls.Add(this.GoToTextBox);
            this.Controls.Add(this.GoToCancelButton);
            this.Controls.Add(this.GoToOKButton);
            this.Controls.Add(this.GoToPacketLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoToLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Go To Packet";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label GoToPacketLabel;
        private System.Windows.Forms.Button GoToOKButton;
        private System.Windows.Forms.Button GoToCancelButton;
        private System.Windows.Forms.TextBox GoToTextBox;
    }
}
