/*
 * Windows Forms management window for the TProxy setup. It reads install settings from the
 * LanvoTor registry keys and shows the system and per-filter XML settings in property grids and
 * filter columns. It keeps a native SqliteConnection for deleting users and resolvers, and it
 * stays out of the taskbar, behind a tray icon. RunStartupInitialization must run after
 * construction and before the Filters tab is shown, because it sets systemPath, systemSettings and
 * sqlConnection, which later handlers read. Grid edits go back into the settings objects through
 * bapp and SystemConfigSettingsMapperEvent, and a 30-minute timer retries server registration
 * until the registry records it. The DEBUG define makes this file's Debug.WriteLine tracing
 * compile in every build configuration.
 */
#define DEBUG
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LanvoTor;
using System.Data;
using Microsoft.Win32;
using System.Diagnostics;
using System.Web;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Collections.Generic;

namespace Management
{
    /// <summary>
    /// Summary description for Management
    /// </summary>
    public partial class MainWnd : System.Windows.Forms.Form
    {
        #region public vars
        /// <summary>
        /// Loaded from the Graphics folder beside the program when the type is first used, whatever
        /// the working directory.
        /// </summary>
        public static System.Drawing.Icon iconLock = new Icon(System.IO.Path.Combine(Application.StartupPath, "Graphics\\MSXPLock.ico"));
        /// <summary>
        /// Pairs with iconLock for the tray flash. The tick handler compares the tray icon to these
        /// shared instances by reference, so while flashing only these two objects should be
        /// assigned to the tray icon.
        /// </summary>
        public static System.Drawing.Icon iconExclamation = new Icon(System.IO.Path.Combine(Application.StartupPath, "Graphics\\MSXPExclamation.ico"));
        /// <summary>
        /// Filter settings loaded by button4_Click from filter.config. bapp writes grid edits into
        /// it and button5_Click saves it, so both need button4_Click to have run first.
        /// </summary>
        private FilterSettings currentFilter;
        /// <summary>
        /// Created by LoadSystemConfig from system.config. It holds the settings table, the dirty
        /// flag and the installedFilters list that populateFilterListView walks.
        /// </summary>
        private SystemSettings systemSettings;
        #endregion

        #region private vars
        /// <summary>
        /// Comparer set as the listViewRecipients sorter in both constructors.
        /// listViewRecipients_ColumnClick changes its SortColumn and Order.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView listViewRecipients;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button buttonWizard;
        private CustomPropertyGrid propertyGridFilter;
        private System.Windows.Forms.TabControl tabControlUsersAndKeys;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label LabelVersion;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button4;
        private LanvoTor.TabPage tabPageDebug;
        private LanvoTor.TabPage tabPageEventLog;
        private LanvoTor.TabPage tabPageAbout;
        private NotifyIcon notifyIconTray;
        private ContextMenuStrip contextMenuStripTray;
        private ToolStripMenuItem openManagementToolToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemTrayExit;
        private LanvoTor.TabPage tabPageSystem;
        private GroupBox groupBox1;
        private CustomPropertyGrid propGridSystemSettings;
        private LanvoTor.TabPage tabPageFilters;
        private Button buttonFiltersApply;
        private ListViewEmbedded listViewFilters;
        private LanvoTor.TabPage tabPageUsersKeys;
        /// <summary>
        /// Not started by InitializeComponent. While enabled it ticks every 750 ms and
        /// timerIconFlash_Tick swaps the tray icon. notifyIconTray_DoubleClick reads Enabled to
        /// tell a waiting notification from a plain restore.
        /// </summary>
        public System.Windows.Forms.Timer timerIconFlash;
        private ImageList imageList1;
        private LanvoTor.TabControl tabControl;
        private ListView listViewEvents;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private System.ComponentModel.Int32Converter intConverter;
        /// <summary>
        /// Native connection owned by this form. It is opened in RunStartupInitialization, used by
        /// the two delete handlers, and closed and freed by rm during Dispose. It stays null if the
        /// native allocation returned null.
        /// </summary>
        unsafe private SqliteConnection* sqlConnection;
        private ServiceController serviceControllerTProxy;
        private System.Windows.Forms.Timer timer1;
        private LanvoTor.TabControl tabControl1;
        private LanvoTor.TabPage tabPage3;
        private LanvoTor.TabPage tabPage4;
        private LanvoTor.TabPage tabPage5;
        private LanvoTor.TabPage tabPage6;
        private LanvoTor.TabPage tabPage7;
        private LanvoTor.TabPage tabPage8;
        private Panel panel1;
        private TreeView treeViewUsers;
        private ImageList imageList16;
        /// <summary>
        /// True when the Email value under SOFTWARE\LanvoTor\Register is a non-empty string.
        /// </summary>
        private bool registered;
        private EventLog eventLog;
        /// <summary>
        /// Enabled from construction with an interval of 1,800,000 ms, that is 30 minutes. Each
        /// tick calls performServerRegistration.
        /// </summary>
        private System.Windows.Forms.Timer timerSendTicks;
        /// <summary>
        /// Install folder read from the registry value "path". system.config, keydb.db3 and the
        /// filters folder are all built under it by joining with a backslash.
        /// </summary>
        private string systemPath;
        /// <summary>
        /// Form and tab control widths taken at the end of startup. tabPageFilters_VisibleChanged
        /// adds 350 pixels to them and restores the form width from them.
        /// </summary>
        private int initialFormWidth;
        private int initialTabCtrlWidth;
        private System.ComponentModel.IContainer components;
        #endregion

        private NotificationWindow notifWnd;

        #region public unsafe variables
        public unsafe static CPipeServer* pServer;
        #endregion

        public static NotificationWindow notifWindow;
        /// <summary>
        /// Set true only as the last step of RunStartupInitialization, so it stays false if any
        /// earlier step throws.
        /// </summary>
        public bool initializationDone = false;

