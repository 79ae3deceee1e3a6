/*
 * Shows a fixed-size, always-on-top dialog that asks for the password of an encrypted drive and
 * returns control to the caller when OK or Cancel is pressed. The constructor builds the controls
 * from designer code and then replaces their default English texts with strings from the supplied
 * language manager. The caller reads the typed password from the public text box after the dialog
 * closes, and tells the two outcomes apart by the dialog result each button carries.
 */
namespace Management
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Languages;

    /// <summary>
    /// Password window
    /// </summary>
    public class EnterPasswordDriveWindow : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// The language manager
        /// </summary>
        private LanguageManager languageManager;

        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonOk;
        private LanvoTor.ImageGroupBox imageGroupBoxPassword;
        /// <summary>
        /// Public so the caller can read Text after the dialog returns; its '*' password character
        /// masks input on screen only.
        /// </summary>
        public DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassword;
        private DevComponents.DotNetBar.LabelX labelXPassword;
        private DevComponents.DotNetBar.LabelX labelXInfo;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterPasswordDriveWindow"/> class.
        /// </summary>
        /// <param name="languageManager"> The language Manager.</param>
        public EnterPasswordDriveWindow(LanguageManager languageManager)
        {
            this.languageManager = languageManager;
            // Must run before LocalizeComponents, because the controls that method writes to are
            // created here and would still be null otherwise.
            this.InitializeComponent();
            this.LocalizeComponents();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose are managed components released; the finally block makes
            // sure the base form is disposed even if releasing them throws.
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
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterPasswordDriveWindow));
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.imageGroupBoxPassword = new LanvoTor.ImageGroupBox();
            this.textBoxXPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelXPassword = new DevComponents.DotNetBar.LabelX();
            this.labelXInfo = new DevComponents.DotNetBar.LabelX();
            this.imageGroupBoxPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(300, 169);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 33;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(219, 169);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 32;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // imageGroupBoxPassword
            // 
            this.imageGroupBoxPassword.BackColor = System.Drawing.Color.Transparent;
            this.imageGroupBoxPassword.Controls.Add(this.textBoxXPassword);
            this.imageGroupBoxPassword.Controls.Add(this.labelXPassword);
            this.imageGroupBoxPassword.Controls.Add(this.labelXInfo);
            this.imageGroupBoxPassword.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxPassword.Icon")));
            this.imageGroupBoxPassword.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxPassword.Name = "imageGroupBoxPassword";
            this.imageGroupBoxPassword.Size = new System.Drawing.Size(363, 137);
            this.imageGroupBoxPassword.TabIndex = 31;
            this.imageGroupBoxPassword.TabStop = false;
            this.imageGroupBoxPassword.Text = "Enter password";
            // 
            // textBoxXPassword
            // 
            this.textBoxXPassword.Border.Class = "TextBoxBorder";
            this.textBoxXPassword.Location = new System.Drawing.Point(125, 91);
            this.textBoxXPassword.Name = "textBoxXPassword";
            this.textBoxXPassword.PasswordChar = '*';
            this.textBoxXPassword.Size = new System.Drawing.Size(176, 20);
            this.textBoxXPassword.TabIndex = 3;
            // 
            // labelXPassword
            // 
            this.labelXPassword.AutoSize = true;
            this.labelXPassword.Location = new System.Drawing.Point(60, 93);
            this.labelXPassword.Name = "labelXPassword";
            this.labelXPassword.Size = new System.Drawing.Size(54, 15);
            this.labelXPassword.TabIndex = 1;
            this.labelXPassword.Text = "Password:";
            // 
            // labelXInfo
            // 
            this.labelXInfo.AutoSize = true;
            this.labelXInfo.Location = new System.Drawing.Point(60, 58);
            this.labelXInfo.Name = "labelXInfo";
            this.labelXInfo.Size = new System.Drawing.Size(255, 15);
            this.labelXInfo.TabIndex = 0;
            this.labelXInfo.Text = "Enter your password to unlock your encrypted drive.";
            // 
            // EnterPasswordDriveWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 204);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.imageGroupBoxPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterPasswordDriveWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt Drive";
            this.TopMost = true;
            this.imageGroupBoxPassword.ResumeLayout(false);
            this.imageGroupBoxPassword.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handles the Click event of the buttonOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The button's DialogResult of OK reaches the caller through the form, so closing here
            // needs no extra state.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel carries DialogResult.Cancel, which lets the caller ignore whatever was typed
            // into the password box.
            this.Close();
        }


        /// <summary>
        /// Localizes the components.
        /// </summary>
        private void LocalizeComponents()
        {
            // Each lookup overwrites the designer text set in InitializeComponent, so the designer
            // strings are visible only if lookups fall back to them.
            this.Text = languageManager.GetLocalizedString("Flexcrypt.EnterDrivePassForm.Caption");

            this.imageGroupBoxPassword.Text = languageManager.GetLocalizedString("Flexcrypt.EnterDrivePassForm.GroupboxInfo");
            this.labelXInfo.Text = languageManager.GetLocalizedString("Flexcrypt.EnterDrivePassForm.LabelInfo");
            this.labelXPassword.Text = languageManager.GetLocalizedString("Flexcrypt.EnterDrivePassForm.LabelPassword");
            // The OK and Cancel captions use shared keys rather than form-specific ones, so they
            // match the same buttons elsewhere.
            this.buttonOk.Text = languageManager.GetLocalizedString("Ok");
            this.buttonCancel.Text = languageManager.GetLocalizedString("Cancel");
        }
    }
}
