/*
 * Modal prompt that shows a read-only message, asks for a masked password and offers a checkbox,
 * closing with OK or Cancel. The constructor builds the controls, replaces their placeholder key
 * texts with localized strings and then fills in the message. Callers read the entered password
 * and the checkbox state through the public fields after the dialog closes.
 */
namespace Management
{
    using LanvoTor;
    using DevComponents.DotNetBar;
    using Languages;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class DecryptionPassphrase : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private LanguageManager languageManager;

        /// <summary>
        /// languageManager must be stored before LocalizeComponents runs, and the message can only
        /// be set after InitializeComponent has created textBoxMessage.
        /// </summary>
        public DecryptionPassphrase(string message, LanguageManager languageManager)
        {
            // flag stays false if any step throws, so the finally block disposes the half-built
            // form before the exception propagates.
            bool flag = false;
            try
            {
                this.languageManager = languageManager;
                this.InitializeComponent();
                this.LocalizeComponents();
                this.textBoxMessage.Text = message;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.checkBoxAlways = new System.Windows.Forms.CheckBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxDecrypt = new ImageGroupBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPass = new System.Windows.Forms.TextBox();
            this.groupBoxDecrypt.SuspendLayout();
            base.SuspendLayout();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(DecryptionPassphrase));
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(7, 8);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(0x100, 13);
            this.labelMessage.TabIndex = 0x15;
            this.labelMessage.Text = "Flexcrypt.DecryptionPassphraseForm.Label.Message";
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.Location = new System.Drawing.Point(9, 0x18);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(0x14f, 0x44);
            this.textBoxMessage.TabIndex = 20;
            this.checkBoxAlways.AutoSize = true;
            this.checkBoxAlways.Location = new System.Drawing.Point(0x1b, 0xc5);
            this.checkBoxAlways.Name = "checkBoxAlways";
            this.checkBoxAlways.Size = new System.Drawing.Size(0x112, 0x11);
            this.checkBoxAlways.TabIndex = 0x13;
            this.checkBoxAlways.Text = "Flexcrypt.DecryptionPassphraseForm.CheckBox.Add";
            this.checkBoxAlways.UseVisualStyleBackColor = true;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(0x10d, 0xed);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.ButtonCancel.TabIndex = 15;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.buttonOk.CausesValidation = false;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(0xbc, 0xed);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonOk.TabIndex = 14;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.groupBoxDecrypt.Controls.Add(this.labelPassword);
            this.groupBoxDecrypt.Controls.Add(this.textBoxPass);
            this.groupBoxDecrypt.Icon = ((System.Drawing.Icon)(manager.GetObject("groupBoxDecrypt.Icon")));
            this.groupBoxDecrypt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBoxDecrypt.Location = new System.Drawing.Point(10, 0x6c);
            this.groupBoxDecrypt.Name = "groupBoxDecrypt";
            this.groupBoxDecrypt.Size = new System.Drawing.Size(0x14e, 0x79);
            this.groupBoxDecrypt.TabIndex = 0x16;
            this.groupBoxDecrypt.TabStop = false;
            this.groupBoxDecrypt.Text = "Flexcrypt.DecryptionPassphraseForm.GroupBox.Password";
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(14, 0x3d);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(0x103, 13);
            this.labelPassword.TabIndex = 0x18;
            this.labelPassword.Text = "Flexcrypt.DecryptionPassphraseForm.Label.Password";
            this.textBoxPass.Location = new System.Drawing.Point(0x6c, 0x3a);
            this.textBoxPass.Name = "textBoxPass";
            this.textBoxPass.PasswordChar = '*';
            this.textBoxPass.Size = new System.Drawing.Size(0xbb, 20);
            this.textBoxPass.TabIndex = 0x17;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x166, 272);
            base.Controls.Add(this.labelMessage);
            base.Controls.Add(this.textBoxMessage);
            base.Controls.Add(this.checkBoxAlways);
            base.Controls.Add(this.ButtonCancel);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.groupBoxDecrypt);
            base.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DecryptionPassphrase";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.DecryptionPassphraseForm.Caption";
            base.TopMost = true;
            this.groupBoxDecrypt.ResumeLayout(false);
            this.groupBoxDecrypt.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Overwrites the key strings set in InitializeComponent with the language manager's
        /// translations for the same keys.
        /// </summary>
        private void LocalizeComponents()
        {
            this.labelMessage.Text = this.languageManager.GetLocalizedString("Flexcrypt.DecryptionPassphraseForm.Label.Message");
            this.checkBoxAlways.Text = this.languageManager.GetLocalizedString("Flexcrypt.DecryptionPassphraseForm.CheckBox.Add");
            this.ButtonCancel.Text = this.languageManager.GetLocalizedString("Cancel");
            this.buttonOk.Text = this.languageManager.GetLocalizedString("Ok");
            this.groupBoxDecrypt.Text = this.languageManager.GetLocalizedString("Flexcrypt.DecryptionPassphraseForm.GroupBox.Password");
            this.labelPassword.Text = this.languageManager.GetLocalizedString("Flexcrypt.DecryptionPassphraseForm.Label.Password");
            this.Text = this.languageManager.GetLocalizedString("Flexcrypt.DecryptionPassphraseForm.Caption");
        }

        public CheckBox checkBoxAlways;
        private Button ButtonCancel;
        private Button buttonOk;
        private ImageGroupBox groupBoxDecrypt;
        private Label labelMessage;
        private Label labelPassword;
        public TextBox textBoxMessage;
        public TextBox textBoxPass;
    }
}