        /// <summary>
        /// Releases what Dispose(true) owns: first the designer components (timers, tray icon,
        /// image lists), then the native connection, which is closed before its memory is deleted.
        /// </summary>
        unsafe private void rm()
        {
            if(components != null)
                components.Dispose();

            SqliteConnection* m_sqlcon = sqlConnection;
            if (m_sqlcon != null)
            {
                SqliteConnection *ptr = sqlConnection;
                Module1.Close(ptr);
                Module1.delete(ptr);
            }
        }

        /// <summary>
        /// Startup sequence, driven by a splash label. The order matters: the registry is read
        /// first because systemPath is needed by LoadSystemConfig and by the database path. The
        /// registration step also reads the same LanvoTor keys. Both registry keys must exist, or
        /// GetValue is called on null.
        /// </summary>
        public unsafe void RunStartupInitialization(Label statusLabel)
        {
            notifWindow = new NotificationWindow();
            NotificationWindow.wndParent = this;

            statusLabel.Text = "Loading registry...";
            statusLabel.Invalidate();
            statusLabel.Parent.Width = 1000;

            Microsoft.Win32.RegistryKey rk_system = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rk = rk_system.OpenSubKey(@"SOFTWARE\LanvoTor", false);
            Microsoft.Win32.RegistryKey rk_system2 = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rk2 = rk_system2.OpenSubKey(@"SOFTWARE\LanvoTor\Register", false);
            systemPath = (string)rk.GetValue("path");
            if ((string)rk2.GetValue("Email") == "")
                registered = false;
            else
                registered = true;

            statusLabel.Text = "Performing registration...";
            statusLabel.Invalidate();
            performServerRegistration();


            statusLabel.Text = "Loading system configuration...";
            statusLabel.Invalidate();
            // Load the XML
            LoadSystemConfig();

            statusLabel.Text = "Connecting to database...";
            statusLabel.Invalidate();
            // The database path is copied into unmanaged memory as UTF-16 so it can be passed as a
            // char pointer. It must stay allocated until Module1.Open has returned, and is freed
            // right after.
            IntPtr ptr_dbPath_unicode = Marshal.StringToHGlobalUni(systemPath + "\\keydb.db3");
            // A C# char is 16 bits, so the UTF-16 buffer can be read directly as a char string,
            // ended by the zero that StringToHGlobalUni appends.
            char *dbPath = (char *)ptr_dbPath_unicode.ToPointer();

            // Raw native block of 12 bytes that Module1.Open sets up. If the allocation returns
            // null, no connection is opened and sqlConnection ends up null.
            SqliteConnection* newConnection = (SqliteConnection*)Module1.@new(12U);
            SqliteConnection* m_pConnection;
            // constructed is set only after Module1.Open returns normally. If Open throws, the finally
            // releases the raw allocation, so no half-built connection is stored.
            bool constructed = false;
            try
            {
                if (newConnection != null)
                {
                    m_pConnection = Module1.Open(newConnection, dbPath);
                }
                else
                {
                    m_pConnection = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(newConnection);
            }
            // From here the field owns the pointer, and rm frees it.
            sqlConnection = m_pConnection;
            Marshal.FreeHGlobal(ptr_dbPath_unicode);

            notifWindow = new NotificationWindow();

            // Taken after startup, so the Filters tab widening is always measured from these first
            // sizes and never from an already widened form.
            initialFormWidth = this.Width;
            initialTabCtrlWidth = tabControl1.Width;

            Point pt = new Point(200, 200);
            this.Location = pt;

            LabelVersion.Text = Application.ProductVersion;

            // Log and a log entry!
            statusLabel.Text = "Checking eventlog...";
            statusLabel.Invalidate();
            // The log is named TProxyLog on the local machine (".") with source TProxy. The source
            // is registered only if it does not exist yet, because CreateEventSource throws for a
            // source that already exists.
            eventLog = new EventLog("TProxyLog", ".", "TProxy");
            if (!EventLog.SourceExists("TProxy"))
            {
                EventLog.CreateEventSource("TProxy", "TProxyLog");
            }
            // The keys error, warning and information let event items pick their icon by key. The
            // 32-bit depth keeps the alpha of the system icons.
            listViewEvents.SmallImageList = new ImageList();
            listViewEvents.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            listViewEvents.SmallImageList.Images.Add("error", SystemIcons.Error);
            listViewEvents.SmallImageList.Images.Add("warning", SystemIcons.Warning);
            listViewEvents.SmallImageList.Images.Add("information", SystemIcons.Information);
            listViewEvents.ShowItemToolTips = true;

            statusLabel.Text = "Checking service...";
            statusLabel.Invalidate();
            // Later ServiceController calls, such as Status or Start, act on the service with this
            // name.
            serviceControllerTProxy.ServiceName = "TProxy";


            statusLabel.Text = "Handling message ticks...";
            statusLabel.Invalidate();

            initializationDone = true;
        }

        #region Constructors
        /// <summary>
        /// Designer setup runs first, because the sorter is attached to listViewRecipients, which
        /// InitializeComponent creates.
        /// </summary>
        public MainWnd()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Create an instance of a ListView column sorter and assign it
            // to the ListView.
            lvwColumnSorter = new ListViewColumnSorter();
            this.listViewRecipients.ListViewItemSorter = lvwColumnSorter;


        }
        /// <summary>
        /// Same as the parameterless constructor, but also makes owner the form's Owner. The window
        /// then stays in front of that form and is minimized and closed with it.
        /// </summary>
        public MainWnd(System.Windows.Forms.Form owner)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Owner = owner;

            // Create an instance of a ListView column sorter and assign it
            // to the ListView.
            lvwColumnSorter = new ListViewColumnSorter();
            this.listViewRecipients.ListViewItemSorter = lvwColumnSorter;

        }
        #endregion

