using DevComponents.DotNetBar;
namespace FQT
{
	partial class ReadOnlyForm : DevComponents.DotNetBar.Office2007Form
	{
		private	global::System.ComponentModel.IContainer components;
		private	global::LanvoTor.ImageGroupBox imageGroupBox1;
		private	global::DevComponents.DotNetBar.ButtonX buttonXClose;
		private	global::DevComponents.DotNetBar.LabelX labelXInfo;
		private	global::LanvoTor.EnhancedTextBox.EnhancedTextBox textBoxData;

		protected	override	void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private	void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::FQT.ReadOnlyForm));
			this.imageGroupBox1 = new global::LanvoTor.ImageGroupBox();
			this.labelXInfo = new global::DevComponents.DotNetBar.LabelX();
			this.textBoxData = new global::LanvoTor.EnhancedTextBox.EnhancedTextBox();
			this.buttonXClose = new global::DevComponents.DotNetBar.ButtonX();
			this.imageGroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.imageGroupBox1.Controls.Add(this.labelXInfo);
			this.imageGroupBox1.Controls.Add(this.textBoxData);
			this.imageGroupBox1.Icon = ((global::System.Drawing.Icon)(resources.GetObject("imageGroupBox1.Icon")));
			this.imageGroupBox1.Location = new global::System.Drawing.Point(12, 12);
			this.imageGroupBox1.Name = "imageGroupBox1";
			this.imageGroupBox1.Size = new global::System.Drawing.Size(497, 266);
			this.imageGroupBox1.TabIndex = 6;
			this.imageGroupBox1.TabStop = false;
			this.imageGroupBox1.Text = "Decryption/encryption";
			this.labelXInfo.Location = new global::System.Drawing.Point(60, 54);
			this.labelXInfo.Name = "labelXInfo";
			this.labelXInfo.Size = new global::System.Drawing.Size(395, 26);
			this.labelXInfo.TabIndex = 1;
			this.labelXInfo.Text = "The textarea you tried to %%ACTION%% in is read only therefore your\r\n%%ACTIONED%%" + " text is displayed here.";
			this.textBoxData.BackColor = global::System.Drawing.Color.White;
			this.textBoxData.Font = new global::System.Drawing.Font("Lucida Console", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxData.Location = new global::System.Drawing.Point(60, 92);
			this.textBoxData.Multiline = true;
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.ReadOnly = true;
			this.textBoxData.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxData.Size = new global::System.Drawing.Size(413, 153);
			this.textBoxData.TabIndex = 0;
			this.buttonXClose.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXClose.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXClose.Location = new global::System.Drawing.Point(434, 297);
			this.buttonXClose.Name = "buttonXClose";
			this.buttonXClose.Size = new global::System.Drawing.Size(75, 23);
			this.buttonXClose.TabIndex = 7;
			this.buttonXClose.Text = "Close";
			this.buttonXClose.Click += new global::System.EventHandler(this.buttonXClose_Click);
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(552, 366);
			this.Controls.Add(this.buttonXClose);
			this.Controls.Add(this.imageGroupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new global::System.Drawing.Size(560, 400);
			this.Name = "ReadOnlyForm";
			this.ShowIcon = false;
			this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Read only";
			this.TopMost = true;
			this.Resize += new global::System.EventHandler(this.ReadOnlyForm_Resize);
			this.imageGroupBox1.ResumeLayout(false);
			this.imageGroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
