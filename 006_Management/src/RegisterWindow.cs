/*
 * Collects the user's name, company, e-mail and use in a fixed dialog, prefilled from the settings
 * object passed in. The four text fields start from FirstName, LastName, CompanyName and Email,
 * while Use always starts at Home. OK validates the input, writes all five values back into that
 * same settings object, saves it to its fullFileName and closes with OK. Cancel closes without
 * touching the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Management
{
	/// <summary>
	/// First-run registration: first and last name, company, e-mail and use (Home or Business).
	/// OK checks the e-mail and stores the answers in system.config; the main window then sends
	/// them to the vendor.
	/// </summary>
	public class RegisterWindow : Office2007Form
	{
		private readonly SystemSettings systemSettings;
		public TextBoxX textBoxXFirstName = new TextBoxX(), textBoxXLastName = new TextBoxX();
		public TextBoxX textBoxXCompany = new TextBoxX(), textBoxXEmail = new TextBoxX();
		public ComboBox comboBoxUse = new ComboBox();
		private readonly ButtonX buttonXOk = new ButtonX(), buttonXCancel = new ButtonX();

		public RegisterWindow(SystemSettings systemSettings)
		{
			this.systemSettings = systemSettings;
			this.Text = "Register Flexcrypt";
			this.Name = "RegisterWindow";
			string[] labels = { "First name:", "Last name:", "Company:", "E-mail:", "Use:" };
			Control[] fields = { textBoxXFirstName, textBoxXLastName, textBoxXCompany, textBoxXEmail, comboBoxUse };
			// Each row sits 30 pixels below the one before it, and each label is 4 pixels lower
			// than its field. For example, E-mail (i = 3) has its field at y 102 and its label at
			// y 106.
			for (int i = 0; i < fields.Length; i++)
			{
				this.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 16 + i * 30), AutoSize = true });
				fields[i].SetBounds(100, 12 + i * 30, 220, 20);
				this.Controls.Add(fields[i]);
			}
			this.comboBoxUse.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxUse.Items.AddRange(new object[] { "Home", "Business" });
			this.comboBoxUse.SelectedIndex = 0;
			this.textBoxXFirstName.Text = Value("FirstName");
			this.textBoxXLastName.Text = Value("LastName");
			this.textBoxXCompany.Text = Value("CompanyName");
			this.textBoxXEmail.Text = Value("Email");
			this.buttonXOk.Text = "Ok";
			this.buttonXOk.SetBounds(164, 168, 75, 23);
			this.buttonXOk.Click += new EventHandler(this.buttonXOk_Click);
			this.buttonXCancel.Text = "Cancel";
			this.buttonXCancel.SetBounds(245, 168, 75, 23);
			// Cancel closes the modal dialog through its DialogResult alone, with no handler, so
			// nothing is saved.
			this.buttonXCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.buttonXOk);
			this.Controls.Add(this.buttonXCancel);
			// Enter runs the OK handler and Esc presses Cancel.
			this.AcceptButton = this.buttonXOk;
			this.CancelButton = this.buttonXCancel;
			this.ClientSize = new Size(334, 204);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		private string Value(string name)
		{
			return (string)((ConfigSetting)systemSettings.settings[name]).value;
		}

		private void buttonXOk_Click(object sender, EventArgs e)
		{
			// Both names must be non-blank after trimming, and the trimmed e-mail must pass
			// IsValidEmail; the company may be empty. On failure the dialog stays open and no
			// setting changes.
			if (this.textBoxXFirstName.Text.Trim() == "" || this.textBoxXLastName.Text.Trim() == ""
				|| !LanvoTor.Functions.StringHandling.IsValidEmail(this.textBoxXEmail.Text.Trim()))
			{
				MessageBoxEx.Show(this, "Please enter your name and a valid e-mail address.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			((ConfigSetting)systemSettings.settings["FirstName"]).value = this.textBoxXFirstName.Text.Trim();
			((ConfigSetting)systemSettings.settings["LastName"]).value = this.textBoxXLastName.Text.Trim();
			((ConfigSetting)systemSettings.settings["CompanyName"]).value = this.textBoxXCompany.Text.Trim();
			((ConfigSetting)systemSettings.settings["Email"]).value = this.textBoxXEmail.Text.Trim();
			((ConfigSetting)systemSettings.settings["Use"]).value = this.comboBoxUse.Text;
			// The save happens before DialogResult is set, so if SaveXmlToFile throws, the dialog
			// never reports OK.
			systemSettings.SaveXmlToFile(systemSettings.fullFileName);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