        #region routines
        /// <summary>
        /// Designer-built layout. tabControl1 holds six pages in the order System, Filters, Users
        /// and keys, Event log, About, Debug. The form is hidden from the taskbar and is reached
        /// through the visible tray icon and its menu. Events subscribed here include the tray
        /// double-click and menu items, the three tab VisibleChanged handlers, the recipients
        /// column click, the 30-minute tick and FormClosing.
        /// </summary>
        unsafe private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("User1");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("User2");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("User3");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Users", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWnd));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeViewUsers = new System.Windows.Forms.TreeView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.listViewRecipients = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.buttonWizard = new System.Windows.Forms.Button();
            this.tabControlUsersAndKeys = new System.Windows.Forms.TabControl();
            this.button3 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.LabelVersion = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.tabPageDebug = new LanvoTor.TabPage();
            this.propertyGridFilter = new LanvoTor.CustomPropertyGrid();
            this.tabPageEventLog = new LanvoTor.TabPage();
            this.listViewEvents = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabPageAbout = new LanvoTor.TabPage();
            this.notifyIconTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openManagementToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTrayExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageSystem = new LanvoTor.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.propGridSystemSettings = new LanvoTor.CustomPropertyGrid();
            this.tabPageFilters = new LanvoTor.TabPage();
            this.buttonFiltersApply = new System.Windows.Forms.Button();
            this.listViewFilters = new LanvoTor.ListViewEmbedded();
            this.tabPageUsersKeys = new LanvoTor.TabPage();
            this.timerIconFlash = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl = new LanvoTor.TabControl();
            this.eventLog = new System.Diagnostics.EventLog();
            this.serviceControllerTProxy = new System.ServiceProcess.ServiceController();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new LanvoTor.TabControl();
            this.tabPage3 = new LanvoTor.TabPage();
            this.tabPage4 = new LanvoTor.TabPage();
            this.tabPage5 = new LanvoTor.TabPage();
            this.tabPage6 = new LanvoTor.TabPage();
            this.tabPage7 = new LanvoTor.TabPage();
            this.tabPage8 = new LanvoTor.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.imageList16 = new System.Windows.Forms.ImageList(this.components);
            this.timerSendTicks = new System.Windows.Forms.Timer(this.components);
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControlUsersAndKeys.SuspendLayout();
            this.tabPageDebug.SuspendLayout();
            this.tabPageEventLog.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.contextMenuStripTray.SuspendLayout();
            this.tabPageSystem.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageFilters.SuspendLayout();
            this.tabPageUsersKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.treeViewUsers);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(377, 442);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Users";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(6, 380);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(365, 80);
            this.panel1.TabIndex = 1;
            // 
            // treeViewUsers
            // 
            this.treeViewUsers.Location = new System.Drawing.Point(6, 6);
            this.treeViewUsers.Name = "treeViewUsers";
            treeNode1.Name = "User1";
            treeNode1.Text = "User1";
            treeNode2.Name = "Node2";
            treeNode2.Text = "User2";
            treeNode3.Name = "Node4";
            treeNode3.Text = "User3";
            treeNode4.Name = "Node0";
            treeNode4.Text = "Users";
            this.treeViewUsers.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});
            this.treeViewUsers.Size = new System.Drawing.Size(365, 360);
            this.treeViewUsers.TabIndex = 0;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Resolver";
            this.columnHeader6.Width = 218;
            // 
            // listViewRecipients
            // 
            this.listViewRecipients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader5,
            this.columnHeader7});
            this.listViewRecipients.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewRecipients.FullRowSelect = true;
            this.listViewRecipients.Location = new System.Drawing.Point(6, 6);
            this.listViewRecipients.MultiSelect = false;
            this.listViewRecipients.Name = "listViewRecipients";
            this.listViewRecipients.Size = new System.Drawing.Size(365, 490);
            this.listViewRecipients.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewRecipients.TabIndex = 6;
            this.listViewRecipients.UseCompatibleStateImageBehavior = false;
            this.listViewRecipients.View = System.Windows.Forms.View.Details;
            this.listViewRecipients.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewRecipients_ColumnClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Protocol";
            this.columnHeader5.Width = 84;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Type";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewRecipients);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(377, 442);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Recipients";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(16, 17);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(159, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Test Nofication";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(181, 17);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(159, 23);
            this.button6.TabIndex = 7;
            this.button6.Text = "Test registry";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // buttonWizard
            // 
            this.buttonWizard.Location = new System.Drawing.Point(7, 41);
            this.buttonWizard.Name = "buttonWizard";
            this.buttonWizard.Size = new System.Drawing.Size(57, 54);
            this.buttonWizard.TabIndex = 1;
            this.buttonWizard.Text = "Wizard";
            this.buttonWizard.UseVisualStyleBackColor = true;
            this.buttonWizard.Click += new System.EventHandler(this.buttonWizard_Click_1);
            // 
            // tabControlUsersAndKeys
            // 
            this.tabControlUsersAndKeys.Controls.Add(this.tabPage1);
            this.tabControlUsersAndKeys.Controls.Add(this.tabPage2);
            this.tabControlUsersAndKeys.Location = new System.Drawing.Point(3, 101);
            this.tabControlUsersAndKeys.Name = "tabControlUsersAndKeys";
            this.tabControlUsersAndKeys.SelectedIndex = 0;
            this.tabControlUsersAndKeys.Size = new System.Drawing.Size(385, 468);
            this.tabControlUsersAndKeys.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(16, 46);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(159, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "Test DB";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(16, 104);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(159, 23);
            this.button5.TabIndex = 6;
            this.button5.Text = "Test XML save";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // LabelVersion
            // 
            this.LabelVersion.AutoSize = true;
            this.LabelVersion.Location = new System.Drawing.Point(135, 105);
            this.LabelVersion.Name = "LabelVersion";
            this.LabelVersion.Size = new System.Drawing.Size(35, 13);
            this.LabelVersion.TabIndex = 1;
            this.LabelVersion.Text = "label1";
            // 
            // textBox1
            // 
            this.textBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBox1.Location = new System.Drawing.Point(3, 28);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(385, 235);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "Version 0.5 Beta\r\nFor LanvoTor internal testing only.\r\nThis version may not be dis" +
                "tributed.";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(16, 75);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(159, 23);
            this.button4.TabIndex = 5;
            this.button4.Text = "Test XML load";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // tabPageDebug
            // 
            this.tabPageDebug.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDebug.Controls.Add(this.button6);
            this.tabPageDebug.Controls.Add(this.button2);
            this.tabPageDebug.Controls.Add(this.propertyGridFilter);
            this.tabPageDebug.Controls.Add(this.button3);
            this.tabPageDebug.Controls.Add(this.button5);
            this.tabPageDebug.Controls.Add(this.button4);
            this.tabPageDebug.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageDebug.Icon")));
            this.tabPageDebug.Name = "tabPageDebug";
            this.tabPageDebug.TabIndex = 0;
            this.tabPageDebug.Title = "Debug";
            // 
            // propertyGridFilter
            // 
            this.propertyGridFilter.Location = new System.Drawing.Point(16, 133);
            this.propertyGridFilter.Name = "propertyGridFilter";
            this.propertyGridFilter.Size = new System.Drawing.Size(222, 316);
            this.propertyGridFilter.TabIndex = 2;
            // 
            // tabPageEventLog
            // 
            this.tabPageEventLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEventLog.Controls.Add(this.listViewEvents);
            this.tabPageEventLog.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageEventLog.Icon")));
            this.tabPageEventLog.Name = "tabPageEventLog";
            this.tabPageEventLog.TabIndex = 0;
            this.tabPageEventLog.Title = "Event log";
            this.tabPageEventLog.VisibleChanged += new System.EventHandler(this.tabPageEventLog_VisibleChanged);
            // 
            // listViewEvents
            // 
            this.listViewEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewEvents.Location = new System.Drawing.Point(3, 143);
            this.listViewEvents.Name = "listViewEvents";
            this.listViewEvents.Size = new System.Drawing.Size(383, 389);
            this.listViewEvents.TabIndex = 3;
            this.listViewEvents.UseCompatibleStateImageBehavior = false;
            this.listViewEvents.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 92;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 110;
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAbout.Controls.Add(this.LabelVersion);
            this.tabPageAbout.Controls.Add(this.textBox1);
            this.tabPageAbout.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageAbout.Icon")));
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.TabIndex = 0;
            this.tabPageAbout.Title = "About";
            // 
            // notifyIconTray
            // 
            this.notifyIconTray.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIconTray.BalloonTipText = "Management";
            this.notifyIconTray.ContextMenuStrip = this.contextMenuStripTray;
            this.notifyIconTray.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconTray.Icon")));
            this.notifyIconTray.Text = "Management tool";
            this.notifyIconTray.Visible = true;
            this.notifyIconTray.DoubleClick += new System.EventHandler(this.notifyIconTray_DoubleClick_1);
            // 
            // contextMenuStripTray
            // 
            this.contextMenuStripTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openManagementToolToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemTrayExit});
            this.contextMenuStripTray.Name = "contextMenuStripTray";
            this.contextMenuStripTray.Size = new System.Drawing.Size(219, 54);
            // 
            // openManagementToolToolStripMenuItem
            // 
            this.openManagementToolToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openManagementToolToolStripMenuItem.Name = "openManagementToolToolStripMenuItem";
            this.openManagementToolToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.openManagementToolToolStripMenuItem.Text = "Open management tool";
            this.openManagementToolToolStripMenuItem.Click += new System.EventHandler(this.openManagementToolToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(215, 6);
            // 
            // toolStripMenuItemTrayExit
            // 
            this.toolStripMenuItemTrayExit.Name = "toolStripMenuItemTrayExit";
            this.toolStripMenuItemTrayExit.Size = new System.Drawing.Size(218, 22);
            this.toolStripMenuItemTrayExit.Text = "Exit";
            this.toolStripMenuItemTrayExit.Click += new System.EventHandler(this.toolStripMenuItemTrayExit_Click_1);
            // 
            // tabPageSystem
            // 
            this.tabPageSystem.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSystem.Controls.Add(this.groupBox1);
            this.tabPageSystem.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageSystem.Icon")));
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.TabIndex = 0;
            this.tabPageSystem.Title = "System";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.propGridSystemSettings);
            this.groupBox1.Location = new System.Drawing.Point(15, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(362, 383);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // propGridSystemSettings
            // 
            this.propGridSystemSettings.Location = new System.Drawing.Point(6, 19);
            this.propGridSystemSettings.Name = "propGridSystemSettings";
            this.propGridSystemSettings.Size = new System.Drawing.Size(290, 358);
            this.propGridSystemSettings.TabIndex = 3;
            // 
            // tabPageFilters
            // 
            this.tabPageFilters.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFilters.Controls.Add(this.buttonFiltersApply);
            this.tabPageFilters.Controls.Add(this.listViewFilters);
            this.tabPageFilters.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageFilters.Icon")));
            this.tabPageFilters.Name = "tabPageFilters";
            this.tabPageFilters.TabIndex = 0;
            this.tabPageFilters.Title = "Filters";
            this.tabPageFilters.VisibleChanged += new System.EventHandler(this.tabPageFilters_VisibleChanged);
            // 
            // buttonFiltersApply
            // 
            this.buttonFiltersApply.Location = new System.Drawing.Point(655, 505);
            this.buttonFiltersApply.Name = "buttonFiltersApply";
            this.buttonFiltersApply.Size = new System.Drawing.Size(75, 23);
            this.buttonFiltersApply.TabIndex = 1;
            this.buttonFiltersApply.Text = "Apply";
            this.buttonFiltersApply.UseVisualStyleBackColor = true;
            // 
            // listViewFilters
            // 
            this.listViewFilters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFilters.Location = new System.Drawing.Point(6, 81);
            this.listViewFilters.Name = "listViewFilters";
            this.listViewFilters.Size = new System.Drawing.Size(733, 418);
            this.listViewFilters.TabIndex = 0;
            this.listViewFilters.UseCompatibleStateImageBehavior = false;
            this.listViewFilters.View = System.Windows.Forms.View.Details;
            // 
            // tabPageUsersKeys
            // 
            this.tabPageUsersKeys.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUsersKeys.Controls.Add(this.buttonWizard);
            this.tabPageUsersKeys.Controls.Add(this.tabControlUsersAndKeys);
            this.tabPageUsersKeys.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPageUsersKeys.Icon")));
            this.tabPageUsersKeys.Name = "tabPageUsersKeys";
            this.tabPageUsersKeys.TabIndex = 0;
            this.tabPageUsersKeys.Title = "Users and keys";
            this.tabPageUsersKeys.VisibleChanged += new System.EventHandler(this.tabPageUsersKeys_VisibleChanged);
            // 
            // timerIconFlash
            // 
            this.timerIconFlash.Interval = 750;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "down.png");
            this.imageList1.Images.SetKeyName(6, "up.png");
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(200, 120);
            this.tabControl.TabIndex = 0;
            this.tabControl.Visible = false;
            // 
            // eventLog
            // 
            this.eventLog.SynchronizingObject = this;
            // 
            // tabControl1
            // 
            this.tabControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControl1.Location = new System.Drawing.Point(5, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(478, 584);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.TabPages.AddRange(new LanvoTor.TabPage[] {
            this.tabPageSystem,
            this.tabPageFilters,
            this.tabPageUsersKeys,
            this.tabPageEventLog,
            this.tabPageAbout,
            this.tabPageDebug});
            // 
            // tabPage3
            // 
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.TabIndex = 0;
            // 
            // tabPage8
            // 
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(493, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // imageList16
            // 
            this.imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList16.Images.SetKeyName(0, "down.png");
            this.imageList16.Images.SetKeyName(1, "up.png");
            // 
            // timerSendTicks
            // 
            this.timerSendTicks.Enabled = true;
            this.timerSendTicks.Interval = 1800000;
            this.timerSendTicks.Tick += new System.EventHandler(this.timerSendTicks_Tick);
            // 
            // MainWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 662);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "MainWnd";
            this.ShowInTaskbar = false;
            this.Text = "Management";
            this.Shown += new System.EventHandler(this.MainWnd_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWnd_FormClosing);
            this.Load += new System.EventHandler(this.MainWnd_Load_1);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabControlUsersAndKeys.ResumeLayout(false);
            this.tabPageDebug.ResumeLayout(false);
            this.tabPageEventLog.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.tabPageAbout.PerformLayout();
            this.contextMenuStripTray.ResumeLayout(false);
            this.tabPageSystem.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPageFilters.ResumeLayout(false);
            this.tabPageUsersKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Same steps as toolStripMenuItemTrayExit_Click_1: dispose the form, then end the process
        /// with exit code 0.
        /// </summary>
        private void toolStripMenuItemTrayExit_Click(object sender, System.EventArgs e)
        {
            Dispose();
            Environment.Exit(0);
        }

        private void ShowContextMenu(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region handlers
        /// <summary>
        /// While the flash timer runs, a double-click means a notification is waiting: the icon
        /// goes back to the lock, the notification window is shown fully opaque and flashing stops.
        /// Otherwise the double-click restores and raises the main window.
        /// </summary>
        private void notifyIconTray_DoubleClick(object sender, System.EventArgs e)
        {
            if (timerIconFlash.Enabled == true)
            {
                notifyIconTray.Icon = MainWnd.iconLock;
                notifWindow.Opacity = 1;
                notifWindow.Show();
                timerIconFlash.Enabled = false;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                base.Show();
                this.BringToFront();
            }
        }

        /// <summary>
        /// Adds three sample messages to the shared static NotificationWindow.messagelist, two
        /// informations and one question, and shows the window from the first one. The list is not
        /// cleared, so each click appends three more while currentMessage goes back to 0.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            ServerMessage sm = new ServerMessage();
            sm.setMsgTitle("New protected email arrived.");
            sm.setMsgText("From: John Smith\nTo: Jane Doe");
            sm.typeOfMessage = ServerMessage.Type.Information;

            ServerMessage sm2 = new ServerMessage();
            sm2.setMsgTitle("Another protected email arrived =)");
            sm2.setMsgDetails("details goes here.......");
            sm2.typeOfMessage = ServerMessage.Type.Information;

            ServerMessage sm3 = new ServerMessage();
            sm3.setMsgTitle("Yes or no question");
            sm3.setMsgText("Do you like apples?");
            sm3.typeOfMessage = ServerMessage.Type.Question;

            NotificationWindow.messagelist.Add(sm);
            NotificationWindow.messagelist.Add(sm2);
            NotificationWindow.messagelist.Add(sm3);
            NotificationWindow.currentMessage = 0;

            notifWindow.Show(this);
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Loads filter.config, then copies each ConfigSetting into a grid Setting keyed by its
        /// name, under the category Form, with bapp as the change handler. Because MoveNext is
        /// called before the do-while, an empty table gives the grid an empty Settings.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            currentFilter = new FilterSettings();

            currentFilter.LoadXmlFromFile("filter.config");

            IEnumerator enums = currentFilter.settings.Values.GetEnumerator();
            Settings settings = new Settings();
            EventHandler eh = new EventHandler(bapp);

            System.Diagnostics.Debug.WriteLine("hashtable count:" + currentFilter.settings.Count);

            if(enums.MoveNext())
                do
                {
                    ConfigSetting cs = (ConfigSetting)enums.Current;
                    settings[cs.name] = new Setting(cs.value, cs.text, "Form", eh);
                }
                while (enums.MoveNext());

            propertyGridFilter.Settings = settings;

        }

        private void propertyGridFilter_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// Writes a grid edit back into currentFilter. The key is the label with every "Property"
        /// substring removed: "ActiveProperty" gives "Active", and "PropertyNameProperty" gives
        /// "Name".
        /// </summary>
        private void bapp(object s, EventArgs e)
        {
            PropertyValueChangedEventArgs a = (PropertyValueChangedEventArgs)e;
            System.Diagnostics.Debug.WriteLine("changed occured for: " + a.ChangedItem.Label);
            // Grid labels carry a "Property" suffix that is stripped to find the setting key.
            string match = a.ChangedItem.Label.Replace("Property", "");

            System.Diagnostics.Debug.WriteLine("which is a: " + ((ConfigSetting)currentFilter.settings[match]).value.GetType());
            // The test is on the exact type name, so a ComboBox subclass takes the plain-value
            // branch.
            if ((((ConfigSetting)currentFilter.settings[match]).value.GetType()).ToString().CompareTo("System.Windows.Forms.ComboBox") == 0)
            {
                System.Diagnostics.Debug.WriteLine("its a combo");
                ConfigSetting c = (ConfigSetting)currentFilter.settings[match];
                System.Diagnostics.Debug.WriteLine("the value: " + a.ChangedItem.Value);
                // FindString returns the first item that starts with the text, ignoring case, or
                // -1 when none does. Setting SelectedIndex to -1 clears the selection.
                int index = ((ComboBox)c.value).FindString(a.ChangedItem.Value.ToString());
                System.Diagnostics.Debug.WriteLine("Index: " + index);
                ((ComboBox)c.value).SelectedIndex = index;
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Not combo");
                ((ConfigSetting)currentFilter.settings[match]).value = a.ChangedItem.Value;
            }

        }

        private void DoSplash()
        {
        }

        /// <summary>
        /// Same write-back as bapp, but into systemSettings for propGridSystemSettings edits. It
        /// leaves the dirty flag alone; propGridSystemSettings_PropertyValueChanged is the one that
        /// sets it.
        /// </summary>
        private void SystemConfigSettingsMapperEvent(object s, EventArgs e)
        {
            PropertyValueChangedEventArgs a = (PropertyValueChangedEventArgs)e;
            string match = a.ChangedItem.Label.Replace("Property", "");

            if ((((ConfigSetting)systemSettings.settings[match]).value.GetType()).ToString().CompareTo("System.Windows.Forms.ComboBox") == 0)
            {
                System.Diagnostics.Debug.WriteLine("its a combo");
                ConfigSetting c = (ConfigSetting)systemSettings.settings[match];
                System.Diagnostics.Debug.WriteLine("the value: " + a.ChangedItem.Value);
                int index = ((ComboBox)c.value).FindString(a.ChangedItem.Value.ToString());
                System.Diagnostics.Debug.WriteLine("Index: " + index);
                ((ComboBox)c.value).SelectedIndex = index;
            }
            else
            {
                ((ConfigSetting)systemSettings.settings[match]).value = a.ChangedItem.Value;
            }


        }

        /// <summary>
        /// Saves to bapp.config, not filter.config, so the loaded file stays as it was.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            currentFilter.SaveXmlToFile("bapp.config");
        }

        /// <summary>
        /// Pushes a filter's settings into its FilterColumn controls. Choices are applied with
        /// InvokeOnClick on the picture boxes, so each one goes through the column's own click
        /// handling, just as a user click would.
        /// </summary>
        private void MapSettingsToFilterColumnGUI(FilterColumn filterColumn)
        {

            FilterSettings settings = (FilterSettings)filterColumn.filterSettings;

            // The debug line casts Active to bool, so this key must hold a boolean. bool.ToString
            // gives "True" for true.
            ConfigSetting active = (ConfigSetting)settings.settings["Active"];
            System.Diagnostics.Debug.WriteLine("''''' " + (bool)active.value);

            // This only ever checks the box. When Active is false, the check state is left as it
            // was.
            if (active.value.ToString().CompareTo("True") == 0)
            {
                filterColumn.checkBoxByPass.CheckState = CheckState.Checked;
                System.Diagnostics.Debug.WriteLine("it matches");
            }

            filterColumn.FilterName.Text = settings.filterName;
            filterColumn.FilterVersion.Text = settings.filterVersion;


            // Any selected item other than "Always" picks the No box.
            if (((ComboBox)((ConfigSetting)settings.settings["infoStatusUnknown"]).value).SelectedItem.ToString() == "Always")
                this.InvokeOnClick(filterColumn.pictureBoxUnknownInfoYes, EventArgs.Empty);
            else
                this.InvokeOnClick(filterColumn.pictureBoxUnknownInfoNo, EventArgs.Empty);

            if (((ComboBox)((ConfigSetting)settings.settings["infoStatusKnown"]).value).SelectedItem.ToString() == "Always")
                this.InvokeOnClick(filterColumn.pictureBoxKnownInfoYes, EventArgs.Empty);
            else
                this.InvokeOnClick(filterColumn.pictureBoxKnownInfoNo, EventArgs.Empty);


            // Index 0, 1 and 2 map to Yes, No and Unset. Any other index, including -1 for no
            // selection, clicks nothing.
            switch (((ComboBox)((ConfigSetting)settings.settings["processStatusUnknown"]).value).SelectedIndex)
            {
                case 0:
                    this.InvokeOnClick(filterColumn.pictureBoxUnknownYes, EventArgs.Empty);
                    break;
                case 1:
                    this.InvokeOnClick(filterColumn.pictureBoxUnknownNo, EventArgs.Empty);
                    break;
                case 2:
                    this.InvokeOnClick(filterColumn.pictureBoxUnknownUnset, EventArgs.Empty);
                    break;
            }


            switch (((ComboBox)((ConfigSetting)settings.settings["processStatusKnown"]).value).SelectedIndex)
            {
                case 0:
                    this.InvokeOnClick(filterColumn.pictureBoxKnownYes, EventArgs.Empty);
                    break;
                case 1:
                    this.InvokeOnClick(filterColumn.pictureBoxKnownNo, EventArgs.Empty);
                    break;
                case 2:
                    this.InvokeOnClick(filterColumn.pictureBoxKnownUnset, EventArgs.Empty);
                    break;
            }

        }

        private void AddItemCallbackFn()
        {
            MessageBox.Show("Child has spoken");
        }

        #endregion

        
        /// <summary>
        /// Because the comparison is by reference, the first tick after the tray shows its resource
        /// icon sets the lock, since that icon is neither shared instance. After that, each 750 ms
        /// tick alternates between lock and exclamation.
        /// </summary>
        private void timerIconFlash_Tick(object sender, EventArgs e)
        {
            if (notifyIconTray.Icon == MainWnd.iconLock)
                notifyIconTray.Icon = MainWnd.iconExclamation;
            else
                notifyIconTray.Icon = MainWnd.iconLock;
        }

        /// <summary>
        /// Shows the same registry path value that startup stores in systemPath.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey rk_system = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rk = rk_system.OpenSubKey(@"SOFTWARE\LanvoTor", false);

            MessageBox.Show((string)rk.GetValue("path"));
        }

        // Read the system config settings XML
        private void LoadSystemConfig()
        {
            // Same mapping as button4_Click, but for systemPath\system.config, under the category
            // "System settings", with SystemConfigSettingsMapperEvent as the change handler.
            // systemPath must already be set.
            systemSettings = new SystemSettings();

            systemSettings.LoadXmlFromFile(systemPath + "\\system.config");

            IEnumerator enums = systemSettings.settings.Values.GetEnumerator();
            Settings settings = new Settings();
            EventHandler eh = new EventHandler(SystemConfigSettingsMapperEvent);

            System.Diagnostics.Debug.WriteLine("hashtable count:" + systemSettings.settings.Count);

            if(enums.MoveNext())
                do
                {
                    ConfigSetting cs = (ConfigSetting)enums.Current;
                    settings[cs.name] = new Setting(cs.value, cs.text, "System settings", eh);
                }
                while (enums.MoveNext());

            propGridSystemSettings.Settings = settings;
        }

        private void SaveSystemConfig()
        {
            // Starts as No so that nothing is saved when the settings are not dirty. Answering No
            // keeps dirty true, so the next call asks again.
            DialogResult dr = DialogResult.No;

            // Only prompts for a save!if dirty!
            if (systemSettings.dirty == true)
            {
                dr = MessageBox.Show(this,
                    "The settings have been changed, do you wish to save changes?",
                    "Changes...",
                    System.Windows.Forms.MessageBoxButtons.YesNo);
            }
            if (dr == DialogResult.Yes)
            {
                systemSettings.SaveXmlToFile(systemPath + "\\system.config");
                systemSettings.dirty = false;
            }
        }

        private void propGridSystemSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any value change in the system grid marks the settings so that SaveSystemConfig will
            // ask before saving.
            systemSettings.dirty = true;
        }

        private void tabPageFilters_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the Filters tab appears, its columns are rebuilt from the config files on
            // disk and both widths grow by 350 pixels from the startup sizes. For example, a
            // 600-pixel form becomes 950. Hiding the tab sets only the form width back.
            if (((LanvoTor.TabPage)sender).Visible == true)
            {
                populateFilterListView();
                this.Width = initialFormWidth + 350;
                tabControl1.Width = initialTabCtrlWidth + 350;
            }
            else
            {
                this.Width = initialFormWidth;
            }

        }

        private void populateFilterListView()
        {
            listViewFilters.Items.Clear();

            for(int i = 0; i < systemSettings.installedFilters.Count; i++)
            {
                FilterColumn fc = new FilterColumn();

                // Installed filters are listed by DLL file name, and each one's settings file sits
                // beside it with the extension swapped: "x.dll" becomes
                // systemPath\filters\x.config. Replace changes every ".dll" in the path, not just
                // the last one.
                fc.fileName = systemPath + "\\filters\\" + (string)systemSettings.installedFilters[i];
                fc.fileName = fc.fileName.Replace(".dll", ".config");

                FilterSettings fs = new FilterSettings();
                fs.LoadXmlFromFile(fc.fileName);

                fc.filterSettings = fs;

                EventHandler eh = new EventHandler(FilterColumnDoubleClickEventHander);
                fc.DoubleClick += eh;

                MapSettingsToFilterColumnGUI(fc);
                // Reset after MapSettingsToFilterColumnGUI has run, so the column starts out
                // unmodified.
                fc.dirty = false;

                listViewFilters.AddEmbeddedControl(fc);

            }

        }

        /// <summary>
        /// Edits the double-clicked filter in FilterConfigWindow; Ok saves it to its file and shows
        /// it in the column, Cancel reads the file back.
        /// </summary>
        private void FilterColumnDoubleClickEventHander(object sender, EventArgs e)
        {
            FilterColumn fc = (FilterColumn)sender;
            FilterSettings fs = (FilterSettings)fc.filterSettings;
            if (new FilterConfigWindow(fs).ShowDialog(this) == DialogResult.OK)
                fs.SaveXmlToFile(fc.fileName);
            else
                fs.LoadXmlFromFile(fc.fileName);
            // Runs on both outcomes, so after Cancel the column shows the values read back from
            // the file.
            MapSettingsToFilterColumnGUI(fc);
        }

        private void tabPageEventLog_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void tabPageUsersKeys_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void MainWnd_Load(object sender, EventArgs e)
        {
           
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void MainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled, whatever its reason, and the window is only
            // minimized. The tray Exit item is the way to end the program.
            e.Cancel = true;

            this.WindowState = FormWindowState.Minimized;
        }

        private void notifyIconTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            
        }      
        /// <summary>
        /// Restores, shows and raises the window. base.Show is the Form's own Show.
        /// </summary>
        private void openManagementToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            base.Show();
            this.BringToFront();
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(tabControlUsersAndKeys.SelectedIndex.ToString());
        }

        unsafe private void treeViewUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a node whose parent is the tree's TopNode can be deleted. TopNode is the first
            // visible node, which is the Users root while the tree is not scrolled. The root
            // itself and deeper nodes are ignored.
            System.Windows.Forms.TreeNode myNode = (System.Windows.Forms.TreeNode) (((System.Windows.Forms.TreeView) sender).SelectedNode);

            // we only allow to remove children!
            if(myNode.Parent == ((System.Windows.Forms.TreeView) sender).TopNode)
            {
                string br = "Are you sure you want to delete \"" + myNode.Text + "\"?";
                string caption = "Confirm";
                if( MessageBox.Show(this, br, caption, System.Windows.Forms.MessageBoxButtons.YesNo) 
                    == DialogResult.Yes )
                {
                    System.Diagnostics.Debug.WriteLine("tag:" + myNode.Tag);

                    // The node's Tag holds the id passed to Module1.DeleteUser. Convert.ToInt16
                    // limits it to -32768..32767 and throws OverflowException above that, for
                    // example for 40000.
                    int wow = Convert.ToInt16(myNode.Tag);
                    // A return of 0 counts as failure and the node stays. Any other value removes
                    // the node.
                    if (Module1.DeleteUser(sqlConnection, wow) == 0)
                        MessageBox.Show("Deletion failed!");
                    else
                        myNode.Remove();
                }

            }

        }

        unsafe private void listViewRecipients_KeyDown(object sender, KeyEventArgs e)
        {
            System.Windows.Forms.ListView myListView = (System.Windows.Forms.ListView) sender;
            // MultiSelect is off, so the single selected item is SelectedItems[0].
            if(myListView.SelectedItems.Count > 0)
            {
                string br = "Are you sure you want to delete ?";
                string caption = "Confirm";
                if( MessageBox.Show(this, br, caption, System.Windows.Forms.MessageBoxButtons.YesNo) 
                    == DialogResult.Yes )
                {
                    // Same Int16 conversion and 0-means-failure rule as treeViewUsers_KeyDown,
                    // here with Module1.RemoveResolver on the item's Tag.
                    int wow = Convert.ToInt16(myListView.SelectedItems[0].Tag);
                    if (Module1.RemoveResolver(sqlConnection, wow) == 0)
                        MessageBox.Show("Deletion failed!");
                    else
                        myListView.SelectedItems[0].Remove();

                
                }
            }

        }

        private void MainWnd_Load_1(object sender, EventArgs e)
        {
 	
        }

        private void MainWnd_Shown(object sender, EventArgs e)
        {


        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Text = "bapp";
        }

        private void buttonWizard_Click_1(object sender, EventArgs e)
        {
            MainWizard wizard = new MainWizard();
            wizard.ShowDialog();
        }

        /// <summary>
        /// Example: clicking column 2 while column 0 is sorted sorts column 2 ascending, and
        /// clicking column 2 again flips it to descending.
        /// </summary>
        private void listViewRecipients_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if the clicked column is already the column that is 
            // being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.listViewRecipients.Sort();

        }

        private void timerSendTicks_Tick(object sender, EventArgs e)
        {
            performServerRegistration();
        }

        private void performServerTicks()
        {

        }

        /// <summary>
        /// Runs at startup and on every 30-minute tick. Registered must be a DWORD, since it is
        /// cast to int. With Registered at 0 and a non-empty Email, the Register values are sent
        /// through WebConn.Connection.PerformRegistration, and only a true result sets Registered
        /// to 1; after that, later calls stop at the first check. An empty Email means a trial, and
        /// nothing is sent.
        /// </summary>
        private void performServerRegistration()
        {
            bool done = true;

            Microsoft.Win32.RegistryKey rk_system = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rk = rk_system.OpenSubKey(@"SOFTWARE\LanvoTor", false);
            if ((int)rk.GetValue("Registered") == 0)
            {
                // Perform registration!

                rk = rk_system.OpenSubKey(@"SOFTWARE\LanvoTor\Register", false);
                string fn = (string)rk.GetValue("FirstName");
                string ln = (string)rk.GetValue("LastName");
                string cn = (string)rk.GetValue("CompanyName");
                string use = (string)rk.GetValue("Use");
                string ea = (string)rk.GetValue("Email");

                // if email isnt empty send the register to the webserver!
                // else we are doing a trial!
                if (ea != "")
                {
                    if (WebConn.Connection.PerformRegistration(fn, ln, cn, ea, use) == done)
                    {
                        rk = rk_system.OpenSubKey(@"SOFTWARE\LanvoTor", true);
                        // SetValue with an int writes a DWORD, which matches the int cast on read.
                        // The key is opened again as writable because the first handle is
                        // read-only.
                        rk.SetValue("Registered", 1);
                    }
                }


            }

        }

        /// <summary>
        /// Tray Exit item. Disposing first runs rm so the native connection is closed, then
        /// Environment.Exit(0) ends the process, because MainWnd_FormClosing cancels every normal
        /// close.
        /// </summary>
        private void toolStripMenuItemTrayExit_Click_1(object sender, EventArgs e)
        {
            Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// Tray double-click subscribed in InitializeComponent. It only sets the window state back
        /// to Normal.
        /// </summary>
        private void notifyIconTray_DoubleClick_1(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// The tray menu's Open item, subscribed in InitializeComponent. Like the double-click, it
        /// only sets the window state back to Normal.
        /// </summary>
        private void openManagementToolToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// rm runs inside try so that base.Dispose(true) still runs if closing the native
        /// connection throws. On the non-disposing path only the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    rm();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
