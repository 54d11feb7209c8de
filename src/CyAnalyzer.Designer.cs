namespace FenraNex
{
    partial class CyAnalyzer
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
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToPacketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StartStopToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.setCaptureLimitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CCTerminationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getFirmwareVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainToolstrip = new System.Windows.Forms.ToolStrip();
            this.StartStopButton = new System.Windows.Forms.ToolStripButton();
            this.VBusToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.VBusVoltToolStripTxtBox = new System.Windows.Forms.ToolStripTextBox();
            this.VBusCurrentToolStripTxtBox = new System.Windows.Forms.ToolStripTextBox();
            this.DataFilterToolstrip = new System.Windows.Forms.ToolStrip();
            this.SopToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.SopComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.StatusToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.StatusComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CaptureProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.TotalPkt = new System.Windows.Forms.ToolStripStatusLabel();
            this.DataSplit = new System.Windows.Forms.SplitContainer();
            this.CCLineData = new System.Windows.Forms.DataGridView();
            this.SNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SopTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MsgIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataRoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PowerRoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjectsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VBusVoltColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VBusCurrentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCLineCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarkerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordIndexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailedView = new System.Windows.Forms.DataGridView();
            this.ItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainMenu.SuspendLayout();
            this.MainToolstrip.SuspendLayout();
            this.DataFilterToolstrip.SuspendLayout();
            this.StatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSplit)).BeginInit();
            this.DataSplit.Panel1.SuspendLayout();
            this.DataSplit.Panel2.SuspendLayout();
            this.DataSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CCLineData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailedView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1000, 24);
            this.MainMenu.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save As...";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goToPacketToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // goToPacketToolStripMenuItem
            // 
            this.goToPacketToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.goToPacketToolStripMenuItem.Click += new System.EventHandler(this.goToPacketToolStripMenuItem_Click);
            this.goToPacketToolStripMenuItem.Name = "goToPacketToolStripMenuItem";
            this.goToPacketToolStripMenuItem.Text = "&Go To Packet...";
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "&Clear";
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartStopToolStripMenu,
            this.setCaptureLimitToolStripMenuItem,
            this.CCTerminationSettingsToolStripMenuItem,
            this.getFirmwareVersionToolStripMenuItem,
            this.downloadFirmwareToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Text = "&Device";
            // 
            // StartStopToolStripMenu
            // 
            this.StartStopToolStripMenu.Enabled = false;
            this.StartStopToolStripMenu.Image = global::CCGxProAnalyzer.Properties.Resources.StartNew;
            this.StartStopToolStripMenu.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F5));
            this.StartStopToolStripMenu.Click += new System.EventHandler(this.StartStopButton_Click);
            this.StartStopToolStripMenu.Name = "StartStopToolStripMenu";
            this.StartStopToolStripMenu.Text = "Start";
            // 
            // setCaptureLimitToolStripMenuItem
            // 
            this.setCaptureLimitToolStripMenuItem.Click += new System.EventHandler(this.setCaptureLimitToolStripMenuItem_Click);
            this.setCaptureLimitToolStripMenuItem.Name = "setCaptureLimitToolStripMenuItem";
            this.setCaptureLimitToolStripMenuItem.Text = "Set Capture &Limit...";
            // 
            // CCTerminationSettingsToolStripMenuItem
            // 
            this.CCTerminationSettingsToolStripMenuItem.Enabled = false;
            this.CCTerminationSettingsToolStripMenuItem.Click += new System.EventHandler(this.CCTerminationSettingsToolStripMenuItem_Click);
            this.CCTerminationSettingsToolStripMenuItem.Name = "CCTerminationSettingsToolStripMenuItem";
            this.CCTerminationSettingsToolStripMenuItem.Text = "CC &Termination Settings...";
            // 
            // getFirmwareVersionToolStripMenuItem
            // 
            this.getFirmwareVersionToolStripMenuItem.Enabled = false;
            this.getFirmwareVersionToolStripMenuItem.Click += new System.EventHandler(this.getFirmwareVersionToolStripMenuItem_Click);
            this.getFirmwareVersionToolStripMenuItem.Name = "getFirmwareVersionToolStripMenuItem";
            this.getFirmwareVersionToolStripMenuItem.Text = "Get &Firmware Version";
            // 
            // downloadFirmwareToolStripMenuItem
            // 
            this.downloadFirmwareToolStripMenuItem.Enabled = false;
            this.downloadFirmwareToolStripMenuItem.Click += new System.EventHandler(this.downloadFirmwareToolStripMenuItem_Click);
            this.downloadFirmwareToolStripMenuItem.Name = "downloadFirmwareToolStripMenuItem";
            this.downloadFirmwareToolStripMenuItem.Text = "&Download Firmware...";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            // 
            // MainToolstrip
            // 
            this.MainToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartStopButton,
            this.VBusToolStripLabel,
            this.VBusVoltToolStripTxtBox,
            this.VBusCurrentToolStripTxtBox});
            this.MainToolstrip.Location = new System.Drawing.Point(0, 24);
            this.MainToolstrip.Name = "MainToolstrip";
            this.MainToolstrip.Size = new System.Drawing.Size(1000, 25);
            this.MainToolstrip.TabIndex = 1;
            // 
            // StartStopButton
            // 
            this.StartStopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.StartStopButton.Enabled = false;
            this.StartStopButton.Image = global::CCGxProAnalyzer.Properties.Resources.StartNew;
            this.StartStopButton.Name = "StartStopButton";
            this.StartStopButton.Text = "Start/Stop";
            this.StartStopButton.ToolTipText = "Start";
            this.StartStopButton.Click += new System.EventHandler(this.StartStopButton_Click);
            // 
            // VBusToolStripLabel
            // 
            this.VBusToolStripLabel.Name = "VBusToolStripLabel";
            this.VBusToolStripLabel.Text = "VBUS";
            // 
            // VBusVoltToolStripTxtBox
            // 
            this.VBusVoltToolStripTxtBox.Name = "VBusVoltToolStripTxtBox";
            this.VBusVoltToolStripTxtBox.ReadOnly = true;
            this.VBusVoltToolStripTxtBox.Size = new System.Drawing.Size(70, 25);
            this.VBusVoltToolStripTxtBox.Text = "0 V";
            // 
            // VBusCurrentToolStripTxtBox
            // 
            this.VBusCurrentToolStripTxtBox.Name = "VBusCurrentToolStripTxtBox";
            this.VBusCurrentToolStripTxtBox.ReadOnly = true;
            this.VBusCurrentToolStripTxtBox.Size = new System.Drawing.Size(70, 25);
            this.VBusCurrentToolStripTxtBox.Text = "0 A";
            // 
            // DataFilterToolstrip
            // 
            this.DataFilterToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SopToolStripLabel,
            this.SopComboBox,
            this.StatusToolStripLabel,
            this.StatusComboBox});
            this.DataFilterToolstrip.Location = new System.Drawing.Point(0, 49);
            this.DataFilterToolstrip.Name = "DataFilterToolstrip";
            this.DataFilterToolstrip.Size = new System.Drawing.Size(1000, 25);
            this.DataFilterToolstrip.TabIndex = 2;
            // 
            // SopToolStripLabel
            // 
            this.SopToolStripLabel.Name = "SopToolStripLabel";
            this.SopToolStripLabel.Text = "SOP Type";
            // 
            // SopComboBox
            // 
            this.SopComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SopComboBox.Name = "SopComboBox";
            this.SopComboBox.Size = new System.Drawing.Size(110, 25);
            // 
            // StatusToolStripLabel
            // 
            this.StatusToolStripLabel.Name = "StatusToolStripLabel";
            this.StatusToolStripLabel.Text = "Status";
            // 
            // StatusComboBox
            // 
            this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusComboBox.Name = "StatusComboBox";
            this.StatusComboBox.Size = new System.Drawing.Size(80, 25);
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.CaptureProgressBar,
            this.TotalPkt});
            this.StatusBar.Location = new System.Drawing.Point(0, 578);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(1000, 22);
            this.StatusBar.TabIndex = 4;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Spring = true;
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CaptureProgressBar
            // 
            this.CaptureProgressBar.Name = "CaptureProgressBar";
            this.CaptureProgressBar.Size = new System.Drawing.Size(150, 16);
            this.CaptureProgressBar.Step = 1;
            this.CaptureProgressBar.Visible = false;
            // 
            // TotalPkt
            // 
            this.TotalPkt.Name = "TotalPkt";
            // 
            // DataSplit
            // 
            this.DataSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSplit.Location = new System.Drawing.Point(0, 74);
            this.DataSplit.Name = "DataSplit";
            this.DataSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.DataSplit.Panel1.Controls.Add(this.CCLineData);
            this.DataSplit.Panel2.Controls.Add(this.DetailedView);
            this.DataSplit.Size = new System.Drawing.Size(1000, 504);
            this.DataSplit.SplitterDistance = 300;
            this.DataSplit.TabIndex = 3;
            // 
            // CCLineData
            // 
            this.CCLineData.AllowUserToDeleteRows = false;
            this.CCLineData.AllowUserToResizeRows = false;
            this.CCLineData.BackgroundColor = System.Drawing.Color.White;
            this.CCLineData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CCLineData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SNoColumn,
            this.StatusColumn,
            this.SopTypeColumn,
            this.MessageColumn,
            this.MsgIdColumn,
            this.DataRoleColumn,
            this.PowerRoleColumn,
            this.ObjectsColumn,
            this.DataColumn,
            this.StartTimeColumn,
            this.EndTimeColumn,
            this.VBusVoltColumn,
            this.VBusCurrentColumn,
            this.CCLineCountColumn,
            this.MarkerColumn,
            this.RecordIndexColumn});
            this.CCLineData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CCLineData.Location = new System.Drawing.Point(0, 0);
            this.CCLineData.MultiSelect = false;
            this.CCLineData.Name = "CCLineData";
            this.CCLineData.RowHeadersVisible = false;
            this.CCLineData.RowTemplate = new CyGridRow();
            this.CCLineData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CCLineData.Size = new System.Drawing.Size(1000, 300);
            this.CCLineData.TabIndex = 0;
            this.CCLineData.SelectionChanged += new System.EventHandler(this.CCLineData_SelectionChanged);
            this.CCLineData.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.CCLineData_RowsAdded);
            // 
            // SNoColumn
            // 
            this.SNoColumn.HeaderText = "S.No";
            this.SNoColumn.Name = "SNoColumn";
            this.SNoColumn.ReadOnly = true;
            this.SNoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SNoColumn.Width = 50;
            // 
            // StatusColumn
            // 
            this.StatusColumn.HeaderText = "Status";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            this.StatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusColumn.Width = 50;
            // 
            // SopTypeColumn
            // 
            this.SopTypeColumn.HeaderText = "SOP Type";
            this.SopTypeColumn.Name = "SopTypeColumn";
            this.SopTypeColumn.ReadOnly = true;
            this.SopTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SopTypeColumn.Width = 80;
            // 
            // MessageColumn
            // 
            this.MessageColumn.HeaderText = "Message";
            this.MessageColumn.Name = "MessageColumn";
            this.MessageColumn.ReadOnly = true;
            this.MessageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MessageColumn.Width = 130;
            // 
            // MsgIdColumn
            // 
            this.MsgIdColumn.HeaderText = "Msg ID";
            this.MsgIdColumn.Name = "MsgIdColumn";
            this.MsgIdColumn.ReadOnly = true;
            this.MsgIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MsgIdColumn.Width = 50;
            // 
            // DataRoleColumn
            // 
            this.DataRoleColumn.HeaderText = "Data Role";
            this.DataRoleColumn.Name = "DataRoleColumn";
            this.DataRoleColumn.ReadOnly = true;
            this.DataRoleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataRoleColumn.Width = 65;
            // 
            // PowerRoleColumn
            // 
            this.PowerRoleColumn.HeaderText = "Power Role";
            this.PowerRoleColumn.Name = "PowerRoleColumn";
            this.PowerRoleColumn.ReadOnly = true;
            this.PowerRoleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PowerRoleColumn.Width = 70;
            // 
            // ObjectsColumn
            // 
            this.ObjectsColumn.HeaderText = "Objects";
            this.ObjectsColumn.Name = "ObjectsColumn";
            this.ObjectsColumn.ReadOnly = true;
            this.ObjectsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ObjectsColumn.Width = 55;
            // 
            // DataColumn
            // 
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataColumn.Width = 260;
            // 
            // StartTimeColumn
            // 
            this.StartTimeColumn.HeaderText = "Start Time";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.ReadOnly = true;
            this.StartTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeColumn.Width = 80;
            // 
            // EndTimeColumn
            // 
            this.EndTimeColumn.HeaderText = "End Time";
            this.EndTimeColumn.Name = "EndTimeColumn";
            this.EndTimeColumn.ReadOnly = true;
            this.EndTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndTimeColumn.Width = 80;
            // 
            // VBusVoltColumn
            // 
            this.VBusVoltColumn.HeaderText = "VBUS Voltage";
            this.VBusVoltColumn.Name = "VBusVoltColumn";
            this.VBusVoltColumn.ReadOnly = true;
            this.VBusVoltColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VBusVoltColumn.Width = 85;
            // 
            // VBusCurrentColumn
            // 
            this.VBusCurrentColumn.HeaderText = "VBUS Current (A)";
            this.VBusCurrentColumn.Name = "VBusCurrentColumn";
            this.VBusCurrentColumn.ReadOnly = true;
            this.VBusCurrentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VBusCurrentColumn.Width = 95;
            // 
            // CCLineCountColumn
            // 
            this.CCLineCountColumn.HeaderText = "CC Line Count";
            this.CCLineCountColumn.Name = "CCLineCountColumn";
            this.CCLineCountColumn.ReadOnly = true;
            this.CCLineCountColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CCLineCountColumn.Width = 85;
            // 
            // MarkerColumn
            // 
            this.MarkerColumn.HeaderText = "Marker";
            this.MarkerColumn.Name = "MarkerColumn";
            this.MarkerColumn.ReadOnly = true;
            this.MarkerColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MarkerColumn.Width = 50;
            this.MarkerColumn.Visible = false;
            // 
            // RecordIndexColumn
            // 
            this.RecordIndexColumn.HeaderText = "Record";
            this.RecordIndexColumn.Name = "RecordIndexColumn";
            this.RecordIndexColumn.ReadOnly = true;
            this.RecordIndexColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecordIndexColumn.Width = 50;
            this.RecordIndexColumn.Visible = false;
            // 
            // DetailedView
            // 
            this.DetailedView.AllowUserToDeleteRows = false;
            this.DetailedView.AllowUserToResizeRows = false;
            this.DetailedView.BackgroundColor = System.Drawing.Color.White;
            this.DetailedView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DetailedView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemColumn,
            this.ValueColumn});
            this.DetailedView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailedView.Location = new System.Drawing.Point(0, 0);
            this.DetailedView.Name = "DetailedView";
            this.DetailedView.RowHeadersVisible = false;
            this.DetailedView.RowTemplate = new CyGridRow();
            this.DetailedView.Size = new System.Drawing.Size(1000, 200);
            this.DetailedView.TabIndex = 0;
            // 
            // ItemColumn
            // 
            this.ItemColumn.HeaderText = "Item";
            this.ItemColumn.Name = "ItemColumn";
            this.ItemColumn.ReadOnly = true;
            this.ItemColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemColumn.Width = 300;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ValueColumn.HeaderText = "Value";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CyAnalyzer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.DataSplit);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.DataFilterToolstrip);
            this.Controls.Add(this.MainToolstrip);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "CyAnalyzer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CCGx Pro Analyzer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CyAnalyzer_FormClosing);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.MainToolstrip.ResumeLayout(false);
            this.MainToolstrip.PerformLayout();
            this.DataFilterToolstrip.ResumeLayout(false);
            this.DataFilterToolstrip.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.DataSplit.Panel1.ResumeLayout(false);
            this.DataSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSplit)).EndInit();
            this.DataSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CCLineData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailedView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.MenuStrip MainMenu;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem goToPacketToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem StartStopToolStripMenu;
        public System.Windows.Forms.ToolStripMenuItem setCaptureLimitToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem CCTerminationSettingsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem getFirmwareVersionToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem downloadFirmwareToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        public System.Windows.Forms.ToolStrip MainToolstrip;
        public System.Windows.Forms.ToolStripButton StartStopButton;
        public System.Windows.Forms.ToolStripLabel VBusToolStripLabel;
        public System.Windows.Forms.ToolStripTextBox VBusVoltToolStripTxtBox;
        public System.Windows.Forms.ToolStripTextBox VBusCurrentToolStripTxtBox;
        public System.Windows.Forms.ToolStrip DataFilterToolstrip;
        public System.Windows.Forms.ToolStripLabel SopToolStripLabel;
        public System.Windows.Forms.ToolStripComboBox SopComboBox;
        public System.Windows.Forms.ToolStripLabel StatusToolStripLabel;
        public System.Windows.Forms.ToolStripComboBox StatusComboBox;
        public System.Windows.Forms.StatusStrip StatusBar;
        public System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        public System.Windows.Forms.ToolStripProgressBar CaptureProgressBar;
        public System.Windows.Forms.ToolStripStatusLabel TotalPkt;
        public System.Windows.Forms.SplitContainer DataSplit;
        public System.Windows.Forms.DataGridView CCLineData;
        public System.Windows.Forms.DataGridViewTextBoxColumn SNoColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn StatusColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn SopTypeColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn MessageColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn MsgIdColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn DataRoleColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn PowerRoleColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ObjectsColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn EndTimeColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn VBusVoltColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn VBusCurrentColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn CCLineCountColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn MarkerColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn RecordIndexColumn;
        public System.Windows.Forms.DataGridView DetailedView;
        public System.Windows.Forms.DataGridViewTextBoxColumn ItemColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
    }
}
