/*
 * Warning dialog shown before a license runs out, giving the number of days left with buttons to
 * open the shop or close. The day count is stored before the controls are built, and
 * LocalizeComponents then inserts it into the localized message. Any failure while building or
 * localizing disposes the form and rethrows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace Management
{
	public class GaltatecWillExpireForm : Form
	{
		private LanguageManager languageManager;
		private System.Windows.Forms.Button buttonTrialPay;
		/// <summary>
		/// Days remaining; it is used only to fill the localized message.
		/// </summary>
		private int daysLeft;
		private ButtonX buttonXClose;
		private ButtonX buttonXUpgrade;
		private PictureBox pictureBoxLogotype;
		private LabelX labelXInformation;
		private Container components = null;
		
		public GaltatecWillExpireForm(LanguageManager languageManager, int daysLeft)
		{
			try
			{
				this.languageManager = languageManager;
				this.daysLeft = daysLeft;
				InitializeComponent();
				LocalizeComponents();
			}
			catch
			{
				this.Dispose(true);
				throw;
			}
		}
		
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
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaltatecWillExpireForm));
			this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
			this.buttonXUpgrade = new DevComponents.DotNetBar.ButtonX();
			this.pictureBoxLogotype = new System.Windows.Forms.PictureBox();
			this.labelXInformation = new DevComponents.DotNetBar.LabelX();
			this.buttonTrialPay = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonXClose
			// 
			this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXClose.Location = new System.Drawing.Point(549, 351);
			this.buttonXClose.Name = "buttonXClose";
			this.buttonXClose.Size = new System.Drawing.Size(125, 23);
			this.buttonXClose.TabIndex = 3;
			this.buttonXClose.Text = "Close";
			this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
			// 
			// buttonXUpgrade
			// 
			this.buttonXUpgrade.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXUpgrade.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXUpgrade.Location = new System.Drawing.Point(12, 351);
			this.buttonXUpgrade.Name = "buttonXUpgrade";
			this.buttonXUpgrade.Size = new System.Drawing.Size(125, 23);
			this.buttonXUpgrade.TabIndex = 2;
			this.buttonXUpgrade.Text = "Go to shop...";
			this.buttonXUpgrade.Click += new System.EventHandler(this.buttonXUpgrade_Click);
			// 
			// pictureBoxLogotype
			// 
			this.pictureBoxLogotype.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogotype.Image")));
			this.pictureBoxLogotype.Location = new System.Drawing.Point(99, 12);
			this.pictureBoxLogotype.Name = "pictureBoxLogotype";
			this.pictureBoxLogotype.Size = new System.Drawing.Size(488, 120);
			this.pictureBoxLogotype.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogotype.TabIndex = 19;
			this.pictureBoxLogotype.TabStop = false;
			// 
			// labelXInformation
			// 
			this.labelXInformation.BackgroundStyle.Class = "";
			this.labelXInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXInformation.ForeColor = System.Drawing.Color.Black;
			this.labelXInformation.Location = new System.Drawing.Point(99, 146);
			this.labelXInformation.Name = "labelXInformation";
			this.labelXInformation.Size = new System.Drawing.Size(488, 96);
			this.labelXInformation.TabIndex = 20;
			this.labelXInformation.Text = "Your Galtatec license will expire in X days. \r\n\r\nAfter this Galtatec will stop" +
				" working.\r\n\r\nPlease go to the shop and buy a new license.";
			this.labelXInformation.TextLineAlignment = System.Drawing.StringAlignment.Near;
			// 
			// buttonTrialPay
			// 
			this.buttonTrialPay.Image = ((System.Drawing.Image)(resources.GetObject("buttonTrialPay.Image")));
			this.buttonTrialPay.Location = new System.Drawing.Point(12, 281);
			this.buttonTrialPay.Name = "buttonTrialPay";
			this.buttonTrialPay.Size = new System.Drawing.Size(128, 61);
			this.buttonTrialPay.TabIndex = 29;
			this.buttonTrialPay.UseVisualStyleBackColor = true;
			this.buttonTrialPay.Visible = false;
			this.buttonTrialPay.Click += new System.EventHandler(this.buttonTrialPay_Click);
			// 
			// GaltatecWillExpireForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(670, 378);
			this.ControlBox = false;
			this.Controls.Add(this.buttonTrialPay);
			this.Controls.Add(this.labelXInformation);
			this.Controls.Add(this.pictureBoxLogotype);
			this.Controls.Add(this.buttonXClose);
			this.Controls.Add(this.buttonXUpgrade);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GaltatecWillExpireForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		
		private void buttonXClose_Click(object sender, System.EventArgs e)
		{
			// With ControlBox off, this button is the visible way to close the form.
			this.Close();
		}

		
		private void buttonXUpgrade_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/shop");
		}
		
		
		private void LocalizeComponents()
		{
			// The localized text is used as a composite format with daysLeft as {0}. For example,
			// "expires in {0} days" with 5 becomes "expires in 5 days". A placeholder of {1} or
			// higher throws FormatException, which the constructor handles by disposing the form
			// and rethrowing.
			labelXInformation.Text = string.Format(languageManager.GetLocalizedString("Galtatec.WillExpireForm.LabelInformation"), daysLeft);
			buttonXClose.Text = languageManager.GetLocalizedString("Close");
			buttonXUpgrade.Text = languageManager.GetLocalizedString("GoToShop");
		}
		
		
		private void buttonTrialPay_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.trialpay.com/productpage/?c=YOUR_CAMPAIGN_ID&tid=YOUR_TRACKING_ID");
		}
	}
}
