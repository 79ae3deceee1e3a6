/*
 * A dialog that asks for a key file and a password, uses them to decrypt the text given to its
 * constructor, and hands the outcome back through the public sResult field. The constructor stores
 * the input, builds the controls and then replaces their captions with localized ones. Browse
 * fills the path box from a file dialog. OK decrypts only when both boxes are filled, then either
 * shows one error message and keeps the form open, or sets DialogResult to OK and closes, so
 * callers should read sResult only after an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using FQT;

namespace FQT
{
	/// <summary>
	/// Summary description for PgpKeyPassword.
	/// </summary>
	public class PgpKeyPassword : DevComponents.DotNetBar.Office2007Form
	{
		#region Member Variables
        /// <summary>
        /// Source of every caption and message text, looked up by key; it must not be null, since
        /// the constructor uses it at once.
        /// </summary>
        private Languages.LanguageManager languageManager;
		private System.ComponentModel.IContainer components;
		//we need to get this information returned!
		public System.Windows.Forms.TextBox textboxPath;
		/// <summary>
		/// Public like the path box, so the caller can read what was typed after the dialog closes.
		/// </summary>
		public System.Windows.Forms.TextBox textboxPassword;
        private DevComponents.DotNetBar.ButtonX buttonOpenFile;
        private DevComponents.DotNetBar.LabelX labelKeyfile;
        private DevComponents.DotNetBar.LabelX labelPassword;
        private OpenFileDialog openKeyfileDialog;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        //data to be decrypted:
		private string sText;
		//decrypted data will be stored here
		public string sResult;
		#endregion
		#region Constructor
		public PgpKeyPassword(string data, Languages.LanguageManager languageManager)
		{
			//this will be the data to be decrypted!
			sText = data;
			// Starting empty matters because buttonOK_Click treats an empty sResult as failure,
			// including when no decryption was attempted.
			sResult = "";
			this.languageManager = languageManager;
			// Controls must exist before LocalizeComponents writes their Text, so this order
			// cannot be swapped.
			InitializeComponent();
			LocalizeComponents();
		}
		#endregion

        private void PgpKeyPassword_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Wired to buttonOpenFile; the path is only overwritten when the user confirms the file
        /// dialog, so cancelling keeps any earlier text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openKeyfileDialog.ShowDialog() == DialogResult.OK)
            {
                //load the keyring file
                textboxPath.Text = openKeyfileDialog.FileName;
            }
        }
		#region Localization
		/// <summary>
		/// Overwrites the English captions set in InitializeComponent with strings looked up by
		/// key.
		/// </summary>
		private void LocalizeComponents()
		{
			this.buttonOpenFile.Text = languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.buttonOpenFile");
			this.labelKeyfile.Text = languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.labelFile");
			this.labelPassword.Text = languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.labelPassword");
			this.buttonCancel.Text = languageManager.GetLocalizedString("Cancel");
			this.buttonOK.Text = languageManager.GetLocalizedString("Ok");
		}
		#endregion
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Passed by ref to DecryptText; they stay false when decryption is skipped.
			bool errKeyfile = false;
			bool errPassword = false;

			// Both a path and a password are required before decryption is tried; otherwise
			// sResult keeps its empty value.
			if(this.textboxPath.Text != "" && this.textboxPassword.Text != "")
			{
				//now we create a new instance of CPGPMimeCrypto
				Crypto.CPGPMimeCrypto cPGPMimeCrypto = new Crypto.CPGPMimeCrypto();
				//let us now try to decrypt the text!
				sResult = cPGPMimeCrypto.DecryptText(this.sText, this.textboxPath.Text, this.textboxPassword.Text, ref errKeyfile, ref errPassword);
			}	

			// Error checks run in a fixed order and the first match wins: missing input, then the
			// key file flag, then the password flag, then a generic failure. For example, an empty
			// password box shows SpecifyKeyAndPass whatever the flags hold.
			if(sResult == "")
			{
				//then isnt an error, however the result is wrong
				//possible problems:
				if(this.textboxPath.Text == "" || this.textboxPassword.Text == "")
				{
					//user did not supply a public key or a private key
					DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.MSG.SpecifyKeyAndPass"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if(errKeyfile)
				{
					//the key is messed up!
					DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.MSG.InvalidKey"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if(errPassword)
				{
					//the password is wrong!
					DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.MSG.InvalidPassword"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				//if the password _is_ right then it just means that this is not the right public key file
				DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.PgpKeyPassword.MSG.UnableToDecrypt"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//everything seems to be running 
			//OK, so let us return the result:
			this.DialogResult = DialogResult.OK;
			// The DialogResult set just before tells the caller that sResult holds the decrypted
			// text.
			this.Close();
		}

		#region part of generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textboxPath = new System.Windows.Forms.TextBox();
            this.buttonOpenFile = new DevComponents.DotNetBar.ButtonX();
            this.textboxPassword = new System.Windows.Forms.TextBox();
            this.labelKeyfile = new DevComponents.DotNetBar.LabelX();
            this.labelPassword = new DevComponents.DotNetBar.LabelX();
            this.openKeyfileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // textboxPath
            // 
            this.textboxPath.Location = new System.Drawing.Point(71, 13);
            this.textboxPath.Name = "textboxPath";
            this.textboxPath.Size = new System.Drawing.Size(177, 20);
            this.textboxPath.TabIndex = 0;
            // 
            // buttonOpenFile
            // 
            this.buttonOpenFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOpenFile.Location = new System.Drawing.Point(257, 11);
            this.buttonOpenFile.Name = "buttonOpenFile";
            this.buttonOpenFile.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenFile.TabIndex = 1;
            this.buttonOpenFile.Text = "Browse...";
            this.buttonOpenFile.Click += new System.EventHandler(this.button1_Click);
            // 
            // textboxPassword
            // 
            this.textboxPassword.Location = new System.Drawing.Point(71, 40);
            this.textboxPassword.Name = "textboxPassword";
            this.textboxPassword.Size = new System.Drawing.Size(177, 20);
            this.textboxPassword.TabIndex = 2;
            this.textboxPassword.UseSystemPasswordChar = true;
            // 
            // labelKeyfile
            // 
            this.labelKeyfile.AutoSize = true;
            this.labelKeyfile.Location = new System.Drawing.Point(12, 15);
            this.labelKeyfile.Name = "labelKeyfile";
            this.labelKeyfile.Size = new System.Drawing.Size(39, 15);
            this.labelKeyfile.TabIndex = 5;
            this.labelKeyfile.Text = "Keyfile:";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 42);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(54, 15);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password:";
            // 
            // openKeyfileDialog
            // 
            this.openKeyfileDialog.Title = "PGP Private Key";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(257, 86);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.Location = new System.Drawing.Point(176, 86);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // PgpKeyPassword
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 121);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelKeyfile);
            this.Controls.Add(this.textboxPassword);
            this.Controls.Add(this.buttonOpenFile);
            this.Controls.Add(this.textboxPath);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PgpKeyPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Keyfile and Password";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PgpKeyPassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
		#endregion

    }
}
