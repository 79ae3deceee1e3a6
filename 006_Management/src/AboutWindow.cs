/*
 * Shows a fixed-size, always-on-top About dialog whose body text and icon come from the form's
 * resources. It has a Close button and two links, and each link starts a fixed web address through
 * the shell. The form keeps no state beyond its controls.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Management
{
    public class AboutWindow : Office2007Form
    {
        private ButtonX buttonClose;
        private LinkLabel linkLabel1;
        private LanvoTor.ImageGroupBox imageGroupBox1;
        private RichTextBox richTextBox1;
        private Container components;

        /// <summary>
        /// If InitializeComponent throws, flag stays false, and the finally block disposes the
        /// half-built form before the exception propagates.
        /// </summary>
        public AboutWindow()
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();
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
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutWindow));
            this.buttonClose = new ButtonX();
            this.linkLabel1 = new LinkLabel();
            this.imageGroupBox1 = new LanvoTor.ImageGroupBox();
            this.richTextBox1 = new RichTextBox();
            this.imageGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.buttonClose.AccessibleRole = AccessibleRole.PushButton;
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(487, 329);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(82, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(9, 339);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(191, 13);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Visit  Example Security Group";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.imageGroupBox1.Controls.Add((Control)this.richTextBox1);
            this.imageGroupBox1.Icon = (Icon)componentResourceManager.GetObject("imageGroupBox1.Icon");
            this.imageGroupBox1.Location = new Point(12, 12);
            this.imageGroupBox1.Name = "imageGroupBox1";
            this.imageGroupBox1.Size = new Size(557, 303);
            this.imageGroupBox1.TabIndex = 11;
            this.imageGroupBox1.TabStop = false;
            this.imageGroupBox1.Text = " ";
            this.richTextBox1.Cursor = Cursors.Arrow;
            this.richTextBox1.Location = new Point(29, 62);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.richTextBox1.Size = new Size(508, 220);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = componentResourceManager.GetString("richTextBox1.Text");
            this.richTextBox1.LinkClicked += new LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add((Control)this.linkLabel1);
            this.Controls.Add((Control)this.buttonClose);
            this.Controls.Add((Control)this.imageGroupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(AboutWindow);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.TopMost = true;
            this.imageGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// Every link in the rich text box opens the same address, because the clicked link's text
        /// in e is not consulted.
        /// </summary>
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start("http://www.product.example");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed cleanup runs dispose() first and then base.Dispose(true) in the finally
            // block, even if dispose() throws. The return skips the base.Dispose(false) call,
            // which only the non-disposing path reaches.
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
