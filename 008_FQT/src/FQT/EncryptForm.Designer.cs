using DevComponents.DotNetBar;
namespace FQT
{
	partial class EncryptForm : DevComponents.DotNetBar.Office2007Form
	{
		private	global::System.ComponentModel.IContainer components;
		private	global::DevComponents.DotNetBar.ButtonX buttonXEncrypt;
		private	global::DevComponents.DotNetBar.ButtonX buttonXCancel;
		private	global::LanvoTor.ImageGroupBox imageGroupBox1;
		private	global::DevComponents.DotNetBar.Controls.TextBoxX textBoxXRetype;
		private	global::DevComponents.DotNetBar.LabelX labelX2;
		private	global::DevComponents.DotNetBar.LabelX labelX1;
		public	global::DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassword;

		protected	override	void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private	void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::FQT.EncryptForm));
			this.buttonXEncrypt = new global::DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new global::DevComponents.DotNetBar.ButtonX();
			this.imageGroupBox1 = new global::LanvoTor.ImageGroupBox();
			this.textBoxXRetype = new global::DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
			this.textBoxXPassword = new global::DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
			this.imageGroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.buttonXEncrypt.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXEncrypt.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXEncrypt.Location = new global::System.Drawing.Point(180, 151);
			this.buttonXEncrypt.Name = "buttonXEncrypt";
			this.buttonXEncrypt.Size = new global::System.Drawing.Size(75, 23);
			this.buttonXEncrypt.TabIndex = 3;
			this.buttonXEncrypt.Text = "FQT.EncryptForm.ButtonEncrypt";
			this.buttonXEncrypt.Click += new global::System.EventHandler(this.buttonXEncrypt_Click);
			this.buttonXCancel.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCancel.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.buttonXCancel.Location = new global::System.Drawing.Point(261, 151);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new global::System.Drawing.Size(75, 23);
			this.buttonXCancel.TabIndex = 4;
			this.buttonXCancel.Text = "Cancel";
			this.imageGroupBox1.Controls.Add(this.textBoxXRetype);
			this.imageGroupBox1.Controls.Add(this.labelX2);
			this.imageGroupBox1.Controls.Add(this.textBoxXPassword);
			this.imageGroupBox1.Controls.Add(this.labelX1);
			this.imageGroupBox1.Icon = ((global::System.Drawing.Icon)(resources.GetObject("imageGroupBox1.Icon")));
			this.imageGroupBox1.Location = new global::System.Drawing.Point(12, 12);
			this.imageGroupBox1.Name = "imageGroupBox1";
			this.imageGroupBox1.Size = new global::System.Drawing.Size(324, 122);
			this.imageGroupBox1.TabIndex = 2;
			this.imageGroupBox1.TabStop = false;
			this.imageGroupBox1.Text = "FQT.EncryptForm.GroupBoxPassword";
			this.textBoxXRetype.Border.Class = "TextBoxBorder";
			this.textBoxXRetype.Location = new global::System.Drawing.Point(142, 76);
			this.textBoxXRetype.Name = "textBoxXRetype";
			this.textBoxXRetype.PasswordChar = '*';
			this.textBoxXRetype.Size = new global::System.Drawing.Size(154, 20);
			this.textBoxXRetype.TabIndex = 2;
			this.labelX2.AutoSize = true;
			this.labelX2.Location = new global::System.Drawing.Point(96, 78);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new global::System.Drawing.Size(155, 15);
			this.labelX2.TabIndex = 2;
			this.labelX2.Text = "FQT.EncryptForm.LabelRetype";
			this.textBoxXPassword.Border.Class = "TextBoxBorder";
			this.textBoxXPassword.Location = new global::System.Drawing.Point(142, 50);
			this.textBoxXPassword.Name = "textBoxXPassword";
			this.textBoxXPassword.PasswordChar = '*';
			this.textBoxXPassword.Size = new global::System.Drawing.Size(154, 20);
			this.textBoxXPassword.TabIndex = 1;
			this.labelX1.AutoSize = true;
			this.labelX1.Location = new global::System.Drawing.Point(82, 52);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new global::System.Drawing.Size(169, 15);
			this.labelX1.TabIndex = 1;
			this.labelX1.Text = "FQT.EncryptForm.LabelPassword";
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(349, 188);
			this.Controls.Add(this.imageGroupBox1);
			this.Controls.Add(this.buttonXCancel);
			this.Controls.Add(this.buttonXEncrypt);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EncryptForm";
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FQT.EncryptForm.Caption";
			this.TopMost = true;
			this.Load += new global::System.EventHandler(this.EncryptForm_Load);
			this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.EncryptForm_FormClosing);
			this.imageGroupBox1.ResumeLayout(false);
			this.imageGroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
