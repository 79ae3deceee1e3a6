/*
 * Shows communication log entries read through a native SQLite connection, split into an outgoing
 * grid and an incoming grid. The main constructor localizes captions, puts the display name into
 * the group box title, stores the connection and protocol, and then loads rows: "EMAIL" loads one
 * log, "IM" loads the MSN and ICQ logs, and any other value loads nothing. LoadDBLogs walks a
 * native query record by record, turns each record into a seven-cell row, frees it, and at the end
 * closes the query and sorts both grids by date. Clear deletes the stored logs for the same
 * protocol names, export writes the shown tab to a text file, and a double-click opens one row in
 * CommLogEntryWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DevComponents.DotNetBar;

using Languages;

namespace Management
{
    public partial class CommLogWindow : Office2007Form
    {
        /// <summary>
        /// Native connection used by both loading and clearing, so it must stay valid while the
        /// form is open; nothing in this form frees it.
        /// </summary>
        private unsafe SqliteConnection* sqlConnection;
        private LanguageManager languageManager;
        private DevComponents.DotNetBar.TabControl tabControlIM;
        private TabControlPanel tabControlPanel1;
        private PanelEx panelEx2;
        private TabItem tabItemOutgoing;
        private LabelX labelXInformation;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXLogsOut;
        private TabControlPanel tabControlPanel2;
        private PanelEx panelEx1;
        private TabItem tabItemIncoming;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXLogsIn;
        private DataGridViewTextBoxColumn ColumnTypeOut;
        private DataGridViewTextBoxColumn ColumnDateOut;
        private DataGridViewTextBoxColumn ColumnSenderOut;
        private DataGridViewTextBoxColumn ColumnRecipientOut;
        private DataGridViewTextBoxColumn ColumnEntryTextOut;
        private DataGridViewTextBoxColumn ColumnDirectionOut;
        private DataGridViewTextBoxColumn ColumnLogNameOut;
        private DataGridViewTextBoxColumn ColumnTypeIn;
        private DataGridViewTextBoxColumn ColumnDateIn;
        private DataGridViewTextBoxColumn ColumnSenderIn;
        private DataGridViewTextBoxColumn ColumnRecipientIn;
        private DataGridViewTextBoxColumn ColumnEntryIn;
        private DataGridViewTextBoxColumn ColumnDirectionIn;
        private DataGridViewTextBoxColumn ColumnLognameIn;
        private ButtonX buttonXExport;
        private SaveFileDialog saveFileDialogExport;
        /// <summary>
        /// Kept exactly as passed; the constructor and the clear handler compare it upper-cased, so
        /// "im" and "IM" both select the MSN and ICQ pair.
        /// </summary>
        private string protocolName;
        private LanvoTor.ImageGroupBox imageGroupBoxLogs;
        private ButtonX buttonXClearLog;
        private ButtonX buttonXClose;
        private System.ComponentModel.IContainer components;

        public unsafe CommLogWindow(string protocolName, string logDisplayName, SqliteConnection* sqlConnection, LanguageManager languageManager)
        {
            this.languageManager = languageManager;

            InitializeComponent();
            // Must run after InitializeComponent, which creates the controls; the display-name
            // replacement below runs on the localized group box text, so it takes effect only if
            // that string contains %%PROTOCOL%%.
            LocalizeComponents();

            // insert the log's display name
            imageGroupBoxLogs.Text = imageGroupBoxLogs.Text.Replace("%%PROTOCOL%%", logDisplayName);

            // Stored before loading because LoadDBLogs reads this field rather than a parameter.
            this.sqlConnection = sqlConnection;
            this.protocolName = protocolName;

            // Neither branch matches for other names, which leaves both grids empty while Clear
            // still acts on that name.
            if (protocolName.ToUpper() == "EMAIL")
                LoadEmailLogs();

            if (protocolName.ToUpper() == "IM")
                LoadIMLogs();
        }

        /// <summary>
        /// Builds the controls only: no localization, no connection, no protocol and no rows, so
        /// captions keep their designer keys and the connection and protocol fields stay null.
        /// </summary>
        public CommLogWindow(LanguageManager languageManager)
        {
            this.languageManager = languageManager;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Both grids get the same seven-column layout in the same order: four visible fill columns
        /// weighted 20, 25, 30 and 30, then hidden entry text, direction and log name columns that
        /// LoadDBLogs fills by position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommLogWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageGroupBoxLogs = new LanvoTor.ImageGroupBox();
            this.labelXInformation = new DevComponents.DotNetBar.LabelX();
            this.tabControlIM = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.dataGridViewXLogsOut = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnTypeOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDateOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSenderOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRecipientOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEntryTextOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDirectionOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogNameOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabItemOutgoing = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.dataGridViewXLogsIn = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnTypeIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDateIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSenderIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRecipientIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEntryIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDirectionIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLognameIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabItemIncoming = new DevComponents.DotNetBar.TabItem(this.components);
            this.buttonXClearLog = new DevComponents.DotNetBar.ButtonX();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.buttonXExport = new DevComponents.DotNetBar.ButtonX();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.imageGroupBoxLogs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlIM)).BeginInit();
            this.tabControlIM.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXLogsOut)).BeginInit();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXLogsIn)).BeginInit();
            this.SuspendLayout();
            // 
            // imageGroupBoxLogs
            // 
            this.imageGroupBoxLogs.Controls.Add(this.labelXInformation);
            this.imageGroupBoxLogs.Controls.Add(this.tabControlIM);
            this.imageGroupBoxLogs.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxLogs.Icon")));
            this.imageGroupBoxLogs.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxLogs.Name = "imageGroupBoxLogs";
            this.imageGroupBoxLogs.Size = new System.Drawing.Size(584, 334);
            this.imageGroupBoxLogs.TabIndex = 6;
            this.imageGroupBoxLogs.TabStop = false;
            this.imageGroupBoxLogs.Text = "Flexcrypt.CommLogForm.GroupBox.Log";
            // 
            // labelXInformation
            // 
            this.labelXInformation.Location = new System.Drawing.Point(304, 303);
            this.labelXInformation.Name = "labelXInformation";
            this.labelXInformation.Size = new System.Drawing.Size(266, 23);
            this.labelXInformation.TabIndex = 12;
            this.labelXInformation.Text = "Flexcrypt.CommLogForm.Label.Click";
            this.labelXInformation.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tabControlIM
            // 
            this.tabControlIM.BackColor = System.Drawing.Color.Transparent;
            this.tabControlIM.CanReorderTabs = true;
            this.tabControlIM.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(194, 217, 247);
            this.tabControlIM.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(194, 217, 247);
            this.tabControlIM.ColorScheme.TabBorder = System.Drawing.Color.White;
            this.tabControlIM.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabControlIM.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControlIM.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tabControlIM.ColorScheme.TabPanelBackground2 = System.Drawing.Color.Silver;
            this.tabControlIM.Controls.Add(this.tabControlPanel2);
            this.tabControlIM.Controls.Add(this.tabControlPanel1);
            this.tabControlIM.Location = new System.Drawing.Point(57, 42);
            this.tabControlIM.Name = "tabControlIM";
            this.tabControlIM.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlIM.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControlIM.SelectedTabIndex = 0;
            this.tabControlIM.Size = new System.Drawing.Size(514, 262);
            this.tabControlIM.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControlIM.TabIndex = 10;
            this.tabControlIM.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlIM.Tabs.Add(this.tabItemOutgoing);
            this.tabControlIM.Tabs.Add(this.tabItemIncoming);
            this.tabControlIM.Text = "tabControl1";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panelEx2);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(514, 240);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.Silver;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItemOutgoing;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.dataGridViewXLogsOut);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(1, 1);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(512, 238);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 2;
            // 
            // dataGridViewXLogsOut
            // 
            this.dataGridViewXLogsOut.AllowUserToAddRows = false;
            this.dataGridViewXLogsOut.AllowUserToResizeRows = false;
            this.dataGridViewXLogsOut.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewXLogsOut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnTypeOut,
                this.ColumnDateOut,
                this.ColumnSenderOut,
                this.ColumnRecipientOut,
                this.ColumnEntryTextOut,
                this.ColumnDirectionOut,
                this.ColumnLogNameOut});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXLogsOut.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXLogsOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXLogsOut.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewXLogsOut.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXLogsOut.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXLogsOut.Name = "dataGridViewXLogsOut";
            this.dataGridViewXLogsOut.ReadOnly = true;
            this.dataGridViewXLogsOut.RowHeadersVisible = false;
            this.dataGridViewXLogsOut.RowTemplate.ReadOnly = true;
            this.dataGridViewXLogsOut.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewXLogsOut.SelectAllSignVisible = false;
            this.dataGridViewXLogsOut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXLogsOut.ShowEditingIcon = false;
            this.dataGridViewXLogsOut.Size = new System.Drawing.Size(512, 238);
            this.dataGridViewXLogsOut.TabIndex = 10;
            this.dataGridViewXLogsOut.DoubleClick += new System.EventHandler(this.dataGridViewXLogsOut_DoubleClick);
            // 
            // ColumnTypeOut
            // 
            this.ColumnTypeOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnTypeOut.FillWeight = 20F;
            this.ColumnTypeOut.HeaderText = "Flexcrypt.CommLogForm.Column.Type";
            this.ColumnTypeOut.Name = "ColumnTypeOut";
            this.ColumnTypeOut.ReadOnly = true;
            // 
            // ColumnDateOut
            // 
            this.ColumnDateOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDateOut.FillWeight = 25F;
            this.ColumnDateOut.HeaderText = "Flexcrypt.CommLogForm.Column.Date";
            this.ColumnDateOut.Name = "ColumnDateOut";
            this.ColumnDateOut.ReadOnly = true;
            // 
            // ColumnSenderOut
            // 
            this.ColumnSenderOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSenderOut.FillWeight = 30F;
            this.ColumnSenderOut.HeaderText = "Flexcrypt.CommLogForm.Column.Sender";
            this.ColumnSenderOut.Name = "ColumnSenderOut";
            this.ColumnSenderOut.ReadOnly = true;
            // 
            // ColumnRecipientOut
            // 
            this.ColumnRecipientOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRecipientOut.FillWeight = 30F;
            this.ColumnRecipientOut.HeaderText = "Flexcrypt.CommLogForm.Column.Recipient";
            this.ColumnRecipientOut.Name = "ColumnRecipientOut";
            this.ColumnRecipientOut.ReadOnly = true;
            // 
            // ColumnEntryTextOut
            // 
            this.ColumnEntryTextOut.HeaderText = "EntryText";
            this.ColumnEntryTextOut.Name = "ColumnEntryTextOut";
            this.ColumnEntryTextOut.ReadOnly = true;
            this.ColumnEntryTextOut.Visible = false;
            // 
            // ColumnDirectionOut
            // 
            this.ColumnDirectionOut.HeaderText = "Direction";
            this.ColumnDirectionOut.Name = "ColumnDirectionOut";
            this.ColumnDirectionOut.ReadOnly = true;
            this.ColumnDirectionOut.Visible = false;
            // 
            // ColumnLogNameOut
            // 
            this.ColumnLogNameOut.HeaderText = "Logname";
            this.ColumnLogNameOut.Name = "ColumnLogNameOut";
            this.ColumnLogNameOut.ReadOnly = true;
            this.ColumnLogNameOut.Visible = false;
            // 
            // tabItemOutgoing
            // 
            this.tabItemOutgoing.AttachedControl = this.tabControlPanel1;
            this.tabItemOutgoing.Name = "tabItemOutgoing";
            this.tabItemOutgoing.Text = "Flexcrypt.CommLogForm.Tab.Out";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panelEx1);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(514, 240);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.Silver;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItemIncoming;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.dataGridViewXLogsIn);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(512, 238);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 3;
            // 
            // dataGridViewXLogsIn
            // 
            this.dataGridViewXLogsIn.AllowUserToAddRows = false;
            this.dataGridViewXLogsIn.AllowUserToResizeRows = false;
            this.dataGridViewXLogsIn.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewXLogsIn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnTypeIn,
                this.ColumnDateIn,
                this.ColumnSenderIn,
                this.ColumnRecipientIn,
                this.ColumnEntryIn,
                this.ColumnDirectionIn,
                this.ColumnLognameIn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXLogsIn.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewXLogsIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXLogsIn.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewXLogsIn.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXLogsIn.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXLogsIn.Name = "dataGridViewXLogsIn";
            this.dataGridViewXLogsIn.ReadOnly = true;
            this.dataGridViewXLogsIn.RowHeadersVisible = false;
            this.dataGridViewXLogsIn.RowTemplate.ReadOnly = true;
            this.dataGridViewXLogsIn.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewXLogsIn.SelectAllSignVisible = false;
            this.dataGridViewXLogsIn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXLogsIn.ShowEditingIcon = false;
            this.dataGridViewXLogsIn.Size = new System.Drawing.Size(512, 238);
            this.dataGridViewXLogsIn.TabIndex = 11;
            this.dataGridViewXLogsIn.DoubleClick += new System.EventHandler(this.dataGridViewXLogsIn_DoubleClick);
            // 
            // ColumnTypeIn
            // 
            this.ColumnTypeIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnTypeIn.FillWeight = 20F;
            this.ColumnTypeIn.HeaderText = "Type";
            this.ColumnTypeIn.Name = "ColumnTypeIn";
            this.ColumnTypeIn.ReadOnly = true;
            // 
            // ColumnDateIn
            // 
            this.ColumnDateIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDateIn.FillWeight = 25F;
            this.ColumnDateIn.HeaderText = "Flexcrypt.CommLogForm.Column.Date";
            this.ColumnDateIn.Name = "ColumnDateIn";
            this.ColumnDateIn.ReadOnly = true;
            // 
            // ColumnSenderIn
            // 
            this.ColumnSenderIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSenderIn.FillWeight = 30F;
            this.ColumnSenderIn.HeaderText = "Flexcrypt.CommLogForm.Column.Sender";
            this.ColumnSenderIn.Name = "ColumnSenderIn";
            this.ColumnSenderIn.ReadOnly = true;
            // 
            // ColumnRecipientIn
            // 
            this.ColumnRecipientIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRecipientIn.FillWeight = 30F;
            this.ColumnRecipientIn.HeaderText = "Flexcrypt.CommLogForm.Column.Recipient";
            this.ColumnRecipientIn.Name = "ColumnRecipientIn";
            this.ColumnRecipientIn.ReadOnly = true;
            // 
            // ColumnEntryIn
            // 
            this.ColumnEntryIn.HeaderText = "EntryText";
            this.ColumnEntryIn.Name = "ColumnEntryIn";
            this.ColumnEntryIn.ReadOnly = true;
            this.ColumnEntryIn.Visible = false;
            // 
            // ColumnDirectionIn
            // 
            this.ColumnDirectionIn.HeaderText = "Direction";
            this.ColumnDirectionIn.Name = "ColumnDirectionIn";
            this.ColumnDirectionIn.ReadOnly = true;
            this.ColumnDirectionIn.Visible = false;
            // 
            // ColumnLognameIn
            // 
            this.ColumnLognameIn.HeaderText = "Logname";
            this.ColumnLognameIn.Name = "ColumnLognameIn";
            this.ColumnLognameIn.ReadOnly = true;
            this.ColumnLognameIn.Visible = false;
            // 
            // tabItemIncoming
            // 
            this.tabItemIncoming.AttachedControl = this.tabControlPanel2;
            this.tabItemIncoming.Name = "tabItemIncoming";
            this.tabItemIncoming.Text = "Flexcrypt.CommLogForm.Tab.In";
            // 
            // buttonXClearLog
            // 
            this.buttonXClearLog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClearLog.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXClearLog.Location = new System.Drawing.Point(12, 365);
            this.buttonXClearLog.Name = "buttonXClearLog";
            this.buttonXClearLog.Size = new System.Drawing.Size(75, 23);
            this.buttonXClearLog.TabIndex = 7;
            this.buttonXClearLog.Text = "Flexcrypt.CommLogForm.Button.Clear";
            this.buttonXClearLog.Click += new System.EventHandler(this.buttonXClearLog_Click);
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXClose.Location = new System.Drawing.Point(521, 365);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(75, 23);
            this.buttonXClose.TabIndex = 8;
            this.buttonXClose.Text = "Close";
            // 
            // buttonXExport
            // 
            this.buttonXExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXExport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXExport.Location = new System.Drawing.Point(93, 365);
            this.buttonXExport.Name = "buttonXExport";
            this.buttonXExport.Size = new System.Drawing.Size(75, 23);
            this.buttonXExport.TabIndex = 9;
            this.buttonXExport.Text = "Flexcrypt.CommLogForm.Button.Export";
            this.buttonXExport.Click += new System.EventHandler(this.buttonXExport_Click);
            // 
            // CommLogWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 400);
            this.Controls.Add(this.buttonXExport);
            this.Controls.Add(this.buttonXClose);
            this.Controls.Add(this.buttonXClearLog);
            this.Controls.Add(this.imageGroupBoxLogs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommLogWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.CommLogForm.Caption";
            this.TopMost = true;
            this.imageGroupBoxLogs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlIM)).EndInit();
            this.tabControlIM.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXLogsOut)).EndInit();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXLogsIn)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Localization and Data Loading

        /// <summary>
        /// Gets the localized captions and makes an approapriate assignment
        /// </summary>
        private void LocalizeComponents()
        {
            // Only the visible headers are localized; the hidden columns keep "EntryText",
            // "Direction" and "Logname", which export writes into its header line.
            imageGroupBoxLogs.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.GroupBox.Log");
            labelXInformation.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Label.Click");

            // columns
            ColumnTypeOut.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Type");
            ColumnDateOut.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Date");
            ColumnSenderOut.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Sender");
            ColumnRecipientOut.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Recipient");
            ColumnTypeIn.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Type");
            ColumnDateIn.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Date");
            ColumnSenderIn.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Sender");
            ColumnRecipientIn.HeaderText = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Column.Recipient");

            // buttons
            buttonXClearLog.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Button.Clear");
            buttonXClose.Text = languageManager.GetLocalizedString("Close");
            buttonXExport.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Button.Export");

            // window title
            this.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Caption");

            // tabs
            tabItemOutgoing.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Tab.Out");
            tabItemIncoming.Text = languageManager.GetLocalizedString("Flexcrypt.CommLogForm.Tab.In");
        }

        private unsafe void buttonXClearLog_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user answers Yes.
            DialogResult result = MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.CommLogForm.MSG.RemoveAll"),
                languageManager.GetLocalizedString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                bool ok;
                IntPtr icqPtr, msnPtr;

                // Allocated in both branches, though only the non-IM branch passes it; it is freed
                // at the end of the Yes block either way.
                IntPtr ptr = Marshal.StringToHGlobalUni(protocolName);

                // IM clears the ICQ and MSN logs separately; both ClearLog calls run even if the
                // first fails, because ok only records the ICQ result.
                if (protocolName.ToUpper() == "IM")
                {
                    icqPtr = Marshal.StringToHGlobalUni("ICQ");
                    msnPtr = Marshal.StringToHGlobalUni("MSN");

                    ok = true;

                    if (Module1.ClearLog(sqlConnection, (char*)icqPtr.ToPointer()) == 0)
                        ok = false;

                    // The MSN call sits first in the condition, so it always executes; the error
                    // appears if either call returned 0. For example, ICQ returning 0 and MSN
                    // succeeding still shows the error and leaves the grids filled.
                    if ((Module1.ClearLog(sqlConnection, (char*)msnPtr.ToPointer()) == 0) || (!ok))
                        MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.CommLogForm.MSG.RemoveAllError"),
                            languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                    {
                        dataGridViewXLogsOut.Rows.Clear();
                        dataGridViewXLogsIn.Rows.Clear();
                    }

                    Marshal.FreeHGlobal(icqPtr);
                    Marshal.FreeHGlobal(msnPtr);
                }
                else
                {
                    // A zero return from ClearLog counts as failure; the grids are emptied only on
                    // a non-zero return.
                    if (Module1.ClearLog(sqlConnection, (char*)ptr.ToPointer()) == 0)
                        MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.CommLogForm.MSG.RemoveAllError"),
                            languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                    {
                        dataGridViewXLogsOut.Rows.Clear();
                        dataGridViewXLogsIn.Rows.Clear();
                    }
                }

                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// CurrentRow is null when the grid has no rows; the entry window gets the grid and the
        /// index and reads the cells itself.
        /// </summary>
        private void dataGridViewXLogsOut_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridViewXLogsOut.CurrentRow == null)
                return;

            // fetch the current row
            int rowIndex = dataGridViewXLogsOut.CurrentRow.Index;

            // show the dialog window
            new CommLogEntryWindow(dataGridViewXLogsOut, rowIndex, languageManager).ShowDialog();
        }

        private void dataGridViewXLogsIn_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridViewXLogsIn.CurrentRow == null)
                return;

            // fetch the current row
            int rowIndex = dataGridViewXLogsIn.CurrentRow.Index;

            // show the dialog window
            new CommLogEntryWindow(dataGridViewXLogsIn, rowIndex, languageManager).ShowDialog();
        }

        private unsafe void LoadDBLogs(string protocolName)
        {
            IntPtr ptr = Marshal.StringToHGlobalUni(protocolName);

            // A null query adds no rows, but the sort at the end still runs.
            void* sqlQuery = Module1.OpenLog(sqlConnection, (char*)ptr.ToPointer());

            if (sqlQuery != null)
            {
                // The first record is fetched before the do-while, so an empty result skips the
                // loop and still reaches CloseLog.
                DBCommLog* commLog = Module1.NextLog(sqlConnection, sqlQuery);
                if (commLog != null)
                {
                    do
                    {
                        // new record
                        DataGridViewRow row = new DataGridViewRow();

                        // fields
                        DataGridViewTextBoxCell cellType = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellDate = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellSender = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellRecipient = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellEntryText = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellProtocol = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cellDirection = new DataGridViewTextBoxCell();

                        // set types
                        if (commLog->type == 0)
                            cellType.Value = "Information";

                        // Type values other than 0, 1 and 2 leave the cell null, which export
                        // writes as an empty field.
                        if (commLog->type == 1)
                            cellType.Value = "Warning";

                        if (commLog->type == 2)
                            cellType.Value = "Error";

                        // date
                        cellDate.Value = new String(Module1.Data(&commLog->date)) + " | " + new String(Module1.Data(&commLog->time));

                        cellSender.Value = new String(Module1.Data(&commLog->from));
                        cellRecipient.Value = new String(Module1.Data(&commLog->to));
                        cellEntryText.Value = new String(Module1.Data(&commLog->entryText));

                        // protocol: "Email", "MSN" or "ICQ"
                        cellProtocol.Value = protocolName == "EMAIL" ? "Email" : protocolName;

                        // direction
                        if (commLog->direction == 1)
                            cellDirection.Value = "Incoming";

                        // A direction other than 0 or 1 leaves the cell null, so the comparison
                        // below fails and the row goes to the incoming grid.
                        if (commLog->direction == 0)
                            cellDirection.Value = "Outgoing";

                        // set fields
                        row.Cells.Add(cellType);
                        // Cells are added by position and must follow the designer column order:
                        // type, date, sender, recipient, entry text, direction, log name.
                        row.Cells.Add(cellDate);
                        row.Cells.Add(cellSender);
                        row.Cells.Add(cellRecipient);
                        row.Cells.Add(cellEntryText);
                        row.Cells.Add(cellDirection);
                        row.Cells.Add(cellProtocol);

                        if ((string)cellDirection.Value == "Outgoing")
                            dataGridViewXLogsOut.Rows.Add(row);
                        else
                            dataGridViewXLogsIn.Rows.Add(row);

                        // free the log item
                        Module1.DestructCommLog(commLog);
                        // The record is destroyed and then deleted before the next fetch; nothing
                        // read from it may be used afterwards, which is why every field was copied
                        // into new strings above.
                        Module1.delete(commLog);

                        // go to the next log item
                        commLog = Module1.NextLog(sqlConnection, sqlQuery);
                    }
                    while (commLog != null);
                }

                // free query
                Module1.CloseLog(sqlConnection, sqlQuery);
            }

            Marshal.FreeHGlobal(ptr);

            // The date cells hold text of the form date, " | ", then time, so the sort compares
            // strings and the order depends on the date text format. For IM this runs once per
            // protocol, and the second sort orders the MSN and ICQ rows together.
            dataGridViewXLogsOut.Sort(ColumnDateOut, System.ComponentModel.ListSortDirection.Ascending);
            dataGridViewXLogsIn.Sort(ColumnDateIn, System.ComponentModel.ListSortDirection.Ascending);
        }

        private void LoadEmailLogs()
        {
            LoadDBLogs("EMAIL");
        }

        private void LoadIMLogs()
        {
            // MSN and ICQ rows land in the same two grids, told apart only by the hidden log name
            // column.
            LoadDBLogs("MSN");
            LoadDBLogs("ICQ");
        }
        #endregion

        /// <summary>
        /// Writes the log shown (the outgoing or the incoming tab) to a file the user picks: a
        /// line of column names, then one line per row, tab separated.
        /// </summary>
        private void buttonXExport_Click(object sender, EventArgs e)
        {
            // Any selected tab other than the incoming one exports the outgoing grid.
            DataGridView grid = tabControlIM.SelectedTab == tabItemIncoming ? (DataGridView)dataGridViewXLogsIn : dataGridViewXLogsOut;
            saveFileDialogExport.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialogExport.OverwritePrompt = true;
            if (saveFileDialogExport.ShowDialog(this) != DialogResult.OK)
                return;
            // The append flag is false, so an existing file is replaced once the dialog's
            // overwrite prompt is accepted.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileDialogExport.FileName, false, System.Text.Encoding.UTF8))
            {
                // Sized to every column, hidden ones included, so the export carries entry text,
                // direction and log name; one array is reused for the header and for each row.
                string[] line = new string[grid.Columns.Count];
                for (int i = 0; i < line.Length; i++)
                    line[i] = grid.Columns[i].HeaderText;
                writer.WriteLine(string.Join("\t", line));
                foreach (DataGridViewRow row in grid.Rows)
                {
                    for (int i = 0; i < line.Length; i++)
                        line[i] = Convert.ToString(row.Cells[i].Value).Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
                    writer.WriteLine(string.Join("\t", line));
                }
            }
        }
    }
}
