/*
 * Shows a modal dialog that asks for the old password and a new one typed twice, then asks a
 * FlexcryptDrive to change its password. The constructor builds the controls, replaces their
 * designer texts with localized strings and keeps the drive for the OK handler. When the form is
 * shown, focus goes to the old-password box. The OK click validates the input, calls
 * ChangePassword, and closes only on success. Cancel closes the dialog through its preset
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Flexcrypt;
using Languages;

namespace Management
{
    public class ChangePasswordDriveWindow : DevComponents.DotNetBar.Office2007Form
    {
		/// <summary>
		/// Drive whose ChangePassword is called from buttonOk_Click.
		/// </summary>
		private FlexcryptDrive flexcryptDrive;
		private LanguageManager languageManager;
		private DevComponents.DotNetBar.ButtonX buttonCancel;
		private DevComponents.DotNetBar.ButtonX buttonOk;
 		private LanvoTor.ImageGroupBox imageGroupBoxPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXConfirmPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassword;
        private DevComponents.DotNetBar.LabelX labelXConfirm;
        private DevComponents.DotNetBar.LabelX labelXPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXOld;
        private DevComponents.DotNetBar.LabelX labelXOld;
        private DevComponents.DotNetBar.LabelX labelXLongTime;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ChangePasswordDriveWindow(FlexcryptDrive flexcryptDrive, LanguageManager languageManager)
		{
			// If building or localizing the controls throws, the half-built form is disposed and
			// the exception rethrown, so the caller never gets a partly built window.
			try
			{
				// Must be set before LocalizeComponents, which reads it.
				this.languageManager = languageManager;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Localize the components.
				LocalizeComponents();

                this.flexcryptDrive = flexcryptDrive;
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
            // When called from the finalizer (disposing false), the component container is not
            // touched and only the base cleanup runs.
            if( disposing )
            {
				try{
					if (components != null)
						components.Dispose(); 
				}
				finally{
					// The finally block makes base cleanup run even if disposing the container
					// throws.
					base.Dispose(disposing);
				}
            }
            else
				base.Dispose(disposing);
        }

			#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordDriveWindow));
			this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.buttonOk = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBoxPassword = new LanvoTor.ImageGroupBox();
			this.labelXLongTime = new DevComponents.DotNetBar.LabelX();
			this.textBoxXOld = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelXOld = new DevComponents.DotNetBar.LabelX();
			this.textBoxXConfirmPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textBoxXPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelXConfirm = new DevComponents.DotNetBar.LabelX();
			this.labelXPassword = new DevComponents.DotNetBar.LabelX();
			this.imageGroupBoxPassword.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(308, 212);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonOk.Location = new System.Drawing.Point(227, 212);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 3;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// imageGroupBoxPassword
			// 
			this.imageGroupBoxPassword.BackColor = System.Drawing.Color.Transparent;
			this.imageGroupBoxPassword.Controls.Add(this.textBoxXOld);
			this.imageGroupBoxPassword.Controls.Add(this.labelXOld);
			this.imageGroupBoxPassword.Controls.Add(this.textBoxXConfirmPassword);
			this.imageGroupBoxPassword.Controls.Add(this.textBoxXPassword);
			this.imageGroupBoxPassword.Controls.Add(this.labelXConfirm);
			this.imageGroupBoxPassword.Controls.Add(this.labelXPassword);
			this.imageGroupBoxPassword.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxPassword.Icon")));
			this.imageGroupBoxPassword.Location = new System.Drawing.Point(12, 12);
			this.imageGroupBoxPassword.Name = "imageGroupBoxPassword";
			this.imageGroupBoxPassword.Size = new System.Drawing.Size(373, 163);
			this.imageGroupBoxPassword.TabIndex = 31;
			this.imageGroupBoxPassword.TabStop = false;
			this.imageGroupBoxPassword.Text = "Change password";
			// 
			// labelXLongTime
			// 
			this.labelXLongTime.AutoSize = true;
			this.labelXLongTime.Location = new System.Drawing.Point(205, 181);
			this.labelXLongTime.Name = "labelXLongTime";
			this.labelXLongTime.Size = new System.Drawing.Size(178, 15);
			this.labelXLongTime.TabIndex = 53;
			this.labelXLongTime.Text = "(This operation may take long time.)";
			this.labelXLongTime.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// textBoxXOld
			// 
			this.textBoxXOld.Border.Class = "TextBoxBorder";
			this.textBoxXOld.Location = new System.Drawing.Point(169, 61);
			this.textBoxXOld.Name = "textBoxXOld";
			this.textBoxXOld.PasswordChar = '*';
			this.textBoxXOld.Size = new System.Drawing.Size(176, 20);
			this.textBoxXOld.TabIndex = 0;
			// 
			// labelXOld
			// 
			this.labelXOld.AutoSize = true;
			this.labelXOld.Location = new System.Drawing.Point(60, 62);
			this.labelXOld.Name = "labelXOld";
			this.labelXOld.Size = new System.Drawing.Size(73, 15);
			this.labelXOld.TabIndex = 50;
			this.labelXOld.Text = "Old password:";
			// 
			// textBoxXConfirmPassword
			// 
			this.textBoxXConfirmPassword.Border.Class = "TextBoxBorder";
			this.textBoxXConfirmPassword.Location = new System.Drawing.Point(169, 130);
			this.textBoxXConfirmPassword.Name = "textBoxXConfirmPassword";
			this.textBoxXConfirmPassword.PasswordChar = '*';
			this.textBoxXConfirmPassword.Size = new System.Drawing.Size(176, 20);
			this.textBoxXConfirmPassword.TabIndex = 2;
			// 
			// textBoxXPassword
			// 
			this.textBoxXPassword.Border.Class = "TextBoxBorder";
			this.textBoxXPassword.Location = new System.Drawing.Point(169, 103);
			this.textBoxXPassword.Name = "textBoxXPassword";
			this.textBoxXPassword.PasswordChar = '*';
			this.textBoxXPassword.Size = new System.Drawing.Size(176, 20);
			this.textBoxXPassword.TabIndex = 1;
			// 
			// labelXConfirm
			// 
			this.labelXConfirm.AutoSize = true;
			this.labelXConfirm.Location = new System.Drawing.Point(60, 131);
			this.labelXConfirm.Name = "labelXConfirm";
			this.labelXConfirm.Size = new System.Drawing.Size(94, 15);
			this.labelXConfirm.TabIndex = 52;
			this.labelXConfirm.Text = "Confirm password:";
			// 
			// labelXPassword
			// 
			this.labelXPassword.AutoSize = true;
			this.labelXPassword.Location = new System.Drawing.Point(60, 104);
			this.labelXPassword.Name = "labelXPassword";
			this.labelXPassword.Size = new System.Drawing.Size(78, 15);
			this.labelXPassword.TabIndex = 51;
			this.labelXPassword.Text = "New password:";
			// 
			// ChangePasswordDriveWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(397, 247);
			this.Controls.Add(this.labelXLongTime);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.imageGroupBoxPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangePasswordDriveWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flexcrypt Drive";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.ChangePasswordDriveWindow_Shown);
			this.imageGroupBoxPassword.ResumeLayout(false);
			this.imageGroupBoxPassword.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
			#endregion


		/// <summary>
		/// The checks run in order, and the first failure shows an error and leaves the dialog open
		/// with its entries. For example, "abc" typed twice passes the match check but fails the
		/// length check, since 3 &lt; 4. The length is tested on the confirm text, which equals the
		/// new password by then.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
            if (textBoxXPassword.Text != textBoxXConfirmPassword.Text)
            {
                MessageBoxEx.Show(
                    this,
                    languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.Confirm"),
                    languageManager.GetLocalizedString("Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (textBoxXConfirmPassword.Text.Length < 4)
            {
                MessageBoxEx.Show(
                    this,
                    languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.Short"),
                    languageManager.GetLocalizedString("Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (!(flexcryptDrive.ChangePassword(textBoxXOld.Text, textBoxXConfirmPassword.Text)))
            {
				// A false result from the drive, such as a wrong old password, is reported and the
				// dialog stays open.
				MessageBoxEx.Show(
					this,
					languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.NotChanged"),
					languageManager.GetLocalizedString("Error"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			else
            {
                MessageBoxEx.Show(
                    this,
                    languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.MSG.Changed"),
                    languageManager.GetLocalizedString("Information"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Only this success path sets OK, so a caller seeing OK knows the password was
                // changed.
                DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void ChangePasswordDriveWindow_Shown(object sender, System.EventArgs e)
		{
            // Done in Shown rather than the constructor, because a control cannot take focus
            // before the form is visible.
            textBoxXOld.Focus();
		}

		private void LocalizeComponents()
		{
			// Set all form components.
			this.Text = languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.Caption");

			// Each localized string overwrites the English text set by the designer.
			imageGroupBoxPassword.Text				= languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.GroupboxPassword");
			this.labelXOld.Text		= languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelOld");
			this.labelXPassword.Text		= languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelPassword");
			this.labelXConfirm.Text	= languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelConfirm");
			this.labelXLongTime.Text		= languageManager.GetLocalizedString("Flexcrypt.ChangePasswordDriveForm.LabelLongTime");

			// The buttons use shared keys rather than keys specific to this form.
			this.buttonOk.Text						= languageManager.GetLocalizedString("Ok");
			this.buttonCancel.Text					= languageManager.GetLocalizedString("Cancel");
		}
    }
}
