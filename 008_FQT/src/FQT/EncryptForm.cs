using System;
using System.Windows.Forms;
using Languages;
using DevComponents.DotNetBar;
using LanvoTor;

namespace FQT
{
	/// <summary>
	/// Form shown when user wants to encrypt something
	/// </summary>
	public partial class EncryptForm : DevComponents.DotNetBar.Office2007Form
	{
		#region	Data members
		LanguageManager languageManager;
		#endregion
		
		#region	Public EncryptForm methods
		/// <summary>
		/// Instansiates the form
		/// </summary>
		/// <param name="languageManager">Language manager currently used</param>
		public EncryptForm (LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			
			// The designer fills controls with resource keys as placeholder text, so localizing
			// must follow InitializeComponent. It also needs languageManager set first.
			InitializeComponent ();
			LocalizeComponents ();
		}
		#endregion
		
		#region	Private methods
		#region	Event handlers
		void EncryptForm_FormClosing (object sender, FormClosingEventArgs e)
		{
		}
		
		/// <summary>
		/// Validates that the passwords are the same
		/// </summary>
		void buttonXEncrypt_Click (object sender, EventArgs e)
		{
			bool error = false;
			
			// Validate password
			if (this.textBoxXPassword.Text != this.textBoxXRetype.Text) {
				MessageBoxEx.Show (this, languageManager.GetLocalizedString ("FQT.EncryptForm.MSG.PasswordMismatch"),
				                languageManager.GetLocalizedString ("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				error = true;
			}
			
			// Check that the password entered is not blank
			if (this.textBoxXPassword.Text.Trim () == "") {
				MessageBoxEx.Show (this, languageManager.GetLocalizedString ("FQT.EncryptForm.MSG.PasswordMissing"),
				                languageManager.GetLocalizedString ("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				error = true;
			}
			
			if (!error) {
				// Set before Close so ShowDialog returns OK. Cancel returns Cancel through the
				// button's designer DialogResult.
				DialogResult = DialogResult.OK;
				Close ();
			}
		}
		
		/// <summary>
		/// Activates the form (Makes it come to the front)
		/// </summary>
		void EncryptForm_Load (object sender, EventArgs e)
		{
			// Brings the dialog to the front so the password box takes keyboard focus.
			Activate ();
		}
		#endregion

		/// <summary>Localizes the components in the form</summary>
		private void LocalizeComponents ()
		{
			this.buttonXEncrypt.Text = languageManager.GetLocalizedString ("FQT.EncryptForm.ButtonEncrypt");
			this.buttonXCancel.Text = languageManager.GetLocalizedString ("Cancel");
			this.imageGroupBox1.Text = languageManager.GetLocalizedString ("FQT.EncryptForm.GroupBoxPassword");
			this.labelX2.Text = languageManager.GetLocalizedString ("FQT.EncryptForm.LabelRetype");
			this.labelX1.Text = languageManager.GetLocalizedString ("FQT.EncryptForm.LabelPassword");
			Text = languageManager.GetLocalizedString ("FQT.EncryptForm.Caption");
		}
		#endregion
	}
}
