namespace Management
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
    
  
  public partial class SISAfreeMain: DevComponents.DotNetBar.Office2007RibbonForm
  {
    private void  InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SISAfreeMain));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
      this.components = new System.ComponentModel.Container();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.timerSendTicks = new System.Windows.Forms.Timer(this.components);
      this.notifyIconTray = new System.Windows.Forms.NotifyIcon(this.components);
      this.contextMenuStripTray = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.openManagementToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemTrayExit = new System.Windows.Forms.ToolStripMenuItem();
      this.serviceControllerTProxy = new System.ServiceProcess.ServiceController();
      this.timerIconFlash = new System.Windows.Forms.Timer(this.components);
      this.timerEncryptionInProgress = new System.Windows.Forms.Timer(this.components);
      this.menuStripFlexcrypt = new System.Windows.Forms.MenuStrip();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.purhaseFlexcryptProfessionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.aboutLanvoTorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
      this.ribbonPanelHelp = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarHelpHelp = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemHelpGlobal = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelInvite = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarInviteSent = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemInviteFriendNow = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelText = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarQuickText = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemQuickTextSettings = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelLicense = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarLicensebar = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemBuyOnline2 = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEnterLicense2 = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelFile = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonPanelIM = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarIMSettings = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemIMSettings = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemIMlogs = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonBarIMActions = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemIMAdd = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemIMRemove = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemIMEdit = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelEmail = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarEmailSettings = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemEmailSettings2 = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEmailLogs = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonBarEmailActions = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemEmailAdd = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEmailRemove = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEmailEdit = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonPanelStart = new DevComponents.DotNetBar.RibbonPanel();
      this.ribbonBarStartStart = new DevComponents.DotNetBar.RibbonBar();
      this.buttonItemStartHelp = new DevComponents.DotNetBar.ButtonItem();
      this.ribbonTabItemStart = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemQuickText = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemEmail = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemIM = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemFolder = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemInvite = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemAbout = new DevComponents.DotNetBar.RibbonTabItem();
      this.ribbonTabItemHelp = new DevComponents.DotNetBar.RibbonTabItem();
      this.office2007StartButton1 = new DevComponents.DotNetBar.Office2007StartButton();
      this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
      this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
      this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
      this.buttonItemMenuHelp = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuAbout = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemServiceStartStop = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemStartService = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemStopService = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuStartupWizard = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemLanguages = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemChinese = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEnglish = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemFrench = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemGerman = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemRussian = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemSpanish = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemCompMode = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemCompModeDefault = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemCompModeFirewall = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuTroubleShooting = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuSettings = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuBuyFlexcrypt = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuExportAndImport = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuExport = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemMenuImport = new DevComponents.DotNetBar.ButtonItem();
      this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
      this.buttonItemEnterLicense = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemInviteFriend = new DevComponents.DotNetBar.ButtonItem();
      this.barInfo = new DevComponents.DotNetBar.Bar();
      this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
      this.labelItemVersion = new DevComponents.DotNetBar.LabelItem();
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
      this.tabControl2 = new DevComponents.DotNetBar.TabControl();
      this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
      this.tabItemMSN = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabItemEmail = new DevComponents.DotNetBar.TabItem(this.components);
      this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
      this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
      this.tabControl3 = new DevComponents.DotNetBar.TabControl();
      this.tabControlDummy = new DevComponents.DotNetBar.TabControl();
      this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelExMainArea = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxEmail = new LanvoTor.ImageGroupBox();
      this.dataGridViewMain = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.LineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnEmailAdress = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnEmailEncryption = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnEmailPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Dirty = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnEmailEncryptionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabItemEmailDummy = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel11 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx9 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxHelp = new LanvoTor.ImageGroupBox();
      this.labelXHelp = new DevComponents.DotNetBar.LabelX();
      this.tabItemHelp = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel10 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxStart = new LanvoTor.ImageGroupBox();
      this.labelXStartLink = new DevComponents.DotNetBar.LabelX();
      this.labelXStartText = new DevComponents.DotNetBar.LabelX();
      this.tabItemStart = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel8 = new DevComponents.DotNetBar.TabControlPanel();
      this.tabControlPanel9 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
      this.tabItemBlank = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxFQT = new LanvoTor.ImageGroupBox();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.labelXTextEncryptionInfo = new DevComponents.DotNetBar.LabelX();
      this.textBoxFQTData = new LanvoTor.EnhancedTextBox.EnhancedTextBox();
      this.buttonXFQTEncrypt_Decrypt = new DevComponents.DotNetBar.ButtonX();
      this.labelXShortcut = new DevComponents.DotNetBar.LabelX();
      this.tabItemQuickText = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxFolder = new LanvoTor.ImageGroupBox();
      this.labelXFileOnline = new DevComponents.DotNetBar.LabelX();
      this.labelXFolderInfo = new DevComponents.DotNetBar.LabelX();
      this.tabItemFolder = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxInvite = new LanvoTor.ImageGroupBox();
      this.textBoxXInviteYourEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelXInviteEmail = new DevComponents.DotNetBar.LabelX();
      this.textBoxXFriendsEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.checkBoxXIncludeBizLicense = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.labelXInviteSendTo = new DevComponents.DotNetBar.LabelX();
      this.tabItemInvite = new DevComponents.DotNetBar.TabItem(this.components);
      this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
      this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
      this.imageGroupBoxIM = new LanvoTor.ImageGroupBox();
      this.dataGridViewIM = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.ColumnIMNickname = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnIMType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnIMEncryption = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnIMPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabItemIM = new DevComponents.DotNetBar.TabItem(this.components);
      this.contextMenuStripTray.SuspendLayout();
      this.menuStripFlexcrypt.SuspendLayout();
      this.ribbonControl1.SuspendLayout();
      this.ribbonPanelHelp.SuspendLayout();
      this.ribbonPanelInvite.SuspendLayout();
      this.ribbonPanelText.SuspendLayout();
      this.ribbonPanelLicense.SuspendLayout();
      this.ribbonPanelIM.SuspendLayout();
      this.ribbonPanelEmail.SuspendLayout();
      this.ribbonPanelStart.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barInfo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
      this.tabControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl3)).BeginInit();
      this.tabControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControlDummy)).BeginInit();
      this.tabControlDummy.SuspendLayout();
      this.tabControlPanel1.SuspendLayout();
      this.panelExMainArea.SuspendLayout();
      this.imageGroupBoxEmail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).BeginInit();
      this.tabControlPanel11.SuspendLayout();
      this.panelEx9.SuspendLayout();
      this.imageGroupBoxHelp.SuspendLayout();
      this.tabControlPanel10.SuspendLayout();
      this.panelEx8.SuspendLayout();
      this.imageGroupBoxStart.SuspendLayout();
      this.tabControlPanel8.SuspendLayout();
      this.tabControlPanel9.SuspendLayout();
      this.tabControlPanel3.SuspendLayout();
      this.panelEx5.SuspendLayout();
      this.imageGroupBoxFQT.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.tabControlPanel6.SuspendLayout();
      this.panelEx7.SuspendLayout();
      this.imageGroupBoxFolder.SuspendLayout();
      this.tabControlPanel7.SuspendLayout();
      this.panelEx6.SuspendLayout();
      this.imageGroupBoxInvite.SuspendLayout();
      this.tabControlPanel2.SuspendLayout();
      this.panelEx3.SuspendLayout();
      this.imageGroupBoxIM.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIM)).BeginInit();
      this.SuspendLayout();
      // 
      // timerSendTicks
      // 
      this.timerSendTicks.Enabled = true;
      this.timerSendTicks.Interval = 600000;
      this.timerSendTicks.Tick += new System.EventHandler(this.timerSendTicks_Tick);
      // 
      // notifyIconTray
      // 
      this.notifyIconTray.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.notifyIconTray.ContextMenuStrip = this.contextMenuStripTray;
      this.notifyIconTray.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconTray.Icon")));
      this.notifyIconTray.Text = "Flexcrypt";
      this.notifyIconTray.Visible = true;
      this.notifyIconTray.DoubleClick += new System.EventHandler(this.notifyIconTray_DoubleClick);
      this.notifyIconTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconTray_MouseDoubleClick);
      // 
      // contextMenuStripTray
      // 
      this.contextMenuStripTray.Items.AddRange(new System.Windows.Forms.ToolStripItem [] {
            this.openManagementToolToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemTrayExit});
      this.contextMenuStripTray.Name = "contextMenuStripTray";
      this.contextMenuStripTray.Size = new System.Drawing.Size(160, 54);
      // 
      // openManagementToolToolStripMenuItem
      // 
      this.openManagementToolToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.openManagementToolToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openManagementToolToolStripMenuItem.Image")));
      this.openManagementToolToolStripMenuItem.Name = "openManagementToolToolStripMenuItem";
      this.openManagementToolToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
      this.openManagementToolToolStripMenuItem.Text = "Open Flexcrypt";
      this.openManagementToolToolStripMenuItem.Click += new System.EventHandler(this.openManagementToolToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(156, 6);
      // 
      // toolStripMenuItemTrayExit
      // 
      this.toolStripMenuItemTrayExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemTrayExit.Image")));
      this.toolStripMenuItemTrayExit.Name = "toolStripMenuItemTrayExit";
      this.toolStripMenuItemTrayExit.Size = new System.Drawing.Size(159, 22);
      this.toolStripMenuItemTrayExit.Text = "Exit";
      this.toolStripMenuItemTrayExit.Click += new System.EventHandler(this.toolStripMenuItemTrayExit_Click);
      // 
      // timerIconFlash
      // 
      this.timerIconFlash.Interval = 750;
      // 
      // timerEncryptionInProgress
      // 
      this.timerEncryptionInProgress.Tick += new System.EventHandler(this.timerEncryptionInProgress_Tick);
      // 
      // menuStripFlexcrypt
      // 
      this.menuStripFlexcrypt.BackColor = System.Drawing.SystemColors.Control;
      this.menuStripFlexcrypt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.menuStripFlexcrypt.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
      this.menuStripFlexcrypt.Items.AddRange(new System.Windows.Forms.ToolStripItem [] {
            this.helpToolStripMenuItem});
      this.menuStripFlexcrypt.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.menuStripFlexcrypt.Location = new System.Drawing.Point(4, 1);
      this.menuStripFlexcrypt.Name = "menuStripFlexcrypt";
      this.menuStripFlexcrypt.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.menuStripFlexcrypt.Size = new System.Drawing.Size(506, 24);
      this.menuStripFlexcrypt.TabIndex = 21;
      this.menuStripFlexcrypt.Text = "menuStrip1";
      this.menuStripFlexcrypt.Visible = false;
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem [] {
            this.indexToolStripMenuItem,
            this.toolStripSeparator3,
            this.purhaseFlexcryptProfessionalToolStripMenuItem,
            this.toolStripSeparator2,
            this.aboutLanvoTorToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
      this.helpToolStripMenuItem.Text = "Help";
      // 
      // indexToolStripMenuItem
      // 
      this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
      this.indexToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
      this.indexToolStripMenuItem.Text = "Index";
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(219, 6);
      // 
      // purhaseFlexcryptProfessionalToolStripMenuItem
      // 
      this.purhaseFlexcryptProfessionalToolStripMenuItem.Name = "purhaseFlexcryptProfessionalToolStripMenuItem";
      this.purhaseFlexcryptProfessionalToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
      this.purhaseFlexcryptProfessionalToolStripMenuItem.Text = "Purhase Flexcrypt professional";
      this.purhaseFlexcryptProfessionalToolStripMenuItem.Click += new System.EventHandler(this.purhaseFlexcryptProfessionalToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(219, 6);
      // 
      // aboutLanvoTorToolStripMenuItem
      // 
      this.aboutLanvoTorToolStripMenuItem.Name = "aboutLanvoTorToolStripMenuItem";
      this.aboutLanvoTorToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
      this.aboutLanvoTorToolStripMenuItem.Text = "About";
      this.aboutLanvoTorToolStripMenuItem.Click += new System.EventHandler(this.aboutLanvoTorToolStripMenuItem_Click);
      // 
      // ribbonControl1
      // 
      this.ribbonControl1.CaptionVisible = true;
      this.ribbonControl1.Controls.Add(this.ribbonPanelHelp);
      this.ribbonControl1.Controls.Add(this.ribbonPanelInvite);
      this.ribbonControl1.Controls.Add(this.ribbonPanelText);
      this.ribbonControl1.Controls.Add(this.ribbonPanelLicense);
      this.ribbonControl1.Controls.Add(this.ribbonPanelFile);
      this.ribbonControl1.Controls.Add(this.ribbonPanelIM);
      this.ribbonControl1.Controls.Add(this.ribbonPanelEmail);
      this.ribbonControl1.Controls.Add(this.ribbonPanelStart);
      this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.ribbonTabItemStart,
            this.ribbonTabItemQuickText,
            this.ribbonTabItemEmail,
            this.ribbonTabItemIM,
            this.ribbonTabItemFolder,
            this.ribbonTabItemInvite,
            this.ribbonTabItemAbout,
            this.ribbonTabItemHelp});
      this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
      this.ribbonControl1.Location = new System.Drawing.Point(4, 1);
      this.ribbonControl1.Name = "ribbonControl1";
      this.ribbonControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
      this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.office2007StartButton1,
            this.qatCustomizeItem1});
      this.ribbonControl1.Size = new System.Drawing.Size(573, 153);
      this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonControl1.TabGroupHeight = 14;
      this.ribbonControl1.TabIndex = 22;
      this.ribbonControl1.Text = "ribbonControl1";
      this.ribbonControl1.TitleText = "Flexcrypt Free";
      // 
      // ribbonPanelHelp
      // 
      this.ribbonPanelHelp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelHelp.Controls.Add(this.ribbonBarHelpHelp);
      this.ribbonPanelHelp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelHelp.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelHelp.Name = "ribbonPanelHelp";
      this.ribbonPanelHelp.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelHelp.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelHelp.TabIndex = 7;
      // 
      // ribbonBarHelpHelp
      // 
      this.ribbonBarHelpHelp.AutoOverflowEnabled = true;
      this.ribbonBarHelpHelp.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarHelpHelp.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemHelpGlobal});
      this.ribbonBarHelpHelp.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarHelpHelp.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarHelpHelp.Name = "ribbonBarHelpHelp";
      this.ribbonBarHelpHelp.Size = new System.Drawing.Size(100, 93);
      this.ribbonBarHelpHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarHelpHelp.TabIndex = 0;
      this.ribbonBarHelpHelp.Text = "Help";
      // 
      // buttonItemHelpGlobal
      // 
      this.buttonItemHelpGlobal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemHelpGlobal.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemHelpGlobal.Icon")));
      this.buttonItemHelpGlobal.ImagePaddingHorizontal = 8;
      this.buttonItemHelpGlobal.Name = "buttonItemHelpGlobal";
      this.buttonItemHelpGlobal.SubItemsExpandWidth = 14;
      this.buttonItemHelpGlobal.Text = "Help";
      this.buttonItemHelpGlobal.Click += new System.EventHandler(this.buttonItemHelp_Click);
      // 
      // ribbonPanelInvite
      // 
      this.ribbonPanelInvite.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelInvite.Controls.Add(this.ribbonBarInviteSent);
      this.ribbonPanelInvite.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelInvite.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelInvite.Name = "ribbonPanelInvite";
      this.ribbonPanelInvite.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelInvite.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelInvite.TabIndex = 6;
      this.ribbonPanelInvite.Visible = false;
      // 
      // ribbonBarInviteSent
      // 
      this.ribbonBarInviteSent.AutoOverflowEnabled = true;
      this.ribbonBarInviteSent.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarInviteSent.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemInviteFriendNow});
      this.ribbonBarInviteSent.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarInviteSent.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarInviteSent.Name = "ribbonBarInviteSent";
      this.ribbonBarInviteSent.Size = new System.Drawing.Size(102, 93);
      this.ribbonBarInviteSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarInviteSent.TabIndex = 0;
      // 
      // buttonItemInviteFriendNow
      // 
      this.buttonItemInviteFriendNow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemInviteFriendNow.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemInviteFriendNow.Icon")));
      this.buttonItemInviteFriendNow.ImagePaddingHorizontal = 8;
      this.buttonItemInviteFriendNow.Name = "buttonItemInviteFriendNow";
      this.buttonItemInviteFriendNow.SubItemsExpandWidth = 14;
      this.buttonItemInviteFriendNow.Text = "Send";
      this.buttonItemInviteFriendNow.Click += new System.EventHandler(this.buttonItemInviteFriend_Click);
      // 
      // ribbonPanelText
      // 
      this.ribbonPanelText.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelText.Controls.Add(this.ribbonBarQuickText);
      this.ribbonPanelText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelText.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelText.Name = "ribbonPanelText";
      this.ribbonPanelText.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelText.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelText.TabIndex = 8;
      this.ribbonPanelText.Visible = false;
      // 
      // ribbonBarQuickText
      // 
      this.ribbonBarQuickText.AutoOverflowEnabled = true;
      this.ribbonBarQuickText.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarQuickText.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemQuickTextSettings});
      this.ribbonBarQuickText.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarQuickText.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarQuickText.Name = "ribbonBarQuickText";
      this.ribbonBarQuickText.Size = new System.Drawing.Size(148, 93);
      this.ribbonBarQuickText.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarQuickText.TabIndex = 0;
      this.ribbonBarQuickText.Text = "Text Settings";
      // 
      // buttonItemQuickTextSettings
      // 
      this.buttonItemQuickTextSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemQuickTextSettings.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemQuickTextSettings.Icon")));
      this.buttonItemQuickTextSettings.ImagePaddingHorizontal = 8;
      this.buttonItemQuickTextSettings.Name = "buttonItemQuickTextSettings";
      this.buttonItemQuickTextSettings.SubItemsExpandWidth = 14;
      this.buttonItemQuickTextSettings.Text = "Settings";
      this.buttonItemQuickTextSettings.Click += new System.EventHandler(this.buttonItemQuickTextSettings_Click);
      // 
      // ribbonPanelLicense
      // 
      this.ribbonPanelLicense.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelLicense.Controls.Add(this.ribbonBarLicensebar);
      this.ribbonPanelLicense.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelLicense.Location = new System.Drawing.Point(0, 0);
      this.ribbonPanelLicense.Name = "ribbonPanelLicense";
      this.ribbonPanelLicense.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelLicense.Size = new System.Drawing.Size(573, 151);
      this.ribbonPanelLicense.TabIndex = 1;
      this.ribbonPanelLicense.Visible = false;
      // 
      // ribbonBarLicensebar
      // 
      this.ribbonBarLicensebar.AutoOverflowEnabled = true;
      this.ribbonBarLicensebar.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarLicensebar.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemBuyOnline2,
            this.buttonItemEnterLicense2});
      this.ribbonBarLicensebar.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarLicensebar.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarLicensebar.Name = "ribbonBarLicensebar";
      this.ribbonBarLicensebar.Size = new System.Drawing.Size(244, 148);
      this.ribbonBarLicensebar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarLicensebar.TabIndex = 3;
      this.ribbonBarLicensebar.Text = "License";
      // 
      // buttonItemBuyOnline2
      // 
      this.buttonItemBuyOnline2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemBuyOnline2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemBuyOnline2.Icon")));
      this.buttonItemBuyOnline2.ImagePaddingHorizontal = 8;
      this.buttonItemBuyOnline2.Name = "buttonItemBuyOnline2";
      this.buttonItemBuyOnline2.SubItemsExpandWidth = 14;
      this.buttonItemBuyOnline2.Text = "Buy online";
      this.buttonItemBuyOnline2.Click += new System.EventHandler(this.buttonItemBuyFlexcrypt_Click);
      // 
      // buttonItemEnterLicense2
      // 
      this.buttonItemEnterLicense2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEnterLicense2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEnterLicense2.Icon")));
      this.buttonItemEnterLicense2.ImagePaddingHorizontal = 8;
      this.buttonItemEnterLicense2.Name = "buttonItemEnterLicense2";
      this.buttonItemEnterLicense2.SubItemsExpandWidth = 14;
      this.buttonItemEnterLicense2.Text = "Enter license";
      this.buttonItemEnterLicense2.Click += new System.EventHandler(this.buttonItemEnterLicense_Click);
      // 
      // ribbonPanelFile
      // 
      this.ribbonPanelFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelFile.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelFile.Name = "ribbonPanelFile";
      this.ribbonPanelFile.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelFile.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelFile.TabIndex = 9;
      this.ribbonPanelFile.Visible = false;
      // 
      // ribbonPanelIM
      // 
      this.ribbonPanelIM.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelIM.Controls.Add(this.ribbonBarIMSettings);
      this.ribbonPanelIM.Controls.Add(this.ribbonBarIMActions);
      this.ribbonPanelIM.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelIM.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelIM.Name = "ribbonPanelIM";
      this.ribbonPanelIM.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelIM.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelIM.TabIndex = 3;
      this.ribbonPanelIM.Visible = false;
      // 
      // ribbonBarIMSettings
      // 
      this.ribbonBarIMSettings.AutoOverflowEnabled = true;
      this.ribbonBarIMSettings.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarIMSettings.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
      this.ribbonBarIMSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemIMSettings,
            this.buttonItemIMlogs});
      this.ribbonBarIMSettings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarIMSettings.Location = new System.Drawing.Point(262, 0);
      this.ribbonBarIMSettings.Name = "ribbonBarIMSettings";
      this.ribbonBarIMSettings.Size = new System.Drawing.Size(192, 93);
      this.ribbonBarIMSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarIMSettings.TabIndex = 3;
      this.ribbonBarIMSettings.Text = "IM Settings";
      // 
      // buttonItemIMSettings
      // 
      this.buttonItemIMSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemIMSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemIMSettings.Image")));
      this.buttonItemIMSettings.ImagePaddingHorizontal = 8;
      this.buttonItemIMSettings.Name = "buttonItemIMSettings";
      this.buttonItemIMSettings.SubItemsExpandWidth = 14;
      this.buttonItemIMSettings.Text = "Settings";
      this.buttonItemIMSettings.Click += new System.EventHandler(this.buttonItemIMSettings_Click);
      // 
      // buttonItemIMlogs
      // 
      this.buttonItemIMlogs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemIMlogs.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemIMlogs.Icon")));
      this.buttonItemIMlogs.ImagePaddingHorizontal = 8;
      this.buttonItemIMlogs.Name = "buttonItemIMlogs";
      this.buttonItemIMlogs.SubItemsExpandWidth = 14;
      this.buttonItemIMlogs.Text = "Log";
      this.buttonItemIMlogs.Click += new System.EventHandler(this.buttonItemIMlogs_Click);
      // 
      // ribbonBarIMActions
      // 
      this.ribbonBarIMActions.AutoOverflowEnabled = true;
      this.ribbonBarIMActions.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarIMActions.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
      this.ribbonBarIMActions.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemIMAdd,
            this.buttonItemIMRemove,
            this.buttonItemIMEdit});
      this.ribbonBarIMActions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarIMActions.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarIMActions.Name = "ribbonBarIMActions";
      this.ribbonBarIMActions.Size = new System.Drawing.Size(259, 93);
      this.ribbonBarIMActions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarIMActions.TabIndex = 2;
      this.ribbonBarIMActions.Text = "IM Actions";
      // 
      // buttonItemIMAdd
      // 
      this.buttonItemIMAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemIMAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemIMAdd.Icon")));
      this.buttonItemIMAdd.ImagePaddingHorizontal = 8;
      this.buttonItemIMAdd.Name = "buttonItemIMAdd";
      this.buttonItemIMAdd.SubItemsExpandWidth = 14;
      this.buttonItemIMAdd.Text = "Add";
      this.buttonItemIMAdd.Click += new System.EventHandler(this.buttonItemIMAdd_Click);
      // 
      // buttonItemIMRemove
      // 
      this.buttonItemIMRemove.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemIMRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemIMRemove.Icon")));
      this.buttonItemIMRemove.ImagePaddingHorizontal = 8;
      this.buttonItemIMRemove.Name = "buttonItemIMRemove";
      this.buttonItemIMRemove.SubItemsExpandWidth = 14;
      this.buttonItemIMRemove.Text = "Remove";
      this.buttonItemIMRemove.Click += new System.EventHandler(this.buttonItemIMRemove_Click);
      // 
      // buttonItemIMEdit
      // 
      this.buttonItemIMEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemIMEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemIMEdit.Image")));
      this.buttonItemIMEdit.ImagePaddingHorizontal = 8;
      this.buttonItemIMEdit.Name = "buttonItemIMEdit";
      this.buttonItemIMEdit.SubItemsExpandWidth = 14;
      this.buttonItemIMEdit.Text = "Edit";
      this.buttonItemIMEdit.Click += new System.EventHandler(this.buttonItemIMEdit_Click);
      // 
      // ribbonPanelEmail
      // 
      this.ribbonPanelEmail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelEmail.Controls.Add(this.ribbonBarEmailSettings);
      this.ribbonPanelEmail.Controls.Add(this.ribbonBarEmailActions);
      this.ribbonPanelEmail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelEmail.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelEmail.Name = "ribbonPanelEmail";
      this.ribbonPanelEmail.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelEmail.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelEmail.TabIndex = 2;
      this.ribbonPanelEmail.Visible = false;
      // 
      // ribbonBarEmailSettings
      // 
      this.ribbonBarEmailSettings.AutoOverflowEnabled = true;
      this.ribbonBarEmailSettings.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarEmailSettings.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
      this.ribbonBarEmailSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemEmailSettings2,
            this.buttonItemEmailLogs});
      this.ribbonBarEmailSettings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarEmailSettings.Location = new System.Drawing.Point(262, 0);
      this.ribbonBarEmailSettings.Name = "ribbonBarEmailSettings";
      this.ribbonBarEmailSettings.Size = new System.Drawing.Size(192, 93);
      this.ribbonBarEmailSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarEmailSettings.TabIndex = 1;
      this.ribbonBarEmailSettings.Text = "Email Settings";
      // 
      // buttonItemEmailSettings2
      // 
      this.buttonItemEmailSettings2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEmailSettings2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEmailSettings2.Icon")));
      this.buttonItemEmailSettings2.ImagePaddingHorizontal = 8;
      this.buttonItemEmailSettings2.Name = "buttonItemEmailSettings2";
      this.buttonItemEmailSettings2.SubItemsExpandWidth = 14;
      this.buttonItemEmailSettings2.Text = "Settings";
      this.buttonItemEmailSettings2.Click += new System.EventHandler(this.buttonItemSettings_Click);
      // 
      // buttonItemEmailLogs
      // 
      this.buttonItemEmailLogs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEmailLogs.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEmailLogs.Icon")));
      this.buttonItemEmailLogs.ImagePaddingHorizontal = 8;
      this.buttonItemEmailLogs.Name = "buttonItemEmailLogs";
      this.buttonItemEmailLogs.SubItemsExpandWidth = 14;
      this.buttonItemEmailLogs.Text = "Log";
      this.buttonItemEmailLogs.Click += new System.EventHandler(this.buttonItemEmailLogs_Click);
      // 
      // ribbonBarEmailActions
      // 
      this.ribbonBarEmailActions.AutoOverflowEnabled = true;
      this.ribbonBarEmailActions.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarEmailActions.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
      this.ribbonBarEmailActions.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemEmailAdd,
            this.buttonItemEmailRemove,
            this.buttonItemEmailEdit});
      this.ribbonBarEmailActions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarEmailActions.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarEmailActions.Name = "ribbonBarEmailActions";
      this.ribbonBarEmailActions.Size = new System.Drawing.Size(259, 93);
      this.ribbonBarEmailActions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarEmailActions.TabIndex = 0;
      this.ribbonBarEmailActions.Text = "Email Actions";
      // 
      // buttonItemEmailAdd
      // 
      this.buttonItemEmailAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEmailAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEmailAdd.Icon")));
      this.buttonItemEmailAdd.ImagePaddingHorizontal = 8;
      this.buttonItemEmailAdd.Name = "buttonItemEmailAdd";
      this.buttonItemEmailAdd.SubItemsExpandWidth = 14;
      this.buttonItemEmailAdd.Text = "Add";
      this.buttonItemEmailAdd.Click += new System.EventHandler(this.buttonItemAdd_Click);
      // 
      // buttonItemEmailRemove
      // 
      this.buttonItemEmailRemove.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEmailRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEmailRemove.Icon")));
      this.buttonItemEmailRemove.ImagePaddingHorizontal = 8;
      this.buttonItemEmailRemove.Name = "buttonItemEmailRemove";
      this.buttonItemEmailRemove.SubItemsExpandWidth = 14;
      this.buttonItemEmailRemove.Text = "Remove";
      this.buttonItemEmailRemove.Click += new System.EventHandler(this.buttonItemRemove_Click);
      // 
      // buttonItemEmailEdit
      // 
      this.buttonItemEmailEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEmailEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemEmailEdit.Image")));
      this.buttonItemEmailEdit.ImagePaddingHorizontal = 8;
      this.buttonItemEmailEdit.Name = "buttonItemEmailEdit";
      this.buttonItemEmailEdit.SubItemsExpandWidth = 14;
      this.buttonItemEmailEdit.Text = "Edit";
      this.buttonItemEmailEdit.Click += new System.EventHandler(this.buttonItemEdit_Click);
      // 
      // ribbonPanelStart
      // 
      this.ribbonPanelStart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonPanelStart.Controls.Add(this.ribbonBarStartStart);
      this.ribbonPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ribbonPanelStart.Location = new System.Drawing.Point(0, 55);
      this.ribbonPanelStart.Name = "ribbonPanelStart";
      this.ribbonPanelStart.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.ribbonPanelStart.Size = new System.Drawing.Size(573, 96);
      this.ribbonPanelStart.TabIndex = 10;
      this.ribbonPanelStart.Visible = false;
      // 
      // ribbonBarStartStart
      // 
      this.ribbonBarStartStart.AutoOverflowEnabled = true;
      this.ribbonBarStartStart.Dock = System.Windows.Forms.DockStyle.Left;
      this.ribbonBarStartStart.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemStartHelp});
      this.ribbonBarStartStart.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.ribbonBarStartStart.Location = new System.Drawing.Point(3, 0);
      this.ribbonBarStartStart.Name = "ribbonBarStartStart";
      this.ribbonBarStartStart.Size = new System.Drawing.Size(100, 93);
      this.ribbonBarStartStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbonBarStartStart.TabIndex = 0;
      this.ribbonBarStartStart.Text = "Start";
      // 
      // buttonItemStartHelp
      // 
      this.buttonItemStartHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemStartHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemStartHelp.Icon")));
      this.buttonItemStartHelp.ImagePaddingHorizontal = 8;
      this.buttonItemStartHelp.Name = "buttonItemStartHelp";
      this.buttonItemStartHelp.SubItemsExpandWidth = 14;
      this.buttonItemStartHelp.Text = "Help";
      this.buttonItemStartHelp.Click += new System.EventHandler(this.buttonItemStartHelp_Click);
      // 
      // ribbonTabItemStart
      // 
      this.ribbonTabItemStart.ImagePaddingHorizontal = 8;
      this.ribbonTabItemStart.Name = "ribbonTabItemStart";
      this.ribbonTabItemStart.Panel = this.ribbonPanelStart;
      this.ribbonTabItemStart.Text = "Start";
      this.ribbonTabItemStart.Click += new System.EventHandler(this.ribbonTabItemStart_Click);
      // 
      // ribbonTabItemQuickText
      // 
      this.ribbonTabItemQuickText.ImagePaddingHorizontal = 8;
      this.ribbonTabItemQuickText.Name = "ribbonTabItemQuickText";
      this.ribbonTabItemQuickText.Panel = this.ribbonPanelText;
      this.ribbonTabItemQuickText.Text = "Text";
      this.ribbonTabItemQuickText.Click += new System.EventHandler(this.ribbonTabItemQuickText_Click);
      // 
      // ribbonTabItemEmail
      // 
      this.ribbonTabItemEmail.ImagePaddingHorizontal = 8;
      this.ribbonTabItemEmail.Name = "ribbonTabItemEmail";
      this.ribbonTabItemEmail.Panel = this.ribbonPanelEmail;
      this.ribbonTabItemEmail.Text = "Email";
      this.ribbonTabItemEmail.Click += new System.EventHandler(this.ribbonTabItemEmail_Click);
      // 
      // ribbonTabItemIM
      // 
      this.ribbonTabItemIM.ImagePaddingHorizontal = 8;
      this.ribbonTabItemIM.Name = "ribbonTabItemIM";
      this.ribbonTabItemIM.Panel = this.ribbonPanelIM;
      this.ribbonTabItemIM.Text = "IM";
      this.ribbonTabItemIM.Click += new System.EventHandler(this.ribbonTabItemIM_Click);
      // 
      // ribbonTabItemFolder
      // 
      this.ribbonTabItemFolder.ImagePaddingHorizontal = 8;
      this.ribbonTabItemFolder.Name = "ribbonTabItemFolder";
      this.ribbonTabItemFolder.Panel = this.ribbonPanelFile;
      this.ribbonTabItemFolder.Text = "File";
      this.ribbonTabItemFolder.Click += new System.EventHandler(this.ribbonTabItemFolder_Click);
      // 
      // ribbonTabItemInvite
      // 
      this.ribbonTabItemInvite.ImagePaddingHorizontal = 8;
      this.ribbonTabItemInvite.Name = "ribbonTabItemInvite";
      this.ribbonTabItemInvite.Panel = this.ribbonPanelInvite;
      this.ribbonTabItemInvite.Text = "Invite";
      this.ribbonTabItemInvite.Click += new System.EventHandler(this.ribbonTabItemInvite_Click);
      // 
      // ribbonTabItemAbout
      // 
      this.ribbonTabItemAbout.ImagePaddingHorizontal = 8;
      this.ribbonTabItemAbout.Name = "ribbonTabItemAbout";
      this.ribbonTabItemAbout.Panel = this.ribbonPanelLicense;
      this.ribbonTabItemAbout.Text = "License";
      this.ribbonTabItemAbout.Click += new System.EventHandler(this.ribbonTabItemAbout_Click);
      // 
      // ribbonTabItemHelp
      // 
      this.ribbonTabItemHelp.Checked = true;
      this.ribbonTabItemHelp.ImagePaddingHorizontal = 8;
      this.ribbonTabItemHelp.Name = "ribbonTabItemHelp";
      this.ribbonTabItemHelp.Panel = this.ribbonPanelHelp;
      this.ribbonTabItemHelp.Text = "Help";
      this.ribbonTabItemHelp.Click += new System.EventHandler(this.ribbonTabItemHelp_Click);
      // 
      // office2007StartButton1
      // 
      this.office2007StartButton1.AutoExpandOnClick = true;
      this.office2007StartButton1.CanCustomize = false;
      this.office2007StartButton1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
      this.office2007StartButton1.Icon = ((System.Drawing.Icon)(resources.GetObject("office2007StartButton1.Icon")));
      this.office2007StartButton1.Image = ((System.Drawing.Image)(resources.GetObject("office2007StartButton1.Image")));
      this.office2007StartButton1.ImagePaddingHorizontal = 2;
      this.office2007StartButton1.ImagePaddingVertical = 2;
      this.office2007StartButton1.Name = "office2007StartButton1";
      this.office2007StartButton1.ShowSubItems = false;
      this.office2007StartButton1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.itemContainer1});
      this.office2007StartButton1.Text = "&File";
      this.office2007StartButton1.Click += new System.EventHandler(this.office2007StartButton1_Click);
      // 
      // itemContainer1
      // 
      this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
      this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemContainer1.Name = "itemContainer1";
      this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.itemContainer2});
      this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
      this.itemContainer2.ItemSpacing = 0;
      this.itemContainer2.Name = "itemContainer2";
      this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.itemContainer3});
      this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
      this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
      this.itemContainer3.Name = "itemContainer3";
      this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemMenuHelp,
            this.buttonItemMenuAbout,
            this.buttonItemServiceStartStop,
            this.buttonItemMenuStartupWizard,
            this.buttonItemLanguages,
            this.buttonItemCompMode,
            this.buttonItemMenuTroubleShooting,
            this.buttonItemMenuSettings,
            this.buttonItemMenuBuyFlexcrypt,
            this.buttonItemMenuExportAndImport});
      // 
      // buttonItemMenuHelp
      // 
      this.buttonItemMenuHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuHelp.Image")));
      this.buttonItemMenuHelp.ImageFixedSize = new System.Drawing.Size(32, 32);
      this.buttonItemMenuHelp.ImagePaddingHorizontal = 8;
      this.buttonItemMenuHelp.Name = "buttonItemMenuHelp";
      this.buttonItemMenuHelp.SubItemsExpandWidth = 24;
      this.buttonItemMenuHelp.Text = "&Help";
      this.buttonItemMenuHelp.Click += new System.EventHandler(this.buttonItemHelp_Click);
      // 
      // buttonItemMenuAbout
      // 
      this.buttonItemMenuAbout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuAbout.Image")));
      this.buttonItemMenuAbout.ImageFixedSize = new System.Drawing.Size(32, 32);
      this.buttonItemMenuAbout.ImagePaddingHorizontal = 8;
      this.buttonItemMenuAbout.Name = "buttonItemMenuAbout";
      this.buttonItemMenuAbout.SubItemsExpandWidth = 24;
      this.buttonItemMenuAbout.Text = "&About";
      this.buttonItemMenuAbout.Visible = false;
      this.buttonItemMenuAbout.Click += new System.EventHandler(this.buttonItemAbout_Click);
      // 
      // buttonItemServiceStartStop
      // 
      this.buttonItemServiceStartStop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemServiceStartStop.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemServiceStartStop.Icon")));
      this.buttonItemServiceStartStop.ImagePaddingHorizontal = 8;
      this.buttonItemServiceStartStop.Name = "buttonItemServiceStartStop";
      this.buttonItemServiceStartStop.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemStartService,
            this.buttonItemStopService});
      this.buttonItemServiceStartStop.Text = "Flexcrypt Service";
      this.buttonItemServiceStartStop.Visible = false;
      this.buttonItemServiceStartStop.ExpandChange += new System.EventHandler(this.buttonItemServiceStartStop_ExpandChange);
      // 
      // buttonItemStartService
      // 
      this.buttonItemStartService.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemStartService.Icon")));
      this.buttonItemStartService.ImagePaddingHorizontal = 8;
      this.buttonItemStartService.Name = "buttonItemStartService";
      this.buttonItemStartService.Text = "Start Service";
      this.buttonItemStartService.Click += new System.EventHandler(this.buttonItemStartService_Click);
      // 
      // buttonItemStopService
      // 
      this.buttonItemStopService.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemStopService.Icon")));
      this.buttonItemStopService.ImagePaddingHorizontal = 8;
      this.buttonItemStopService.Name = "buttonItemStopService";
      this.buttonItemStopService.Text = "Stop Service";
      this.buttonItemStopService.Click += new System.EventHandler(this.buttonItemStopService_Click);
      // 
      // buttonItemMenuStartupWizard
      // 
      this.buttonItemMenuStartupWizard.BeginGroup = true;
      this.buttonItemMenuStartupWizard.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuStartupWizard.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuStartupWizard.Image")));
      this.buttonItemMenuStartupWizard.ImageFixedSize = new System.Drawing.Size(32, 32);
      this.buttonItemMenuStartupWizard.ImagePaddingHorizontal = 8;
      this.buttonItemMenuStartupWizard.Name = "buttonItemMenuStartupWizard";
      this.buttonItemMenuStartupWizard.SubItemsExpandWidth = 24;
      this.buttonItemMenuStartupWizard.Text = "S&tartup wizard";
      this.buttonItemMenuStartupWizard.Visible = false;
      this.buttonItemMenuStartupWizard.Click += new System.EventHandler(this.buttonItemStartupWizard_Click);
      // 
      // buttonItemLanguages
      // 
      this.buttonItemLanguages.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemLanguages.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemLanguages.Icon")));
      this.buttonItemLanguages.ImagePaddingHorizontal = 8;
      this.buttonItemLanguages.Name = "buttonItemLanguages";
      this.buttonItemLanguages.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemChinese,
            this.buttonItemEnglish,
            this.buttonItemFrench,
            this.buttonItemGerman,
            this.buttonItemRussian,
            this.buttonItemSpanish});
      this.buttonItemLanguages.Text = "Languages";
      this.buttonItemLanguages.Click += new System.EventHandler(this.buttonItemLanguages_Click);
      // 
      // buttonItemChinese
      // 
      this.buttonItemChinese.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemChinese.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemChinese.Image")));
      this.buttonItemChinese.ImagePaddingHorizontal = 8;
      this.buttonItemChinese.Name = "buttonItemChinese";
      this.buttonItemChinese.Text = "Chinese";
      this.buttonItemChinese.Click += new System.EventHandler(this.buttonChinese_Click);
      // 
      // buttonItemEnglish
      // 
      this.buttonItemEnglish.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemEnglish.Image")));
      this.buttonItemEnglish.ImagePaddingHorizontal = 8;
      this.buttonItemEnglish.Name = "buttonItemEnglish";
      this.buttonItemEnglish.Text = "English";
      this.buttonItemEnglish.Click += new System.EventHandler(this.buttonItemEnglish_Click);
      // 
      // buttonItemFrench
      // 
      this.buttonItemFrench.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemFrench.Image")));
      this.buttonItemFrench.ImagePaddingHorizontal = 8;
      this.buttonItemFrench.Name = "buttonItemFrench";
      this.buttonItemFrench.Text = "French";
      this.buttonItemFrench.Visible = false;
      // 
      // buttonItemGerman
      // 
      this.buttonItemGerman.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemGerman.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemGerman.Image")));
      this.buttonItemGerman.ImagePaddingHorizontal = 8;
      this.buttonItemGerman.Name = "buttonItemGerman";
      this.buttonItemGerman.Text = "German";
      this.buttonItemGerman.Click += new System.EventHandler(this.buttonItemGerman_Click);
      // 
      // buttonItemRussian
      // 
      this.buttonItemRussian.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemRussian.Image")));
      this.buttonItemRussian.ImagePaddingHorizontal = 8;
      this.buttonItemRussian.Name = "buttonItemRussian";
      this.buttonItemRussian.Text = "Russian";
      this.buttonItemRussian.Visible = false;
      // 
      // buttonItemSpanish
      // 
      this.buttonItemSpanish.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemSpanish.Checked = true;
      this.buttonItemSpanish.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemSpanish.Image")));
      this.buttonItemSpanish.ImagePaddingHorizontal = 8;
      this.buttonItemSpanish.Name = "buttonItemSpanish";
      this.buttonItemSpanish.Text = "Spanish";
      this.buttonItemSpanish.Click += new System.EventHandler(this.buttonItemSpanish_Click);
      // 
      // buttonItemCompMode
      // 
      this.buttonItemCompMode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemCompMode.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemCompMode.Icon")));
      this.buttonItemCompMode.ImagePaddingHorizontal = 8;
      this.buttonItemCompMode.Name = "buttonItemCompMode";
      this.buttonItemCompMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemCompModeDefault,
            this.buttonItemCompModeFirewall});
      this.buttonItemCompMode.Text = "Compatibility mode";
      this.buttonItemCompMode.Visible = false;
      // 
      // buttonItemCompModeDefault
      // 
      this.buttonItemCompModeDefault.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemCompModeDefault.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemCompModeDefault.Icon")));
      this.buttonItemCompModeDefault.ImagePaddingHorizontal = 8;
      this.buttonItemCompModeDefault.Name = "buttonItemCompModeDefault";
      this.buttonItemCompModeDefault.Text = "Default";
      this.buttonItemCompModeDefault.Click += new System.EventHandler(this.buttonItemCompModeDefault_Click);
      // 
      // buttonItemCompModeFirewall
      // 
      this.buttonItemCompModeFirewall.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemCompModeFirewall.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemCompModeFirewall.Icon")));
      this.buttonItemCompModeFirewall.ImagePaddingHorizontal = 8;
      this.buttonItemCompModeFirewall.Name = "buttonItemCompModeFirewall";
      this.buttonItemCompModeFirewall.Text = "ZoneAlarm";
      this.buttonItemCompModeFirewall.Click += new System.EventHandler(this.buttonItemCompModeFirewall_Click);
      // 
      // buttonItemMenuTroubleShooting
      // 
      this.buttonItemMenuTroubleShooting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuTroubleShooting.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemMenuTroubleShooting.Icon")));
      this.buttonItemMenuTroubleShooting.ImagePaddingHorizontal = 8;
      this.buttonItemMenuTroubleShooting.Name = "buttonItemMenuTroubleShooting";
      this.buttonItemMenuTroubleShooting.Text = "&Connection check";
      this.buttonItemMenuTroubleShooting.Visible = false;
      this.buttonItemMenuTroubleShooting.Click += new System.EventHandler(this.buttonItemTroubleShooting_Click);
      // 
      // buttonItemMenuSettings
      // 
      this.buttonItemMenuSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuSettings.Image")));
      this.buttonItemMenuSettings.ImageFixedSize = new System.Drawing.Size(32, 32);
      this.buttonItemMenuSettings.ImagePaddingHorizontal = 8;
      this.buttonItemMenuSettings.Name = "buttonItemMenuSettings";
      this.buttonItemMenuSettings.SubItemsExpandWidth = 24;
      this.buttonItemMenuSettings.Text = "&General Settings";
      this.buttonItemMenuSettings.Click += new System.EventHandler(this.buttonItem2_Click);
      // 
      // buttonItemMenuBuyFlexcrypt
      // 
      this.buttonItemMenuBuyFlexcrypt.BeginGroup = true;
      this.buttonItemMenuBuyFlexcrypt.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuBuyFlexcrypt.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuBuyFlexcrypt.Image")));
      this.buttonItemMenuBuyFlexcrypt.ImageFixedSize = new System.Drawing.Size(32, 32);
      this.buttonItemMenuBuyFlexcrypt.ImagePaddingHorizontal = 8;
      this.buttonItemMenuBuyFlexcrypt.Name = "buttonItemMenuBuyFlexcrypt";
      this.buttonItemMenuBuyFlexcrypt.SubItemsExpandWidth = 24;
      this.buttonItemMenuBuyFlexcrypt.Text = "&Buy Flexcrypt Professional";
      this.buttonItemMenuBuyFlexcrypt.Visible = false;
      this.buttonItemMenuBuyFlexcrypt.Click += new System.EventHandler(this.buttonItemBuyFlexcrypt_Click);
      // 
      // buttonItemMenuExportAndImport
      // 
      this.buttonItemMenuExportAndImport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemMenuExportAndImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemMenuExportAndImport.Image")));
      this.buttonItemMenuExportAndImport.ImagePaddingHorizontal = 8;
      this.buttonItemMenuExportAndImport.Name = "buttonItemMenuExportAndImport";
      this.buttonItemMenuExportAndImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.buttonItemMenuExport,
            this.buttonItemMenuImport});
      this.buttonItemMenuExportAndImport.Text = "Export  and Import";
      this.buttonItemMenuExportAndImport.Visible = false;
      // 
      // buttonItemMenuExport
      // 
      this.buttonItemMenuExport.ImagePaddingHorizontal = 8;
      this.buttonItemMenuExport.Name = "buttonItemMenuExport";
      this.buttonItemMenuExport.Text = "Export";
      this.buttonItemMenuExport.Click += new System.EventHandler(this.buttonItemExport_Click);
      // 
      // buttonItemMenuImport
      // 
      this.buttonItemMenuImport.ImagePaddingHorizontal = 8;
      this.buttonItemMenuImport.Name = "buttonItemMenuImport";
      this.buttonItemMenuImport.Text = "Import";
      this.buttonItemMenuImport.Click += new System.EventHandler(this.buttonItemImport_Click);
      // 
      // qatCustomizeItem1
      // 
      this.qatCustomizeItem1.Name = "qatCustomizeItem1";
      // 
      // buttonItemEnterLicense
      // 
      this.buttonItemEnterLicense.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEnterLicense.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemEnterLicense.Icon")));
      this.buttonItemEnterLicense.ImagePaddingHorizontal = 8;
      this.buttonItemEnterLicense.Name = "buttonItemEnterLicense";
      this.buttonItemEnterLicense.SubItemsExpandWidth = 14;
      this.buttonItemEnterLicense.Text = "Enter license";
      this.buttonItemEnterLicense.Click += new System.EventHandler(this.buttonItemEnterLicense_Click);
      // 
      // buttonItemInviteFriend
      // 
      this.buttonItemInviteFriend.ImagePaddingHorizontal = 8;
      this.buttonItemInviteFriend.Name = "buttonItemInviteFriend";
      this.buttonItemInviteFriend.SubItemsExpandWidth = 14;
      this.buttonItemInviteFriend.Text = "Invite friend";
      this.buttonItemInviteFriend.Click += new System.EventHandler(this.buttonItemInviteFriend_Click);
      // 
      // barInfo
      // 
      this.barInfo.AccessibleDescription = "barStatus (bar1)";
      this.barInfo.AccessibleName = "barStatus";
      this.barInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.barInfo.AntiAlias = true;
      this.barInfo.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
      this.barInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barInfo.Items.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.itemContainer6});
      this.barInfo.ItemSpacing = 2;
      this.barInfo.Location = new System.Drawing.Point(4, 568);
      this.barInfo.Name = "barInfo";
      this.barInfo.Size = new System.Drawing.Size(573, 18);
      this.barInfo.Stretch = true;
      this.barInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barInfo.TabIndex = 23;
      this.barInfo.TabStop = false;
      this.barInfo.Text = "barStatus";
      // 
      // itemContainer6
      // 
      this.itemContainer6.Name = "itemContainer6";
      this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem [] {
            this.labelItemVersion});
      // 
      // labelItemVersion
      // 
      this.labelItemVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelItemVersion.Name = "labelItemVersion";
      this.labelItemVersion.Text = "Version";
      // 
      // panelEx1
      // 
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx1.Location = new System.Drawing.Point(0, 0);
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Size = new System.Drawing.Size(200, 100);
      this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      this.panelEx1.TabIndex = 0;
      // 
      // tabControl2
      // 
      this.tabControl2.BackColor = System.Drawing.Color.Red;
      this.tabControl2.CanReorderTabs = true;
      this.tabControl2.Controls.Add(this.tabControlPanel4);
      this.tabControl2.Location = new System.Drawing.Point(0, 0);
      this.tabControl2.Name = "tabControl2";
      this.tabControl2.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.tabControl2.SelectedTabIndex = -1;
      this.tabControl2.Size = new System.Drawing.Size(256, 152);
      this.tabControl2.TabIndex = 0;
      this.tabControl2.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
      // 
      // tabControlPanel4
      // 
      this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel4.Name = "tabControlPanel4";
      this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel4.Size = new System.Drawing.Size(256, 152);
      this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.tabControlPanel4.Style.GradientAngle = 90;
      this.tabControlPanel4.TabIndex = 3;
      // 
      // tabItemMSN
      // 
      this.tabItemMSN.Name = "tabItemMSN";
      this.tabItemMSN.Text = "IM";
      // 
      // tabItemEmail
      // 
      this.tabItemEmail.Name = "tabItemEmail";
      this.tabItemEmail.Text = "Email";
      // 
      // panelEx2
      // 
      this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx2.Location = new System.Drawing.Point(0, 0);
      this.panelEx2.Name = "panelEx2";
      this.panelEx2.Size = new System.Drawing.Size(200, 100);
      this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx2.Style.GradientAngle = 90;
      this.panelEx2.TabIndex = 0;
      // 
      // tabControlPanel5
      // 
      this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel5.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel5.Name = "tabControlPanel5";
      this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel5.Size = new System.Drawing.Size(256, 152);
      this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.tabControlPanel5.Style.GradientAngle = 90;
      this.tabControlPanel5.TabIndex = 3;
      // 
      // tabControl3
      // 
      this.tabControl3.BackColor = System.Drawing.Color.Red;
      this.tabControl3.CanReorderTabs = true;
      this.tabControl3.Controls.Add(this.tabControlPanel5);
      this.tabControl3.Location = new System.Drawing.Point(0, 0);
      this.tabControl3.Name = "tabControl3";
      this.tabControl3.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.tabControl3.SelectedTabIndex = -1;
      this.tabControl3.Size = new System.Drawing.Size(256, 152);
      this.tabControl3.TabIndex = 0;
      this.tabControl3.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
      // 
      // tabControlDummy
      // 
      this.tabControlDummy.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
      this.tabControlDummy.CanReorderTabs = false;
      this.tabControlDummy.Controls.Add(this.tabControlPanel10);
      this.tabControlDummy.Controls.Add(this.tabControlPanel1);
      this.tabControlDummy.Controls.Add(this.tabControlPanel11);
      this.tabControlDummy.Controls.Add(this.tabControlPanel8);
      this.tabControlDummy.Controls.Add(this.tabControlPanel3);
      this.tabControlDummy.Controls.Add(this.tabControlPanel6);
      this.tabControlDummy.Controls.Add(this.tabControlPanel7);
      this.tabControlDummy.Controls.Add(this.tabControlPanel2);
      this.tabControlDummy.Location = new System.Drawing.Point(4, 155);
      this.tabControlDummy.Name = "tabControlDummy";
      this.tabControlDummy.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.tabControlDummy.SelectedTabIndex = 2;
      this.tabControlDummy.Size = new System.Drawing.Size(565, 376);
      this.tabControlDummy.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
      this.tabControlDummy.TabIndex = 24;
      this.tabControlDummy.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
      this.tabControlDummy.Tabs.Add(this.tabItemEmailDummy);
      this.tabControlDummy.Tabs.Add(this.tabItemIM);
      this.tabControlDummy.Tabs.Add(this.tabItemInvite);
      this.tabControlDummy.Tabs.Add(this.tabItemBlank);
      this.tabControlDummy.Tabs.Add(this.tabItemQuickText);
      this.tabControlDummy.Tabs.Add(this.tabItemFolder);
      this.tabControlDummy.Tabs.Add(this.tabItemStart);
      this.tabControlDummy.Tabs.Add(this.tabItemHelp);
      this.tabControlDummy.TabsVisible = false;
      this.tabControlDummy.Text = "tabControl1";
      // 
      // tabControlPanel1
      // 
      this.tabControlPanel1.AutoSize = true;
      this.tabControlPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tabControlPanel1.Controls.Add(this.panelExMainArea);
      this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel1.Name = "tabControlPanel1";
      this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel1.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel1.Style.GradientAngle = -90;
      this.tabControlPanel1.TabIndex = 1;
      this.tabControlPanel1.TabItem = this.tabItemEmailDummy;
      // 
      // panelExMainArea
      // 
      this.panelExMainArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelExMainArea.Controls.Add(this.imageGroupBoxEmail);
      this.panelExMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelExMainArea.Location = new System.Drawing.Point(1, 1);
      this.panelExMainArea.Name = "panelExMainArea";
      this.panelExMainArea.Size = new System.Drawing.Size(563, 348);
      this.panelExMainArea.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelExMainArea.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelExMainArea.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelExMainArea.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelExMainArea.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelExMainArea.Style.GradientAngle = 90;
      this.panelExMainArea.TabIndex = 25;
      // 
      // imageGroupBoxEmail
      // 
      this.imageGroupBoxEmail.BackColor = System.Drawing.Color.Transparent;
      this.imageGroupBoxEmail.Controls.Add(this.dataGridViewMain);
      this.imageGroupBoxEmail.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxEmail.Icon")));
      this.imageGroupBoxEmail.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxEmail.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
      this.imageGroupBoxEmail.Name = "imageGroupBoxEmail";
      this.imageGroupBoxEmail.Padding = new System.Windows.Forms.Padding(30, 3, 3, 3);
      this.imageGroupBoxEmail.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxEmail.TabIndex = 17;
      this.imageGroupBoxEmail.TabStop = false;
      this.imageGroupBoxEmail.Text = "Email contacts to communicate encrypted with";
      // 
      // dataGridViewMain
      // 
      this.dataGridViewMain.AllowUserToAddRows = false;
      this.dataGridViewMain.AllowUserToDeleteRows = false;
      this.dataGridViewMain.AllowUserToResizeRows = false;
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
      this.dataGridViewMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
      this.dataGridViewMain.BackgroundColor = System.Drawing.Color.FromArgb(194, 221, 255);
      this.dataGridViewMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataGridViewMain.CausesValidation = false;
      this.dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn [] {
            this.id,
            this.LineNumber,
            this.ColumnEmailAdress,
            this.ColumnEmailEncryption,
            this.ColumnEmailPassword,
            this.Dirty,
            this.Column4,
            this.ColumnEmailEncryptionType});
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewMain.DefaultCellStyle = dataGridViewCellStyle8;
      this.dataGridViewMain.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
      this.dataGridViewMain.Location = new System.Drawing.Point(15, 64);
      this.dataGridViewMain.MultiSelect = false;
      this.dataGridViewMain.Name = "dataGridViewMain";
      this.dataGridViewMain.ReadOnly = true;
      this.dataGridViewMain.RowHeadersVisible = false;
      this.dataGridViewMain.RowHeadersWidth = 60;
      this.dataGridViewMain.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewMain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewMain.ShowEditingIcon = false;
      this.dataGridViewMain.Size = new System.Drawing.Size(515, 275);
      this.dataGridViewMain.TabIndex = 1;
      // 
      // id
      // 
      this.id.HeaderText = "id";
      this.id.Name = "id";
      this.id.ReadOnly = true;
      this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.id.Visible = false;
      this.id.Width = 15;
      // 
      // LineNumber
      // 
      dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
      this.LineNumber.DefaultCellStyle = dataGridViewCellStyle9;
      this.LineNumber.HeaderText = "   ";
      this.LineNumber.Name = "LineNumber";
      this.LineNumber.ReadOnly = true;
      this.LineNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.LineNumber.Visible = false;
      this.LineNumber.Width = 25;
      // 
      // ColumnEmailAdress
      // 
      this.ColumnEmailAdress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnEmailAdress.FillWeight = 40F;
      this.ColumnEmailAdress.HeaderText = "Email address";
      this.ColumnEmailAdress.Name = "ColumnEmailAdress";
      this.ColumnEmailAdress.ReadOnly = true;
      this.ColumnEmailAdress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ColumnEmailEncryption
      // 
      this.ColumnEmailEncryption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnEmailEncryption.FillWeight = 10F;
      this.ColumnEmailEncryption.HeaderText = "Encryption";
      this.ColumnEmailEncryption.Name = "ColumnEmailEncryption";
      this.ColumnEmailEncryption.ReadOnly = true;
      this.ColumnEmailEncryption.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnEmailEncryption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ColumnEmailPassword
      // 
      this.ColumnEmailPassword.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnEmailPassword.FillWeight = 10F;
      this.ColumnEmailPassword.HeaderText = "Password";
      this.ColumnEmailPassword.Name = "ColumnEmailPassword";
      this.ColumnEmailPassword.ReadOnly = true;
      this.ColumnEmailPassword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Dirty
      // 
      this.Dirty.HeaderText = "Dirty";
      this.Dirty.Name = "Dirty";
      this.Dirty.ReadOnly = true;
      this.Dirty.Visible = false;
      // 
      // Column4
      // 
      this.Column4.HeaderText = "PasswordClear";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
      this.Column4.Visible = false;
      // 
      // ColumnEmailEncryptionType
      // 
      this.ColumnEmailEncryptionType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnEmailEncryptionType.FillWeight = 20F;
      this.ColumnEmailEncryptionType.HeaderText = "Type";
      this.ColumnEmailEncryptionType.Name = "ColumnEmailEncryptionType";
      this.ColumnEmailEncryptionType.ReadOnly = true;
      // 
      // tabItemEmailDummy
      // 
      this.tabItemEmailDummy.AttachedControl = this.tabControlPanel1;
      this.tabItemEmailDummy.Name = "tabItemEmailDummy";
      this.tabItemEmailDummy.Text = "Email dummy";
      // 
      // tabControlPanel11
      // 
      this.tabControlPanel11.Controls.Add(this.panelEx9);
      this.tabControlPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel11.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel11.Name = "tabControlPanel11";
      this.tabControlPanel11.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel11.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel11.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel11.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel11.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel11.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel11.Style.GradientAngle = -90;
      this.tabControlPanel11.TabIndex = 10;
      this.tabControlPanel11.TabItem = this.tabItemHelp;
      // 
      // panelEx9
      // 
      this.panelEx9.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx9.Controls.Add(this.imageGroupBoxHelp);
      this.panelEx9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx9.Location = new System.Drawing.Point(1, 1);
      this.panelEx9.Name = "panelEx9";
      this.panelEx9.Size = new System.Drawing.Size(563, 348);
      this.panelEx9.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx9.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx9.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx9.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx9.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx9.Style.GradientAngle = 90;
      this.panelEx9.TabIndex = 30;
      // 
      // imageGroupBoxHelp
      // 
      this.imageGroupBoxHelp.Controls.Add(this.labelXHelp);
      this.imageGroupBoxHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxHelp.Icon")));
      this.imageGroupBoxHelp.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxHelp.Name = "imageGroupBoxHelp";
      this.imageGroupBoxHelp.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxHelp.TabIndex = 14;
      this.imageGroupBoxHelp.TabStop = false;
      this.imageGroupBoxHelp.Text = "Flexcrypt quick-tips";
      // 
      // labelXHelp
      // 
      this.labelXHelp.AutoSize = true;
      this.labelXHelp.Location = new System.Drawing.Point(53, 64);
      this.labelXHelp.Name = "labelXHelp";
      this.labelXHelp.Size = new System.Drawing.Size(452, 164);
      this.labelXHelp.TabIndex = 5;
      this.labelXHelp.Text = resources.GetString("labelXHelp.Text");
      this.labelXHelp.WordWrap = true;
      // 
      // tabItemHelp
      // 
      this.tabItemHelp.AttachedControl = this.tabControlPanel11;
      this.tabItemHelp.Name = "tabItemHelp";
      this.tabItemHelp.Text = "Help";
      // 
      // tabControlPanel10
      // 
      this.tabControlPanel10.Controls.Add(this.panelEx8);
      this.tabControlPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel10.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel10.Name = "tabControlPanel10";
      this.tabControlPanel10.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel10.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel10.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel10.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel10.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel10.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel10.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel10.Style.GradientAngle = -90;
      this.tabControlPanel10.TabIndex = 9;
      this.tabControlPanel10.TabItem = this.tabItemStart;
      // 
      // panelEx8
      // 
      this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx8.Controls.Add(this.imageGroupBoxStart);
      this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx8.Location = new System.Drawing.Point(1, 1);
      this.panelEx8.Name = "panelEx8";
      this.panelEx8.Size = new System.Drawing.Size(563, 348);
      this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx8.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx8.Style.BorderWidth = 0;
      this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx8.Style.GradientAngle = 90;
      this.panelEx8.TabIndex = 0;
      // 
      // imageGroupBoxStart
      // 
      this.imageGroupBoxStart.Controls.Add(this.labelXStartLink);
      this.imageGroupBoxStart.Controls.Add(this.labelXStartText);
      this.imageGroupBoxStart.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxStart.Icon")));
      this.imageGroupBoxStart.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxStart.Name = "imageGroupBoxStart";
      this.imageGroupBoxStart.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxStart.TabIndex = 13;
      this.imageGroupBoxStart.TabStop = false;
      this.imageGroupBoxStart.Text = "General information";
      // 
      // labelXStartLink
      // 
      this.labelXStartLink.Location = new System.Drawing.Point(53, 166);
      this.labelXStartLink.Name = "labelXStartLink";
      this.labelXStartLink.Size = new System.Drawing.Size(171, 23);
      this.labelXStartLink.TabIndex = 6;
      this.labelXStartLink.Text = "<a href=\"http://www.vendor.example\">http://www.vendor.example</a>";
      this.labelXStartLink.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.labelX4_MarkupLinkClick);
      // 
      // labelXStartText
      // 
      this.labelXStartText.AutoSize = true;
      this.labelXStartText.Location = new System.Drawing.Point(53, 64);
      this.labelXStartText.Name = "labelXStartText";
      this.labelXStartText.Size = new System.Drawing.Size(360, 102);
      this.labelXStartText.TabIndex = 5;
      this.labelXStartText.Text = resources.GetString("labelXStartText.Text");
      this.labelXStartText.WordWrap = true;
      // 
      // tabItemStart
      // 
      this.tabItemStart.AttachedControl = this.tabControlPanel10;
      this.tabItemStart.Name = "tabItemStart";
      this.tabItemStart.Text = "Start";
      // 
      // tabControlPanel8
      // 
      this.tabControlPanel8.Controls.Add(this.tabControlPanel9);
      this.tabControlPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel8.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel8.Name = "tabControlPanel8";
      this.tabControlPanel8.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel8.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel8.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel8.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel8.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel8.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel8.Style.GradientAngle = -90;
      this.tabControlPanel8.TabIndex = 6;
      this.tabControlPanel8.TabItem = this.tabItemBlank;
      // 
      // tabControlPanel9
      // 
      this.tabControlPanel9.Controls.Add(this.panelEx4);
      this.tabControlPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel9.Location = new System.Drawing.Point(1, 1);
      this.tabControlPanel9.Name = "tabControlPanel9";
      this.tabControlPanel9.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel9.Size = new System.Drawing.Size(563, 348);
      this.tabControlPanel9.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel9.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel9.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel9.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel9.Style.GradientAngle = -90;
      this.tabControlPanel9.TabIndex = 7;
      this.tabControlPanel9.TabItem = this.tabItemBlank;
      // 
      // panelEx4
      // 
      this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx4.Location = new System.Drawing.Point(1, 1);
      this.panelEx4.Name = "panelEx4";
      this.panelEx4.Size = new System.Drawing.Size(561, 346);
      this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx4.Style.GradientAngle = 90;
      this.panelEx4.TabIndex = 29;
      // 
      // tabItemBlank
      // 
      this.tabItemBlank.AttachedControl = this.tabControlPanel8;
      this.tabItemBlank.Name = "tabItemBlank";
      this.tabItemBlank.Text = "Blank";
      // 
      // tabControlPanel3
      // 
      this.tabControlPanel3.Controls.Add(this.panelEx5);
      this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel3.Name = "tabControlPanel3";
      this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel3.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel3.Style.GradientAngle = -90;
      this.tabControlPanel3.TabIndex = 7;
      this.tabControlPanel3.TabItem = this.tabItemQuickText;
      // 
      // panelEx5
      // 
      this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx5.Controls.Add(this.imageGroupBoxFQT);
      this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx5.Location = new System.Drawing.Point(1, 1);
      this.panelEx5.Name = "panelEx5";
      this.panelEx5.Size = new System.Drawing.Size(563, 348);
      this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx5.Style.GradientAngle = 90;
      this.panelEx5.TabIndex = 0;
      // 
      // imageGroupBoxFQT
      // 
      this.imageGroupBoxFQT.Controls.Add(this.flowLayoutPanel1);
      this.imageGroupBoxFQT.Controls.Add(this.textBoxFQTData);
      this.imageGroupBoxFQT.Controls.Add(this.buttonXFQTEncrypt_Decrypt);
      this.imageGroupBoxFQT.Controls.Add(this.labelXShortcut);
      this.imageGroupBoxFQT.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxFQT.Icon")));
      this.imageGroupBoxFQT.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxFQT.Name = "imageGroupBoxFQT";
      this.imageGroupBoxFQT.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxFQT.TabIndex = 12;
      this.imageGroupBoxFQT.TabStop = false;
      this.imageGroupBoxFQT.Text = " Paste or write text to encrypt/decrypt";
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Controls.Add(this.labelXTextEncryptionInfo);
      this.flowLayoutPanel1.Location = new System.Drawing.Point(330, 320);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 18);
      this.flowLayoutPanel1.TabIndex = 16;
      // 
      // labelXTextEncryptionInfo
      // 
      this.labelXTextEncryptionInfo.AutoSize = true;
      this.labelXTextEncryptionInfo.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelXTextEncryptionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelXTextEncryptionInfo.ForeColor = System.Drawing.Color.Gray;
      this.labelXTextEncryptionInfo.Location = new System.Drawing.Point(92, 3);
      this.labelXTextEncryptionInfo.Name = "labelXTextEncryptionInfo";
      this.labelXTextEncryptionInfo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.labelXTextEncryptionInfo.Size = new System.Drawing.Size(105, 15);
      this.labelXTextEncryptionInfo.TabIndex = 15;
      this.labelXTextEncryptionInfo.Text = "Also available Online";
      this.labelXTextEncryptionInfo.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // textBoxFQTData
      // 
      this.textBoxFQTData.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxFQTData.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxFQTData.Location = new System.Drawing.Point(19, 65);
      this.textBoxFQTData.Multiline = true;
      this.textBoxFQTData.Name = "textBoxFQTData";
      this.textBoxFQTData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxFQTData.Size = new System.Drawing.Size(506, 237);
      this.textBoxFQTData.TabIndex = 12;
      // 
      // buttonXFQTEncrypt_Decrypt
      // 
      this.buttonXFQTEncrypt_Decrypt.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonXFQTEncrypt_Decrypt.AutoSize = true;
      this.buttonXFQTEncrypt_Decrypt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonXFQTEncrypt_Decrypt.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonXFQTEncrypt_Decrypt.Location = new System.Drawing.Point(21, 308);
      this.buttonXFQTEncrypt_Decrypt.Name = "buttonXFQTEncrypt_Decrypt";
      this.buttonXFQTEncrypt_Decrypt.Size = new System.Drawing.Size(85, 22);
      this.buttonXFQTEncrypt_Decrypt.TabIndex = 13;
      this.buttonXFQTEncrypt_Decrypt.Text = "Encrypt/Decrypt";
      this.buttonXFQTEncrypt_Decrypt.Click += new System.EventHandler(this.buttonXFQTEncrypt_Decrypt_Click);
      // 
      // labelXShortcut
      // 
      this.labelXShortcut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelXShortcut.ForeColor = System.Drawing.Color.Gray;
      this.labelXShortcut.Location = new System.Drawing.Point(331, 301);
      this.labelXShortcut.Name = "labelXShortcut";
      this.labelXShortcut.Size = new System.Drawing.Size(191, 23);
      this.labelXShortcut.TabIndex = 14;
      this.labelXShortcut.Text = "Shortcut right now is";
      this.labelXShortcut.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // tabItemQuickText
      // 
      this.tabItemQuickText.AttachedControl = this.tabControlPanel3;
      this.tabItemQuickText.Name = "tabItemQuickText";
      this.tabItemQuickText.Text = "Text";
      // 
      // tabControlPanel6
      // 
      this.tabControlPanel6.Controls.Add(this.panelEx7);
      this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel6.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel6.Name = "tabControlPanel6";
      this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel6.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel6.Style.GradientAngle = -90;
      this.tabControlPanel6.TabIndex = 8;
      this.tabControlPanel6.TabItem = this.tabItemFolder;
      // 
      // panelEx7
      // 
      this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx7.Controls.Add(this.imageGroupBoxFolder);
      this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx7.Location = new System.Drawing.Point(1, 1);
      this.panelEx7.Name = "panelEx7";
      this.panelEx7.Size = new System.Drawing.Size(563, 348);
      this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx7.Style.BorderWidth = 0;
      this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx7.Style.GradientAngle = 90;
      this.panelEx7.TabIndex = 0;
      // 
      // imageGroupBoxFolder
      // 
      this.imageGroupBoxFolder.Controls.Add(this.labelXFileOnline);
      this.imageGroupBoxFolder.Controls.Add(this.labelXFolderInfo);
      this.imageGroupBoxFolder.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxFolder.Icon")));
      this.imageGroupBoxFolder.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxFolder.Name = "imageGroupBoxFolder";
      this.imageGroupBoxFolder.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxFolder.TabIndex = 12;
      this.imageGroupBoxFolder.TabStop = false;
      this.imageGroupBoxFolder.Text = " One-click file encryption";
      // 
      // labelXFileOnline
      // 
      this.labelXFileOnline.AutoSize = true;
      this.labelXFileOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelXFileOnline.ForeColor = System.Drawing.Color.Gray;
      this.labelXFileOnline.Location = new System.Drawing.Point(416, 320);
      this.labelXFileOnline.Name = "labelXFileOnline";
      this.labelXFileOnline.Size = new System.Drawing.Size(113, 15);
      this.labelXFileOnline.TabIndex = 16;
      this.labelXFileOnline.Text = "(Also available Online)";
      // 
      // labelXFolderInfo
      // 
      this.labelXFolderInfo.AutoSize = true;
      this.labelXFolderInfo.Location = new System.Drawing.Point(53, 64);
      this.labelXFolderInfo.Name = "labelXFolderInfo";
      this.labelXFolderInfo.Size = new System.Drawing.Size(259, 115);
      this.labelXFolderInfo.TabIndex = 5;
      this.labelXFolderInfo.Text = resources.GetString("labelXFolderInfo.Text");
      // 
      // tabItemFolder
      // 
      this.tabItemFolder.AttachedControl = this.tabControlPanel6;
      this.tabItemFolder.Name = "tabItemFolder";
      this.tabItemFolder.Text = "Folder dummy";
      // 
      // tabControlPanel7
      // 
      this.tabControlPanel7.Controls.Add(this.panelEx6);
      this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel7.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel7.Name = "tabControlPanel7";
      this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel7.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel7.Style.GradientAngle = -90;
      this.tabControlPanel7.TabIndex = 5;
      this.tabControlPanel7.TabItem = this.tabItemInvite;
      // 
      // panelEx6
      // 
      this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx6.Controls.Add(this.imageGroupBoxInvite);
      this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx6.Location = new System.Drawing.Point(1, 1);
      this.panelEx6.Name = "panelEx6";
      this.panelEx6.Size = new System.Drawing.Size(563, 348);
      this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx6.Style.GradientAngle = 90;
      this.panelEx6.TabIndex = 28;
      // 
      // imageGroupBoxInvite
      // 
      this.imageGroupBoxInvite.BackColor = System.Drawing.Color.Transparent;
      this.imageGroupBoxInvite.Controls.Add(this.textBoxXInviteYourEmail);
      this.imageGroupBoxInvite.Controls.Add(this.labelXInviteEmail);
      this.imageGroupBoxInvite.Controls.Add(this.textBoxXFriendsEmail);
      this.imageGroupBoxInvite.Controls.Add(this.checkBoxXIncludeBizLicense);
      this.imageGroupBoxInvite.Controls.Add(this.labelXInviteSendTo);
      this.imageGroupBoxInvite.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxInvite.Icon")));
      this.imageGroupBoxInvite.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxInvite.Name = "imageGroupBoxInvite";
      this.imageGroupBoxInvite.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxInvite.TabIndex = 26;
      this.imageGroupBoxInvite.TabStop = false;
      this.imageGroupBoxInvite.Text = "Send email invitation and Flexcrypt license";
      // 
      // textBoxXInviteYourEmail
      // 
      this.textBoxXInviteYourEmail.Border.Class = "TextBoxBorder";
      this.textBoxXInviteYourEmail.Location = new System.Drawing.Point(185, 74);
      this.textBoxXInviteYourEmail.Name = "textBoxXInviteYourEmail";
      this.textBoxXInviteYourEmail.Size = new System.Drawing.Size(281, 20);
      this.textBoxXInviteYourEmail.TabIndex = 6;
      // 
      // labelXInviteEmail
      // 
      this.labelXInviteEmail.Location = new System.Drawing.Point(61, 71);
      this.labelXInviteEmail.Name = "labelXInviteEmail";
      this.labelXInviteEmail.Size = new System.Drawing.Size(75, 23);
      this.labelXInviteEmail.TabIndex = 5;
      this.labelXInviteEmail.Text = "Your email:";
      // 
      // textBoxXFriendsEmail
      // 
      this.textBoxXFriendsEmail.Border.Class = "TextBoxBorder";
      this.textBoxXFriendsEmail.Location = new System.Drawing.Point(185, 103);
      this.textBoxXFriendsEmail.Name = "textBoxXFriendsEmail";
      this.textBoxXFriendsEmail.Size = new System.Drawing.Size(281, 20);
      this.textBoxXFriendsEmail.TabIndex = 7;
      // 
      // checkBoxXIncludeBizLicense
      // 
      this.checkBoxXIncludeBizLicense.Location = new System.Drawing.Point(185, 129);
      this.checkBoxXIncludeBizLicense.Name = "checkBoxXIncludeBizLicense";
      this.checkBoxXIncludeBizLicense.Size = new System.Drawing.Size(324, 40);
      this.checkBoxXIncludeBizLicense.TabIndex = 8;
      this.checkBoxXIncludeBizLicense.Text = "Include a Flexcrypt Biz license for free in the invitation\r\n(option only available" +
          " in fee-based versions)\r\n";
      // 
      // labelXInviteSendTo
      // 
      this.labelXInviteSendTo.Location = new System.Drawing.Point(61, 100);
      this.labelXInviteSendTo.Name = "labelXInviteSendTo";
      this.labelXInviteSendTo.Size = new System.Drawing.Size(118, 23);
      this.labelXInviteSendTo.TabIndex = 1;
      this.labelXInviteSendTo.Text = "Send invitation to email:";
      // 
      // tabItemInvite
      // 
      this.tabItemInvite.AttachedControl = this.tabControlPanel7;
      this.tabItemInvite.Name = "tabItemInvite";
      this.tabItemInvite.Text = "Invite dummy";
      // 
      // tabControlPanel2
      // 
      this.tabControlPanel2.Controls.Add(this.panelEx3);
      this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
      this.tabControlPanel2.Name = "tabControlPanel2";
      this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
      this.tabControlPanel2.Size = new System.Drawing.Size(565, 350);
      this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(243, 244, 250);
      this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(124, 124, 148);
      this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.tabControlPanel2.Style.GradientAngle = -90;
      this.tabControlPanel2.TabIndex = 2;
      this.tabControlPanel2.TabItem = this.tabItemIM;
      // 
      // panelEx3
      // 
      this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx3.Controls.Add(this.imageGroupBoxIM);
      this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx3.Location = new System.Drawing.Point(1, 1);
      this.panelEx3.Name = "panelEx3";
      this.panelEx3.Size = new System.Drawing.Size(563, 348);
      this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx3.Style.GradientAngle = 90;
      this.panelEx3.TabIndex = 27;
      // 
      // imageGroupBoxIM
      // 
      this.imageGroupBoxIM.BackColor = System.Drawing.Color.Transparent;
      this.imageGroupBoxIM.Controls.Add(this.dataGridViewIM);
      this.imageGroupBoxIM.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxIM.Icon")));
      this.imageGroupBoxIM.Location = new System.Drawing.Point(12, 11);
      this.imageGroupBoxIM.Name = "imageGroupBoxIM";
      this.imageGroupBoxIM.Size = new System.Drawing.Size(545, 352);
      this.imageGroupBoxIM.TabIndex = 25;
      this.imageGroupBoxIM.TabStop = false;
      this.imageGroupBoxIM.Text = "MSN and ICQ contacts to communicate encrypted with";
      // 
      // dataGridViewIM
      // 
      this.dataGridViewIM.AllowUserToAddRows = false;
      this.dataGridViewIM.AllowUserToResizeRows = false;
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
      this.dataGridViewIM.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
      this.dataGridViewIM.BackgroundColor = System.Drawing.Color.FromArgb(194, 221, 255);
      this.dataGridViewIM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataGridViewIM.CausesValidation = false;
      this.dataGridViewIM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewIM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn [] {
            this.ColumnIMNickname,
            this.ColumnIMType,
            this.ColumnIMEncryption,
            this.ColumnIMPassword,
            this.dataGridViewTextBoxColumn21});
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewIM.DefaultCellStyle = dataGridViewCellStyle10;
      this.dataGridViewIM.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
      this.dataGridViewIM.Location = new System.Drawing.Point(15, 64);
      this.dataGridViewIM.MultiSelect = false;
      this.dataGridViewIM.Name = "dataGridViewIM";
      this.dataGridViewIM.ReadOnly = true;
      this.dataGridViewIM.RowHeadersVisible = false;
      this.dataGridViewIM.RowHeadersWidth = 60;
      this.dataGridViewIM.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewIM.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewIM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewIM.ShowEditingIcon = false;
      this.dataGridViewIM.Size = new System.Drawing.Size(515, 275);
      this.dataGridViewIM.TabIndex = 1;
      // 
      // ColumnIMNickname
      // 
      this.ColumnIMNickname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnIMNickname.FillWeight = 50F;
      this.ColumnIMNickname.HeaderText = "Nickname";
      this.ColumnIMNickname.Name = "ColumnIMNickname";
      this.ColumnIMNickname.ReadOnly = true;
      this.ColumnIMNickname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ColumnIMType
      // 
      this.ColumnIMType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnIMType.FillWeight = 15F;
      this.ColumnIMType.HeaderText = "IM type";
      this.ColumnIMType.Name = "ColumnIMType";
      this.ColumnIMType.ReadOnly = true;
      // 
      // ColumnIMEncryption
      // 
      this.ColumnIMEncryption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnIMEncryption.FillWeight = 20F;
      this.ColumnIMEncryption.HeaderText = "Encryption";
      this.ColumnIMEncryption.Name = "ColumnIMEncryption";
      this.ColumnIMEncryption.ReadOnly = true;
      this.ColumnIMEncryption.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnIMEncryption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ColumnIMPassword
      // 
      this.ColumnIMPassword.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnIMPassword.FillWeight = 25F;
      this.ColumnIMPassword.HeaderText = "Password";
      this.ColumnIMPassword.Name = "ColumnIMPassword";
      this.ColumnIMPassword.ReadOnly = true;
      this.ColumnIMPassword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dataGridViewTextBoxColumn21
      // 
      this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn21.HeaderText = "PasswordClear";
      this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
      this.dataGridViewTextBoxColumn21.ReadOnly = true;
      this.dataGridViewTextBoxColumn21.Visible = false;
      // 
      // tabItemIM
      // 
      this.tabItemIM.AttachedControl = this.tabControlPanel2;
      this.tabItemIM.Name = "tabItemIM";
      this.tabItemIM.Text = "IM Dummy";
      // 
      // SISAfreeMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(581, 588);
      this.Controls.Add(this.tabControlDummy);
      this.Controls.Add(this.barInfo);
      this.Controls.Add(this.ribbonControl1);
      this.Controls.Add(this.menuStripFlexcrypt);
      this.EnableGlass = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SISAfreeMain";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.TopMost = true;
      this.Load += new System.EventHandler(this.SISAfreeMain_Load);
      this.Shown += new System.EventHandler(this.SISAfreeMain_Shown);
      this.VisibleChanged += new System.EventHandler(this.SISAfreeMain_VisibleChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SISAfreeMain_FormClosing);
      this.Resize += new System.EventHandler(this.SISAfreeMain_Resize);
      this.contextMenuStripTray.ResumeLayout(false);
      this.menuStripFlexcrypt.ResumeLayout(false);
      this.menuStripFlexcrypt.PerformLayout();
      this.ribbonControl1.ResumeLayout(false);
      this.ribbonControl1.PerformLayout();
      this.ribbonPanelHelp.ResumeLayout(false);
      this.ribbonPanelInvite.ResumeLayout(false);
      this.ribbonPanelText.ResumeLayout(false);
      this.ribbonPanelLicense.ResumeLayout(false);
      this.ribbonPanelIM.ResumeLayout(false);
      this.ribbonPanelEmail.ResumeLayout(false);
      this.ribbonPanelStart.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barInfo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
      this.tabControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl3)).EndInit();
      this.tabControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabControlDummy)).EndInit();
      this.tabControlDummy.ResumeLayout(false);
      this.tabControlDummy.PerformLayout();
      this.tabControlPanel1.ResumeLayout(false);
      this.panelExMainArea.ResumeLayout(false);
      this.imageGroupBoxEmail.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).EndInit();
      this.tabControlPanel11.ResumeLayout(false);
      this.panelEx9.ResumeLayout(false);
      this.imageGroupBoxHelp.ResumeLayout(false);
      this.imageGroupBoxHelp.PerformLayout();
      this.tabControlPanel10.ResumeLayout(false);
      this.panelEx8.ResumeLayout(false);
      this.imageGroupBoxStart.ResumeLayout(false);
      this.imageGroupBoxStart.PerformLayout();
      this.tabControlPanel8.ResumeLayout(false);
      this.tabControlPanel9.ResumeLayout(false);
      this.tabControlPanel3.ResumeLayout(false);
      this.panelEx5.ResumeLayout(false);
      this.imageGroupBoxFQT.ResumeLayout(false);
      this.imageGroupBoxFQT.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.tabControlPanel6.ResumeLayout(false);
      this.panelEx7.ResumeLayout(false);
      this.imageGroupBoxFolder.ResumeLayout(false);
      this.imageGroupBoxFolder.PerformLayout();
      this.tabControlPanel7.ResumeLayout(false);
      this.panelEx6.ResumeLayout(false);
      this.imageGroupBoxInvite.ResumeLayout(false);
      this.tabControlPanel2.ResumeLayout(false);
      this.panelEx3.ResumeLayout(false);
      this.imageGroupBoxIM.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIM)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
