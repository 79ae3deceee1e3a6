/*
 * License-expired screen offering shop, invite and close actions, with a web panel that loads a
 * promotional page. When that page finishes loading, its handler either hides the panel after a
 * failed load or takes a discount code from the page's meta tags and rewrites shopUrl. The shop
 * button then opens whatever shopUrl holds at that moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace Management
{
	
	public class GaltatecLicenseExpiredForm : Form
	{
		/// <summary>
		/// Starts as the plain shop address set in the constructor and gains a discountcode query
		/// once the promo page supplies one; buttonXUpgrade_Click reads it.
		/// </summary>
		private string shopUrl;
		private DevComponents.DotNetBar.ButtonX buttonXInvite;
		private Button buttonTrialPay;

		private PictureBox pictureBoxBoxshot;
		private LanguageManager languageManager;
		private PictureBox pictureBoxLogotype;
		private ButtonX buttonXClose;
		private ButtonX buttonXUpgrade;
		private LabelX labelXInformation;
		private WebBrowser webBrowserInformation;
		private Container components = null;
		private LinkLabel linkLabelInvite;
		private Panel panelWeb;
		
		public GaltatecLicenseExpiredForm(LanguageManager languageManager)
		{
			try
			{
				this.languageManager = languageManager;
				InitializeComponent();
				LocalizeComponents();
				shopUrl = "http://www.vendor.example/ShopRedirect.aspx";
			}
			catch
			{
				// A failure during construction disposes the partly built form before rethrowing.
				this.Dispose(true);
				throw;
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaltatecLicenseExpiredForm));
			this.pictureBoxLogotype = new System.Windows.Forms.PictureBox();
			this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
			this.buttonXUpgrade = new DevComponents.DotNetBar.ButtonX();
			this.labelXInformation = new DevComponents.DotNetBar.LabelX();
			this.webBrowserInformation = new System.Windows.Forms.WebBrowser();
			this.linkLabelInvite = new System.Windows.Forms.LinkLabel();
			this.panelWeb = new System.Windows.Forms.Panel();
			this.buttonXInvite = new DevComponents.DotNetBar.ButtonX();
			this.buttonTrialPay = new System.Windows.Forms.Button();
			this.pictureBoxBoxshot = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).BeginInit();
			this.panelWeb.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoxshot)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxLogotype
			// 
			this.pictureBoxLogotype.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogotype.Image")));
			this.pictureBoxLogotype.Location = new System.Drawing.Point(97, 12);
			this.pictureBoxLogotype.Name = "pictureBoxLogotype";
			this.pictureBoxLogotype.Size = new System.Drawing.Size(488, 120);
			this.pictureBoxLogotype.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogotype.TabIndex = 20;
			this.pictureBoxLogotype.TabStop = false;
			// 
			// buttonXClose
			// 
			this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXClose.Location = new System.Drawing.Point(528, 508);
			this.buttonXClose.Name = "buttonXClose";
			this.buttonXClose.Size = new System.Drawing.Size(125, 23);
			this.buttonXClose.TabIndex = 22;
			this.buttonXClose.Text = "Close";
			this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
			// 
			// buttonXUpgrade
			// 
			this.buttonXUpgrade.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXUpgrade.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXUpgrade.Location = new System.Drawing.Point(30, 508);
			this.buttonXUpgrade.Name = "buttonXUpgrade";
			this.buttonXUpgrade.Size = new System.Drawing.Size(125, 23);
			this.buttonXUpgrade.TabIndex = 21;
			this.buttonXUpgrade.Text = "Go to shop...";
			this.buttonXUpgrade.Click += new System.EventHandler(this.buttonXUpgrade_Click);
			// 
			// labelXInformation
			// 
			this.labelXInformation.BackgroundStyle.Class = "";
			this.labelXInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXInformation.ForeColor = System.Drawing.Color.Black;
			this.labelXInformation.Location = new System.Drawing.Point(30, 138);
			this.labelXInformation.Name = "labelXInformation";
			this.labelXInformation.Size = new System.Drawing.Size(443, 192);
			this.labelXInformation.TabIndex = 23;
			this.labelXInformation.Text = "Your Galtatec license has expired.\r\nYou must enter a new license in order to use" +
				" Galtatec.\r\n";
			this.labelXInformation.WordWrap = true;
			// 
			// webBrowserInformation
			// 
			this.webBrowserInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserInformation.Location = new System.Drawing.Point(0, 0);
			this.webBrowserInformation.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserInformation.Name = "webBrowserInformation";
			this.webBrowserInformation.ScrollBarsEnabled = false;
			this.webBrowserInformation.Size = new System.Drawing.Size(628, 89);
			this.webBrowserInformation.TabIndex = 24;
			this.webBrowserInformation.Url = new System.Uri("http://www.vendor.example/promo.html", System.UriKind.Absolute);
			this.webBrowserInformation.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserInformation_DocumentCompleted);
			// 
			// linkLabelInvite
			// 
			this.linkLabelInvite.AutoSize = true;
			this.linkLabelInvite.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabelInvite.Location = new System.Drawing.Point(668, 393);
			this.linkLabelInvite.Name = "linkLabelInvite";
			this.linkLabelInvite.Size = new System.Drawing.Size(574, 17);
			this.linkLabelInvite.TabIndex = 25;
			this.linkLabelInvite.TabStop = true;
			this.linkLabelInvite.Text = "Click here and invite two friends to use Galtatec, and receive a two month licen" +
				"se for free.";
			this.linkLabelInvite.Visible = false;
			this.linkLabelInvite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInvite_LinkClicked);
			// 
			// panelWeb
			// 
			this.panelWeb.Controls.Add(this.webBrowserInformation);
			this.panelWeb.Location = new System.Drawing.Point(25, 405);
			this.panelWeb.Name = "panelWeb";
			this.panelWeb.Size = new System.Drawing.Size(628, 89);
			this.panelWeb.TabIndex = 26;
			// 
			// buttonXInvite
			// 
			this.buttonXInvite.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXInvite.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXInvite.Location = new System.Drawing.Point(279, 508);
			this.buttonXInvite.Name = "buttonXInvite";
			this.buttonXInvite.Size = new System.Drawing.Size(125, 23);
			this.buttonXInvite.TabIndex = 27;
			this.buttonXInvite.Text = "Invite";
			this.buttonXInvite.Click += new System.EventHandler(this.buttonXInvite_Click);
			// 
			// buttonTrialPay
			// 
			this.buttonTrialPay.Image = ((System.Drawing.Image)(resources.GetObject("buttonTrialPay.Image")));
			this.buttonTrialPay.Location = new System.Drawing.Point(677, 472);
			this.buttonTrialPay.Name = "buttonTrialPay";
			this.buttonTrialPay.Size = new System.Drawing.Size(128, 61);
			this.buttonTrialPay.TabIndex = 28;
			this.buttonTrialPay.UseVisualStyleBackColor = true;
			this.buttonTrialPay.Visible = false;
			this.buttonTrialPay.Click += new System.EventHandler(this.buttonTrialPay_Click);
			// 
			// pictureBoxBoxshot
			// 
			this.pictureBoxBoxshot.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBoxshot.Image")));
			this.pictureBoxBoxshot.Location = new System.Drawing.Point(479, 142);
			this.pictureBoxBoxshot.Name = "pictureBoxBoxshot";
			this.pictureBoxBoxshot.Size = new System.Drawing.Size(176, 257);
			this.pictureBoxBoxshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxBoxshot.TabIndex = 29;
			this.pictureBoxBoxshot.TabStop = false;
			// 
			// GaltatecLicenseExpiredForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(682, 543);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBoxBoxshot);
			this.Controls.Add(this.buttonTrialPay);
			this.Controls.Add(this.buttonXInvite);
			this.Controls.Add(this.panelWeb);
			this.Controls.Add(this.linkLabelInvite);
			this.Controls.Add(this.labelXInformation);
			this.Controls.Add(this.buttonXClose);
			this.Controls.Add(this.buttonXUpgrade);
			this.Controls.Add(this.pictureBoxLogotype);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GaltatecLicenseExpiredForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).EndInit();
			this.panelWeb.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoxshot)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		
		private void linkLabelInvite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/Invite");
		}
		
		private void buttonXClose_Click(object sender, System.EventArgs e)
		{
			// ControlBox is off, so the title bar has no close button and this button closes the
			// form.
			this.Close();
		}

		
		private void buttonXUpgrade_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(shopUrl);
		}
		
		
		private void LocalizeComponents()
		{
			labelXInformation.Text = languageManager.GetLocalizedString("Galtatec.HasExpiredForm.LabelInformation");
			linkLabelInvite.Text = languageManager.GetLocalizedString("Galtatec.HasExpiredForm.LabelInvite");
			buttonXInvite.Text = languageManager.GetLocalizedString("Galtatec.HasExpiredForm.ButtonInvite");
			buttonXClose.Text = languageManager.GetLocalizedString("Close");
			buttonXUpgrade.Text = languageManager.GetLocalizedString("BuyLicense");
		}
		
		
		private void webBrowserInformation_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			// A reference to Internet Explorer's error-page stylesheet marks a failed load; the
			// browser is then emptied and hidden rather than showing the error page.
			if (webBrowserInformation.DocumentText.Contains("res://ieframe.dll/ErrorPageTemplate.css"))
			{
				webBrowserInformation.DocumentText = "";
				webBrowserInformation.Visible = false;
			}
			else
			{
				HtmlElementCollection items = webBrowserInformation.Document.GetElementsByTagName("meta");
				string discountCode = null;
				// Every meta element whose name attribute is non-blank overwrites discountCode
				// with its value attribute, so the last such element wins.
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i].GetAttribute("name") != null)
					{
						if (items[i].GetAttribute("name").Trim() != "")
						{
							discountCode = items[i].GetAttribute("value");
						}
					}
				}
				// If no meta element qualified, shopUrl keeps its earlier value.
				if (discountCode != null)
				{
					// The code is percent-encoded for the query, so "A B" becomes "A%20B".
					shopUrl = "http://www.vendor.example/ShopRedirect.aspx?discountcode=" + Uri.EscapeDataString(discountCode);
				}
			}
		}
		
		
		private void buttonXInvite_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/Invite");
		}
		
		private void buttonTrialPay_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.trialpay.com/productpage/?c=YOUR_CAMPAIGN_ID&tid=YOUR_TRACKING_ID");
		}
	}
}
