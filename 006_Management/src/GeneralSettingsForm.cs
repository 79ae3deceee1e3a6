/*
 * Shows a settings dialog that reports whether a Windows service and the network client are
 * online, lets the user start or stop that service, and picks a compatibility mode. The
 * constructor stores the caller's service controller, install folder and settings object, then
 * localizes the labels and runs the connectivity, service-state and mode checks in that order. The
 * start/stop button runs a controller program from the install folder and re-runs the same checks
 * afterwards. Ok writes the "CompMode" entry back to the settings file. ShowConnectivity is static
 * and is also used by the troubleshooting dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.ServiceProcess;
using Languages;
using Microsoft.Win32;
using NetFwTypeLib;


namespace Management
{
	/// <summary>
	/// Summary description for GeneralSettingsForm.
	/// </summary>
	public partial class GeneralSettingsForm : Office2007Form
	{
		private LanguageManager languageManager;
		/// <summary>
		/// Supplied by the caller and never disposed here, since Dispose only releases the designer
		/// components.
		/// </summary>
		private System.ServiceProcess.ServiceController serviceControllerTProxy;
		/// <summary>
		/// Install folder that the controller program is looked up in; a backslash and the file
		/// name are appended to it directly.
		/// </summary>
		private string systemPath;
		/// <summary>
		/// Holds the "CompMode" entry, which is read when the dialog opens and written when Ok is
		/// clicked.
		/// </summary>
		private SystemSettings systemSettings;

        private LanvoTor.ImageGroupBox imageGroupBoxConnectivity;
        private LabelX labelXClientOnlineStatus;
        private LabelX labelXServiceOnlineStatus;
        private LabelX labelXClientOnline;
        private LabelX labelXServiceOnline;
        private LanvoTor.ImageGroupBox imageGroupBoxFirewall;
        private RadioButton radioButtonFWDefault;
        private RadioButton radioButtonFWZonealarm;
        private LabelX labelXServiceRunningStatus;
        private LabelX labelXServiceRunning;
        private ButtonX buttonStartStopService;
        private ButtonX buttonXCancel;
        private ButtonX buttonXOk;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The fields must be set before the checks run, because each check reads them. Any failure
		/// disposes the half-built form and rethrows to the caller.
		/// </summary>
		public GeneralSettingsForm(LanguageManager languageManager, ServiceController serviceControllerTProxy, string systemPath, SystemSettings systemSettings)
		{
			try
			{
				InitializeComponent();
				this.serviceControllerTProxy = serviceControllerTProxy;
				this.systemPath = systemPath;
				this.systemSettings = systemSettings;
				this.languageManager = languageManager;
				LocalizeComponents();
				CheckConnectivity();
				CheckService();
				CheckCompMode();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Builds only the controls, leaving the language manager, service controller and settings
		/// null, so the labels keep their designer text.
		/// </summary>
		public GeneralSettingsForm()
		{
			try
			{
				InitializeComponent();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released first, and the finally block makes sure the base
			// form is disposed even if that release throws.
			if( disposing )
			{
				try
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsForm));
            this.imageGroupBoxConnectivity = new LanvoTor.ImageGroupBox();
            this.labelXServiceRunningStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXServiceRunning = new DevComponents.DotNetBar.LabelX();
            this.buttonStartStopService = new DevComponents.DotNetBar.ButtonX();
            this.labelXClientOnlineStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXServiceOnlineStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXClientOnline = new DevComponents.DotNetBar.LabelX();
            this.labelXServiceOnline = new DevComponents.DotNetBar.LabelX();
            this.imageGroupBoxFirewall = new LanvoTor.ImageGroupBox();
            this.radioButtonFWZonealarm = new System.Windows.Forms.RadioButton();
            this.radioButtonFWDefault = new System.Windows.Forms.RadioButton();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.imageGroupBoxConnectivity.SuspendLayout();
            this.imageGroupBoxFirewall.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageGroupBoxConnectivity
            // 
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXServiceRunningStatus);
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXServiceRunning);
            this.imageGroupBoxConnectivity.Controls.Add(this.buttonStartStopService);
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXClientOnlineStatus);
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXServiceOnlineStatus);
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXClientOnline);
            this.imageGroupBoxConnectivity.Controls.Add(this.labelXServiceOnline);
            this.imageGroupBoxConnectivity.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxConnectivity.Icon")));
            this.imageGroupBoxConnectivity.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxConnectivity.Name = "imageGroupBoxConnectivity";
            this.imageGroupBoxConnectivity.Size = new System.Drawing.Size(425, 163);
            this.imageGroupBoxConnectivity.TabIndex = 13;
            this.imageGroupBoxConnectivity.TabStop = false;
            this.imageGroupBoxConnectivity.Text = "Connectivity";
            this.imageGroupBoxConnectivity.Enter += new System.EventHandler(this.imageGroupBoxTrouble_Enter);
            // 
            // labelXServiceRunningStatus
            // 
            this.labelXServiceRunningStatus.Location = new System.Drawing.Point(201, 58);
            this.labelXServiceRunningStatus.Name = "labelXServiceRunningStatus";
            this.labelXServiceRunningStatus.Size = new System.Drawing.Size(120, 13);
            this.labelXServiceRunningStatus.TabIndex = 17;
            this.labelXServiceRunningStatus.Text = "Running/stopped";
            // 
            // labelXServiceRunning
            // 
            this.labelXServiceRunning.AutoSize = true;
            this.labelXServiceRunning.Location = new System.Drawing.Point(64, 58);
            this.labelXServiceRunning.Name = "labelXServiceRunning";
            this.labelXServiceRunning.Size = new System.Drawing.Size(120, 15);
            this.labelXServiceRunning.TabIndex = 16;
            this.labelXServiceRunning.Text = "Flexcrypt service status:";
            // 
            // buttonStartStopService
            // 
            this.buttonStartStopService.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonStartStopService.Location = new System.Drawing.Point(327, 50);
            this.buttonStartStopService.Name = "buttonStartStopService";
            this.buttonStartStopService.Size = new System.Drawing.Size(75, 23);
            this.buttonStartStopService.TabIndex = 15;
            this.buttonStartStopService.Text = "Start service";
            this.buttonStartStopService.Click += new System.EventHandler(this.buttonStartStopService_Click);
            // 
            // labelXClientOnlineStatus
            // 
            this.labelXClientOnlineStatus.Location = new System.Drawing.Point(201, 116);
            this.labelXClientOnlineStatus.Name = "labelXClientOnlineStatus";
            this.labelXClientOnlineStatus.Size = new System.Drawing.Size(48, 13);
            this.labelXClientOnlineStatus.TabIndex = 3;
            this.labelXClientOnlineStatus.Text = "Flexcrypt.TroubleShootingForm.StatusTesting";
            // 
            // labelXServiceOnlineStatus
            // 
            this.labelXServiceOnlineStatus.Location = new System.Drawing.Point(201, 88);
            this.labelXServiceOnlineStatus.Name = "labelXServiceOnlineStatus";
            this.labelXServiceOnlineStatus.Size = new System.Drawing.Size(48, 13);
            this.labelXServiceOnlineStatus.TabIndex = 2;
            this.labelXServiceOnlineStatus.Text = "Flexcrypt.TroubleShootingForm.StatusTesting";
            // 
            // labelXClientOnline
            // 
            this.labelXClientOnline.AutoSize = true;
            this.labelXClientOnline.Location = new System.Drawing.Point(64, 116);
            this.labelXClientOnline.Name = "labelXClientOnline";
            this.labelXClientOnline.Size = new System.Drawing.Size(111, 15);
            this.labelXClientOnline.TabIndex = 1;
            this.labelXClientOnline.Text = "Flexcrypt client online:";
            // 
            // labelXServiceOnline
            // 
            this.labelXServiceOnline.AutoSize = true;
            this.labelXServiceOnline.Location = new System.Drawing.Point(64, 88);
            this.labelXServiceOnline.Name = "labelXServiceOnline";
            this.labelXServiceOnline.Size = new System.Drawing.Size(120, 15);
            this.labelXServiceOnline.TabIndex = 0;
            this.labelXServiceOnline.Text = "Flexcrypt service online:";
            // 
            // imageGroupBoxFirewall
            // 
            this.imageGroupBoxFirewall.Controls.Add(this.radioButtonFWZonealarm);
            this.imageGroupBoxFirewall.Controls.Add(this.radioButtonFWDefault);
            this.imageGroupBoxFirewall.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxFirewall.Icon")));
            this.imageGroupBoxFirewall.Location = new System.Drawing.Point(12, 181);
            this.imageGroupBoxFirewall.Name = "imageGroupBoxFirewall";
            this.imageGroupBoxFirewall.Size = new System.Drawing.Size(425, 126);
            this.imageGroupBoxFirewall.TabIndex = 14;
            this.imageGroupBoxFirewall.TabStop = false;
            this.imageGroupBoxFirewall.Text = "Firewall";
            // 
            // radioButtonFWZonealarm
            // 
            this.radioButtonFWZonealarm.AutoSize = true;
            this.radioButtonFWZonealarm.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.radioButtonFWZonealarm.Location = new System.Drawing.Point(64, 80);
            this.radioButtonFWZonealarm.Name = "radioButtonFWZonealarm";
            this.radioButtonFWZonealarm.Size = new System.Drawing.Size(75, 17);
            this.radioButtonFWZonealarm.TabIndex = 1;
            this.radioButtonFWZonealarm.Text = "Zonealarm";
            this.radioButtonFWZonealarm.UseVisualStyleBackColor = true;
            this.radioButtonFWZonealarm.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButtonFWDefault
            // 
            this.radioButtonFWDefault.AutoSize = true;
            this.radioButtonFWDefault.Checked = true;
            this.radioButtonFWDefault.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.radioButtonFWDefault.Location = new System.Drawing.Point(64, 57);
            this.radioButtonFWDefault.Name = "radioButtonFWDefault";
            this.radioButtonFWDefault.Size = new System.Drawing.Size(59, 17);
            this.radioButtonFWDefault.TabIndex = 0;
            this.radioButtonFWDefault.TabStop = true;
            this.radioButtonFWDefault.Text = "Default";
            this.radioButtonFWDefault.UseVisualStyleBackColor = true;
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXCancel.Location = new System.Drawing.Point(360, 328);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 16;
            this.buttonXCancel.Text = "Cancel";
            // 
            // buttonXOk
            // 
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.Location = new System.Drawing.Point(279, 328);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 15;
            this.buttonXOk.Text = "Ok";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // 
            // GeneralSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 363);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.imageGroupBoxFirewall);
            this.Controls.Add(this.imageGroupBoxConnectivity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "General settings";
            this.TopMost = true;
            this.imageGroupBoxConnectivity.ResumeLayout(false);
            this.imageGroupBoxConnectivity.PerformLayout();
            this.imageGroupBoxFirewall.ResumeLayout(false);
            this.imageGroupBoxFirewall.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void LocalizeComponents()
		{
			// The two status labels get the "testing" text here, and CheckConnectivity overwrites
			// it right after in the constructor.
			Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.Caption");
			imageGroupBoxConnectivity.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.GroupBoxConnectivity");
			labelXServiceRunning.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.LabelServiceStatus");
			labelXClientOnline.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ClientOnline");
			labelXServiceOnline.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ServiceOnline");
			labelXServiceOnlineStatus.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.StatusTesting");
			labelXClientOnlineStatus.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.StatusTesting");
			imageGroupBoxFirewall.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.GroupBoxFirewall");
			radioButtonFWDefault.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.RadioDefault");
			buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");
			buttonXOk.Text = languageManager.GetLocalizedString("Ok");
		}

		private void CheckService()
		{
			try
			{
				// Refresh is needed because a ServiceController caches Status from its last read.
				serviceControllerTProxy.Refresh();
				// Any state other than Running, such as StartPending or Paused, counts as stopped
				// and offers Start.
				if (serviceControllerTProxy.Status != ServiceControllerStatus.Running)
				{
					labelXServiceRunningStatus.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.LabelServiceStopped");
					buttonStartStopService.Text = languageManager.GetLocalizedString("Start");
				}
				else
				{
					labelXServiceRunningStatus.Text = languageManager.GetLocalizedString("Flexcrypt.GeneralSettings.LabelServiceRunning");
					buttonStartStopService.Text = languageManager.GetLocalizedString("Stop");
				}
			}
			catch (Exception exc)
			{
				// The full exception text, including the stack trace, is shown, and the labels
				// keep their previous text.
				MessageBoxEx.Show(this, exc.ToString(), languageManager.GetLocalizedString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void imageGroupBoxTrouble_Enter(object sender, EventArgs e)
		{

		}

		private void CheckCompMode()
		{
			// The entry's value is cast to string, so a missing entry or a null value throws and
			// fails the constructor.
			ConfigSetting cfg = (ConfigSetting) systemSettings.settings["CompMode"];
			// The comparison ignores case, so "Firewall" selects the second radio button. A value
			// that is neither choice leaves the designer default, Default, checked.
			if(((string)cfg.value).ToLower() == "default")
			{
				radioButtonFWDefault.Checked = true;
			}
			if(((string)cfg.value).ToLower() == "firewall")
			{
				radioButtonFWZonealarm.Checked = true;
			}			
		}

		/// <summary>
		/// Shows whether the service and this client are online. A service whose state can't be
		/// read counts as offline.
		/// </summary>
		private void CheckConnectivity()
		{
			ShowConnectivity(languageManager, serviceControllerTProxy, labelXServiceOnlineStatus, labelXClientOnlineStatus);
		}

		/// <summary>
		/// Shared with the troubleshooting dialog, which passes a controller it creates and
		/// disposes itself.
		/// </summary>
		internal static void ShowConnectivity(LanguageManager languageManager, ServiceController service, Control serviceStatus, Control clientStatus)
		{
			bool serviceOnline;
			try
			{
				// If the status can't be read (for example, the service isn't installed), the
				// service is reported as not running rather than the exception reaching the
				// caller.
				service.Refresh();
				serviceOnline = service.Status == ServiceControllerStatus.Running;
			}
			catch (Exception)
			{
				serviceOnline = false;
			}
			serviceStatus.Text = languageManager.GetLocalizedString(serviceOnline ? "Yes" : "No");
			// A nonzero result from the network check is shown as Yes, and zero is shown as No.
			clientStatus.Text = languageManager.GetLocalizedString(Module1.CheckNetworkConnection() != 0 ? "Yes" : "No");
		}

		/// <summary>
		/// Starts a stopped service or stops a running one through the controller program in the
		/// install folder, then shows its new state.
		/// </summary>
		private void buttonStartStopService_Click(object sender, EventArgs e)
		{
			bool running;
			try
			{
				serviceControllerTProxy.Refresh();
				// If the state can't be read, the service is treated as stopped, so the program is
				// asked to start it.
				running = serviceControllerTProxy.Status == ServiceControllerStatus.Running;
			}
			catch (Exception)
			{
				running = false;
			}
			try
			{
				System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
				info.FileName = systemPath + @"\FlexcryptServiceController.exe";
				info.Arguments = running ? "stop" : "start";
				info.CreateNoWindow = true;
				// Waits up to 0x7530 ms (30,000 ms, or 30 seconds). If the program is still
				// running then, the code goes on and reads whatever state the service has reached.
				System.Diagnostics.Process.Start(info).WaitForExit(0x7530);
			}
			catch (Exception exc)
			{
				MessageBoxEx.Show(this, exc.Message, languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Both checks run even after an error, so the labels show the service's real state
			// afterwards.
			CheckService();
			CheckConnectivity();
		}

		/// <summary>Saves the chosen compatibility mode ("default" or "firewall") to system.config.</summary>
		private void buttonXOk_Click(object sender, EventArgs e)
		{
			((ConfigSetting) systemSettings.settings["CompMode"]).value = radioButtonFWZonealarm.Checked ? "firewall" : "default";
			// If saving throws, the following lines don't run and the dialog stays open.
			systemSettings.SaveXmlToFile(systemSettings.fullFileName);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
