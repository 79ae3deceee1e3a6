/*
 * Presents a small localized dialog with Ok, shut-down and Cancel buttons and a "don't show again"
 * box. The constructor builds the controls, then replaces each designer placeholder text with a
 * string from the supplied LanguageManager. Results are left in public fields for the caller to
 * read once the dialog returns: shutdown records whether the shut-down button was pressed, and
 * checkBoxDontShowAgain exposes the box's state.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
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
    public class MinimizeWindow : Office2007Form
    {
        /// <summary>
        /// Supplied by the caller and read only by LocalizeComponents.
        /// </summary>
        private LanguageManager languageManager;
        private ButtonX buttonOk;
        private Label labelInformation;
        private ImageGroupBox groupBoxInformation;
        private ButtonX buttonShutDown;
        public CheckBoxX checkBoxDontShowAgain;
        /// <summary>
        /// Becomes true only when the shut-down button is clicked, and the constructor sets it to
        /// false.
        /// </summary>
        public bool shutdown;
        private ButtonX buttonCancel;
        private Container components;

        public MinimizeWindow(LanguageManager languageManager)
        {
            bool flag = false;
            try
            {
                this.languageManager = languageManager;
                this.InitializeComponent();
                // Must follow InitializeComponent, because LocalizeComponents writes to controls
                // that InitializeComponent creates and would hit null references before that.
                this.LocalizeComponents();
                this.shutdown = false;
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
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MinimizeWindow));
            this.buttonOk = new ButtonX();
            this.labelInformation = new Label();
            this.groupBoxInformation = new ImageGroupBox();
            this.buttonShutDown = new ButtonX();
            this.checkBoxDontShowAgain = new CheckBoxX();
            this.buttonCancel = new ButtonX();
            this.groupBoxInformation.SuspendLayout();
            this.SuspendLayout();
            this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(200, 167);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.labelInformation.AutoSize = true;
            this.labelInformation.Location = new Point(16, 54);
            this.labelInformation.Name = "labelInformation";
            this.labelInformation.Size = new Size(308, 39);
            this.labelInformation.TabIndex = 2;
            this.labelInformation.Text = "Flexcrypt.MinimizeForm.LabelInformation";
            this.groupBoxInformation.Controls.Add((Control)this.labelInformation);
            this.groupBoxInformation.Icon = (Icon)componentResourceManager.GetObject("groupBoxInformation.Icon");
            this.groupBoxInformation.Location = new Point(12, 9);
            this.groupBoxInformation.Name = "groupBoxInformation";
            this.groupBoxInformation.Size = new Size(344, 112);
            this.groupBoxInformation.TabIndex = 3;
            this.groupBoxInformation.TabStop = false;
            this.groupBoxInformation.Text = "Flexcrypt.MinimizeForm.GroupBoxInformation";
            this.buttonShutDown.AccessibleRole = AccessibleRole.PushButton;
            this.buttonShutDown.DialogResult = DialogResult.OK;
            this.buttonShutDown.Location = new Point(12, 167);
            this.buttonShutDown.Name = "buttonShutDown";
            this.buttonShutDown.Size = new Size(127, 23);
            this.buttonShutDown.TabIndex = 4;
            this.buttonShutDown.Text = "Flexcrypt.MinimizeForm.ButtonShutDown";
            this.buttonShutDown.Click += new EventHandler(this.buttonShutDown_Click);
            this.checkBoxDontShowAgain.AutoSize = true;
            this.checkBoxDontShowAgain.Location = new Point(12, 127);
            this.checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
            this.checkBoxDontShowAgain.Size = new Size(175, 15);
            this.checkBoxDontShowAgain.TabIndex = 5;
            this.checkBoxDontShowAgain.Text = "Flexcrypt.MinimizeForm.CheckBoxDontShowAgain";
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.Location = new Point(281, 167);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(368, 202);
            this.Controls.Add((Control)this.buttonCancel);
            this.Controls.Add((Control)this.checkBoxDontShowAgain);
            this.Controls.Add((Control)this.buttonShutDown);
            this.Controls.Add((Control)this.buttonOk);
            this.Controls.Add((Control)this.groupBoxInformation);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(MinimizeWindow);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.MinimizeForm.Caption";
            this.TopMost = true;
            this.groupBoxInformation.ResumeLayout(false);
            this.groupBoxInformation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each key equals the placeholder text set in InitializeComponent, except for Ok and
        /// Cancel, which use shared keys.
        /// </summary>
        private void LocalizeComponents()
        {
            this.Text = this.languageManager.GetLocalizedString("Flexcrypt.MinimizeForm.Caption");
            this.buttonCancel.Text = this.languageManager.GetLocalizedString("Cancel");
            this.checkBoxDontShowAgain.Text = this.languageManager.GetLocalizedString("Flexcrypt.MinimizeForm.CheckBoxDontShowAgain");
            this.buttonShutDown.Text = this.languageManager.GetLocalizedString("Flexcrypt.MinimizeForm.ButtonShutDown");
            this.groupBoxInformation.Text = this.languageManager.GetLocalizedString("Flexcrypt.MinimizeForm.GroupBoxInformation");
            this.labelInformation.Text = this.languageManager.GetLocalizedString("Flexcrypt.MinimizeForm.LabelInformation");
            this.buttonOk.Text = this.languageManager.GetLocalizedString("Ok");
        }

        /// <summary>
        /// buttonCancel has no DialogResult of its own, so the form is closed explicitly here.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes with OK right after this handler
        /// sets the flag. Only shutdown tells this close apart from one made with the Ok button.
        /// </summary>
        private void buttonShutDown_Click(object sender, EventArgs e)
        {
            this.shutdown = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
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
