/*
 * Takes a license code from the user, checks it with the License object given to the constructor,
 * and on success stores it in the shared SystemSettings, writes those settings to their file and
 * closes. The constructor localizes all captions right after InitializeComponent, replacing the
 * key strings set by the designer. The feature value reported by the license picks which counts go
 * into the settings and which number is passed, with the connection pointer kept from the
 * constructor, to QLMAccessCS.QLMCheck.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanvoTor.LicenseManager;
using Languages;

namespace Management
{
	/// <summary>
	/// Summary description for LicenseWindow.
	/// </summary>
	public class LicenseWindow : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX buttonXValidate;
		private LanvoTor.LicenseManager.License license;
		private DevComponents.DotNetBar.ButtonX buttonXCancel;
		private LanvoTor.ImageGroupBox imageGroupBoxLicense;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXLicenseSegment1;
		private System.Windows.Forms.LinkLabel linkLabelBuyOnline;
		private LanguageManager languageManager;
		private SystemSettings systemSettings;
		/// <summary>
		/// This form never closes or frees this pointer; it only passes it on to
		/// QLMAccessCS.QLMCheck.
		/// </summary>
		private unsafe SqliteConnection* sqlConnection;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// languageManager must be stored before InitializeComponent because LocalizeComponents,
		/// called right after it, reads the field.
		/// </summary>
		public unsafe LicenseWindow(SystemSettings systemSettings, License license, SqliteConnection* sqlConnection, LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LocalizeComponents();

			this.systemSettings = systemSettings;
			this.license = license;
			this.sqlConnection = sqlConnection;
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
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
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Form Designer Populated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseWindow));
			this.buttonXValidate = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBoxLicense = new LanvoTor.ImageGroupBox();
			this.textBoxXLicenseSegment1 = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.linkLabelBuyOnline = new System.Windows.Forms.LinkLabel();
			this.imageGroupBoxLicense.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonXValidate
			// 
			this.buttonXValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXValidate.Location = new System.Drawing.Point(198, 149);
			this.buttonXValidate.Name = "buttonXValidate";
			this.buttonXValidate.Size = new System.Drawing.Size(75, 23);
			this.buttonXValidate.TabIndex = 15;
			this.buttonXValidate.Text = "Flexcrypt.LicenseForm.Button.Validate";
			this.buttonXValidate.Click += new System.EventHandler(this.buttonXValidate_Click);
			// 
			// buttonXCancel
			// 
			this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCancel.Location = new System.Drawing.Point(279, 149);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonXCancel.TabIndex = 16;
			this.buttonXCancel.Text = "Cancel";
			this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
			// 
			// imageGroupBoxLicense
			// 
			this.imageGroupBoxLicense.Controls.Add(this.textBoxXLicenseSegment1);
			this.imageGroupBoxLicense.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxLicense.Icon")));
			this.imageGroupBoxLicense.Location = new System.Drawing.Point(12, 12);
			this.imageGroupBoxLicense.Name = "imageGroupBoxLicense";
			this.imageGroupBoxLicense.Size = new System.Drawing.Size(340, 117);
			this.imageGroupBoxLicense.TabIndex = 12;
			this.imageGroupBoxLicense.TabStop = false;
			this.imageGroupBoxLicense.Text = "Flexcrypt.LicenseForm.GroupBox.License";
			// 
			// textBoxXLicenseSegment1
			// 
			this.textBoxXLicenseSegment1.Border.Class = "TextBoxBorder";
			this.textBoxXLicenseSegment1.Location = new System.Drawing.Point(20, 65);
			this.textBoxXLicenseSegment1.Name = "textBoxXLicenseSegment1";
			this.textBoxXLicenseSegment1.Size = new System.Drawing.Size(299, 20);
			this.textBoxXLicenseSegment1.TabIndex = 0;
			// 
			// linkLabelBuyOnline
			// 
			this.linkLabelBuyOnline.AutoSize = true;
			this.linkLabelBuyOnline.Location = new System.Drawing.Point(9, 159);
			this.linkLabelBuyOnline.Name = "linkLabelBuyOnline";
			this.linkLabelBuyOnline.Size = new System.Drawing.Size(182, 13);
			this.linkLabelBuyOnline.TabIndex = 13;
			this.linkLabelBuyOnline.TabStop = true;
			this.linkLabelBuyOnline.Text = "Flexcrypt.LicenseForm.LinkLabel.Buy";
			this.linkLabelBuyOnline.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuyOnline_LinkClicked);
			// 
			// LicenseWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(366, 184);
			this.Controls.Add(this.linkLabelBuyOnline);
			this.Controls.Add(this.imageGroupBoxLicense);
			this.Controls.Add(this.buttonXCancel);
			this.Controls.Add(this.buttonXValidate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Flexcrypt.LicenseForm.Caption";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.LicenseWindow_Load);
			this.imageGroupBoxLicense.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private unsafe void buttonXValidate_Click(object sender, EventArgs e)
		{
			bool isValid = true;

			String strLicense = textBoxXLicenseSegment1.Text;

			// Settings change only when the code validates; an invalid code shows an error and
			// keeps the form open for another try.
			if(license.ValidateLicense(strLicense) == isValid)
			{
				// License is OK

				DevComponents.DotNetBar.MessageBoxEx.Show(this,languageManager.GetLocalizedString("Flexcrypt.LicenseForm.MSG.ThankYou"),languageManager.GetLocalizedString("Information"),MessageBoxButtons.OK,MessageBoxIcon.Information);

				((ConfigSetting)this.systemSettings.settings[ "License"]).value = strLicense;

				// Features 1 and 2 write different vstat and BizLicCount values and pass different
				// numbers to QLMCheck. Any other value leaves those settings untouched, but the
				// license string is still saved.
				if(this.license.GetFeatures() == 1)
				{
					((ConfigSetting)this.systemSettings.settings[ "vstat"]).value = 1;
					((ConfigSetting)this.systemSettings.settings[ "BizLicCount"]).value = 5;
					QLMAccessCS.QLMCheck(this.sqlConnection, 10);
				}
				if(this.license.GetFeatures() == 2)
				{
					((ConfigSetting)this.systemSettings.settings[ "vstat"]).value = 2;
					((ConfigSetting)this.systemSettings.settings[ "BizLicCount"]).value = 10;
					QLMAccessCS.QLMCheck(this.sqlConnection, 32000);
				}

				// The wait cursor covers the synchronous write of the settings to their full file
				// path.
				this.Cursor = Cursors.WaitCursor;
				this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
				this.Cursor = Cursors.Default;

				this.Close();

			}
			else
			{
				//license is invalid

				DevComponents.DotNetBar.MessageBoxEx.Show(this,"Invalid license code.",languageManager.GetLocalizedString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}				

		}

		private void LicenseWindow_Load(object sender, EventArgs e)
		{
		}

		private void linkLabelBuyOnline_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.software-vendor.example");
		}

		private void buttonXCancel_Click(object sender, EventArgs e)
		{
			this.Close();	
		}

		//  Explicit form language setting
		private void LocalizeComponents()
		{

			// Runs from the constructor, so these localized captions replace the designer's text
			// before the form is first shown.
			this.buttonXValidate.Text	= languageManager.GetLocalizedString("Flexcrypt.LicenseForm.Button.Validate");
			this.buttonXCancel.Text		= languageManager.GetLocalizedString("Cancel");

			this.imageGroupBoxLicense.Text	= languageManager.GetLocalizedString("Flexcrypt.LicenseForm.GroupBox.License");
			this.linkLabelBuyOnline.Text	= languageManager.GetLocalizedString("Flexcrypt.LicenseForm.LinkLabel.Buy");
			this.Text						= languageManager.GetLocalizedString("Flexcrypt.LicenseForm.Caption");
		}
	}
}
