/*
 * A settings dialog for a single drive image file. It loads two boolean settings into checkboxes
 * and, on Ok, writes them back and saves the settings file. When first shown, it opens the drive
 * from the file, or offers to create a new image behind a password prompt. It then fills the byte
 * labels, the size labels and the pie chart from the drive's free and total size. Format deletes
 * and recreates the image, and exposes the new drive through newFlexcryptDrive so the caller can
 * pick it up after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LanvoTor;
using Flexcrypt;
using Nexus.Windows.Forms;
using Languages;

namespace Management
{
	public class DriveConfigWindow : Office2007Form
	{
		private ButtonX buttonCancel;
		private ButtonX buttonOk;
		private SystemSettings systemSettings;
		private ImageGroupBox imageGroupBoxDriveConfig;
		private LabelX labelXDriveCapacityBytes;
		private LabelX labelXDriveUsedBytes;
		private LabelX labelXDriveFreeBytes;
		private LabelX labelXDriveCapacity;
		private LabelX labelXDriveUsed;
		private Panel panel2;
		private PanelEx panelExLegendUsed;
		private LabelX labelXDriveFree;
		private Panel panel1;
		private PanelEx panelExLegendFree;
		private PieChart pieChartDriveData;
		private FlexcryptDrive flexcryptDrive;
		private LanguageManager languageManager;
		/// <summary>
		/// Stays null unless Format succeeds; it then refers to the same recreated drive as
		/// flexcryptDrive.
		/// </summary>
		public FlexcryptDrive newFlexcryptDrive; 
		private LabelX labelXCapacityMb;
		private LabelX labelXUsedMb;
		private LabelX labelXFreeMb;
		private CheckBoxX checkBoxXExplore;
		private ImageGroupBox imageGroupBoxGeneral;
		private CheckBoxX checkBoxXMountOnStart;
		private string driveFile;
		private ButtonX buttonXChangePassword;
		private ButtonX buttonXFormat;
		private string version;
		private System.ComponentModel.Container components;

		public DriveConfigWindow(SystemSettings systemSettings, LanguageManager languageManager,
			FlexcryptDrive flexcryptDrive, string driveFile, string version)
		{
			// If InitializeComponent, localization or a settings lookup throws, the finally block
			// disposes the half-built form and the exception still propagates to the caller.
			bool constructed = false;
			try
			{
				this.languageManager = languageManager;
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Must run after InitializeComponent, because the controls it relabels are created
				// there; it replaces the designer's English texts.
				LocalizeComponents();

				this.flexcryptDrive = flexcryptDrive;
				this.systemSettings = systemSettings;
				this.driveFile = driveFile;
				this.version = version;

				this.newFlexcryptDrive = null;

				 // The stored value is unboxed to bool, so a setting holding any other type makes
				 // the cast throw.
				 ConfigSetting cs1 = (ConfigSetting) systemSettings.settings["MountDriveOnStart"];
				checkBoxXMountOnStart.Checked = (bool) cs1.value;

				ConfigSetting cs2 = (ConfigSetting) systemSettings.settings["AutoPlayDrive"];
				checkBoxXExplore.Checked = (bool) cs2.value;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the finally ensures
			// the base form is disposed even if that throws.
			if( disposing )
			{
				try 
				{
					if (components != null) 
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
				base.Dispose(disposing);
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveConfigWindow));
			this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.buttonOk = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBoxDriveConfig = new LanvoTor.ImageGroupBox();
			this.labelXCapacityMb = new DevComponents.DotNetBar.LabelX();
			this.labelXUsedMb = new DevComponents.DotNetBar.LabelX();
			this.labelXFreeMb = new DevComponents.DotNetBar.LabelX();
			this.labelXDriveCapacityBytes = new DevComponents.DotNetBar.LabelX();
			this.labelXDriveUsedBytes = new DevComponents.DotNetBar.LabelX();
			this.labelXDriveFreeBytes = new DevComponents.DotNetBar.LabelX();
			this.labelXDriveCapacity = new DevComponents.DotNetBar.LabelX();
			this.labelXDriveUsed = new DevComponents.DotNetBar.LabelX();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelExLegendUsed = new DevComponents.DotNetBar.PanelEx();
			this.labelXDriveFree = new DevComponents.DotNetBar.LabelX();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelExLegendFree = new DevComponents.DotNetBar.PanelEx();
			this.pieChartDriveData = new Nexus.Windows.Forms.PieChart();
			this.checkBoxXExplore = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.imageGroupBoxGeneral = new LanvoTor.ImageGroupBox();
			this.buttonXFormat = new DevComponents.DotNetBar.ButtonX();
			this.checkBoxXMountOnStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.buttonXChangePassword = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBoxDriveConfig.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.imageGroupBoxGeneral.SuspendLayout();
			this.SuspendLayout();
			//
			// buttonCancel
			//
			this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(395, 450);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			//
			// buttonOk
			//
			this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonOk.Location = new System.Drawing.Point(314, 450);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 9;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			//
			// imageGroupBoxDriveConfig
			//
			this.imageGroupBoxDriveConfig.BackColor = System.Drawing.Color.Transparent;
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXCapacityMb);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXUsedMb);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXFreeMb);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveCapacityBytes);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveUsedBytes);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveFreeBytes);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveCapacity);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveUsed);
			this.imageGroupBoxDriveConfig.Controls.Add(this.panel2);
			this.imageGroupBoxDriveConfig.Controls.Add(this.labelXDriveFree);
			this.imageGroupBoxDriveConfig.Controls.Add(this.panel1);
			this.imageGroupBoxDriveConfig.Controls.Add(this.pieChartDriveData);
			this.imageGroupBoxDriveConfig.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxDriveConfig.Icon")));
			this.imageGroupBoxDriveConfig.Location = new System.Drawing.Point(9, 161);
			this.imageGroupBoxDriveConfig.Name = "imageGroupBoxDriveConfig";
			this.imageGroupBoxDriveConfig.Size = new System.Drawing.Size(461, 273);
			this.imageGroupBoxDriveConfig.TabIndex = 11;
			this.imageGroupBoxDriveConfig.TabStop = false;
			this.imageGroupBoxDriveConfig.Text = "Flexcrypt Drive space";
			//
			// labelXCapacityMb
			//
			this.labelXCapacityMb.AutoSize = true;
			this.labelXCapacityMb.Location = new System.Drawing.Point(306, 111);
			this.labelXCapacityMb.Name = "labelXCapacityMb";
			this.labelXCapacityMb.Size = new System.Drawing.Size(39, 15);
			this.labelXCapacityMb.TabIndex = 28;
			this.labelXCapacityMb.Text = "100 Mb";
			this.labelXCapacityMb.WordWrap = true;
			//
			// labelXUsedMb
			//
			this.labelXUsedMb.AutoSize = true;
			this.labelXUsedMb.Location = new System.Drawing.Point(306, 82);
			this.labelXUsedMb.Name = "labelXUsedMb";
			this.labelXUsedMb.Size = new System.Drawing.Size(33, 15);
			this.labelXUsedMb.TabIndex = 27;
			this.labelXUsedMb.Text = "25 Mb";
			this.labelXUsedMb.WordWrap = true;
			//
			// labelXFreeMb
			//
			this.labelXFreeMb.AutoSize = true;
			this.labelXFreeMb.BackColor = System.Drawing.Color.Transparent;
			this.labelXFreeMb.Location = new System.Drawing.Point(306, 57);
			this.labelXFreeMb.Name = "labelXFreeMb";
			this.labelXFreeMb.Size = new System.Drawing.Size(33, 15);
			this.labelXFreeMb.TabIndex = 26;
			this.labelXFreeMb.Text = "75 Mb";
			this.labelXFreeMb.WordWrap = true;
			//
			// labelXDriveCapacityBytes
			//
			this.labelXDriveCapacityBytes.AutoSize = true;
			this.labelXDriveCapacityBytes.Location = new System.Drawing.Point(182, 111);
			this.labelXDriveCapacityBytes.Name = "labelXDriveCapacityBytes";
			this.labelXDriveCapacityBytes.Size = new System.Drawing.Size(87, 15);
			this.labelXDriveCapacityBytes.TabIndex = 25;
			this.labelXDriveCapacityBytes.Text = "104857600 bytes";
			this.labelXDriveCapacityBytes.WordWrap = true;
			//
			// labelXDriveUsedBytes
			//
			this.labelXDriveUsedBytes.AutoSize = true;
			this.labelXDriveUsedBytes.Location = new System.Drawing.Point(182, 82);
			this.labelXDriveUsedBytes.Name = "labelXDriveUsedBytes";
			this.labelXDriveUsedBytes.Size = new System.Drawing.Size(81, 15);
			this.labelXDriveUsedBytes.TabIndex = 24;
			this.labelXDriveUsedBytes.Text = "26214400 bytes";
			this.labelXDriveUsedBytes.WordWrap = true;
			//
			// labelXDriveFreeBytes
			//
			this.labelXDriveFreeBytes.AutoSize = true;
			this.labelXDriveFreeBytes.BackColor = System.Drawing.Color.Transparent;
			this.labelXDriveFreeBytes.Location = new System.Drawing.Point(182, 57);
			this.labelXDriveFreeBytes.Name = "labelXDriveFreeBytes";
			this.labelXDriveFreeBytes.Size = new System.Drawing.Size(81, 15);
			this.labelXDriveFreeBytes.TabIndex = 23;
			this.labelXDriveFreeBytes.Text = "78643200 bytes";
			this.labelXDriveFreeBytes.WordWrap = true;
			//
			// labelXDriveCapacity
			//
			this.labelXDriveCapacity.AutoSize = true;
			this.labelXDriveCapacity.Location = new System.Drawing.Point(78, 111);
			this.labelXDriveCapacity.Name = "labelXDriveCapacity";
			this.labelXDriveCapacity.Size = new System.Drawing.Size(48, 15);
			this.labelXDriveCapacity.TabIndex = 22;
			this.labelXDriveCapacity.Text = "Capacity:";
			this.labelXDriveCapacity.WordWrap = true;
			//
			// labelXDriveUsed
			//
			this.labelXDriveUsed.AutoSize = true;
			this.labelXDriveUsed.Location = new System.Drawing.Point(78, 81);
			this.labelXDriveUsed.Name = "labelXDriveUsed";
			this.labelXDriveUsed.Size = new System.Drawing.Size(64, 15);
			this.labelXDriveUsed.TabIndex = 21;
			this.labelXDriveUsed.Text = "Used space:";
			this.labelXDriveUsed.WordWrap = true;
			//
			// panel2
			//
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.panelExLegendUsed);
			this.panel2.Location = new System.Drawing.Point(54, 79);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(20, 20);
			this.panel2.TabIndex = 20;
			//
			// panelExLegendUsed
			//
			this.panelExLegendUsed.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExLegendUsed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExLegendUsed.Location = new System.Drawing.Point(0, 0);
			this.panelExLegendUsed.Name = "panelExLegendUsed";
			this.panelExLegendUsed.Size = new System.Drawing.Size(16, 16);
			this.panelExLegendUsed.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExLegendUsed.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 192, 255);
			this.panelExLegendUsed.Style.BackColor2.Color = System.Drawing.Color.Magenta;
			this.panelExLegendUsed.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExLegendUsed.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExLegendUsed.Style.GradientAngle = 90;
			this.panelExLegendUsed.TabIndex = 8;
			//
			// labelXDriveFree
			//
			this.labelXDriveFree.AutoSize = true;
			this.labelXDriveFree.Location = new System.Drawing.Point(78, 57);
			this.labelXDriveFree.Name = "labelXDriveFree";
			this.labelXDriveFree.Size = new System.Drawing.Size(60, 15);
			this.labelXDriveFree.TabIndex = 19;
			this.labelXDriveFree.Text = "Free space:";
			this.labelXDriveFree.WordWrap = true;
			//
			// panel1
			//
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.panelExLegendFree);
			this.panel1.Location = new System.Drawing.Point(54, 55);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(20, 20);
			this.panel1.TabIndex = 18;
			//
			// panelExLegendFree
			//
			this.panelExLegendFree.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExLegendFree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExLegendFree.Location = new System.Drawing.Point(0, 0);
			this.panelExLegendFree.Name = "panelExLegendFree";
			this.panelExLegendFree.Size = new System.Drawing.Size(16, 16);
			this.panelExLegendFree.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExLegendFree.Style.BackColor1.Color = System.Drawing.Color.FromArgb(192, 192, 255);
			this.panelExLegendFree.Style.BackColor2.Color = System.Drawing.Color.FromArgb(0, 0, 192);
			this.panelExLegendFree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExLegendFree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExLegendFree.Style.GradientAngle = 90;
			this.panelExLegendFree.TabIndex = 8;
			//
			// pieChartDriveData
			//
			this.pieChartDriveData.AutoSizePie = true;
			this.pieChartDriveData.BackColor = System.Drawing.Color.Transparent;
			this.pieChartDriveData.Inclination = 0.55F;
			this.pieChartDriveData.Items.Add(new Nexus.Windows.Forms.PieChartItem(30, System.Drawing.Color.Magenta, "", "", 1F));
			this.pieChartDriveData.Items.Add(new Nexus.Windows.Forms.PieChartItem(70, System.Drawing.Color.Blue, "", "", 0F));
			this.pieChartDriveData.Location = new System.Drawing.Point(102, 153);
			this.pieChartDriveData.Name = "pieChartDriveData";
			this.pieChartDriveData.Radius = 71.19388F;
			this.pieChartDriveData.Size = new System.Drawing.Size(257, 102);
			this.pieChartDriveData.SurfaceAlphaTransparency = 0.9F;
			this.pieChartDriveData.TabIndex = 17;
			this.pieChartDriveData.Text = "pieChart1";
			this.pieChartDriveData.Thickness = 30;
			this.pieChartDriveData.TransparentBackground = false;
			//
			// checkBoxXExplore
			//
			this.checkBoxXExplore.AutoSize = true;
			this.checkBoxXExplore.Location = new System.Drawing.Point(57, 65);
			this.checkBoxXExplore.Name = "checkBoxXExplore";
			this.checkBoxXExplore.Size = new System.Drawing.Size(135, 15);
			this.checkBoxXExplore.TabIndex = 26;
			this.checkBoxXExplore.Text = "Explore drive on mount";
			//
			// imageGroupBoxGeneral
			//
			this.imageGroupBoxGeneral.BackColor = System.Drawing.Color.Transparent;
			this.imageGroupBoxGeneral.Controls.Add(this.buttonXFormat);
			this.imageGroupBoxGeneral.Controls.Add(this.checkBoxXMountOnStart);
			this.imageGroupBoxGeneral.Controls.Add(this.buttonXChangePassword);
			this.imageGroupBoxGeneral.Controls.Add(this.checkBoxXExplore);
			this.imageGroupBoxGeneral.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxGeneral.Icon")));
			this.imageGroupBoxGeneral.Location = new System.Drawing.Point(12, 12);
			this.imageGroupBoxGeneral.Name = "imageGroupBoxGeneral";
			this.imageGroupBoxGeneral.Size = new System.Drawing.Size(461, 133);
			this.imageGroupBoxGeneral.TabIndex = 27;
			this.imageGroupBoxGeneral.TabStop = false;
			this.imageGroupBoxGeneral.Text = "General";
			//
			// buttonXFormat
			//
			this.buttonXFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXFormat.AutoSize = true;
			this.buttonXFormat.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonXFormat.Location = new System.Drawing.Point(158, 95);
			this.buttonXFormat.Name = "buttonXFormat";
			this.buttonXFormat.Size = new System.Drawing.Size(75, 23);
			this.buttonXFormat.TabIndex = 29;
			this.buttonXFormat.Text = "Format drive";
			this.buttonXFormat.Click += new System.EventHandler(this.buttonXFormat_Click);
			//
			// checkBoxXMountOnStart
			//
			this.checkBoxXMountOnStart.AutoSize = true;
			this.checkBoxXMountOnStart.Location = new System.Drawing.Point(57, 44);
			this.checkBoxXMountOnStart.Name = "checkBoxXMountOnStart";
			this.checkBoxXMountOnStart.Size = new System.Drawing.Size(169, 15);
			this.checkBoxXMountOnStart.TabIndex = 27;
			this.checkBoxXMountOnStart.Text = "Mount when starting Flexcrypt";
			//
			// buttonXChangePassword
			//
			this.buttonXChangePassword.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXChangePassword.AutoSize = true;
			this.buttonXChangePassword.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonXChangePassword.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXChangePassword.Location = new System.Drawing.Point(57, 95);
			this.buttonXChangePassword.Name = "buttonXChangePassword";
			this.buttonXChangePassword.Size = new System.Drawing.Size(95, 23);
			this.buttonXChangePassword.TabIndex = 28;
			this.buttonXChangePassword.Text = "Change password";
			this.buttonXChangePassword.Click += new System.EventHandler(this.buttonXSetPassword_Click);
			//
			// DriveConfigWindow
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(478, 485);
			this.Controls.Add(this.imageGroupBoxGeneral);
			this.Controls.Add(this.imageGroupBoxDriveConfig);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DriveConfigWindow";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flexcrypt Drive Settings";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.DriveConfigWindow_Shown);
			this.imageGroupBoxDriveConfig.ResumeLayout(false);
			this.imageGroupBoxDriveConfig.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.imageGroupBoxGeneral.ResumeLayout(false);
			this.imageGroupBoxGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonXSetPassword_Click(object sender, EventArgs e)
		{
			new ChangePasswordDriveWindow(flexcryptDrive, languageManager).ShowDialog();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The checkbox states are written back into the same ConfigSetting objects the
			// constructor read, so the shared settings object changes only when Ok is pressed. The
			// Cancel button closes through its DialogResult and skips this.
			ConfigSetting cs1 = (ConfigSetting) systemSettings.settings["MountDriveOnStart"];
			cs1.value = checkBoxXMountOnStart.Checked;

			ConfigSetting cs2 = (ConfigSetting) systemSettings.settings["AutoPlayDrive"];
			cs2.value = checkBoxXExplore.Checked;

			systemSettings.SaveXmlToFile(systemSettings.fullFileName);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void DriveConfigWindow_Shown(object sender, EventArgs e)
		{
			// The caller may pass a null drive; the dialog then opens it from driveFile. If the
			// user declines creating an image, the drive stays null and UpdateGui changes nothing.
			if(flexcryptDrive == null)
			{
				if(File.Exists(driveFile))
					flexcryptDrive = new FlexcryptDrive(driveFile);
				else
				{
					// The form is hidden while the message box and password dialog are up, and
					// shown again only after a new image is created.
					Hide();
					if(MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.MSG.NoDisk"),
						languageManager.GetLocalizedString("Information"), MessageBoxButtons.YesNo,
						MessageBoxIcon.Information) == DialogResult.Yes)
					{
						InitPasswordDriveWindow initPasswordWindow = new InitPasswordDriveWindow(languageManager);
						if(initPasswordWindow.ShowDialog() == DialogResult.OK)
						{
							// The confirmed password text from the password dialog becomes the new
							// image's password.
							FlexcryptDrive.CreateImage(driveFile, 0, "Flexcrypt Drive",
								initPasswordWindow.textBoxXConfirmPassword.Text);
							flexcryptDrive = new FlexcryptDrive(driveFile);
							Show();
						}
						else
						{
							DialogResult = DialogResult.Cancel;
							Close();
						}
					}
				}
			}
			// This also runs after the cancel path has closed the form; flexcryptDrive is null
			// there, so the call is a no-op.
			UpdateGui();
		}

		private void UpdateGui()
		{
			try
			{
				if(flexcryptDrive != null)
				{
					// Used space is derived rather than queried. For example, 104857600 total and
					// 78643200 free give 26214400 used, and the pie weights become 0.25 and 0.75.
					ulong free = (ulong) flexcryptDrive.GetDiskFree();
					ulong capacity = (ulong) flexcryptDrive.GetDriveSize();
					ulong used = capacity - free;

					labelXDriveCapacityBytes.Text = FormatDriveByteString(capacity);
					labelXDriveFreeBytes.Text = FormatDriveByteString(free);
					labelXDriveUsedBytes.Text = FormatDriveByteString(used);

					labelXCapacityMb.Text = FormatDriveMegaByteString(capacity);
					labelXFreeMb.Text = FormatDriveMegaByteString(free);
					labelXUsedMb.Text = FormatDriveMegaByteString(used);

					double dcapacity = (double) capacity;
					pieChartDriveData.Items[0].Weight = used/dcapacity;
					pieChartDriveData.Items[1].Weight = free/dcapacity;
				}
			}
			catch (Exception)
			{
				// Any failure reading the drive resets all six labels to zero, while the pie chart
				// keeps its previous weights.
				labelXDriveCapacityBytes.Text = "0 bytes";
				labelXDriveFreeBytes.Text = "0 bytes";
				labelXDriveUsedBytes.Text = "0 bytes";

				labelXCapacityMb.Text = "0 Kb";
				labelXFreeMb.Text = "0 Kb";
				labelXUsedMb.Text = "0 Kb";
			}
		}

		private string FormatDriveByteString(ulong bytes)
		{
			// A writable en-US copy with a space group separator and no decimals, so 104857600
			// prints as "104 857 600 bytes".
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US", false);
			ci.NumberFormat.NumberGroupSeparator = " ";
			ci.NumberFormat.NumberDecimalDigits = 0;

			return (bytes).ToString("n", ci.NumberFormat) + " bytes";
		}

		private string FormatDriveMegaByteString(ulong bytes)
		{
			// Each mask tests whether any bit at or above 2^10, 2^20 or 2^30 is set, meaning at
			// least 1 Kb, 1 Mb or 1 Gb. The deepest unit that passes wins. For example, 26214400
			// passes the Mb test but not the Gb test, so it gives "25.00 Mb". Values under 1024
			// return an empty string.
			const double factor = 1.0/1024.0;
			string str = "";

			double bytesd = (double) bytes;

			if((bytes & 0xFFFFFFFFFFFFFC00) > 0)
				{
					double Kb = bytesd*factor;
					str = Kb.ToString("F2") + " Kb";
					if((bytes & 0xFFFFFFFFFFF00000) > 0)
						{
							double Mb = Kb*factor;
							str = Mb.ToString("F2") + " Mb";
							if((bytes & 0xFFFFFFFFC0000000) > 0)
								{
									double Gb = Mb*factor; 
									str = Gb.ToString("F2") + " Gb";
								}
						}
				}

			return str;
		}

		private void buttonXFormat_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBoxEx.Show(this,
					languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.MSG.Format"),
					languageManager.GetLocalizedString("Warning"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// The drive is only destroyed after both the warning and the password dialog
					// are accepted.
					InitPasswordDriveWindow initPasswordWindow = new InitPasswordDriveWindow(languageManager);
					if(initPasswordWindow.ShowDialog() == DialogResult.OK)
					{
						if(flexcryptDrive != null)
						{
							// The old drive is unmounted and closed before its image file is
							// deleted and recreated at the same path.
							flexcryptDrive.Unmount();
							this.flexcryptDrive.Close();
							this.flexcryptDrive = null;
							System.GC.Collect();
						}
						if(File.Exists(driveFile))
							File.Delete(driveFile);
						FlexcryptDrive.CreateImage(driveFile, 0, "Flexcrypt Drive",
							initPasswordWindow.textBoxXConfirmPassword.Text);

						FlexcryptDrive newDrive = new FlexcryptDrive(driveFile);
						// Both fields point to the new drive: the caller reads newFlexcryptDrive,
						// and UpdateGui and the password button use flexcryptDrive.
						this.newFlexcryptDrive = newDrive;
						this.flexcryptDrive = newDrive;

						UpdateGui();
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure in the sequence is shown with the full exception text. A failure
				// after the delete can leave flexcryptDrive null.
				MessageBoxEx.Show(this, exception.ToString());
			}
		}

		private void LocalizeComponents()
		{
			Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.Caption");

			imageGroupBoxGeneral.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.GroupboxGeneral");
			checkBoxXMountOnStart.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.CheckboxMount");
			checkBoxXExplore.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.CheckboxExplore");
			buttonXChangePassword.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.ButtonChangePassword");
			buttonXFormat.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.ButtonFormat");
			imageGroupBoxDriveConfig.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.GroupboxConfig");
			labelXDriveFree.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.LabelFree");
			labelXDriveUsed.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.LabelUsed");
			labelXDriveCapacity.Text = languageManager.GetLocalizedString("Flexcrypt.DriveConfigForm.LabelCapacity");

			buttonOk.Text = languageManager.GetLocalizedString("Ok");
			buttonCancel.Text = languageManager.GetLocalizedString("Cancel");
		}
	}
}
