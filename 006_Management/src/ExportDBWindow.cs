/*
 * Lets the user copy a database file to a chosen backup path, then either set a key on the copy
 * from a typed password or clear its key, through native calls on Module1. The constructor stores
 * the source path. The "..." button fills the read-only output box from a save dialog. The check
 * box shows or hides the two password boxes and their labels. The Export button checks the inputs
 * and asks for confirmation before calling ExportDatabase, which copies the file first and only
 * then opens the copy, so key changes act on the copy rather than the source; success closes the
 * form, failure leaves it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages;

namespace Management
{
	/// <summary>
	/// Summary description for ExportDBWindow.
	/// </summary>
	public class ExportDBWindow : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Path of the database that ExportDatabase copies; set once by the constructor.
		/// </summary>
		private string sourceDBFile;
		private DevComponents.DotNetBar.ButtonX buttonXExport;
		private DevComponents.DotNetBar.ButtonX buttonXCancel;
		private LanvoTor.ImageGroupBox imageGroupBox1;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassword;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXPasswordProtect;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXOutputFile;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.ButtonX buttonXChooseFile;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxXRetype;
		private DevComponents.DotNetBar.LabelX labelXRetype;
		private DevComponents.DotNetBar.LabelX labelXPass;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// sourceDB is not checked here; an empty or missing path only fails when File.Copy runs in
		/// ExportDatabase.
		/// </summary>
		public ExportDBWindow(string sourceDB)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.sourceDBFile = sourceDB;
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, and the finally lets the
			// base form dispose even if that throws.
			if (disposing)
			{
				try
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Form Designer Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDBWindow));
			this.buttonXExport = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.imageGroupBox1 = new LanvoTor.ImageGroupBox();
			this.textBoxXRetype = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textBoxXPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.checkBoxXPasswordProtect = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.textBoxXOutputFile = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.buttonXChooseFile = new DevComponents.DotNetBar.ButtonX();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.labelXPass = new DevComponents.DotNetBar.LabelX();
			this.labelXRetype = new DevComponents.DotNetBar.LabelX();
			this.imageGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonXExport
			// 
			this.buttonXExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXExport.Location = new System.Drawing.Point(276, 187);
			this.buttonXExport.Name = "buttonXExport";
			this.buttonXExport.Size = new System.Drawing.Size(75, 23);
			this.buttonXExport.TabIndex = 0;
			this.buttonXExport.Text = "Export";
			this.buttonXExport.Click += new System.EventHandler(this.buttonXExport_Click);
			// 
			// buttonXCancel
			// 
			this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCancel.Location = new System.Drawing.Point(357, 187);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonXCancel.TabIndex = 1;
			this.buttonXCancel.Text = "Cancel";
			this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
			// 
			// imageGroupBox1
			// 
			this.imageGroupBox1.Controls.Add(this.textBoxXRetype);
			this.imageGroupBox1.Controls.Add(this.labelXRetype);
			this.imageGroupBox1.Controls.Add(this.textBoxXPassword);
			this.imageGroupBox1.Controls.Add(this.labelXPass);
			this.imageGroupBox1.Controls.Add(this.checkBoxXPasswordProtect);
			this.imageGroupBox1.Controls.Add(this.textBoxXOutputFile);
			this.imageGroupBox1.Controls.Add(this.labelX1);
			this.imageGroupBox1.Controls.Add(this.buttonXChooseFile);
			this.imageGroupBox1.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBox1.Icon")));
			this.imageGroupBox1.Location = new System.Drawing.Point(10, 11);
			this.imageGroupBox1.Name = "imageGroupBox1";
			this.imageGroupBox1.Size = new System.Drawing.Size(422, 164);
			this.imageGroupBox1.TabIndex = 12;
			this.imageGroupBox1.TabStop = false;
			this.imageGroupBox1.Text = " ";
			this.imageGroupBox1.Enter += new System.EventHandler(this.imageGroupBox1_Enter);
			// 
			// textBoxXRetype
			// 
			this.textBoxXRetype.Border.Class = "TextBoxBorder";
			this.textBoxXRetype.Location = new System.Drawing.Point(169, 137);
			this.textBoxXRetype.Name = "textBoxXRetype";
			this.textBoxXRetype.PasswordChar = '*';
			this.textBoxXRetype.Size = new System.Drawing.Size(108, 20);
			this.textBoxXRetype.TabIndex = 5;
			this.textBoxXRetype.Visible = false;
			// 
			// textBoxXPassword
			// 
			this.textBoxXPassword.Border.Class = "TextBoxBorder";
			this.textBoxXPassword.Location = new System.Drawing.Point(169, 111);
			this.textBoxXPassword.Name = "textBoxXPassword";
			this.textBoxXPassword.PasswordChar = '*';
			this.textBoxXPassword.Size = new System.Drawing.Size(108, 20);
			this.textBoxXPassword.TabIndex = 4;
			this.textBoxXPassword.Visible = false;
			// 
			// checkBoxXPasswordProtect
			// 
			this.checkBoxXPasswordProtect.Location = new System.Drawing.Point(62, 82);
			this.checkBoxXPasswordProtect.Name = "checkBoxXPasswordProtect";
			this.checkBoxXPasswordProtect.Size = new System.Drawing.Size(167, 23);
			this.checkBoxXPasswordProtect.TabIndex = 3;
			this.checkBoxXPasswordProtect.Text = "Password protect";
			this.checkBoxXPasswordProtect.CheckedChanged += new System.EventHandler(this.checkBoxXPasswordProtect_CheckedChanged);
			// 
			// textBoxXOutputFile
			// 
			this.textBoxXOutputFile.Border.Class = "TextBoxBorder";
			this.textBoxXOutputFile.Location = new System.Drawing.Point(120, 54);
			this.textBoxXOutputFile.Name = "textBoxXOutputFile";
			this.textBoxXOutputFile.ReadOnly = true;
			this.textBoxXOutputFile.Size = new System.Drawing.Size(241, 20);
			this.textBoxXOutputFile.TabIndex = 2;
			// 
			// labelX1
			// 
			this.labelX1.Location = new System.Drawing.Point(62, 53);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(75, 23);
			this.labelX1.TabIndex = 1;
			this.labelX1.Text = "Backup to:";
			// 
			// buttonXChooseFile
			// 
			this.buttonXChooseFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXChooseFile.Location = new System.Drawing.Point(367, 54);
			this.buttonXChooseFile.Name = "buttonXChooseFile";
			this.buttonXChooseFile.Size = new System.Drawing.Size(21, 20);
			this.buttonXChooseFile.TabIndex = 0;
			this.buttonXChooseFile.Text = "...";
			this.buttonXChooseFile.Click += new System.EventHandler(this.buttonXChooseFile_Click);
			// 
			// labelXPass
			// 
			this.labelXPass.Location = new System.Drawing.Point(110, 111);
			this.labelXPass.Name = "labelXPass";
			this.labelXPass.Size = new System.Drawing.Size(75, 23);
			this.labelXPass.TabIndex = 6;
			this.labelXPass.Text = "Password:";
			this.labelXPass.Visible = false;
			// 
			// labelXRetype
			// 
			this.labelXRetype.Location = new System.Drawing.Point(110, 135);
			this.labelXRetype.Name = "labelXRetype";
			this.labelXRetype.Size = new System.Drawing.Size(75, 23);
			this.labelXRetype.TabIndex = 7;
			this.labelXRetype.Text = "Retype:";
			this.labelXRetype.Visible = false;
			// 
			// ExportDBWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 222);
			this.Controls.Add(this.buttonXCancel);
			this.Controls.Add(this.buttonXExport);
			this.Controls.Add(this.imageGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportDBWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export database";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ExportDBWindow_Load);
			this.imageGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ExportDBWindow_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Checking clears both password boxes, so an earlier entry is not reused. Unchecking only
		/// hides them and keeps their text, which ExportDatabase then ignores because it reads the
		/// check box, not the boxes.
		/// </summary>
		private void checkBoxXPasswordProtect_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.checkBoxXPasswordProtect.Checked)
			{
				this.textBoxXPassword.Text = "";
				this.textBoxXRetype.Text   = "";
				this.textBoxXPassword.Visible = true;	
				this.textBoxXRetype.Visible = true;	
				this.labelXPass.Visible = true;
				this.labelXRetype.Visible = true;
			}
			else
			{
				this.textBoxXPassword.Visible = false;	
				this.textBoxXRetype.Visible = false;	
				this.labelXPass.Visible = false;
				this.labelXRetype.Visible = false;
			}
		}

		private void buttonXExport_Click(object sender, System.EventArgs e)
		{
			// The match check runs first, so a mismatch is reported even when no output file is
			// chosen. Only the retype box is cleared, so the first entry is kept. Two empty boxes
			// match, so an empty password passes this check.
			if(this.checkBoxXPasswordProtect.Checked && this.textBoxXPassword.Text != this.textBoxXRetype.Text)
			{
				DevComponents.DotNetBar.MessageBoxEx.Show(this,"Password does not match, please retype.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.textBoxXRetype.Text = "";
			}
			else
			{
				// The output box is read-only, so it stays empty until the save dialog returns OK.
				if(this.textBoxXOutputFile.Text == "")
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(this,"Please choose a file to backup to.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
					// Without a password the user must answer Yes to the warning; No leaves the
					// form open and writes nothing.
					if(this.checkBoxXPasswordProtect.Checked == false)
					{
						if(DevComponents.DotNetBar.MessageBoxEx.Show(this,"When exporting and not using a password to protect your export file anyone that gets hold of your export file could read your stored passphrases.\nDo you want to continue?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							ExportDatabase();
						}
					}
					else
					{
						ExportDatabase();
					}
				}
			}		

		}

		private void ExportDatabase()
		{
			bool isSuccessful = true;

			// Any file at the target is removed and the source is copied over it. Either call
			// throws on a bad path, and nothing here catches that, so the exception leaves the
			// click handler.
			System.IO.File.Delete(this.textBoxXOutputFile.Text);
			System.IO.File.Copy(this.sourceDBFile,this.textBoxXOutputFile.Text,true);

			unsafe
			{
				SqliteConnection* dbToBackup;
				SqliteConnection* destination;

				bool isGood;
				char*sqlName;	
				IntPtr sqlNameLocationPointer;

				// The path is marshalled to unmanaged UTF-16 memory so it can be handed to
				// Module1.Open as a char pointer.
				sqlNameLocationPointer = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(textBoxXOutputFile.Text);
				sqlName = (char*) sqlNameLocationPointer.ToPointer();

				// If Open throws, the object from Module1.@new is deleted before rethrowing. If
				// @new returns null, dbToBackup is set to null and still reaches the key call
				// below.
				destination = (SqliteConnection*) Module1.@new(12);
				try
				{
					if(destination != null)
					{
						dbToBackup = Module1.Open(destination, sqlName);
					}
					else
					{
						dbToBackup = null;
					}
				}
				catch
				{
					if(destination != null)
					{
						Module1.delete(destination);
					}
					throw;
				}


				// With a password the copy gets a new key through Rekey, and a zero return counts
				// as failure.
				if(this.checkBoxXPasswordProtect.Checked)
				{
					IntPtr passwordLocationPointer;
					passwordLocationPointer = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(textBoxXPassword.Text);

					char*password = (char*)passwordLocationPointer.ToPointer();

					if(Module1.Rekey(dbToBackup,password,false) == 0)
					{
						isGood = false;
					}
					else
					{
						isGood = true;
					}

					// The connection is closed and deleted before the result is shown, whatever
					// Rekey returned.
					if(dbToBackup != null)
					{
						Module1.Close(dbToBackup);
						Module1.delete(dbToBackup);
					}

					// isSuccessful stays true, so this branch runs only when isGood is true.
					if(isGood == isSuccessful)
					{
						DevComponents.DotNetBar.MessageBoxEx.Show(this,"Backup completed.","Success",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.Close();
					}
					else
					{
						DevComponents.DotNetBar.MessageBoxEx.Show(this,"Backup failed.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				} 
				else
				{
					// Without a password the key on the copy is cleared with ClearKey; zero again
					// means failure.
					if(Module1.ClearKey(dbToBackup,null,true) == 0)
					{
						isGood = false;
					}
					else
					{
						isGood = true;
					}

					if(dbToBackup != null)
					{
						Module1.Close(dbToBackup);
						Module1.delete(dbToBackup);
					}

					if(isGood == isSuccessful)
					{
						DevComponents.DotNetBar.MessageBoxEx.Show(this,"Backup completed.","Success",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.Close();
					}
					else
					{
						DevComponents.DotNetBar.MessageBoxEx.Show(this,"Backup failed.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}

		private void imageGroupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void buttonXCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// OverwritePrompt asks before an existing file is chosen. The name reaches the output box
		/// only on OK, so Cancel keeps any earlier choice.
		/// </summary>
		private void buttonXChooseFile_Click(object sender, System.EventArgs e)
		{
			this.saveFileDialog.Filter = "Flexcrypt backup (*.flexbak)|*.flexbak";
			this.saveFileDialog.Title = "Create backup file";
			this.saveFileDialog.OverwritePrompt = true;

			if(this.saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.textBoxXOutputFile.Text = this.saveFileDialog.FileName;
			}
		}
	}
}
