/*
 * Fixed dialog that says a backend service is not running and asks whether to start it. When shown
 * modally, Yes and No close it through their DialogResult values, and the caller reads the public
 * checkBoxDontShowAgain afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Languages;
using DevComponents.DotNetBar.Controls;
using LanvoTor;
using System.ComponentModel;

namespace Management
{
	public class AskServiceNotStartedForm : Office2007Form
	{
		private LanguageManager languageManager;
		private ImageGroupBox groupBoxInformation;
		public CheckBoxX checkBoxDontShowAgain;
		private ButtonX buttonNo;
		private ButtonX buttonYes;
		private LabelX labelXInformation;
        private Container components = null;

		/// <summary>
		/// Stores the language manager before building the controls, because LocalizeComponents
		/// reads it straight after InitializeComponent.
		/// </summary>
		public AskServiceNotStartedForm(LanguageManager languageManager) : base()
		{
			try
			{
				this.languageManager = languageManager;
				InitializeComponent();
				LocalizeComponents();
			}
			catch
			{
				// If building or localizing fails, the half-built form and its components are
				// disposed before the exception is rethrown.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskServiceNotStartedForm));
			this.groupBoxInformation = new LanvoTor.ImageGroupBox();
			this.labelXInformation = new DevComponents.DotNetBar.LabelX();
			this.checkBoxDontShowAgain = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.buttonNo = new DevComponents.DotNetBar.ButtonX();
			this.buttonYes = new DevComponents.DotNetBar.ButtonX();
			this.groupBoxInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxInformation
			// 
			this.groupBoxInformation.Controls.Add(this.labelXInformation);
			this.groupBoxInformation.Icon = ((System.Drawing.Icon)(resources.GetObject("groupBoxInformation.Icon")));
			this.groupBoxInformation.Location = new System.Drawing.Point(12, 12);
			this.groupBoxInformation.Name = "groupBoxInformation";
			this.groupBoxInformation.Size = new System.Drawing.Size(440, 131);
			this.groupBoxInformation.TabIndex = 4;
			this.groupBoxInformation.TabStop = false;
			this.groupBoxInformation.Text = "Service not running";
			// 
			// labelXInformation
			// 
			this.labelXInformation.AutoSize = true;
			this.labelXInformation.Location = new System.Drawing.Point(59, 48);
			this.labelXInformation.Name = "labelXInformation";
			this.labelXInformation.Size = new System.Drawing.Size(277, 40);
			this.labelXInformation.TabIndex = 3;
			this.labelXInformation.Text = "The Galtatec backend service is not started.\r\nThis component is vital for Flex" +
				"crypt to function properly.\r\nDo you wish to start it now?";
			// 
			// checkBoxDontShowAgain
			// 
			this.checkBoxDontShowAgain.AutoSize = true;
			this.checkBoxDontShowAgain.Location = new System.Drawing.Point(12, 149);
			this.checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
			this.checkBoxDontShowAgain.Size = new System.Drawing.Size(137, 15);
			this.checkBoxDontShowAgain.TabIndex = 6;
			this.checkBoxDontShowAgain.Text = "Dont ask me this again.";
			// 
			// buttonNo
			// 
			this.buttonNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(377, 173);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(75, 23);
			this.buttonNo.TabIndex = 8;
			this.buttonNo.Text = "No";
			// 
			// buttonYes
			// 
			this.buttonYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(296, 173);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(75, 23);
			this.buttonYes.TabIndex = 7;
			this.buttonYes.Text = "Yes";
			// 
			// AskServiceNotStartedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 208);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.checkBoxDontShowAgain);
			this.Controls.Add(this.groupBoxInformation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskServiceNotStartedForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Error";
			this.TopMost = true;
			this.groupBoxInformation.ResumeLayout(false);
			this.groupBoxInformation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Replaces the designer texts with localized strings, so it must run after
		/// InitializeComponent has created every control.
		/// </summary>
		private void LocalizeComponents()
		{
			groupBoxInformation.Text = languageManager.GetLocalizedString("Galtatec.AskServiceForm.GroupboxInfo");
			labelXInformation.Text = languageManager.GetLocalizedString("Galtatec.AskServiceForm.LabelInfo");
			checkBoxDontShowAgain.Text = languageManager.GetLocalizedString("Galtatec.AskServiceForm.CheckboxAsk");
			buttonYes.Text = languageManager.GetLocalizedString("Yes");
			buttonNo.Text = languageManager.GetLocalizedString("No");
			Text = languageManager.GetLocalizedString("Galtatec.AskServiceForm.Caption");
		}
	}
}
