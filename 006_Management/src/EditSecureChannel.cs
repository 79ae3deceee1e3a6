/*
 * A fixed-size dialog that gathers credentials for a given ChannelType: it builds a masked
 * passphrase-and-retype page and a modulus-and-exponent page, then drops whichever page does not
 * match the type. Ok and Cancel close it through their DialogResult, and the entered values stay
 * in public text boxes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Management
{
	public class EditSecureChannel : Form
	{
		public ChannelType type;

		private Button buttonOk;
		private Button buttonCancel;
		private TabPage tabPagePassphrase;
		private TabControl tabControlUser;
		private TabPage tabPagePublicKey;
		private Label label12;
		public TextBox textBoxPublicExponent;
		private Label label11;
		public TextBox textBoxPublicModulus;
		private Label label7;
		private TextBox textBoxRetypePass;
		private Label label6;
		public TextBox textBoxPass;
		private System.ComponentModel.Container components = null;

		public EditSecureChannel(ChannelType type)
		{
			InitializeComponent();
			this.type = type;

			// A value matching neither case removes no tab, so both pages stay.
			switch (type)
			{
				case ChannelType.Passphrase:
					tabPagePassphrase.Visible = true;
					tabControlUser.TabPages.Remove(tabPagePublicKey);
					break;

				case ChannelType.RSAPublicKey:
					tabControlUser.TabPages.Remove(tabPagePassphrase);
					tabPagePublicKey.Visible = true;
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Adds both tab pages, so the constructor must call it before removing one.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.tabPagePassphrase = new TabPage();
			this.tabControlUser = new TabControl();
			this.tabPagePublicKey = new TabPage();
			this.label12 = new Label();
			this.textBoxPublicExponent = new TextBox();
			this.label11 = new Label();
			this.textBoxPublicModulus = new TextBox();
			this.label7 = new Label();
			this.textBoxRetypePass = new TextBox();
			this.label6 = new Label();
			this.textBoxPass = new TextBox();
			this.tabPagePassphrase.SuspendLayout();
			this.tabControlUser.SuspendLayout();
			this.tabPagePublicKey.SuspendLayout();
			this.SuspendLayout();

			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Location = new Point(205, 165);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new Size(75, 23);
			buttonOk.TabIndex = 4;
			buttonOk.Text = "Ok";
			buttonOk.UseVisualStyleBackColor = true;

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(286, 165);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 23);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;

			tabPagePassphrase.BackColor = SystemColors.Control;
			tabPagePassphrase.Controls.Add(this.label7);
			tabPagePassphrase.Controls.Add(this.textBoxRetypePass);
			tabPagePassphrase.Controls.Add(this.label6);
			tabPagePassphrase.Controls.Add(this.textBoxPass);
			tabPagePassphrase.Location = new Point(4, 22);
			tabPagePassphrase.Name = "tabPagePassphrase";
			tabPagePassphrase.Padding = new Padding(3);
			tabPagePassphrase.Size = new Size(346, 122);
			tabPagePassphrase.TabIndex = 0;
			tabPagePassphrase.Text = "Passphrase";
			tabControlUser.Controls.Add(this.tabPagePassphrase);
			tabControlUser.Controls.Add(this.tabPagePublicKey);
			tabControlUser.Location = new Point(11, 11);
			tabControlUser.Name = "tabControlUser";
			tabControlUser.SelectedIndex = 0;
			tabControlUser.Size = new Size(354, 148);
			tabControlUser.TabIndex = 3;

			tabPagePublicKey.BackColor = SystemColors.Control;
			tabPagePublicKey.Controls.Add(this.label12);
			tabPagePublicKey.Controls.Add(this.textBoxPublicExponent);
			tabPagePublicKey.Controls.Add(this.label11);
			tabPagePublicKey.Controls.Add(this.textBoxPublicModulus);
			tabPagePublicKey.Location = new Point(4, 22);
			tabPagePublicKey.Name = "tabPagePublicKey";
			tabPagePublicKey.Padding = new Padding(3);
			tabPagePublicKey.Size = new Size(346, 122);
			tabPagePublicKey.TabIndex = 1;
			tabPagePublicKey.Text = "Public key";

			label12.AutoSize = true;
			label12.Location = new Point(7, 45);
			label12.Name = "label12";
			label12.Size = new Size(55, 13);
			label12.TabIndex = 19;
			label12.Text = "Exponent:";

			textBoxPublicExponent.BackColor = SystemColors.Control;
			textBoxPublicExponent.Location = new Point(63, 42);
			textBoxPublicExponent.Name = "textBoxPublicExponent";
			textBoxPublicExponent.Size = new Size(277, 20);
			textBoxPublicExponent.TabIndex = 18;

			label11.AutoSize = true;
			label11.Location = new Point(7, 19);
			label11.Name = "label11";
			label11.Size = new Size(50, 13);
			label11.TabIndex = 16;
			label11.Text = "Modulus:";

			textBoxPublicModulus.BackColor = SystemColors.Control;
			textBoxPublicModulus.Location = new Point(63, 16);
			textBoxPublicModulus.Name = "textBoxPublicModulus";
			textBoxPublicModulus.Size = new Size(277, 20);
			textBoxPublicModulus.TabIndex = 17;

			label7.AutoSize = true;
			label7.Location = new Point(9, 43);
			label7.Name = "label7";
			label7.Size = new Size(44, 13);
			label7.TabIndex = 11;
			label7.Text = "Retype:";

			textBoxRetypePass.Location = new Point(78, 40);
			textBoxRetypePass.Name = "textBoxRetypePass";
			textBoxRetypePass.PasswordChar = '*';
			textBoxRetypePass.Size = new Size(187, 20);
			textBoxRetypePass.TabIndex = 10;

			label6.AutoSize = true;
			label6.Location = new Point(9, 17);
			label6.Name = "label6";
			label6.Size = new Size(65, 13);
			label6.TabIndex = 9;
			label6.Text = "Passphrase:";

			textBoxPass.Location = new Point(78, 14);
			textBoxPass.Name = "textBoxPass";
			textBoxPass.PasswordChar = '*';
			textBoxPass.Size = new Size(187, 20);
			textBoxPass.TabIndex = 8;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(376, 196);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tabControlUser);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditSecureChannel";
			this.Text = "EditSecureChannel";
			this.tabPagePassphrase.ResumeLayout(false);
			this.tabPagePassphrase.PerformLayout();
			this.tabControlUser.ResumeLayout(false);
			this.tabPagePublicKey.ResumeLayout(false);
			this.tabPagePublicKey.PerformLayout();
			this.ResumeLayout(false);				
		}
	}
}
