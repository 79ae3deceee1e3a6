/*
 * Shows a small dialog that reports whether the service named "TProxy" and the network client are
 * online. The labels are localized in the constructor and first show a "testing" text. When the
 * window is first shown, it is repainted, and the same check used by the general settings dialog
 * fills in Yes or No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Languages;


namespace Management
{
	/// <summary>
	/// Summary description for TroubleShootingForm.
	/// </summary>
	public partial class TroubleShootingForm : Office2007Form
	{
		private LanguageManager languageManager;

		private ButtonX buttonXClose;
        private LanvoTor.ImageGroupBox imageGroupBoxTrouble;
        private LabelX labelXServiceOnline;
        private LabelX labelXClientOnlineStatus;
        private LabelX labelXServiceOnlineStatus;
        private LabelX labelXClientOnline;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The language manager is stored before anything else because LocalizeComponents reads it.
		/// A failure disposes the form and rethrows.
		/// </summary>
		public TroubleShootingForm(LanguageManager languageManager)
		{
			try
			{
				this.languageManager = languageManager;
				InitializeComponent();
				LocalizeComponents();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TroubleShootingForm));
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.imageGroupBoxTrouble = new LanvoTor.ImageGroupBox();
            this.labelXClientOnlineStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXServiceOnlineStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXClientOnline = new DevComponents.DotNetBar.LabelX();
            this.labelXServiceOnline = new DevComponents.DotNetBar.LabelX();
            this.imageGroupBoxTrouble.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXClose.Location = new System.Drawing.Point(240, 172);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(75, 23);
            this.buttonXClose.TabIndex = 0;
            this.buttonXClose.Text = "Close";
            // 
            // imageGroupBoxTrouble
            // 
            this.imageGroupBoxTrouble.Controls.Add(this.labelXClientOnlineStatus);
            this.imageGroupBoxTrouble.Controls.Add(this.labelXServiceOnlineStatus);
            this.imageGroupBoxTrouble.Controls.Add(this.labelXClientOnline);
            this.imageGroupBoxTrouble.Controls.Add(this.labelXServiceOnline);
            this.imageGroupBoxTrouble.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxTrouble.Icon")));
            this.imageGroupBoxTrouble.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxTrouble.Name = "imageGroupBoxTrouble";
            this.imageGroupBoxTrouble.Size = new System.Drawing.Size(303, 147);
            this.imageGroupBoxTrouble.TabIndex = 12;
            this.imageGroupBoxTrouble.TabStop = false;
            this.imageGroupBoxTrouble.Text = "Status";
            // 
            // labelXClientOnlineStatus
            // 
            this.labelXClientOnlineStatus.Location = new System.Drawing.Point(201, 93);
            this.labelXClientOnlineStatus.Name = "labelXClientOnlineStatus";
            this.labelXClientOnlineStatus.Size = new System.Drawing.Size(48, 13);
            this.labelXClientOnlineStatus.TabIndex = 3;
            this.labelXClientOnlineStatus.Text = "Flexcrypt.TroubleShootingForm.StatusTesting";
            // 
            // labelXServiceOnlineStatus
            // 
            this.labelXServiceOnlineStatus.Location = new System.Drawing.Point(201, 65);
            this.labelXServiceOnlineStatus.Name = "labelXServiceOnlineStatus";
            this.labelXServiceOnlineStatus.Size = new System.Drawing.Size(48, 13);
            this.labelXServiceOnlineStatus.TabIndex = 2;
            this.labelXServiceOnlineStatus.Text = "Flexcrypt.TroubleShootingForm.StatusTesting";
            // 
            // labelXClientOnline
            // 
            this.labelXClientOnline.AutoSize = true;
            this.labelXClientOnline.Location = new System.Drawing.Point(64, 93);
            this.labelXClientOnline.Name = "labelXClientOnline";
            this.labelXClientOnline.Size = new System.Drawing.Size(111, 15);
            this.labelXClientOnline.TabIndex = 1;
            this.labelXClientOnline.Text = "Flexcrypt client online:";
            // 
            // labelXServiceOnline
            // 
            this.labelXServiceOnline.AutoSize = true;
            this.labelXServiceOnline.Location = new System.Drawing.Point(64, 65);
            this.labelXServiceOnline.Name = "labelXServiceOnline";
            this.labelXServiceOnline.Size = new System.Drawing.Size(120, 15);
            this.labelXServiceOnline.TabIndex = 0;
            this.labelXServiceOnline.Text = "Flexcrypt service online:";
            // 
            // TroubleShootingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 207);
            this.Controls.Add(this.imageGroupBoxTrouble);
            this.Controls.Add(this.buttonXClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TroubleShootingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection check";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.TroubleShootingForm_Shown);
            this.imageGroupBoxTrouble.ResumeLayout(false);
            this.imageGroupBoxTrouble.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void LocalizeComponents()
		{
			Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.Caption");
			imageGroupBoxTrouble.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ImageGroupBoxTrouble");
			labelXClientOnline.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ClientOnline");
			labelXServiceOnline.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ServiceOnline");
			labelXServiceOnlineStatus.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.StatusTesting");
			buttonXClose.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.ButtonClose");
			labelXClientOnlineStatus.Text = languageManager.GetLocalizedString("Flexcrypt.TroubleShootingForm.StatusTesting");
		}

		/// <summary>Once the window shows, checks whether the service and this client are online.</summary>
		private void TroubleShootingForm_Shown(object sender, EventArgs e)
		{
			// The check runs on the UI thread and can block, so the window is painted first to
			// keep the "testing" text visible until results arrive.
			Refresh();
			// The controller is created just for this check and disposed by the using block once
			// the labels are set.
			using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("TProxy"))
				GeneralSettingsForm.ShowConnectivity(languageManager, service, labelXServiceOnlineStatus, labelXClientOnlineStatus);
		}
	}
}
