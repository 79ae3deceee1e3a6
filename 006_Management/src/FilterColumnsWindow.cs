/*
 * Builds a fixed dialog that stacks one FilterColumn per filter down a scrolling panel, with OK
 * and Cancel (and, for e-mail, an auto-text button) along the bottom. AddFilter copies a filter's
 * Active flag and four ComboBox choices into a column by clicking the matching pictures, then
 * clears the column's dirty flag. OK copies each dirty column's state back into the same setting
 * objects and saves that filter's file. The derived windows call AddFilter from their constructors
 * after the base has built the panels, so columns appear in call order (IMAP, POP3, SMTP; MSN,
 * ICQ).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Languages;
using LanvoTor;

namespace Management
{
	/// <summary>
	/// What the e-mail and IM settings windows share: one FilterColumn per filter (on/off,
	/// encrypt for known and unknown recipients ALWAYS/NEVER/ASK, inform them), filled from the
	/// filter's settings, and OK writing the changed ones back to their files.
	/// </summary>
	public class FilterColumnsWindow : Office2007Form
	{
		protected readonly LanguageManager languageManager;
		/// <summary>
		/// Kept in the order AddFilter was called; OK walks this list, not the panel's controls.
		/// </summary>
		protected readonly List<FilterColumn> filterColumns = new List<FilterColumn>();
		protected readonly FlowLayoutPanel panelFilters = new FlowLayoutPanel();
		protected readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel();
		protected readonly ButtonX buttonXOk = new ButtonX();
		protected readonly ButtonX buttonXCancel = new ButtonX();

		protected FilterColumnsWindow(LanguageManager languageManager)
		{
			this.languageManager = languageManager;
			this.panelFilters.FlowDirection = FlowDirection.TopDown;
			this.panelFilters.WrapContents = false;
			this.panelFilters.AutoScroll = true;
			this.panelFilters.Dock = DockStyle.Fill;
			// Right-to-left flow puts the first button added at the right edge: Cancel, then OK to
			// its left, then any button a derived window adds.
			this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Height = 36;
			this.buttonXOk.Name = "buttonXOk";
			this.buttonXOk.Size = new Size(75, 23);
			this.buttonXOk.Click += new EventHandler(this.buttonXOk_Click);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new Size(75, 23);
			this.buttonXCancel.DialogResult = DialogResult.Cancel;
			this.panelButtons.Controls.Add(this.buttonXCancel);
			this.panelButtons.Controls.Add(this.buttonXOk);
			// Docking is laid out from the last control added back to the first, so the button
			// strip claims the bottom before the filter panel fills what is left.
			this.Controls.Add(this.panelFilters);
			this.Controls.Add(this.panelButtons);
			this.CancelButton = this.buttonXCancel;
			this.ClientSize = new Size(780, 300);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			// A null manager leaves both button captions empty.
			if (languageManager != null)
			{
				this.buttonXOk.Text = languageManager.GetLocalizedString("Ok");
				this.buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");
			}
		}

		/// <summary>Shows a filter's settings in a new FilterColumn (a missing filter is left out).</summary>
		protected void AddFilter(FilterSettings settings)
		{
			if (settings == null)
				return;
			FilterColumn column = new FilterColumn();
			column.filterSettings = settings;
			column.fileName = settings.fullFileName;
			column.FilterName.Text = settings.filterName;
			column.FilterVersion.Text = settings.filterVersion;
			// A missing Active setting, or one whose value isn't a bool, leaves the box unchecked.
			column.checkBoxByPass.Checked = Value(settings, "Active") is bool && (bool)Value(settings, "Active");
			PictureBox[] known = { column.pictureBoxKnownYes, column.pictureBoxKnownNo, column.pictureBoxKnownUnset };
			PictureBox[] unknown = { column.pictureBoxUnknownYes, column.pictureBoxUnknownNo, column.pictureBoxUnknownUnset };
			// Each stored choice is a ComboBox index: 0, 1 and 2 pick the Yes, No and Unset
			// picture in that order, so an index of 1 for processStatusKnown clicks
			// pictureBoxKnownNo.
			Click(known, Choice(settings, "processStatusKnown"));
			Click(unknown, Choice(settings, "processStatusUnknown"));
			// The info choices have only Yes and No pictures, so a stored index of 2 or more, like
			// a missing setting's -1, clicks nothing and leaves the column as built.
			Click(new[] { column.pictureBoxKnownInfoYes, column.pictureBoxKnownInfoNo }, Choice(settings, "infoStatusKnown"));
			Click(new[] { column.pictureBoxUnknownInfoYes, column.pictureBoxUnknownInfoNo }, Choice(settings, "infoStatusUnknown"));
			// Cleared after the clicks so a freshly filled column counts as unchanged, and OK
			// skips it until the user edits it.
			column.dirty = false;
			this.filterColumns.Add(column);
			this.panelFilters.Controls.Add(column);
		}

		private static object Value(FilterSettings settings, string name)
		{
			// A Hashtable lookup of an absent name yields null, which this turns into a null value
			// rather than an error.
			ConfigSetting setting = (ConfigSetting)settings.settings[name];
			return setting == null ? null : setting.value;
		}

		private static int Choice(FilterSettings settings, string name)
		{
			// -1 means there is no usable choice: the setting is absent, its value isn't a
			// ComboBox, or the box has nothing selected.
			ComboBox choice = Value(settings, name) as ComboBox;
			return choice == null ? -1 : choice.SelectedIndex;
		}

		// Raises the Click of the picture for the stored choice, as the user would.
		private void Click(PictureBox[] pictures, int index)
		{
			// Out-of-range indices, including -1, are ignored, so a bad stored choice never throws
			// here.
			if (index >= 0 && index < pictures.Length)
				this.InvokeOnClick(pictures[index], EventArgs.Empty);
		}

		private static void SetChoice(FilterSettings settings, string name, int index)
		{
			ComboBox choice = Value(settings, name) as ComboBox;
			// An index past the box's items is dropped, leaving the stored choice as it was.
			if (choice != null && index < choice.Items.Count)
				choice.SelectedIndex = index;
		}

		/// <summary>Writes each changed column back into its filter's settings and file.</summary>
		protected virtual void buttonXOk_Click(object sender, EventArgs e)
		{
			foreach (FilterColumn column in this.filterColumns)
			{
				// Only columns the user changed are written, so untouched filters keep their files
				// as they are.
				if (!column.dirty)
					continue;
				FilterSettings settings = (FilterSettings)column.filterSettings;
				((ConfigSetting)settings.settings["Active"]).value = column.checkBoxByPass.Checked;
				// The column's statuses are cast to int and used directly as ComboBox indices.
				SetChoice(settings, "processStatusKnown", (int)column.encryptStatusKnown);
				SetChoice(settings, "processStatusUnknown", (int)column.encryptStatusUnknown);
				SetChoice(settings, "infoStatusKnown", (int)column.infoStatusKnown);
				SetChoice(settings, "infoStatusUnknown", (int)column.infoStatusUnknown);
				// Rewrites the whole filter file from its settings table; the column is then
				// marked clean, so a second OK won't write it again.
				settings.SaveXmlToFile();
				column.dirty = false;
			}
			// The window closes only after every dirty column is saved; an exception from a save
			// leaves it open.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	/// <summary>The e-mail filters' settings (IMAP, POP3, SMTP) and the automatic text of encrypted mail.</summary>
	public class EmailConfigWindow : FilterColumnsWindow
	{
		/// <summary>The id of the automatic mail text in the data layer.</summary>
		public const int AutoTextId = 1;

		private readonly unsafe SqliteConnection* sqlConnection;
		private readonly SystemSettings systemSettings;
		private readonly string commonPath;
		private readonly string version;
		private readonly ButtonX buttonXAutoText = new ButtonX();

		public unsafe EmailConfigWindow(SystemSettings systemSettings, FilterSettings imap, FilterSettings pop3, FilterSettings smtp,
			SqliteConnection* sqlConnection, string commonPath, string version, LanguageManager languageManager)
			: base(languageManager)
		{
			this.systemSettings = systemSettings;
			this.sqlConnection = sqlConnection;
			this.commonPath = commonPath;
			this.version = version;
			this.Name = "EmailConfigWindow";
			this.Text = languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabEmail") + " - " + languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailSettings");
			this.buttonXAutoText.Name = "buttonXAutoText";
			this.buttonXAutoText.Size = new Size(140, 23);
			this.buttonXAutoText.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Caption") + "...";
			this.buttonXAutoText.Click += new EventHandler(this.buttonXAutoText_Click);
			// Added after the base's Cancel and OK, so with right-to-left flow it sits to their
			// left.
			this.panelButtons.Controls.Add(this.buttonXAutoText);
			// Any of the three may be null; AddFilter then leaves that column out.
			AddFilter(imap);
			AddFilter(pop3);
			AddFilter(smtp);
		}

		/// <summary>Edits the automatic text of encrypted mail (EditAutoTextForm) and saves it in the data layer.</summary>
		private unsafe void buttonXAutoText_Click(object sender, EventArgs e)
		{
			// The mail text lives in native memory: @new allocates it and ConstructMailText builds
			// it in place, and the finally block undoes both in reverse order.
			DBMailText* mailText = Module1.ConstructMailText((DBMailText*)Module1.@new(36u));
			try
			{
				// The text with id AutoTextId is loaded first so the editor opens with the current
				// text.
				Module1.LoadMailText(this.sqlConnection, mailText, AutoTextId);
				EditAutoTextForm form = new EditAutoTextForm(new string(Module1.Data(&mailText->text)), this.languageManager);
				// Returning here on Cancel still runs the finally block, so nothing is saved and
				// the memory is freed.
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				// The edited text is copied to an unmanaged UTF-16 buffer because Assign takes a
				// char pointer; the buffer is freed right after Assign returns.
				IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(form.textBoxX.Text);
				Module1.Assign(&mailText->text, (char*)text.ToPointer());
				System.Runtime.InteropServices.Marshal.FreeHGlobal(text);
				// Written back under the same id it was read from.
				Module1.SaveMailText(this.sqlConnection, mailText, AutoTextId);
			}
			finally
			{
				// The destructor runs before delete, mirroring the new-then-construct order above.
				Module1.DestructMailText(mailText);
				Module1.delete(mailText);
			}
		}
	}

	/// <summary>The IM filters' settings (MSN, ICQ).</summary>
	public class IMConfigWindow : FilterColumnsWindow
	{
		private readonly unsafe SqliteConnection* sqlConnection;

		public unsafe IMConfigWindow(FilterSettings msn, FilterSettings icq, SqliteConnection* sqlConnection, LanguageManager languageManager)
			: base(languageManager)
		{
			this.sqlConnection = sqlConnection;
			this.Name = "IMConfigWindow";
			this.Text = languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabIM") + " - " + languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMSettings");
			AddFilter(msn);
			AddFilter(icq);
		}
	}
}
