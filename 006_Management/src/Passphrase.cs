/*
 * Dialog that asks for a passphrase. The constructor builds the controls and then swaps their
 * placeholder texts for strings looked up in the given language manager. When the form is shown
 * with ShowDialog, the OK button closes it with DialogResult.OK. The caller then reads the typed
 * text from the public textBoxPass field.
 */
using System.Windows.Forms;

namespace Management
{
	public class Passphrase : DevComponents.DotNetBar.Office2007Form
	{
		#region Data members
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelPassphrase;
		private Languages.LanguageManager languageManager;
		/// <summary>
		/// Public so the caller can read the entered passphrase after the dialog returns;
		/// PasswordChar '*' masks what is typed.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxPass;
		private LanvoTor.ImageGroupBox imageGroupBoxUnlock;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		public Passphrase(Languages.LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because the controls it sets texts on exist only
			// after that call.
			LocalizeComponents();
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region LocalizeComponents
		private void LocalizeComponents()
		{
		
			// Each key passed here also appears as the designer's placeholder text, so a missing
			// localization is easy to spot on screen.
			this.buttonOk.Text = this.languageManager.GetLocalizedString("Ok");
			this.labelPassphrase.Text = this.languageManager.GetLocalizedString("Galtatec.PassphraseForm.Label.Passphrase");
			this.imageGroupBoxUnlock.Text = this.languageManager.GetLocalizedString("Galtatec.PassphraseForm.GroupBox.Passphrase");
			this.Text = this.languageManager.GetLocalizedString("Galtatec.PassphraseForm.Caption");
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Passphrase));
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelPassphrase = new System.Windows.Forms.Label();
			this.textBoxPass = new System.Windows.Forms.TextBox();
			this.imageGroupBoxUnlock = new LanvoTor.ImageGroupBox();
			this.imageGroupBoxUnlock.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point( 220, 104 );
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size( 75, 23 );
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// labelPassphrase
			// 
			this.labelPassphrase.AutoSize = true;
			this.labelPassphrase.Location = new System.Drawing.Point( 11, 53 );
			this.labelPassphrase.Name = "labelPassphrase";
			this.labelPassphrase.Size = new System.Drawing.Size( 217, 13 );
			this.labelPassphrase.TabIndex = 7;
			this.labelPassphrase.Text = "Galtatec.PassphraseForm.Label.Passphrase";
			// 
			// textBoxPass
			// 
			this.textBoxPass.Location = new System.Drawing.Point( 92, 50 );
			this.textBoxPass.Name = "textBoxPass";
			this.textBoxPass.PasswordChar = '*';
			this.textBoxPass.Size = new System.Drawing.Size( 175, 20 );
			this.textBoxPass.TabIndex = 6;
			// 
			// imageGroupBoxUnlock
			// 
			this.imageGroupBoxUnlock.Controls.Add( this.labelPassphrase );
			this.imageGroupBoxUnlock.Controls.Add( this.textBoxPass );
			this.imageGroupBoxUnlock.Icon = ( (System.Drawing.Icon)( resources.GetObject( "imageGroupBoxUnlock.Icon" ) ) );
			this.imageGroupBoxUnlock.Location = new System.Drawing.Point( 11, 12 );
			this.imageGroupBoxUnlock.Name = "imageGroupBoxUnlock";
			this.imageGroupBoxUnlock.Size = new System.Drawing.Size( 284, 86 );
			this.imageGroupBoxUnlock.TabIndex = 8;
			this.imageGroupBoxUnlock.TabStop = false;
			this.imageGroupBoxUnlock.Text = "Galtatec.PassphraseForm.GroupBox.Passphrase";
			// 
			// Passphrase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 306, 138 );
			this.ControlBox = false;
			this.Controls.Add( this.buttonOk );
			this.Controls.Add( this.imageGroupBoxUnlock );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Passphrase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Galtatec.PassphraseForm.Caption";
			this.TopMost = true;
			this.imageGroupBoxUnlock.ResumeLayout( false );
			this.imageGroupBoxUnlock.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion
	}
}
