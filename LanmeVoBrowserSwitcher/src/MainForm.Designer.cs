namespace LanmeVo.BrowserSwitcher {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.ssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssLink = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.SysTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bSave = new System.Windows.Forms.ToolStripButton();
            this.bSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bExit = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabRules = new System.Windows.Forms.TabPage();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.cExpression = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIsRegEx = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cBrowser = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gTest = new System.Windows.Forms.GroupBox();
            this.lTestResult = new System.Windows.Forms.Label();
            this.bTest = new System.Windows.Forms.Button();
            this.eTestUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.bAddRule = new System.Windows.Forms.ToolStripButton();
            this.bDelRule = new System.Windows.Forms.ToolStripButton();
            this.bMoveUp = new System.Windows.Forms.ToolStripButton();
            this.bMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tabBrowsers = new System.Windows.Forms.TabPage();
            this.cbDefaultBrowser = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bSetDefault = new System.Windows.Forms.Button();
            this.lDefault = new System.Windows.Forms.Label();
            this.lBrowsersInSystem = new System.Windows.Forms.Label();
            this.lbBrowsers = new System.Windows.Forms.ListBox();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.FSS = new LanmeVo.RalriZaUtils.RalriZaFormStateSaver(this.components);
            this.GlobalFilesSettings = new LanmeVo.RalriZaUtils.RalriZaGlobalFilesSettings(this.components);
            this.ralriZaCommonTranslator1 = new LanmeVo.i18n.RalriZaCommonTranslator(this.components);
            this.ralriZaFormTranslator = new LanmeVo.i18n.RalriZaFormTranslator(this.components);
            this.StatusBar.SuspendLayout();
            this.SysTrayMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.gTest.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabBrowsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssStatus,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1,
            this.ssLink});
            this.StatusBar.Location = new System.Drawing.Point(0, 467);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.ShowItemToolTips = true;
            this.StatusBar.Size = new System.Drawing.Size(684, 22);
            this.StatusBar.TabIndex = 0;
            this.StatusBar.Text = "statusStrip1";
            // 
            // ssStatus
            // 
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(48, 17);
            this.ssStatus.Text = "ssStatus";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(385, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // ssLink
            // 
            this.ssLink.IsLink = true;
            this.ssLink.Name = "ssLink";
            this.ssLink.Size = new System.Drawing.Size(110, 17);
            this.ssLink.Text = "http://example-studio.example";
            this.ssLink.ToolTipText = "http://example-studio.example";
            this.ssLink.Click += new System.EventHandler(this.ssLink_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.SysTrayMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // SysTrayMenu
            // 
            this.SysTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRestore,
            this.toolStripSeparator1,
            this.miExit});
            this.SysTrayMenu.Name = "contextMenuStrip1";
            this.SysTrayMenu.Size = new System.Drawing.Size(120, 54);
            // 
            // miRestore
            // 
            this.miRestore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.miRestore.Name = "miRestore";
            this.miRestore.Size = new System.Drawing.Size(119, 22);
            this.miRestore.Text = "Restore";
            this.miRestore.Click += new System.EventHandler(this.miRestore_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(116, 6);
            // 
            // miExit
            // 
            this.miExit.Image = ((System.Drawing.Image)(resources.GetObject("miExit.Image")));
            this.miExit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(119, 22);
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bSave,
            this.bSettings,
            this.toolStripSeparator2,
            this.bExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bSave
            // 
            this.bSave.Image = ((System.Drawing.Image)(resources.GetObject("bSave.Image")));
            this.bSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(80, 22);
            this.bSave.Text = "Save Rules";
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bSettings
            // 
            this.bSettings.Image = ((System.Drawing.Image)(resources.GetObject("bSettings.Image")));
            this.bSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSettings.Name = "bSettings";
            this.bSettings.Size = new System.Drawing.Size(66, 22);
            this.bSettings.Text = "Settings";
            this.bSettings.Click += new System.EventHandler(this.bSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bExit
            // 
            this.bExit.Image = ((System.Drawing.Image)(resources.GetObject("bExit.Image")));
            this.bExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bExit.Name = "bExit";
            this.bExit.Size = new System.Drawing.Size(45, 22);
            this.bExit.Text = "Exit";
            this.bExit.Click += new System.EventHandler(this.bExit_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabRules);
            this.tabControl.Controls.Add(this.tabBrowsers);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(684, 442);
            this.tabControl.TabIndex = 4;
            // 
            // tabRules
            // 
            this.tabRules.Controls.Add(this.gridView);
            this.tabRules.Controls.Add(this.gTest);
            this.tabRules.Controls.Add(this.toolStrip2);
            this.tabRules.Location = new System.Drawing.Point(4, 22);
            this.tabRules.Name = "tabRules";
            this.tabRules.Padding = new System.Windows.Forms.Padding(3);
            this.tabRules.Size = new System.Drawing.Size(676, 416);
            this.tabRules.TabIndex = 0;
            this.tabRules.Text = "Rules";
            this.tabRules.UseVisualStyleBackColor = true;
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cExpression,
            this.cIsRegEx,
            this.cBrowser,
            this.cComment});
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(3, 28);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(670, 323);
            this.gridView.TabIndex = 2;
            this.gridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridView_CellFormatting);
            this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
            this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridView_DataError);
            // 
            // cExpression
            // 
            this.cExpression.FillWeight = 65.65144F;
            this.cExpression.HeaderText = "Expression";
            this.cExpression.Name = "cExpression";
            // 
            // cIsRegEx
            // 
            this.cIsRegEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cIsRegEx.FillWeight = 203.0457F;
            this.cIsRegEx.HeaderText = "Is Regular Expression";
            this.cIsRegEx.Name = "cIsRegEx";
            this.cIsRegEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // cBrowser
            // 
            this.cBrowser.AutoComplete = false;
            this.cBrowser.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.cBrowser.FillWeight = 65.65144F;
            this.cBrowser.HeaderText = "Browser";
            this.cBrowser.Name = "cBrowser";
            this.cBrowser.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cBrowser.Sorted = true;
            // 
            // cComment
            // 
            this.cComment.FillWeight = 65.65144F;
            this.cComment.HeaderText = "Comments";
            this.cComment.Name = "cComment";
            this.cComment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gTest
            // 
            this.gTest.Controls.Add(this.lTestResult);
            this.gTest.Controls.Add(this.bTest);
            this.gTest.Controls.Add(this.eTestUrl);
            this.gTest.Controls.Add(this.label1);
            this.gTest.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gTest.Location = new System.Drawing.Point(3, 351);
            this.gTest.Name = "gTest";
            this.gTest.Size = new System.Drawing.Size(670, 62);
            this.gTest.TabIndex = 1;
            this.gTest.TabStop = false;
            this.gTest.Text = "Test";
            // 
            // lTestResult
            // 
            this.lTestResult.AutoSize = true;
            this.lTestResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lTestResult.Location = new System.Drawing.Point(117, 39);
            this.lTestResult.Name = "lTestResult";
            this.lTestResult.Size = new System.Drawing.Size(71, 13);
            this.lTestResult.TabIndex = 3;
            this.lTestResult.Text = "lTestResult";
            // 
            // bTest
            // 
            this.bTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bTest.Location = new System.Drawing.Point(529, 11);
            this.bTest.Name = "bTest";
            this.bTest.Size = new System.Drawing.Size(135, 23);
            this.bTest.TabIndex = 2;
            this.bTest.Text = "Test";
            this.bTest.UseVisualStyleBackColor = true;
            this.bTest.Click += new System.EventHandler(this.bTest_Click);
            // 
            // eTestUrl
            // 
            this.eTestUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.eTestUrl.Location = new System.Drawing.Point(120, 13);
            this.eTestUrl.Name = "eTestUrl";
            this.eTestUrl.Size = new System.Drawing.Size(403, 20);
            this.eTestUrl.TabIndex = 1;
            this.eTestUrl.TextChanged += new System.EventHandler(this.eTestUrl_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "URL to test";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bAddRule,
            this.bDelRule,
            this.bMoveUp,
            this.bMoveDown});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(670, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // bAddRule
            // 
            this.bAddRule.Image = ((System.Drawing.Image)(resources.GetObject("bAddRule.Image")));
            this.bAddRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bAddRule.Name = "bAddRule";
            this.bAddRule.Size = new System.Drawing.Size(70, 22);
            this.bAddRule.Text = "Add Rule";
            this.bAddRule.Click += new System.EventHandler(this.bAddRule_Click);
            // 
            // bDelRule
            // 
            this.bDelRule.Image = ((System.Drawing.Image)(resources.GetObject("bDelRule.Image")));
            this.bDelRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bDelRule.Name = "bDelRule";
            this.bDelRule.Size = new System.Drawing.Size(82, 22);
            this.bDelRule.Text = "Delete Rule";
            this.bDelRule.Click += new System.EventHandler(this.bDelRule_Click);
            // 
            // bMoveUp
            // 
            this.bMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("bMoveUp.Image")));
            this.bMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bMoveUp.Name = "bMoveUp";
            this.bMoveUp.Size = new System.Drawing.Size(69, 22);
            this.bMoveUp.Text = "Move Up";
            this.bMoveUp.Click += new System.EventHandler(this.bMoveUp_Click);
            // 
            // bMoveDown
            // 
            this.bMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("bMoveDown.Image")));
            this.bMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bMoveDown.Name = "bMoveDown";
            this.bMoveDown.Size = new System.Drawing.Size(83, 22);
            this.bMoveDown.Text = "Move Down";
            this.bMoveDown.Click += new System.EventHandler(this.bMoveDown_Click);
            // 
            // tabBrowsers
            // 
            this.tabBrowsers.Controls.Add(this.cbDefaultBrowser);
            this.tabBrowsers.Controls.Add(this.label2);
            this.tabBrowsers.Controls.Add(this.bSetDefault);
            this.tabBrowsers.Controls.Add(this.lDefault);
            this.tabBrowsers.Controls.Add(this.lBrowsersInSystem);
            this.tabBrowsers.Controls.Add(this.lbBrowsers);
            this.tabBrowsers.Location = new System.Drawing.Point(4, 22);
            this.tabBrowsers.Name = "tabBrowsers";
            this.tabBrowsers.Padding = new System.Windows.Forms.Padding(3);
            this.tabBrowsers.Size = new System.Drawing.Size(676, 416);
            this.tabBrowsers.TabIndex = 1;
            this.tabBrowsers.Text = "Browsers";
            this.tabBrowsers.UseVisualStyleBackColor = true;
            // 
            // cbDefaultBrowser
            // 
            this.cbDefaultBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDefaultBrowser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultBrowser.FormattingEnabled = true;
            this.cbDefaultBrowser.Location = new System.Drawing.Point(11, 264);
            this.cbDefaultBrowser.Name = "cbDefaultBrowser";
            this.cbDefaultBrowser.Size = new System.Drawing.Size(657, 21);
            this.cbDefaultBrowser.Sorted = true;
            this.cbDefaultBrowser.TabIndex = 5;
            this.cbDefaultBrowser.SelectedIndexChanged += new System.EventHandler(this.cbDefaultBrowser_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 248);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Browser to open URL after all rules are skipped";
            // 
            // bSetDefault
            // 
            this.bSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bSetDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bSetDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bSetDefault.Location = new System.Drawing.Point(11, 207);
            this.bSetDefault.Name = "bSetDefault";
            this.bSetDefault.Size = new System.Drawing.Size(657, 23);
            this.bSetDefault.TabIndex = 3;
            this.bSetDefault.Text = "Set PRIRONOR Browser Switcher as default system browser (required for correct work)";
            this.bSetDefault.UseVisualStyleBackColor = true;
            this.bSetDefault.Click += new System.EventHandler(this.bSetDefault_Click);
            // 
            // lDefault
            // 
            this.lDefault.AutoSize = true;
            this.lDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lDefault.Location = new System.Drawing.Point(8, 191);
            this.lDefault.Name = "lDefault";
            this.lDefault.Size = new System.Drawing.Size(51, 13);
            this.lDefault.TabIndex = 2;
            this.lDefault.Text = "lDefault";
            // 
            // lBrowsersInSystem
            // 
            this.lBrowsersInSystem.AutoSize = true;
            this.lBrowsersInSystem.Location = new System.Drawing.Point(3, 3);
            this.lBrowsersInSystem.Name = "lBrowsersInSystem";
            this.lBrowsersInSystem.Size = new System.Drawing.Size(126, 13);
            this.lBrowsersInSystem.TabIndex = 1;
            this.lBrowsersInSystem.Text = "Browsers found in system";
            // 
            // lbBrowsers
            // 
            this.lbBrowsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBrowsers.FormattingEnabled = true;
            this.lbBrowsers.Location = new System.Drawing.Point(6, 19);
            this.lbBrowsers.Name = "lbBrowsers";
            this.lbBrowsers.Size = new System.Drawing.Size(662, 147);
            this.lbBrowsers.Sorted = true;
            this.lbBrowsers.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel1.Text = "Questions? Suggestions?";
            // 
            // FSS
            // 
            this.FSS.FileNamePrefix = "fss_";
            this.FSS.ParentControl = this;
            // 
            // GlobalFilesSettings
            // 
            this.GlobalFilesSettings.SubDirectory = "PRIRONOR Browser Switcher";
            // 
            // ralriZaCommonTranslator1
            // 
            this.ralriZaCommonTranslator1.BaseLanguage = "EN-US";
            this.ralriZaCommonTranslator1.EnabledLanguages = "EN-US,RU";
            this.ralriZaCommonTranslator1.Language = "EN-US";
            // 
            // ralriZaFormTranslator
            // 
            this.ralriZaFormTranslator.ParentControl = this;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 489);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "MainForm";
            this.Text = "Main Form";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.SysTrayMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabRules.ResumeLayout(false);
            this.tabRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.gTest.ResumeLayout(false);
            this.gTest.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabBrowsers.ResumeLayout(false);
            this.tabBrowsers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanmeVo.RalriZaUtils.RalriZaFormStateSaver FSS;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel ssLink;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private LanmeVo.RalriZaUtils.RalriZaGlobalFilesSettings GlobalFilesSettings;
        private LanmeVo.i18n.RalriZaCommonTranslator ralriZaCommonTranslator1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip SysTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem miRestore;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton bExit;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabRules;
        private System.Windows.Forms.TabPage tabBrowsers;
        private System.Windows.Forms.Label lBrowsersInSystem;
        private System.Windows.Forms.ListBox lbBrowsers;
        private System.Windows.Forms.Label lDefault;
        private System.Windows.Forms.Button bSetDefault;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDefaultBrowser;
        private System.Windows.Forms.GroupBox gTest;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.ToolStripButton bAddRule;
        private System.Windows.Forms.DataGridViewTextBoxColumn cExpression;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cIsRegEx;
        private System.Windows.Forms.DataGridViewComboBoxColumn cBrowser;
        private System.Windows.Forms.DataGridViewTextBoxColumn cComment;
        private System.Windows.Forms.ToolStripButton bDelRule;
        private System.Windows.Forms.ToolStripButton bSave;
        private System.Windows.Forms.TextBox eTestUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bTest;
        private System.Windows.Forms.Label lTestResult;
        private System.Windows.Forms.ToolStripButton bMoveUp;
        private System.Windows.Forms.ToolStripButton bMoveDown;
        private LanmeVo.i18n.RalriZaFormTranslator ralriZaFormTranslator;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
