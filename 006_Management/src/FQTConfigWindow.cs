/*
 * Shows a fixed dialog for picking the text-encryption hot key from three drop-down lists: two
 * modifiers and a letter. The constructor fills the lists, then preselects each one from the
 * string stored under SysKey1, SysKey2 or AlphaKey in the shared SystemSettings. OK writes the
 * chosen texts back into those same settings, saves the file and closes with DialogResult.OK.
 * Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Languages;

namespace Management
{
	/// <summary>
	/// The text-encryption hot key: two modifiers (SysKey1, SysKey2, each may be None) and a letter
	/// (AlphaKey). OK saves them to system.config and returns OK.
	/// </summary>
	public class FQTConfigWindow : Office2007Form
	{
		/// <summary>
		/// "None" comes first, so the index-0 default in Select leaves a modifier switched off when
		/// no stored name matches.
		/// </summary>
		private static readonly object[] modifiers = { "None", "Control", "Alt", "Shift" };
		private readonly SystemSettings systemSettings;
		private readonly LanguageManager languageManager;
		public ComboBox comboBoxSysKey1 = new ComboBox();
		public ComboBox comboBoxSysKey2 = new ComboBox();
		public ComboBox comboBoxAlphaKey = new ComboBox();
		private readonly Label labelHotKey = new Label();
		private readonly ButtonX buttonXOk = new ButtonX();
		private readonly ButtonX buttonXCancel = new ButtonX();

		public FQTConfigWindow(SystemSettings systemSettings, LanguageManager languageManager)
		{
			this.systemSettings = systemSettings;
			this.languageManager = languageManager;
			this.Name = "FQTConfigWindow";
			this.Text = languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarTextSettings");
			this.labelHotKey.Text = "Hot keys:";
			this.labelHotKey.Location = new Point(12, 18);
			this.labelHotKey.AutoSize = true;
			// The boxes sit left to right in 95-pixel steps, at x = 90, 185 and 280.
			ComboBox[] boxes = { comboBoxSysKey1, comboBoxSysKey2, comboBoxAlphaKey };
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
				boxes[i].Location = new Point(90 + i * 95, 14);
				boxes[i].Size = new Size(85, 21);
				this.Controls.Add(boxes[i]);
			}
			comboBoxSysKey1.Items.AddRange(modifiers);
			comboBoxSysKey2.Items.AddRange(modifiers);
			for (char c = 'A'; c <= 'Z'; c++)
				comboBoxAlphaKey.Items.Add(c.ToString());
			// The items must be filled before these calls, because Select matches against them.
			// Each of the three settings must already exist and hold a string, or the casts in
			// Select fail.
			Select(comboBoxSysKey1, "SysKey1");
			Select(comboBoxSysKey2, "SysKey2");
			Select(comboBoxAlphaKey, "AlphaKey");
			this.buttonXOk.Text = languageManager.GetLocalizedString("Ok");
			this.buttonXOk.Location = new Point(200, 52);
			this.buttonXOk.Size = new Size(75, 23);
			this.buttonXOk.Click += new EventHandler(this.buttonXOk_Click);
			this.buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");
			this.buttonXCancel.Location = new Point(285, 52);
			this.buttonXCancel.Size = new Size(75, 23);
			// Cancel closes through its DialogResult alone and never touches systemSettings.
			this.buttonXCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.labelHotKey);
			this.Controls.Add(this.buttonXOk);
			this.Controls.Add(this.buttonXCancel);
			this.AcceptButton = this.buttonXOk;
			this.CancelButton = this.buttonXCancel;
			this.ClientSize = new Size(372, 87);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		// Selects the stored key name, ignoring case; an unknown one leaves the first choice.
		private void Select(ComboBox box, string setting)
		{
			string stored = (string)((ConfigSetting)systemSettings.settings[setting]).value;
			// Index 0 is set first so an unmatched name still leaves a selection. For example, a
			// stored "alt" matches "Alt" at index 2 and overrides it.
			box.SelectedIndex = 0;
			for (int i = 0; i < box.Items.Count; i++)
				if (string.Compare((string)box.Items[i], stored, true) == 0)
					box.SelectedIndex = i;
		}

		private void buttonXOk_Click(object sender, EventArgs e)
		{
			((ConfigSetting)systemSettings.settings["SysKey1"]).value = comboBoxSysKey1.Text;
			((ConfigSetting)systemSettings.settings["SysKey2"]).value = comboBoxSysKey2.Text;
			((ConfigSetting)systemSettings.settings["AlphaKey"]).value = comboBoxAlphaKey.Text;
			// Writes to the file the settings were loaded from; DialogResult is set only after the
			// save returns.
			systemSettings.SaveXmlToFile(systemSettings.fullFileName);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
