/*
 * Collects a passphrase typed twice into masked boxes and accepts it only when both entries match.
 * LocalizeComponents first fills the labels from the LanguageManager, and buttonOk_Click then
 * performs the check. On success the form closes with DialogResult.OK, and the caller reads the
 * value from the public textBoxPass. Cancel closes the form through the button's own
 * DialogResult.Cancel and skips the check.
 */
using DevComponents.DotNetBar;
using Languages;
using LanvoTor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Management
{
    public class PassphraseVerification : Office2007Form
    {
        private LanguageManager languageManager;
        private Label labelPassphrase;
        /// <summary>
        /// Public so the caller can read the accepted passphrase. textBoxVerify is public too, but
        /// after success it holds the same text.
        /// </summary>
        public TextBox textBoxPass;
        /// <summary>
        /// Has no DialogResult, unlike buttonCancel, so OK is set only by buttonOk_Click after a
        /// successful comparison.
        /// </summary>
        private Button buttonOk;
        private Label labelVerify;
        public TextBox textBoxVerify;
        private Button buttonCancel;
        private ImageGroupBox imageGroupBoxPassphrase;
        private Container components;

        public PassphraseVerification(LanguageManager languageManager)
        {
            bool flag = false;
            try
            {
                this.languageManager = languageManager;
                this.InitializeComponent();
                // Runs after InitializeComponent because it sets Text on the controls created
                // there.
                this.LocalizeComponents();
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }
        }

        private void dispose()
        {
            if (this.components == null)
                return;
            this.components.Dispose();
        }

        private void InitializeComponent()
        {
            ImageGroupBox imageGroupBox;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PassphraseVerification));
            this.labelPassphrase = new Label();
            this.textBoxPass = new TextBox();
            this.buttonOk = new Button();
            this.labelVerify = new Label();
            this.textBoxVerify = new TextBox();
            this.buttonCancel = new Button();
            imageGroupBox = new ImageGroupBox();
            this.imageGroupBoxPassphrase = imageGroupBox;
            imageGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.labelPassphrase.AutoSize = true;
            this.labelPassphrase.Location = new Point(10, 53);
            this.labelPassphrase.Name = "labelPassphrase";
            this.labelPassphrase.Size = new Size(208, 13);
            this.labelPassphrase.TabIndex = 10;
            this.labelPassphrase.Text = "Flexcrypt.PassphraseVerifyForm.LabelPass";
            this.textBoxPass.Location = new Point(79, 50);
            this.textBoxPass.Name = "textBoxPass";
            this.textBoxPass.PasswordChar = '*';
            this.textBoxPass.Size = new Size(187, 20);
            this.textBoxPass.TabIndex = 9;
            this.buttonOk.Location = new Point(139, 137);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.labelVerify.AutoSize = true;
            this.labelVerify.Location = new Point(10, 79);
            this.labelVerify.Name = "labelVerify";
            this.labelVerify.Size = new Size(211, 13);
            this.labelVerify.TabIndex = 12;
            this.labelVerify.Text = "Flexcrypt.PassphraseVerifyForm.LabelVerify";
            this.labelVerify.Click += new EventHandler(this.label1_Click);
            this.textBoxVerify.Location = new Point(79, 76);
            this.textBoxVerify.Name = "textBoxVerify";
            this.textBoxVerify.PasswordChar = '*';
            this.textBoxVerify.Size = new Size(187, 20);
            this.textBoxVerify.TabIndex = 11;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(220, 137);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.imageGroupBoxPassphrase.Controls.Add((Control)this.textBoxVerify);
            this.imageGroupBoxPassphrase.Controls.Add((Control)this.textBoxPass);
            this.imageGroupBoxPassphrase.Controls.Add((Control)this.labelVerify);
            this.imageGroupBoxPassphrase.Controls.Add((Control)this.labelPassphrase);
            this.imageGroupBoxPassphrase.Icon = (Icon)componentResourceManager.GetObject("imageGroupBoxPassphrase.Icon");
            this.imageGroupBoxPassphrase.Location = new Point(11, 11);
            this.imageGroupBoxPassphrase.Name = "imageGroupBoxPassphrase";
            this.imageGroupBoxPassphrase.Size = new Size(284, 120);
            this.imageGroupBoxPassphrase.TabIndex = 14;
            this.imageGroupBoxPassphrase.TabStop = false;
            this.imageGroupBoxPassphrase.Text = "Flexcrypt.PassphraseVerifyForm.GroupBox.Add";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(306, 168);
            this.Controls.Add((Control)this.buttonCancel);
            this.Controls.Add((Control)this.buttonOk);
            this.Controls.Add((Control)this.imageGroupBoxPassphrase);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PassphraseVerification";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.PassphraseVerifyForm.Caption";
            this.TopMost = true;
            this.imageGroupBoxPassphrase.ResumeLayout(false);
            this.imageGroupBoxPassphrase.PerformLayout();
            this.ResumeLayout(false);
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "Abc" against "abc" fails. Two empty
        /// boxes count as a match and are accepted.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.textBoxPass.Text != this.textBoxVerify.Text)
            {
                // The message box result is discarded. Only the verify box is cleared, so the
                // first entry is kept and the form stays open for another try.
                int num = (int)MessageBoxEx.Show((IWin32Window)this, this.languageManager.GetLocalizedString("Flexcrypt.PassphraseVerifyForm.MSG.Mismatch"), this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.textBoxVerify.Text = "";
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void LocalizeComponents()
        {
            this.labelPassphrase.Text = this.languageManager.GetLocalizedString("Flexcrypt.PassphraseVerifyForm.LabelPass");
            this.buttonOk.Text = this.languageManager.GetLocalizedString("Ok");
            this.labelVerify.Text = this.languageManager.GetLocalizedString("Flexcrypt.PassphraseVerifyForm.LabelVerify");
            this.buttonCancel.Text = this.languageManager.GetLocalizedString("Cancel");
            this.imageGroupBoxPassphrase.Text = this.languageManager.GetLocalizedString("Flexcrypt.PassphraseVerifyForm.GroupBox.Add");
            this.Text = this.languageManager.GetLocalizedString("Flexcrypt.PassphraseVerifyForm.Caption");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Uses the same cleanup order as the other forms: components first, then
            // base.Dispose(true) in the finally block.
            if (disposing)
            {
                try
                {
                    this.dispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
