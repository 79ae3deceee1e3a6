/*
 * Builds a small top-most dialog with two masked fields and OK and Cancel. OK checks the entries
 * and closes with DialogResult.OK only when they pass; otherwise it shows an error and stays open
 * for another try. Cancel, or Escape through CancelButton, closes with DialogResult.Cancel without
 * any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Languages;

namespace Management
{
	/// <summary>
	/// Asks for the password of a new drive image: ChangePasswordDriveWindow without the old
	/// password. The caller reads textBoxXConfirmPassword once the dialog returns OK.
	/// </summary>
	public class InitPasswordDriveWindow : Office2007Form
	{
		private LanguageManager languageManager;
		private ButtonX buttonCancel = new ButtonX();
		private ButtonX buttonOk = new ButtonX();
		private LanvoTor.ImageGroupBox imageGroupBoxPassword = new LanvoTor.ImageGroupBox();
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
		/// <summary>
		/// Public so the caller can read the accepted password; after an OK it equals the first
		/// field.
		/// </summary>
		public DevComponents.DotNetBar.Controls.TextBoxX textBoxXConfirmPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
		private LabelX labelXPassword = new LabelX();
		private LabelX labelXConfirm = new LabelX();

		public InitPasswordDriveWindow(LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			this.labelXPassword.SetBounds(20, 30, 140, 20);
			this.textBoxXPassword.SetBounds(169, 30, 176, 20);
			this.labelXConfirm.SetBounds(20, 57, 140, 20);
			this.textBoxXConfirmPassword.SetBounds(169, 57, 176, 20);
			this.textBoxXPassword.PasswordChar = this.textBoxXConfirmPassword.PasswordChar = '*';
			this.imageGroupBoxPassword.SetBounds(12, 12, 373, 95);
			this.imageGroupBoxPassword.Controls.AddRange(new Control[] { this.labelXPassword, this.textBoxXPassword, this.labelXConfirm, this.textBoxXConfirmPassword });
			this.buttonOk.SetBounds(227, 120, 75, 23);
			// OK has no DialogResult of its own, so clicking it closes nothing until
			// buttonOk_Click passes its checks.
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.SetBounds(308, 120, 75, 23);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.imageGroupBoxPassword, this.buttonOk, this.buttonCancel });
			// Enter also goes through buttonOk_Click, so keyboard confirmation gets the same
			// checks.
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(397, 155);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			// Stays above other windows while open.
			this.TopMost = true;

			// The captions and messages use the change-password dialog's string keys.
			this.Text = languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.Caption");
			this.imageGroupBoxPassword.Text = languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.GroupboxPassword");
			this.labelXPassword.Text = languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelPassword");
			this.labelXConfirm.Text = languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelConfirm");
			this.buttonOk.Text = languageManager.GetLocalizedString("Ok");
			this.buttonCancel.Text = languageManager.GetLocalizedString("Cancel");
		}

		/// <summary>
		/// A mismatch is reported before length, so "abc"/"abd" gets the mismatch message and
		/// "abc"/"abc" the too-short one; either way the fields keep their text.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The same rules as a changed password: both entries equal, at least four characters.
			if (textBoxXPassword.Text != textBoxXConfirmPassword.Text)
				MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.Confirm"),
					languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (textBoxXConfirmPassword.Text.Length < 4)
				MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.Short"),
					languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				// DialogResult is set before Close so ShowDialog returns OK to the caller.
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
