/*
 * A WinForms dialog that collects an IM identifier, a nickname, an IM type, an on/off choice and a
 * password typed twice. Both constructors build and localize the controls. The row-taking
 * constructor then copies values from cells and tags of an existing grid row into them. When OK is
 * pressed, buttonOk_Click checks the input against every row of the grid passed in. It either
 * closes with DialogResult.OK, leaving the values in the public controls, or shows all collected
 * errors in one message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using DevComponents.DotNetBar;
using Languages;

namespace Management
{
	public class AddIMResolverWindow : DevComponents.DotNetBar.Office2007Form
	{
		private LanguageManager languageManager;
		public bool editMode;
		/// <summary>
		/// Holds Cells[0].Value (the nickname) of the row being edited, so the edit-mode duplicate
		/// check can exempt that row; it stays null when the grid-only constructor is used.
		/// </summary>
		private string sEditId = null;
		private System.Windows.Forms.DataGridView dgw;
		public System.Windows.Forms.TextBox textBoxRetypePassword;
		private LanvoTor.ImageGroupBox groupBoxInformation;
		private DevComponents.DotNetBar.LabelX labelRetype;	
		public System.Windows.Forms.ComboBox comboBoxWhen;
		public System.Windows.Forms.TextBox textBoxPassword;
		public System.Windows.Forms.TextBox textBoxIMIdentifier;
		private DevComponents.DotNetBar.LabelX labelPassword;
		private DevComponents.DotNetBar.LabelX labelEncrypt;
		private DevComponents.DotNetBar.LabelX labelUserid;
		private DevComponents.DotNetBar.ButtonX buttonOk;
		private DevComponents.DotNetBar.ButtonX buttonCancel;
		private DevComponents.DotNetBar.LabelX labelX1;
		public System.Windows.Forms.ComboBox comboBox1;
		private DevComponents.DotNetBar.LabelX labelXIMType;
		public System.Windows.Forms.ComboBox comboBoxIMtype;
		private DevComponents.DotNetBar.LabelX labelXNickname;
		public System.Windows.Forms.TextBox textBoxIMNickname;
		private System.Windows.Forms.TextBox textBox1;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Expects a row laid out as Cells[0].Tag identifier, Cells[0].Value nickname,
		/// Cells[1].Value type text, Cells[2].Tag numeric trust level and Cells[3].Tag password.
		/// </summary>
		public AddIMResolverWindow( bool editMode , DataGridViewRow row , DataGridView dgw , LanguageManager languageManager )
		{
			this.languageManager = languageManager;
			InitializeComponent();
			LocalizeComponents();

			// These defaults are applied before the row is read, so in add mode the row values
			// below still overwrite them.
			if (!editMode)
			{
				this.comboBoxWhen.SelectedIndex = 0;
				this.comboBoxIMtype.SelectedIndex = 0;
			}

			this.editMode = editMode;
			this.dgw = dgw;
			textBoxIMIdentifier.Text = (string)row.Cells[0].Tag;
			textBoxIMNickname.Text = (string)row.Cells[0].Value;
			this.sEditId = (string)row.Cells[0].Value;
			textBoxIMIdentifier.Text = textBoxIMIdentifier.Text;
			comboBoxIMtype.Text = (string)row.Cells[1].Value;
			// YES and CONDITIONAL both map to index 0 ("On") and NO maps to index 1 ("Off"); any
			// other value keeps the current selection, and int.Parse throws if the tag text is not
			// a number.
			if (int.Parse(row.Cells[2].Tag.ToString()) == (int)Management.ResolverItem.TrustLevel.YES) comboBoxWhen.SelectedIndex = 0;
			if (int.Parse(row.Cells[2].Tag.ToString()) == (int)Management.ResolverItem.TrustLevel.CONDITIONAL) comboBoxWhen.SelectedIndex = 0;
			if (int.Parse(row.Cells[2].Tag.ToString()) == (int)Management.ResolverItem.TrustLevel.NO) comboBoxWhen.SelectedIndex = 1;
			this.textBoxPassword.Text = (string)row.Cells[3].Tag;
			this.textBoxRetypePassword.Text = (string)row.Cells[3].Tag;

		}

		public AddIMResolverWindow( bool editMode , DataGridView dgw , LanguageManager languageManager )
		{
			this.languageManager = languageManager;
			InitializeComponent();
			LocalizeComponents();

			this.editMode = editMode;
			this.dgw = dgw;

			if (!editMode)
			{
				this.comboBoxWhen.SelectedIndex = 0;
				this.comboBoxIMtype.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Replaces the key strings the designer puts in the control texts with localized text, so
		/// it must run after InitializeComponent has created the controls.
		/// </summary>
		private void LocalizeComponents()
		{
			this.groupBoxInformation.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.GroupBoxInformation" );
			this.labelXNickname.Text = languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.LabelNickname");
			this.labelXIMType.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.LabelType" );
			this.labelRetype.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.LabelRetype" );
			this.labelPassword.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.LabelPassword" );
			this.labelEncrypt.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.LabelEncrypt" );
			this.labelUserid.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.LabelId" );
			this.buttonOk.Text = languageManager.GetLocalizedString( "Ok" );
			this.buttonCancel.Text = languageManager.GetLocalizedString( "Cancel" );
			this.Text = languageManager.GetLocalizedString( "Flexcrypt.AddIMResolverForm.Caption" );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeComponents()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIMResolverWindow));
			this.textBoxRetypePassword = new System.Windows.Forms.TextBox();
			this.groupBoxInformation = new LanvoTor.ImageGroupBox();
			this.textBoxIMNickname = new System.Windows.Forms.TextBox();
			this.comboBoxIMtype = new System.Windows.Forms.ComboBox();
			this.comboBoxWhen = new System.Windows.Forms.ComboBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxIMIdentifier = new System.Windows.Forms.TextBox();
			this.labelXNickname = new DevComponents.DotNetBar.LabelX();
			this.labelXIMType = new DevComponents.DotNetBar.LabelX();
			this.labelRetype = new DevComponents.DotNetBar.LabelX();
			this.labelPassword = new DevComponents.DotNetBar.LabelX();
			this.labelEncrypt = new DevComponents.DotNetBar.LabelX();
			this.labelUserid = new DevComponents.DotNetBar.LabelX();
			this.buttonOk = new DevComponents.DotNetBar.ButtonX();
			this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.groupBoxInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxRetypePassword
			// 
			this.textBoxRetypePassword.BackColor = System.Drawing.Color.White;
			this.textBoxRetypePassword.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.textBoxRetypePassword.Location = new System.Drawing.Point(151, 201);
			this.textBoxRetypePassword.Name = "textBoxRetypePassword";
			this.textBoxRetypePassword.PasswordChar = '*';
			this.textBoxRetypePassword.Size = new System.Drawing.Size(165, 20);
			this.textBoxRetypePassword.TabIndex = 7;
			// 
			// groupBoxInformation
			// 
			this.groupBoxInformation.Controls.Add(this.textBoxIMNickname);
			this.groupBoxInformation.Controls.Add(this.comboBoxIMtype);
			this.groupBoxInformation.Controls.Add(this.textBoxRetypePassword);
			this.groupBoxInformation.Controls.Add(this.comboBoxWhen);
			this.groupBoxInformation.Controls.Add(this.textBoxPassword);
			this.groupBoxInformation.Controls.Add(this.textBoxIMIdentifier);
			this.groupBoxInformation.Controls.Add(this.labelXNickname);
			this.groupBoxInformation.Controls.Add(this.labelXIMType);
			this.groupBoxInformation.Controls.Add(this.labelRetype);
			this.groupBoxInformation.Controls.Add(this.labelPassword);
			this.groupBoxInformation.Controls.Add(this.labelEncrypt);
			this.groupBoxInformation.Controls.Add(this.labelUserid);
			this.groupBoxInformation.Icon = ((System.Drawing.Icon)(resources.GetObject("groupBoxInformation.Icon")));
			this.groupBoxInformation.Location = new System.Drawing.Point(14, 12);
			this.groupBoxInformation.Name = "groupBoxInformation";
			this.groupBoxInformation.Size = new System.Drawing.Size(352, 237);
			this.groupBoxInformation.TabIndex = 1;
			this.groupBoxInformation.TabStop = false;
			this.groupBoxInformation.Text = "Flexcrypt.AddIMResolverForm.GroupBoxInformation";
			// 
			// textBoxIMNickname
			// 
			this.textBoxIMNickname.Location = new System.Drawing.Point(151, 86);
			this.textBoxIMNickname.Name = "textBoxIMNickname";
			this.textBoxIMNickname.Size = new System.Drawing.Size(165, 20);
			this.textBoxIMNickname.TabIndex = 3;
			// 
			// comboBoxIMtype
			// 
			this.comboBoxIMtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIMtype.Items.AddRange(new object[] {
															"MSN",
															"ICQ"});
			this.comboBoxIMtype.Location = new System.Drawing.Point(151, 61);
			this.comboBoxIMtype.Name = "comboBoxIMtype";
			this.comboBoxIMtype.Size = new System.Drawing.Size(80, 21);
			this.comboBoxIMtype.TabIndex = 2;
			this.comboBoxIMtype.FormattingEnabled = true;
			// 
			// comboBoxWhen
			// 
			this.comboBoxWhen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWhen.Items.AddRange(new object[] {
															  "On",
															  "Off"});
			this.comboBoxWhen.Location = new System.Drawing.Point(151, 148);
			this.comboBoxWhen.Name = "comboBoxWhen";
			this.comboBoxWhen.Size = new System.Drawing.Size(166, 21);
			this.comboBoxWhen.TabIndex = 5;
			this.comboBoxWhen.FormattingEnabled = true;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.BackColor = System.Drawing.Color.White;
			this.textBoxPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.textBoxPassword.Location = new System.Drawing.Point(151, 175);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(165, 20);
			this.textBoxPassword.TabIndex = 6;
			// 
			// textBoxIMIdentifier
			// 
			this.textBoxIMIdentifier.Location = new System.Drawing.Point(151, 110);
			this.textBoxIMIdentifier.Name = "textBoxIMIdentifier";
			this.textBoxIMIdentifier.Size = new System.Drawing.Size(165, 20);
			this.textBoxIMIdentifier.TabIndex = 4;
			// 
			// labelXNickname
			// 
			// 
			// 
			// 
			this.labelXNickname.BackgroundStyle.Class = "";
			this.labelXNickname.Location = new System.Drawing.Point(59, 92);
			this.labelXNickname.Name = "labelXNickname";
			this.labelXNickname.Size = new System.Drawing.Size(230, 17);
			this.labelXNickname.TabIndex = 10;
			this.labelXNickname.Text = "Flexcrypt.AddIMResolverForm.LabelNickname";
			// 
			// labelXIMType
			// 
			// 
			// 
			// 
			this.labelXIMType.BackgroundStyle.Class = "";
			this.labelXIMType.Location = new System.Drawing.Point(59, 69);
			this.labelXIMType.Name = "labelXIMType";
			this.labelXIMType.Size = new System.Drawing.Size(206, 17);
			this.labelXIMType.TabIndex = 9;
			this.labelXIMType.Text = "Flexcrypt.AddIMResolverForm.LabelType";
			// 
			// labelRetype
			// 
			// 
			// 
			// 
			this.labelRetype.BackgroundStyle.Class = "";
			this.labelRetype.Location = new System.Drawing.Point(59, 204);
			this.labelRetype.Name = "labelRetype";
			this.labelRetype.Size = new System.Drawing.Size(216, 17);
			this.labelRetype.TabIndex = 7;
			this.labelRetype.Text = "Flexcrypt.AddIMResolverForm.LabelRetype";
			// 
			// labelPassword
			// 
			// 
			// 
			// 
			this.labelPassword.BackgroundStyle.Class = "";
			this.labelPassword.Location = new System.Drawing.Point(59, 178);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(230, 17);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Flexcrypt.AddIMResolverForm.LabelPassword";
			// 
			// labelEncrypt
			// 
			// 
			// 
			// 
			this.labelEncrypt.BackgroundStyle.Class = "";
			this.labelEncrypt.Location = new System.Drawing.Point(59, 152);
			this.labelEncrypt.Name = "labelEncrypt";
			this.labelEncrypt.Size = new System.Drawing.Size(218, 17);
			this.labelEncrypt.TabIndex = 1;
			this.labelEncrypt.Text = "Flexcrypt.AddIMResolverForm.LabelEncrypt";
			// 
			// labelUserid
			// 
			// 
			// 
			// 
			this.labelUserid.BackgroundStyle.Class = "";
			this.labelUserid.Location = new System.Drawing.Point(59, 116);
			this.labelUserid.Name = "labelUserid";
			this.labelUserid.Size = new System.Drawing.Size(190, 14);
			this.labelUserid.TabIndex = 0;
			this.labelUserid.Text = "Flexcrypt.AddIMResolverForm.LabelId";
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOk.Location = new System.Drawing.Point(210, 269);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(291, 269);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Cancel";
			// 
			// AddIMResolverWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(378, 304);
			this.Controls.Add(this.groupBoxInformation);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddIMResolverWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flexcrypt.AddIMResolverForm.Caption";
			this.TopMost = true;
			this.groupBoxInformation.ResumeLayout(false);
			this.groupBoxInformation.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Collects every failed check into one newline-separated message instead of stopping at
		/// the first, so the user sees all problems at once.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			string errorString = "";
			bool allesOk = true;
			int i;
			string s1 , s2;

			// An empty identifier is reported and the duplicate scan is skipped.
			if (this.textBoxIMIdentifier.Text == "")
			{
				errorString = errorString + this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolver.ErrorFillIn");
				errorString = errorString + "\n";
				allesOk = false;
			}
			else if (editMode==false)
			{
				Debug.WriteLine("Edit mode==false");
				// Compares lowercased identifiers, e.g. typed "Bob@X" and row tag "bob@x" both
				// become "bob@x" and count as a duplicate; the first match ends the scan.
				for (i = 0; i < dgw.RowCount; ++i)
				{
					s1 = (string)dgw.Rows[i].Cells[0].Tag;
					s1 = s1.ToLower();
					s2 = this.textBoxIMIdentifier.Text.ToLower();
					Debug.WriteLine("Comparing: "+s1+" with "+s2);
					if (s1.CompareTo(s2) == 0)
					{
						errorString = errorString + string.Format(this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.MSG.ErrorAlready"), this.textBoxIMIdentifier.Text);
						errorString = errorString + "\n";
						allesOk = false;
						break;
					}
				}
			}
			else
			{
				// The textBoxIMIdentifier.Text is not allowed to be the same as any row except the one we are editing
				// (If the user want's to save an unchanged a User ID).
				for (i = 0; i < dgw.RowCount; ++i)
				{
					s1 = (string)dgw.Rows[i].Cells[0].Tag;
					s1 = s1.ToLower();
					s2 = this.textBoxIMIdentifier.Text.ToLower();
					Debug.WriteLine("Comparing: "+s1+" with "+s2);
					// A match is ignored when that row's Cells[0].Value equals sEditId, so saving
					// the edited row unchanged is allowed; because both operands are typed string,
					// != compares the text.
					if ((s1.CompareTo(s2) == 0) && (sEditId != (string)dgw.Rows[i].Cells[0].Value))
					{
						errorString = errorString + string.Format(this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.MSG.ErrorAlready"), this.textBoxIMIdentifier.Text);
						errorString = errorString + "\n";
						allesOk = false;
						break;
					}
				}
			}
			if (this.textBoxIMNickname.Text.Trim() == "")
			{
				allesOk = false;
				errorString = errorString + this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.ErrorFillInNickname");
				errorString = errorString + "\n";
			}
			if (this.textBoxPassword.Text == "")
			{
				allesOk = false;
				errorString = errorString + this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.ErrorPasswordMissing");
				errorString = errorString + "\n";
			}
			// A password mismatch adds its message without a trailing newline and clears the
			// retype box. It does not reset allesOk, but taking this branch skips the else, so the
			// dialog still stays open.
			if (this.textBoxPassword.Text != this.textBoxRetypePassword.Text)
			{
				errorString = errorString + this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.ErrorPasswordDontMatch");
				this.textBoxRetypePassword.Text = "";
			}
			else if (allesOk)
			{
				// Cancel needs no handler because buttonCancel already carries
				// DialogResult.Cancel; only this path returns OK.
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			// Shown with this form as owner whenever either validation failed or the passwords
			// differ.
			DevComponents.DotNetBar.MessageBoxEx.Show(this,errorString,this.languageManager.GetLocalizedString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		/// <summary>
		/// Releases the designer component container only on explicit disposal, then lets the base
		/// form dispose its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.DisposeComponents();
			}
			base.Dispose( disposing );
		}
	}
}
