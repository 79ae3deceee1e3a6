/*
 * Main ribbon window of the management tool: it holds the designer controls, the tray icon and the
 * settings, and runs a series of startup steps. The full constructor stores the startup flags,
 * registry key, settings object and language manager, and allocates unmanaged structures. The
 * public StartupInitialization methods then read those fields, so their order matters:
 * StartupInitializationRegistry sets systemPath, which the GUI and filter steps build paths from,
 * and StartupInitializationQuickText creates the text handler before the key hook is wired to it.
 * Settings are ConfigSetting entries looked up by key in systemSettings.settings. The ticker and
 * registration calls change those entries only after the server reports success, then save the
 * settings file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Management;
using Microsoft.Win32;
using QlmLicenseLib;
using LanvoTor;
using LanvoTor.LicenseManager;
using FQT;
using System.ServiceProcess;
using System.Diagnostics;
using Languages;
using System.Threading;



namespace Management
{
    public partial class SISAfreeMain : DevComponents.DotNetBar.Office2007RibbonForm
    {


        /// <summary>
        /// Static unmanaged pointer shared by every instance of the form; it is neither assigned
        /// nor read in the code here.
        /// </summary>
        public static unsafe CPipeServer* pServer;
        /// <summary>
        /// Registry key passed in by the caller. StartupInitializationRegistry reads its "path"
        /// value, and LaunchSplash passes it on to the splash window.
        /// </summary>
        private Microsoft.Win32.RegistryKey rkeyLanvoTor;
        /// <summary>
        /// Opaque status value taken from the constructor and only forwarded to the splash window.
        /// </summary>
        private int vstat;
        private bool winstart;
        private bool performedConfigUpdate;
        /// <summary>
        /// Edition string compared against "FREE", "BIZ" and "PRO" in StartupInitializationGUI to
        /// pick the tray icon and title text.
        /// </summary>
        private string version;
        private LanvoTor.TaskbarNotifier taskbarNotifier;
        private String licenseKey;
        private string flexcryptCommonPath;
        /// <summary>
        /// Install folder read from the registry "path" value. It stays null until
        /// StartupInitializationRegistry runs, and later steps build the DLL, exe and version file
        /// paths from it.
        /// </summary>
        private string systemPath;
        private LanguageManager languageManager;

        public bool startupMinimized;
        public bool systemShutdown;

        private int trayAnimationIndex;

        /// <summary>
        /// DBAccount kept in unmanaged memory from Marshal.AllocHGlobal, so the garbage collector
        /// does not move or free it.
        /// </summary>
        private unsafe DBAccount* pUserAccount;

        private int initialFormWidth;
        private int initialTabCtrlWidth;
        public static NotificationWindow notifWindow;
        private NotificationWindow notifWnd;

        /// <summary>
        /// Build number parsed from the last dot-separated part of the local version file. It is
        /// compared with the server's newest build to decide whether to show the update balloon.
        /// </summary>
        private int buildNumber;

        private IconHolderForm iconsForm;

        /// <summary>
        /// True when an e-mail address is stored in the settings, either already present or entered
        /// in the registration dialog.
        /// </summary>
        private bool registered;

        private bool clearingDataGridView;
        /// <summary>
        /// Unmanaged pointer to the key database connection, created in StartupInitializationDB.
        /// </summary>
        private unsafe SqliteConnection* sqlConnection;
        /// <summary>
        /// Settings of the mail and IM filters, filled by StartupInitializationFilterConfig. Any
        /// filter that is not installed leaves its field null.
        /// </summary>
        private FilterSettings POP3Settings;
        private FilterSettings SMTPSettings;
        private FilterSettings IMAPSettings;
        private FilterSettings MSNSettings;
        private FilterSettings ICQSettings;
        /// <summary>
        /// List created fresh in StartupInitializationGUI, so it is null until that step has run.
        /// </summary>
        private ArrayList EncryptionInProgressList;
        private EmailConfigWindow emailConfigWnd;
        private LanvoTor.LicenseManager.License license;
        private bool showBallonTip;
        private System.Windows.Forms.Timer timer1;
        private int numberOfAllowedRecipients;
        private System.Windows.Forms.Timer timerSendTicks;
        private System.Windows.Forms.NotifyIcon notifyIconTray;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTray;
        private System.Windows.Forms.ToolStripMenuItem openManagementToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTrayExit;
        private System.ServiceProcess.ServiceController serviceControllerTProxy;
        public System.Windows.Forms.Timer timerIconFlash;
        private System.Windows.Forms.Timer timerEncryptionInProgress;
        private System.Windows.Forms.MenuStrip menuStripFlexcrypt;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem purhaseFlexcryptProfessionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem aboutLanvoTorToolStripMenuItem;
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.Office2007StartButton office2007StartButton1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuSettings;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuAbout;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuBuyFlexcrypt;
        private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelLicense;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemAbout;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelEmail;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemEmail;
        private DevComponents.DotNetBar.RibbonBar ribbonBarEmailActions;
        private DevComponents.DotNetBar.ButtonItem buttonItemEmailEdit;
        private DevComponents.DotNetBar.ButtonItem buttonItemEmailAdd;
        private DevComponents.DotNetBar.ButtonItem buttonItemEmailRemove;
        private DevComponents.DotNetBar.Bar barInfo;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.LabelItem labelItemVersion;
        private DevComponents.DotNetBar.RibbonBar ribbonBarEmailSettings;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuStartupWizard;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuExportAndImport;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuExport;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuImport;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelIM;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemIM;
        private DevComponents.DotNetBar.RibbonBar ribbonBarIMSettings;
        private DevComponents.DotNetBar.ButtonItem buttonItemIMSettings;
        private DevComponents.DotNetBar.RibbonBar ribbonBarIMActions;
        private DevComponents.DotNetBar.ButtonItem buttonItemIMAdd;
        private DevComponents.DotNetBar.ButtonItem buttonItemIMRemove;
        private DevComponents.DotNetBar.ButtonItem buttonItemIMEdit;
        private DevComponents.DotNetBar.TabItem tabItemEmail;
        private DevComponents.DotNetBar.TabItem tabItemMSN;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.TabControl tabControl2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabControl tabControlDummy;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemEmailDummy;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabControl tabControl3;
        private DevComponents.DotNetBar.PanelEx panelExMainArea;
        private LanvoTor.ImageGroupBox imageGroupBoxEmail;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewMain;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.TabItem tabItemIM;
        private LanvoTor.ImageGroupBox imageGroupBoxIM;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewIM;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelInvite;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemInvite;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private LanvoTor.ImageGroupBox imageGroupBoxInvite;
        private DevComponents.DotNetBar.TabItem tabItemInvite;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.LabelX labelXInviteSendTo;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXIncludeBizLicense;
        private DevComponents.DotNetBar.ButtonItem buttonItemInviteFriend;
        private DevComponents.DotNetBar.RibbonBar ribbonBarInviteSent;
        private DevComponents.DotNetBar.ButtonItem buttonItemInviteFriendNow;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFriendsEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXInviteYourEmail;
        private DevComponents.DotNetBar.LabelX labelXInviteEmail;
        private DevComponents.DotNetBar.RibbonBar ribbonBarLicensebar;
        private DevComponents.DotNetBar.ButtonItem buttonItemEnterLicense;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel8;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
        private DevComponents.DotNetBar.TabItem tabItemBlank;
        private DevComponents.DotNetBar.ButtonItem buttonItemIMlogs;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelHelp;
        private DevComponents.DotNetBar.RibbonBar ribbonBarHelpHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelpGlobal;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemBuyOnline2;
        private DevComponents.DotNetBar.ButtonItem buttonItemEnterLicense2;
        private DevComponents.DotNetBar.ButtonItem buttonItemEmailLogs;
        private DevComponents.DotNetBar.ButtonItem buttonItemEmailSettings2;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.ButtonItem buttonItemMenuTroubleShooting;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelText;
        private DevComponents.DotNetBar.RibbonBar ribbonBarQuickText;
        private DevComponents.DotNetBar.ButtonItem buttonItemQuickTextSettings;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemQuickText;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.TabItem tabItemQuickText;
        private LanvoTor.ImageGroupBox imageGroupBoxFQT;
        private LanvoTor.EnhancedTextBox.EnhancedTextBox textBoxFQTData;
        private DevComponents.DotNetBar.ButtonX buttonXFQTEncrypt_Decrypt;
        private DevComponents.DotNetBar.LabelX labelXShortcut;
        private SystemSettings systemSettings;
        private FQT.KeyHook keyHookEncryptDecrypt;
        private FQT.TextHandler textHandler;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelFile;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemFolder;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.TabItem tabItemFolder;
        private LanvoTor.ImageGroupBox imageGroupBoxFolder;
        private DevComponents.DotNetBar.LabelX labelXFolderInfo;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel10;
        private DevComponents.DotNetBar.PanelEx panelEx8;
        private DevComponents.DotNetBar.TabItem tabItemStart;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanelStart;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemStart;
        private DevComponents.DotNetBar.RibbonBar ribbonBarStartStart;
        internal DevComponents.DotNetBar.ButtonItem buttonItemStartHelp;
        private LanvoTor.ImageGroupBox imageGroupBoxStart;
        private DevComponents.DotNetBar.LabelX labelXStartText;
        private DevComponents.DotNetBar.LabelX labelXStartLink;
        private DevComponents.DotNetBar.LabelX labelXTextEncryptionInfo;
        private DevComponents.DotNetBar.LabelX labelXFileOnline;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIMNickname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIMType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIMEncryption;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIMPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DevComponents.DotNetBar.ButtonItem buttonItemServiceStartStop;
        private DevComponents.DotNetBar.ButtonItem buttonItemStartService;
        private DevComponents.DotNetBar.ButtonItem buttonItemStopService;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmailAdress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmailEncryption;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmailPassword;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Dirty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmailEncryptionType;
        private DevComponents.DotNetBar.ButtonItem buttonItemLanguages;
        private DevComponents.DotNetBar.ButtonItem buttonItemEnglish;
        private DevComponents.DotNetBar.ButtonItem buttonItemGerman;
        private DevComponents.DotNetBar.ButtonItem buttonItemChinese;
        private DevComponents.DotNetBar.ButtonItem buttonItemRussian;
        private DevComponents.DotNetBar.ButtonItem buttonItemSpanish;
        private DevComponents.DotNetBar.ButtonItem buttonItemFrench;
        private DevComponents.DotNetBar.ButtonItem buttonItemCompMode;
        private DevComponents.DotNetBar.ButtonItem buttonItemCompModeDefault;
        private DevComponents.DotNetBar.ButtonItem buttonItemCompModeFirewall;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel11;
        private DevComponents.DotNetBar.PanelEx panelEx9;
        private LanvoTor.ImageGroupBox imageGroupBoxHelp;
        private DevComponents.DotNetBar.LabelX labelXHelp;
        private DevComponents.DotNetBar.TabItem tabItemHelp;
        private FQT.ReadOnlyForm FQTReadOnlyForm;
        /// <summary>
        /// Set only at the very end of StartupInitializationGUI, so it stays false if any earlier
        /// startup step threw.
        /// </summary>
        public bool initializationDone;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Full constructor used for a normal start. It keeps all the values the later
        /// StartupInitialization steps depend on. If any step fails, the half-built form is
        /// disposed and the exception rethrown, so the caller never gets a partly set-up window.
        /// </summary>
        public unsafe SISAfreeMain(string flexcryptCommonPath, SystemSettings systemSettings, int vstat, Microsoft.Win32.RegistryKey rkeyLanvoTor, bool performedConfigUpdate, bool winstart, LanguageManager languageManager)
        {
            try
            {
                // The language manager is stored before the controls are built because
                // LocalizeComponents, which runs right after InitializeComponent, works on the
                // controls that call creates.
                this.languageManager = languageManager;

                InitializeComponent();

                LocalizeComponents();

                this.winstart = winstart;
                this.performedConfigUpdate = performedConfigUpdate;

                this.vstat = vstat;
                this.rkeyLanvoTor = rkeyLanvoTor;


                trayAnimationIndex = 4;

                this.flexcryptCommonPath = flexcryptCommonPath;
                this.systemSettings = systemSettings;


                // Unmanaged block the size of DBAccount, filled with a default value so the
                // pointer never refers to uninitialised bytes.
                pUserAccount = (DBAccount*)Marshal.AllocHGlobal(sizeof(DBAccount));
                *pUserAccount = new DBAccount();
                taskbarNotifier = new LanvoTor.TaskbarNotifier();


                // Title and content areas of the taskbar popup, in pixels relative to its skin.
                // The title area starts at x=75, y=20 and is 260x25; the content area starts at
                // y=40 and is 287x43.
                taskbarNotifier.TitleRectangle = new Rectangle(75, 20, 260, 25);
                taskbarNotifier.ContentRectangle = new Rectangle(75, 40, 287, 43);
                // The popup's title, content and close clicks are routed to the empty handlers
                // below, so clicking them currently does nothing.
                taskbarNotifier.TitleClick += new EventHandler(TitleClick);
                taskbarNotifier.ContentClick += new EventHandler(ContentClick);
                taskbarNotifier.CloseClick += new EventHandler(CloseClick);

                iconsForm = new IconHolderForm();

                this.Text = "Flexcrypt";

                // The tick timer starts only after the controls exist, so its Tick events cannot
                // arrive before InitializeComponent has finished.
                timerSendTicks.Start();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Light constructor that only builds and localizes the controls. It sets no registry key,
        /// settings, paths or unmanaged buffers, so the StartupInitialization methods, which
        /// dereference those fields, are meant to run only on an instance made by the full
        /// constructor.
        /// </summary>
        public SISAfreeMain(LanguageManager languageManager)
        {
            try
            {
                this.languageManager = languageManager;

                InitializeComponent();

                LocalizeComponents();

                this.Text = "Flexcrypt";

                timerSendTicks.Start();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }



        public void CloseClick(object obj, EventArgs ea)
        {
        }


        public void TitleClick(object obj, EventArgs ea)
        {
        }

        public void ContentClick(object obj, EventArgs ea)
        {
        }


        private void LoadSystemConfig()
        {
        }


        /// <summary>
        /// Saves the system settings only when they are marked dirty and the user answers Yes. If
        /// the user answers No, the dirty flag stays set, so the next call asks again.
        /// </summary>
        private void SaveSystemConfig()
        {

            //checking if the system config is dirty, and if it is it will ask the user to save it, if yes
            //userconfig will save the system config to file

            if (systemSettings.dirty == true)
            {
                if (DevComponents.DotNetBar.MessageBoxEx.Show(this, "The settings have been changed, do you wish to save changes?", "Changes...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Writes to system.config inside the common data folder passed to the
                    // constructor, not into the install folder.
                    systemSettings.SaveXmlToFile(flexcryptCommonPath + "\\system.config");

                    systemSettings.dirty = false;
                }
            }


        }


        /// <summary>
        /// Reports the three usage counters stored in the settings to the server. The server is
        /// contacted only if at least one counter is positive. After a successful reply all three
        /// are reset to 0 and saved, so the next report carries only new counts. For example,
        /// InstallerTick=0, MessageTick=3 and IMMessageTick=1 are sent as (3, 0, 1) and then all
        /// become 0.
        /// </summary>
        private void performServerTicks()
        {
            //server tick, here we update flags on server that says that the client is running
            bool success = true;

            try
            {
                int installerTick;
                int imtick;
                int messageTick;

                // Each value is unboxed with an (int) cast, so these entries must hold a boxed
                // int. Any other type throws InvalidCastException, which the catch below swallows.
                ConfigSetting cs1 = (ConfigSetting)systemSettings.settings["InstallerTick"];
                ConfigSetting cs2 = (ConfigSetting)systemSettings.settings["MessageTick"];
                ConfigSetting cs3 = (ConfigSetting)systemSettings.settings["IMMessageTick"];
                installerTick = (int)cs1.value;
                messageTick = (int)cs2.value;
                imtick = (int)cs3.value;


                if (installerTick > 0 || messageTick > 0 || imtick > 0)
                {

                    // The argument order is message, installer, IM, which differs from the order
                    // the counters are read in above.
                    if (WebConn.Connection.PerformTicker(messageTick, installerTick, imtick) == success)
                    {
                        ConfigSetting cs4 = (ConfigSetting)systemSettings.settings["InstallerTick"];
                        cs4.value = 0;
                        ConfigSetting cs5 = (ConfigSetting)systemSettings.settings["MessageTick"];
                        cs5.value = 0;
                        ConfigSetting cs6 = (ConfigSetting)systemSettings.settings["IMMessageTick"];
                        cs6.value = 0;

                        // The wait cursor covers only the file save. If the save throws, the
                        // cursor is not restored here.
                        this.Cursor = Cursors.WaitCursor;
                        systemSettings.SaveXmlToFile();
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Sends the stored contact details to the server once. It runs only while Registered is 0
        /// and an e-mail is stored. After a successful reply, Registered becomes 1 and the settings
        /// are saved, so later calls do nothing. With no try block, any exception reaches the
        /// caller.
        /// </summary>
        private void performServerRegistration()
        {
            //perform server registration record
            bool success = true;

            if ((int)((ConfigSetting)systemSettings.settings["Registered"]).value == 0)
            {
                string firstName;
                string lastName;
                string company;
                string use;
                string email;

                firstName = (string)((ConfigSetting)systemSettings.settings["FirstName"]).value;
                lastName = (string)((ConfigSetting)systemSettings.settings["LastName"]).value;
                company = (string)((ConfigSetting)systemSettings.settings["CompanyName"]).value;
                use = (string)((ConfigSetting)systemSettings.settings["Use"]).value;
                email = (string)((ConfigSetting)systemSettings.settings["Email"]).value;


                // An empty e-mail means the registration dialog was skipped or left blank, so
                // nothing is sent and Registered stays 0 for a later attempt.
                if (email != "")
                {
                    if (WebConn.Connection.PerformRegistration(firstName, lastName, company, email, use) == success)
                    {
                        ((ConfigSetting)systemSettings.settings["Registered"]).value = 1;

                        this.Cursor = Cursors.WaitCursor;
                        // Saves to the settings object's own fullFileName, which may be a
                        // different path from the system.config file written by SaveSystemConfig.
                        systemSettings.SaveXmlToFile(systemSettings.fullFileName);
                        this.Cursor = Cursors.Default;

                    }
                }
            }


        }

        private void SaveSettings()
        {
        }


        /// <summary>
        /// Reads the install folder from the registry and adds the service and main executables to
        /// the Windows Firewall exception list. It must run before StartupInitializationGUI and
        /// StartupInitializationFilterConfig, since both build paths from systemPath. If
        /// rkeyLanvoTor is null, as on the light constructor, GetValue throws.
        /// </summary>
        public void StartupInitializationRegistry()
        {
            XPFirewall xpFirewallTProxy = null;
            XPFirewall xpFirewallLegacy = null;

            RegistryKey localKey = Registry.LocalMachine;

            systemPath = (string)rkeyLanvoTor.GetValue("path");

            //try to add the applications to the firewall exceptions
            try
            {

                //this is for the XP SP 2 firewall (New method)
                xpFirewallTProxy = new XPFirewall();
                // Any exception from the newer firewall calls switches to the older authorization
                // method. An exception there too is ignored, so startup goes on without the
                // exceptions being added.
                xpFirewallTProxy.Initialize();
                xpFirewallTProxy.SetExceptionNotAllowed(false);
                xpFirewallTProxy.AddApplication(systemPath + "\\TProxy.exe", "Flexcrypt service");
                xpFirewallTProxy.AddApplication(systemPath + "\\Flexcrypt.exe", "Flexcrypt");
            }
            catch (Exception)
            {
                try
                {
                    //fallback: authorize the applications the old way
                    xpFirewallLegacy = new XPFirewall();
                    xpFirewallLegacy.AuthorizeApplication("Flexcrypt service", systemPath + "\\TProxy.exe");
                    xpFirewallLegacy.AuthorizeApplication("Flexcrypt", systemPath + "\\Flexcrypt.exe");
                }
                catch (Exception)
                {
                }
            }

            // Last, as Mono's ServiceController throws NotImplementedException here.
            serviceControllerTProxy.ServiceName = "TProxy";
        }

        /// <summary>
        /// Opens the splash window without blocking, passing the startup flags, and sets its
        /// SISAfreeMainWnd so the splash holds a reference back to this form.
        /// </summary>
        public void LaunchSplash()
        {
            SplashWindow sw = new SplashWindow(rkeyLanvoTor, vstat, performedConfigUpdate, winstart, languageManager);
            sw.SISAfreeMainWnd = this;
            sw.Show();
        }


        /// <summary>
        /// On first use, meaning no e-mail is stored, shows the registration dialog modally and
        /// then reads the e-mail again to see whether the user filled it in. In every case it ends
        /// by trying the server registration, which sends data only if an e-mail exists and
        /// Registered is still 0.
        /// </summary>
        public void StartupInitializationRegistration()
        {

            //registration window, will be shown if it is the first time running the software, and it will ask you about certain contact info.

            ConfigSetting cs = (ConfigSetting)systemSettings.settings["Email"];

            if ((string)cs.value == "")
            {
                registered = false;

                RegisterWindow tempRegWin = new RegisterWindow(systemSettings);
                tempRegWin.ShowDialog();

                // The setting is looked up again after the dialog closes, because RegisterWindow
                // received systemSettings and may have changed or replaced the Email entry.
                cs = (ConfigSetting)systemSettings.settings["Email"];

                if ((string)cs.value != "")
                {
                    registered = true;
                }

                Thread.Sleep(50);

            }
            else
            {
                registered = true;
            }

            performServerRegistration();


        }

        public void StartupInitializationTicks()
        {
        }


        public void StartupInitializationSystemConfig()
        {
        }




        /// <summary>
        /// Opens the key database keydb.db3 in the common data folder. The path is copied into an
        /// unmanaged UTF-16 buffer because the SqliteConnection constructor takes a char pointer.
        /// The connection itself is placed in unmanaged memory from AllocHGlobal.
        /// </summary>
        public unsafe void StartupInitializationDB()
        {
            IntPtr pFileName = Marshal.StringToHGlobalUni(flexcryptCommonPath + "\\keydb.db3");
            char* pFileNameChar = (char*)pFileName.ToPointer();
            this.sqlConnection = (SqliteConnection*)Marshal.AllocHGlobal(sizeof(SqliteConnection));
            *this.sqlConnection = new SqliteConnection(pFileNameChar);
            // The path buffer is freed as soon as the constructor returns, so the code relies on
            // the constructor being finished with that pointer by then.
            Marshal.FreeHGlobal(pFileName);
        }


        /// <summary>
        /// Applies the edition-specific tray icon, start-button icon and title, loads the
        /// resolvers, and shows the local version. If the server reports a newer build, it shows a
        /// balloon. It then resets the runtime flags, selects the Start tab and marks the current
        /// language. A version value other than the three shown keeps the designer's icon and
        /// title.
        /// </summary>
        public void StartupInitializationGUI()
        {
            //different versions have different icons in the tray-menu
            if (this.version == "FREE")
            {
                // GetHicon produces a Win32 icon handle from the bitmap in the image list, and
                // Icon.FromHandle wraps it for the tray icon.
                IntPtr pBitmap = ((Bitmap)iconsForm.imageListTrayicons.Images["trayFree.ico"]).GetHicon();
                notifyIconTray.Icon = Icon.FromHandle(pBitmap);

                this.ribbonControl1.TitleText = "Flexcrypt Free 2009";
                notifyIconTray.Text = "Flexcrypt Free 2009";
            }

            if (this.version == "BIZ")
            {
                // Only the BIZ branch is guarded; an exception while loading its icons is ignored
                // and leaves the earlier icon and title in place. In the FREE and PRO branches an
                // exception leaves this method.
                try
                {
                    IntPtr pBitmap = ((Bitmap)iconsForm.imageListTrayicons.Images["trayBiz.ico"]).GetHicon();
                    notifyIconTray.Icon = Icon.FromHandle(pBitmap);


                    IntPtr pBitmap2 = ((Bitmap)iconsForm.imageList24.Images["Biz.ico"]).GetHicon();
                    this.office2007StartButton1.Icon = Icon.FromHandle(pBitmap2);


                    this.ribbonControl1.TitleText = "Flexcrypt Biz 2009";
                    notifyIconTray.Text = "Flexcrypt Biz 2009";
                }
                catch (Exception)
                {
                }
            }

            if (this.version == "PRO")
            {
                IntPtr pBitmap = ((Bitmap)iconsForm.imageListTrayicons.Images["trayPro.ico"]).GetHicon();
                notifyIconTray.Icon = Icon.FromHandle(pBitmap);

                IntPtr pBitmap2 = ((Bitmap)iconsForm.imageList24.Images["Pro.ico"]).GetHicon();
                this.office2007StartButton1.Icon = Icon.FromHandle(pBitmap2);

                this.ribbonControl1.TitleText = "Flexcrypt Pro 2009";
                notifyIconTray.Text = "Flexcrypt Pro 2009";
            }


            LoadAndDisplayResolvers();

            //Grabbing the build number... 
            try
            {
                //sets version number caption bar
                StreamReader srVersion = new StreamReader(systemPath + "\\version.ver");
                string sVersionNumber = srVersion.ReadLine();

                sVersionNumber = sVersionNumber.Substring(0, sVersionNumber.IndexOf("\t"));
                sVersionNumber = sVersionNumber.Replace(" ", "");
                this.labelItemVersion.Text = "Version: " + sVersionNumber.Replace(",", ".");

                int position = this.labelItemVersion.Text.LastIndexOf(".");

                string buildString = this.labelItemVersion.Text.Substring(position + 1);

                buildNumber = Int16.Parse(buildString);


                srVersion.Close();
                // The online version check has its own try block, so a network failure loses only
                // the balloon and keeps the version label already set.
                try
                {
                    WebConn.VersionData data = WebConn.Connection.GetNewestVersionOfFlexcrypt();

                    Debug.WriteLine("*******************************************");
                    Debug.WriteLine("this->versionnumber: " + buildNumber);
                    Debug.WriteLine("internet build number: " + data.build);
                    Debug.WriteLine("*******************************************");

                    if (data.build > buildNumber)
                    {
                        // The tray's current balloon title, text and icon are saved and restored
                        // around ShowBalloonTip. This keeps the update message from replacing the
                        // tray's usual balloon content.
                        string balloonTipText = this.notifyIconTray.BalloonTipText;
                        string balloonTipTitle = this.notifyIconTray.BalloonTipTitle;
                        System.Windows.Forms.ToolTipIcon balloonTipIcon = notifyIconTray.BalloonTipIcon;

                        this.notifyIconTray.BalloonTipTitle = languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.NewVersion");
                        this.notifyIconTray.BalloonTipText = data.information;
                        this.notifyIconTray.BalloonTipIcon = ToolTipIcon.Info;

                        // 5000 is the requested display time in milliseconds; Windows may show the
                        // balloon for a different time.
                        notifyIconTray.ShowBalloonTip(5000);

                        this.notifyIconTray.BalloonTipText = balloonTipText;
                        this.notifyIconTray.BalloonTipTitle = balloonTipTitle;
                        this.notifyIconTray.BalloonTipIcon = balloonTipIcon;
                    }
                }
                catch (Exception)
                {

                }
            }
            catch (Exception)
            {

            }


            showBallonTip = true;
            systemShutdown = false;


            EncryptionInProgressList = new ArrayList();


            // The content tab and the ribbon tab are both set to Start so the body and the ribbon
            // show the same section when the window opens.
            tabControlDummy.SelectedTab = tabItemStart;

            ribbonControl1.SelectedRibbonTabItem = this.ribbonTabItemStart;



            ConfigSetting cs = (ConfigSetting)systemSettings.settings["Language"];

            LanguageManager lm = new LanguageManager(LanguageManager.GetLanguageFromString((string)cs.value));

            // The stored language name is compared without regard to case. Only English, Spanish,
            // German and Chinese check and bold a menu entry here; any other value leaves every
            // language entry unmarked.
            if (((string)cs.value).ToLower() == "english")
            {
                buttonItemEnglish.Checked = true;
                buttonItemEnglish.FontBold = true;
            }

            if (((string)cs.value).ToLower() == "spanish")
            {
                buttonItemSpanish.Checked = true;
                buttonItemSpanish.FontBold = true;
            }

            if (((string)cs.value).ToLower() == "german")
            {
                buttonItemGerman.Checked = true;
                buttonItemGerman.FontBold = true;
            }

            if (((string)cs.value).ToLower() == "chinese")
            {
                buttonItemChinese.Checked = true;
                buttonItemChinese.FontBold = true;
            }




            initializationDone = true;
        }

        /// <summary>
        /// For every installed filter DLL named in the settings, loads its config file and keeps it
        /// in the matching protocol field. The match uses the filterName inside that config,
        /// trimmed and compared exactly. An unknown name is dropped, and if two configs share a
        /// name the later one wins. An empty list assigns nothing, so the fields stay null.
        /// </summary>
        public void StartupInitializationFilterConfig()
        {
            FilterSettings filSet;
            int count = 0;
            if (count < systemSettings.installedFilters.Count)
            {
                do
                {
                    filSet = new FilterSettings();
                    // The DLL path points into the install folder. The config is read from the
                    // common data folder, with ".dll" replaced by ".config". For example,
                    // "pop3.dll" loads "<common>\filters\pop3.config". Replace acts on every
                    // ".dll" in the whole path, not just the extension.
                    filSet.DLLFileName = systemPath + "\\filters\\" + (string)systemSettings.installedFilters[count];
                    string commonConfigFilePath = this.flexcryptCommonPath + "\\filters\\" + (string)systemSettings.installedFilters[count];
                    filSet.ConfigFileName = commonConfigFilePath;
                    string config = commonConfigFilePath.Replace(".dll", ".config");
                    filSet.ConfigFileName = config;
                    filSet.LoadXmlFromFile(config);
                    if (filSet.filterName.Trim() == "POP3 Filter")
                    {
                        this.POP3Settings = filSet;
                    }
                    if (filSet.filterName.Trim() == "IMAP Filter")
                    {
                        this.IMAPSettings = filSet;
                    }
                    if (filSet.filterName.Trim() == "SMTP Filter")
                    {
                        this.SMTPSettings = filSet;
                    }
                    if (filSet.filterName.Trim() == "MSN Filter")
                    {
                        this.MSNSettings = filSet;
                    }
                    if (filSet.filterName.Trim() == "ICQ Filter")
                    {
                        this.ICQSettings = filSet;
                    }
                    count++;
                } while (count < systemSettings.installedFilters.Count);
            }
        }

        /// <summary>
        /// The text handler has to exist before CreateKeyHook runs, because the new hook's
        /// KeyPressed event is bound to textHandler.EncryptDecryptText.
        /// </summary>
        public void StartupInitializationQuickText()
        {
            textHandler = new TextHandler(this, languageManager);

            CreateKeyHook();
        }


        /// <summary>
        /// Builds the global hot key for text encryption from the SysKey1, SysKey2 and AlphaKey
        /// settings and shows the combination on the label. It can be called again after the
        /// settings change: the previous hook is switched off first, so only the new hook's
        /// combination triggers encryption.
        /// </summary>
        private void CreateKeyHook()
        {

            string alphaKeystr;
            string sysKey2str;
            string sysKey1str;
            Keys? alphaKey;
            Keys? sysKey2;
            Keys? sysKey1;

            if (this.keyHookEncryptDecrypt != null)
                this.keyHookEncryptDecrypt.Active = false;

            // KeyHelper.GetKeyFromString returns a nullable Keys, so a key part may be absent. The
            // raw strings are kept as well for the on-screen shortcut text.
            sysKey1str = (string)((ConfigSetting)systemSettings.settings["SysKey1"]).value;
            sysKey1 = KeyHelper.GetKeyFromString(sysKey1str);

            sysKey2str = (string)((ConfigSetting)systemSettings.settings["SysKey2"]).value;
            sysKey2 = KeyHelper.GetKeyFromString(sysKey2str);

            alphaKeystr = (string)((ConfigSetting)systemSettings.settings["AlphaKey"]).value;
            alphaKey = KeyHelper.GetKeyFromString(alphaKeystr);

            this.keyHookEncryptDecrypt = new KeyHook(this, sysKey1, sysKey2, alphaKey);
            this.keyHookEncryptDecrypt.KeyPressed += new EventHandler(this.textHandler.EncryptDecryptText);
            this.keyHookEncryptDecrypt.Active = true;
            SetShortCutText(sysKey1str, sysKey2str, alphaKeystr);


        }

        /// <summary>
        /// Joins the three key names in lower case into the label text and skips any part whose
        /// name is "none" in any letter case. For example, "Ctrl", "Alt" and "E" give "Hot keys:
        /// ctrl+alt+e". A "+" is added before every kept part except the first slot.
        /// </summary>
        private void SetShortCutText(string sysKey1str, string sysKey2str, string alphaKeystr)
        {
            string shortcutstr = "Hot keys: ";
            string[] arr = new string[3] { sysKey1str.ToLower(), sysKey2str.ToLower(), alphaKeystr.ToLower() };
            int count = 0;
            do
            {
                if (arr[count].ToUpper() != "NONE")
                {
                    if (count != 0)
                    {
                        shortcutstr = shortcutstr + "+";
                    }
                    shortcutstr = shortcutstr + arr[count];
                }
                count++;
            } while (count < 3);
            // Only the label changes here; the hook itself is configured in CreateKeyHook.
            labelXShortcut.Text = shortcutstr;
        }
    }
}
