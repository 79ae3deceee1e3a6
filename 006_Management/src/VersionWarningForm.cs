/*
 * Shows a warning that compares a message's version with the installed crypto library version. The
 * constructor builds the controls and applies localized texts. It then fills the version numbers
 * into the localized info text. The link label opens a web address in the system's default
 * handler.
 */
using System;
using System.Windows.Forms;

namespace Management
{
	public class VersionWarningForm : DevComponents.DotNetBar.Office2007Form
	{
		#region Data members
		private Languages.LanguageManager languageManager;
		private System.Windows.Forms.LinkLabel linkLabelGaltatec;
		private LanvoTor.ImageGroupBox imageGroupBoxInformation;
		private DevComponents.DotNetBar.LabelX labelXInfo;
		private DevComponents.DotNetBar.ButtonX buttonXOk;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Both version numbers are used only to fill the info label and are not kept afterwards.
		/// </summary>
		public VersionWarningForm(double messageVersion, double cryptoLibVersion, Languages.LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LocalizeComponents();

			// Must follow LocalizeComponents, which overwrites labelXInfo.Text; placeholders
			// missing from the localized string are left unchanged by Replace. Convert.ToString
			// formats with the current culture, so 2.5 may appear as "2,5".
			this.labelXInfo.Text = this.labelXInfo.Text.Replace("%%MESSAGEVERSION%%", System.Convert.ToString(messageVersion));
			this.labelXInfo.Text = this.labelXInfo.Text.Replace("%%INSTALLEDVERSION%%", System.Convert.ToString(cryptoLibVersion));
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionWarningForm));
			this.linkLabelGaltatec = new System.Windows.Forms.LinkLabel();
			this.imageGroupBoxInformation = new LanvoTor.ImageGroupBox();
			this.labelXInfo = new DevComponents.DotNetBar.LabelX();
			this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBoxInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkLabelGaltatec
			// 
			this.linkLabelGaltatec.AutoSize = true;
			this.linkLabelGaltatec.Location = new System.Drawing.Point(12, 169);
			this.linkLabelGaltatec.Name = "linkLabelGaltatec";
			this.linkLabelGaltatec.Size = new System.Drawing.Size(125, 13);
			this.linkLabelGaltatec.TabIndex = 4;
			this.linkLabelGaltatec.TabStop = true;
			this.linkLabelGaltatec.Text = "Go to www.product-site.example";
			this.linkLabelGaltatec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGaltatec_LinkClicked);
			this.linkLabelGaltatec.Click += new System.EventHandler(this.linkLabelGaltatec_Click);
			// 
			// imageGroupBoxInformation
			// 
			this.imageGroupBoxInformation.Controls.Add( this.labelXInfo );
			this.imageGroupBoxInformation.Icon = ( (System.Drawing.Icon)( resources.GetObject( "imageGroupBoxInformation.Icon" ) ) );
			this.imageGroupBoxInformation.Location = new System.Drawing.Point( 12, 12 );
			this.imageGroupBoxInformation.Name = "imageGroupBoxInformation";
			this.imageGroupBoxInformation.Size = new System.Drawing.Size( 436, 142 );
			this.imageGroupBoxInformation.TabIndex = 3;
			this.imageGroupBoxInformation.TabStop = false;
			this.imageGroupBoxInformation.Text = "GaltatecVersionWarningForm.GroupBoxInformation";
			// 
			// labelXInfo
			// 
			this.labelXInfo.Location = new System.Drawing.Point( 60, 44 );
			this.labelXInfo.Name = "labelXInfo";
			this.labelXInfo.Size = new System.Drawing.Size( 370, 92 );
			this.labelXInfo.TabIndex = 0;
			this.labelXInfo.Text = "GaltatecVersionWarningForm.LabelInfo";
			// 
			// buttonXOk
			// 
			this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonXOk.Location = new System.Drawing.Point( 373, 182 );
			this.buttonXOk.Name = "buttonXOk";
			this.buttonXOk.Size = new System.Drawing.Size( 75, 23 );
			this.buttonXOk.TabIndex = 5;
			this.buttonXOk.Text = "Ok";
			// 
			// VersionWarningForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 460, 217 );
			this.Controls.Add( this.linkLabelGaltatec );
			this.Controls.Add( this.imageGroupBoxInformation );
			this.Controls.Add( this.buttonXOk );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VersionWarningForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GaltatecVersionWarningForm.Caption";
			this.TopMost = true;
			this.imageGroupBoxInformation.ResumeLayout( false );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		#region LocalizeComponents
		private void LocalizeComponents()
		{
			this.Text = this.languageManager.GetLocalizedString("Galtatec.VersionWarningForm.Caption");
			this.buttonXOk.Text = this.languageManager.GetLocalizedString("Ok");
			this.labelXInfo.Text = this.languageManager.GetLocalizedString("Galtatec.VersionWarningForm.LabelInfo");
			this.imageGroupBoxInformation.Text = this.languageManager.GetLocalizedString("Galtatec.VersionWarningForm.GroupBoxInformation");
		}
		#endregion

		private void linkLabelGaltatec_Click( object sender, EventArgs e )
		{
		}

		private void linkLabelGaltatec_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// Process.Start with an address string hands it to the shell, which opens the default
			// browser.
			System.Diagnostics.Process.Start( "http://www.product-site.example" );
		}
	}
}
