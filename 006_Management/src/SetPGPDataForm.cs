/*
 * A modal dialog that takes a recipient's public PGP key, either pasted as text or imported from a
 * key file, and hands it to the caller through importedKey and importedKeyString. The constructor
 * localizes the captions and, when given a key, shows it as text. Import loads the first public
 * key of the chosen file, shows it and sets importedKey. Ok parses whatever text is in the box at
 * that moment, so editing the text after an import replaces the imported key. A parse failure
 * shows a localized error and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using SBPGP;
using SBPGPKeys;
using SBUtils;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Management
{
	public class SetPGPDataForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX buttonCancel;
		private DevComponents.DotNetBar.ButtonX buttonOk;
		private LanvoTor.ImageGroupBox groupBoxPGP;
		private DevComponents.DotNetBar.LabelX labelInfo;
		/// <summary>
		/// Set true after a successful import or parse and false after a failed one.
		/// </summary>
		private bool importOk;
		public TElPGPPublicKey importedKey;
		/// <summary>
		/// Holds the raw box text, stored before parsing, so it is set even when the parse then
		/// fails.
		/// </summary>
		public String importedKeyString;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPGPData;
		private DevComponents.DotNetBar.ButtonX buttonXImport;
		private System.Windows.Forms.OpenFileDialog openFileDialogImportKey;
		
		private Languages.LanguageManager languageManager1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// pgpKey may be null, which leaves the text box empty for pasting.
		/// </summary>
		public SetPGPDataForm(Languages.LanguageManager languageManager, String strIdentifier, TElPGPPublicKey pgpKey)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must be assigned before LocalizeComponents, which reads every caption through it.
			languageManager1 = languageManager;
			LocalizeComponents();
			
			importOk = false;
			
			if (pgpKey != null)
			{
				// Changes the header on the caller's own key object, not on a copy.
				pgpKey.ArmorHeaders.Text = "Version: FlexCrypt 1";
				MemoryStream memoryStream = new MemoryStream();
				pgpKey.SaveToStream(memoryStream, true);
				memoryStream.Flush();
				// Rewinds the stream so ReadToEnd starts at the written key; without it the box
				// would stay empty.
				memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
				StreamReader streamReader = new StreamReader(memoryStream);
				this.textBoxXPGPData.Text = streamReader.ReadToEnd();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
				    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPGPDataForm));
                    this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
                    this.buttonOk = new DevComponents.DotNetBar.ButtonX();
                    this.groupBoxPGP = new LanvoTor.ImageGroupBox();
                    this.buttonXImport = new DevComponents.DotNetBar.ButtonX();
                    this.textBoxXPGPData = new DevComponents.DotNetBar.Controls.TextBoxX();
                    this.labelInfo = new DevComponents.DotNetBar.LabelX();
                    this.openFileDialogImportKey = new System.Windows.Forms.OpenFileDialog();
                    this.groupBoxPGP.SuspendLayout();
                    this.SuspendLayout();
				    // 
				    // buttonCancel
				    // 
				    this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
				    this.buttonCancel.DialogResult = DialogResult.Cancel;
				    this.buttonCancel.Location = new System.Drawing.Point(470, 288);
				    this.buttonCancel.Name = "buttonCancel";
				    this.buttonCancel.Size = new System.Drawing.Size(75, 23);
				    this.buttonCancel.TabIndex = 9;
				    this.buttonCancel.Text = "Cancel";
				    // 
				    // buttonOk
				    // 
				    this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
				    this.buttonOk.Location = new System.Drawing.Point(389, 288);
				    this.buttonOk.Name = "buttonOk";
				    this.buttonOk.Size = new System.Drawing.Size(75, 23);
				    this.buttonOk.TabIndex = 8;
				    this.buttonOk.Text = "Ok";
				    this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
				    // 
				    // groupBoxPGP
				    // 
				    this.groupBoxPGP.Controls.Add(this.buttonXImport);
				    this.groupBoxPGP.Controls.Add(this.textBoxXPGPData);
				    this.groupBoxPGP.Controls.Add(this.labelInfo);
				    this.groupBoxPGP.Icon = ((System.Drawing.Icon)((resources.GetObject("groupBoxPGP.Icon"))));
				    this.groupBoxPGP.Location = new System.Drawing.Point(12, 12);
				    this.groupBoxPGP.Name = "groupBoxPGP";
				    this.groupBoxPGP.Size = new System.Drawing.Size(531, 259);
				    this.groupBoxPGP.TabIndex = 10;
				    this.groupBoxPGP.TabStop = false;
				    this.groupBoxPGP.Text = "PGP data";
				    // 
				    // buttonXImport
				    // 
				    this.buttonXImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
				    this.buttonXImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
				    this.buttonXImport.Location = new System.Drawing.Point(57, 217);
				    this.buttonXImport.Name = "buttonXImport";
				    this.buttonXImport.Size = new System.Drawing.Size(75, 23);
				    this.buttonXImport.TabIndex = 16;
				    this.buttonXImport.Text = "Import...";
				    this.buttonXImport.Click += new System.EventHandler(this.buttonXImport_Click);
				    // 
				    // textBoxXPGPData
				    // 
				    this.textBoxXPGPData.BackColor = System.Drawing.Color.White;
				    // 
				    // 
				    // 
				    this.textBoxXPGPData.Border.Class = "TextBoxBorder";
				    this.textBoxXPGPData.Location = new System.Drawing.Point(57, 68);
				    this.textBoxXPGPData.Multiline = true;
				    this.textBoxXPGPData.Name = "textBoxXPGPData";
				    this.textBoxXPGPData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
				    this.textBoxXPGPData.Size = new System.Drawing.Size(454, 143);
				    this.textBoxXPGPData.TabIndex = 10;
				    // 
				    // labelInfo
				    // 
				    this.labelInfo.AutoSize = true;
				    this.labelInfo.Location = new System.Drawing.Point(57, 47);
				    this.labelInfo.Name = "labelInfo";
				    this.labelInfo.Size = new System.Drawing.Size(247, 15);
				    this.labelInfo.TabIndex = 1;
				    this.labelInfo.Text = "Paste receivers PGP key, or use the Import button";
				    // 
				    // openFileDialogImportKey
				    // 
				    this.openFileDialogImportKey.ShowReadOnly = true;
				    // 
				    // SetPGPDataForm
				    // 
				    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				    this.ClientSize = new System.Drawing.Size(555, 323);
				    this.Controls.Add(this.groupBoxPGP);
				    this.Controls.Add(this.buttonCancel);
				    this.Controls.Add(this.buttonOk);
				    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				    this.MaximizeBox = false;
				    this.MinimizeBox = false;
				    this.Name = "SetPGPDataForm";
				    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				    this.Text = "Add public PGP key";
				    this.TopMost = true;
				    this.groupBoxPGP.ResumeLayout(false);
				    this.groupBoxPGP.PerformLayout();
				    this.ResumeLayout(false);
		}
		#endregion

		private void buttonXImport_Click(object sender, System.EventArgs e)
		{
			if (openFileDialogImportKey.ShowDialog() == DialogResult.OK)
			{
				try
				{
					var keyRing = new TElPGPKeyring();
					keyRing.Load(openFileDialogImportKey.FileName, null, true);
					// Only index 0 is taken, so a file holding several keys yields just its first
					// one, and a file with none throws into the catch below.
					var key = keyRing.get_PublicKeys(0);
					
					importedKey = key; 
					// Gives imported keys the same armor header that Ok and the constructor set.
					importedKey.ArmorHeaders.Text = "Version: FlexCrypt 1";
					
					MemoryStream memoryStream = new MemoryStream();
					importedKey.SaveToStream(memoryStream, true);
					memoryStream.Flush();
					memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
					var streamReader = new StreamReader(memoryStream);
					this.textBoxXPGPData.Clear();
					this.textBoxXPGPData.Text = streamReader.ReadToEnd();
					importOk = true;
				}
				catch (Exception)
				{
					MessageBoxEx.Show(this, languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.MSGInvalid"), languageManager1.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					importOk = false;
				}
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// An empty box does nothing and the dialog stays open.
			if(this.textBoxXPGPData.Text != "")
			{
				try
				{
					importedKeyString = this.textBoxXPGPData.Text;
					MemoryStream memoryStream = new MemoryStream();
					StreamWriter streamWriter = new StreamWriter(memoryStream);
					streamWriter.Write(textBoxXPGPData.Text);
					streamWriter.Flush();
					// Rewinds past the written text so LoadFromStream reads it from the start.
					memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

					TElPGPPublicKey publicKey = new TElPGPPublicKey();
					// Throws on text that is not a valid key, which lands in the catch and skips
					// closing the dialog.
					publicKey.LoadFromStream(memoryStream);
					publicKey.ArmorHeaders.Text = "Version: FlexCrypt 1";
					importedKey = publicKey;
					
					memoryStream.Close();
					streamWriter.Close();
					importOk = true;
					// Ok has no DialogResult of its own, so the OK result is set here to end the
					// dialog, and only after the key parsed.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}catch (Exception)
				{
					MessageBoxEx.Show(this, languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.MSGInvalid"), languageManager1.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					importOk = false;
				}
			}
		}
		
		/// <summary>
		/// Replaces the designer's English texts, so it must run after InitializeComponent.
		/// </summary>
		private void LocalizeComponents()
		{
			this.Text = languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.Caption");
			this.groupBoxPGP.Text = languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.GroupBoxPGP");
			this.labelInfo.Text = languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.LabelInfo");
			this.buttonXImport.Text = languageManager1.GetLocalizedString("Flexcrypt.SetPGPDataForm.ButtonImport");
			this.buttonOk.Text = languageManager1.GetLocalizedString("Ok");
			this.buttonCancel.Text = languageManager1.GetLocalizedString("Cancel");
		}
	}
}
