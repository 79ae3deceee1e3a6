/*
 * A modal password prompt: a masked text box plus Ok and Cancel buttons whose DialogResult values
 * close the dialog and tell the caller which was pressed. The form has no control box, so those
 * two buttons are its only way out. The caller reads textBoxPass after ShowDialog returns.
 */
namespace Management
{
    using DevComponents.DotNetBar;
    using LanvoTor;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    public class EnterDBPassWindow : Office2007Form
    {
        /// <summary>
        /// Public so the caller can read the typed password after the dialog closes; PasswordChar
        /// masks the input with '*'.
        /// </summary>
        public TextBox textBoxPass;
        private Label label6;
        private ImageGroupBox imageGroupBox1;
        private ButtonX buttonXOk;
        private ButtonX buttonXCancel;
        private Label label1;
        private Container components;

        //constructor
        public EnterDBPassWindow()
        {
            this.InitializeComponent();
        }

        //dispose

        private void dispose()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.Drawing.Size size = new System.Drawing.Size(0x135, 0xc2);
            ComponentResourceManager manager = new ComponentResourceManager(typeof(EnterDBPassWindow));
            this.textBoxPass = new TextBox();
            this.label6 = new Label();
            this.imageGroupBox1 = new ImageGroupBox();
            this.label1 = new Label();
            this.buttonXOk = new ButtonX();
            this.buttonXCancel = new ButtonX();
            this.imageGroupBox1.SuspendLayout();
            base.SuspendLayout();
            System.Drawing.Point location = new System.Drawing.Point(80, 0x65);
            this.textBoxPass.Location = location;
            this.textBoxPass.Name = "textBoxPass";
            this.textBoxPass.PasswordChar = '*';
            size = new System.Drawing.Size(0xbb, 20);
            this.textBoxPass.Size = size;
            this.textBoxPass.TabIndex = 6;
            this.label6.AutoSize = true;
            location = new System.Drawing.Point(11, 0x68);
            this.label6.Location = location;
            this.label6.Name = "label6";
            size = new System.Drawing.Size(0x38, 13);
            this.label6.Size = size;
            this.label6.TabIndex = 7;
            this.label6.Text = "Password:";
            this.imageGroupBox1.Controls.Add(this.label1);
            this.imageGroupBox1.Controls.Add(this.label6);
            this.imageGroupBox1.Controls.Add(this.textBoxPass);
            this.imageGroupBox1.Icon = (Icon) manager.GetObject("imageGroupBox1.Icon");
            location = new System.Drawing.Point(12, 12);
            this.imageGroupBox1.Location = location;
            this.imageGroupBox1.Name = "imageGroupBox1";
            size = new System.Drawing.Size(0x11c, 0x8d);
            this.imageGroupBox1.Size = size;
            this.imageGroupBox1.TabIndex = 10;
            this.imageGroupBox1.TabStop = false;
            this.imageGroupBox1.Text = "Unlock database";
            this.label1.AutoSize = true;
            location = new System.Drawing.Point(11, 0x3b);
            this.label1.Location = location;
            this.label1.Name = "label1";
            size = new System.Drawing.Size(0xa7, 0x1a);
            this.label1.Size = size;
            this.label1.TabIndex = 8;
            this.label1.Text = "The database your trying to import\r\nis protected with a password.";
            this.buttonXOk.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXOk.DialogResult = DialogResult.OK;
            location = new System.Drawing.Point(140, 0x9f);
            this.buttonXOk.Location = location;
            this.buttonXOk.Name = "buttonXOk";
            size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonXOk.Size = size;
            this.buttonXOk.TabIndex = 14;
            this.buttonXOk.Text = "Ok";
            this.buttonXCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXCancel.DialogResult = DialogResult.Cancel;
            location = new System.Drawing.Point(0xdd, 0x9f);
            this.buttonXCancel.Location = location;
            this.buttonXCancel.Name = "buttonXCancel";
            size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonXCancel.Size = size;
            this.buttonXCancel.TabIndex = 15;
            this.buttonXCancel.Text = "Cancel";
            System.Drawing.SizeF ef = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleDimensions = ef;
            base.AutoScaleMode = AutoScaleMode.Font;
            size = new System.Drawing.Size(0x135, 0xc2);
            base.ClientSize = size;
            base.ControlBox = false;
            base.Controls.Add(this.buttonXCancel);
            base.Controls.Add(this.buttonXOk);
            base.Controls.Add(this.imageGroupBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EnterDBPassWindow";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enter password";
            base.TopMost = true;
            this.imageGroupBox1.ResumeLayout(false);
            this.imageGroupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// When disposing, the owned components are released first, and the finally block still
        /// runs base disposal if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
