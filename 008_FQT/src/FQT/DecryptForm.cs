/*
 * Prompts for a password in a small fixed dialog and tries it against the package text given to
 * the constructor. Each Decrypt click builds a new FQTCrypto and calls Decrypt, and a null result
 * counts as failure. Captions come from the language manager once the controls are built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Languages;
using LanvoTor;

namespace FQT
{
	/// <summary>
	/// Asks the password of an FQT package and decrypts it; the text is then in fqtDecrypted and
	/// the dialog returns OK. A wrong password is reported and the dialog stays open.
	/// </summary>
	public class DecryptForm : DevComponents.DotNetBar.Office2007Form
	{
		private readonly LanguageManager languageManager;
		private readonly string package;
		public string fqtDecrypted;
		public TextBoxX textBoxXPassword;
		private ImageGroupBox imageGroupBox1;
		private LabelX labelX1;
		private ButtonX buttonXDecrypt;
		private ButtonX buttonXCancel;

		public DecryptForm(string package, LanguageManager languageManager)
		{
			this.package = package;
			this.languageManager = languageManager;
			InitializeComponent();
			// This must follow InitializeComponent, which creates the controls whose texts it
			// sets.
			LocalizeComponents();
		}

		private void InitializeComponent()
		{
			this.imageGroupBox1 = new ImageGroupBox();
			this.labelX1 = new LabelX();
			this.textBoxXPassword = new TextBoxX();
			this.buttonXDecrypt = new ButtonX();
			this.buttonXCancel = new ButtonX();
			this.imageGroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.imageGroupBox1.Controls.Add(this.labelX1);
			this.imageGroupBox1.Controls.Add(this.textBoxXPassword);
			this.imageGroupBox1.Location = new Point(12, 12);
			this.imageGroupBox1.Name = "imageGroupBox1";
			this.imageGroupBox1.Size = new Size(300, 70);
			this.labelX1.Location = new Point(12, 30);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(90, 20);
			this.textBoxXPassword.Location = new Point(110, 30);
			this.textBoxXPassword.Name = "textBoxXPassword";
			this.textBoxXPassword.PasswordChar = '*';
			this.textBoxXPassword.Size = new Size(175, 20);
			this.textBoxXPassword.TabIndex = 0;
			this.buttonXDecrypt.Location = new Point(156, 92);
			this.buttonXDecrypt.Name = "buttonXDecrypt";
			this.buttonXDecrypt.Size = new Size(75, 23);
			this.buttonXDecrypt.TabIndex = 1;
			this.buttonXDecrypt.Click += new EventHandler(this.buttonXDecrypt_Click);
			this.buttonXCancel.DialogResult = DialogResult.Cancel;
			this.buttonXCancel.Location = new Point(237, 92);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new Size(75, 23);
			this.buttonXCancel.TabIndex = 2;
			this.AcceptButton = this.buttonXDecrypt;
			this.CancelButton = this.buttonXCancel;
			this.ClientSize = new Size(324, 127);
			this.Controls.Add(this.imageGroupBox1);
			this.Controls.Add(this.buttonXDecrypt);
			this.Controls.Add(this.buttonXCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DecryptForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.imageGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void buttonXDecrypt_Click(object sender, EventArgs e)
		{
			string text = new FQTCrypto().Decrypt(this.package, this.textBoxXPassword.Text);
			if (text == null)
			{
				MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.MSG.InvalidPassword"),
					languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returning without setting DialogResult keeps the modal dialog open for another
				// try, and fqtDecrypted stays unchanged.
				return;
			}
			// fqtDecrypted is set before DialogResult, so a caller that sees OK can read it.
			this.fqtDecrypted = text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void LocalizeComponents()
		{
			this.Text = languageManager.GetLocalizedString("Galtatec.PassphraseForm.Caption");
			this.imageGroupBox1.Text = languageManager.GetLocalizedString("Galtatec.PassphraseForm.GroupBox.Passphrase");
			this.labelX1.Text = languageManager.GetLocalizedString("Galtatec.PassphraseForm.Label.Passphrase");
			this.buttonXDecrypt.Text = languageManager.GetLocalizedString("Ok");
			this.buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");
		}
	}
}
