/*
 * Restores a database from a chosen .flexbak backup file. The "..." button fills the read-only
 * path box, which is the only way the path gets set. Import opens the backup to test it; if it is
 * encrypted, it asks for the password with EnterDBPassWindow and checks it with sqlite3_key. It
 * then closes the connection passed to the constructor and copies the backup over sourceDBFile.
 * Finally it reopens that file, hands it to changeToNewBackup, and closes it again. The two
 * constructor values, sourceDBFile and dbConnSys, are the state the import handler works on.
 */
namespace Management
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using LanvoTor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ImportDBWindow : Office2007Form
    {
        private string sourceDBFile;
        /// <summary>
        /// Connection handed in by the caller; the import handler closes and frees it before
        /// overwriting sourceDBFile.
        /// </summary>
        private unsafe SqliteConnection* dbConnSys;
        private ButtonX buttonXCancel;
        private ButtonX buttonXImport;
        private ImageGroupBox imageGroupBox1;
        private TextBoxX textBoxXBackupFrom;
        private LabelX labelX1;
        private ButtonX buttonXChooseFile;
        private OpenFileDialog openFileDialog;
        private Container components;

        //constructor
        public unsafe ImportDBWindow(string sourceDB, SqliteConnection* dbConnSys)
        {
            this.InitializeComponent();
            this.sourceDBFile = sourceDB;
            this.dbConnSys = dbConnSys;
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
            System.Drawing.Size size = new System.Drawing.Size(0x1cc, 0x94);
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ImportDBWindow));
            this.buttonXCancel = new ButtonX();
            this.buttonXImport = new ButtonX();
            this.imageGroupBox1 = new ImageGroupBox();
            this.textBoxXBackupFrom = new TextBoxX();
            this.labelX1 = new LabelX();
            this.buttonXChooseFile = new ButtonX();
            this.openFileDialog = new OpenFileDialog();
            this.imageGroupBox1.SuspendLayout();
            base.SuspendLayout();
            this.buttonXCancel.AccessibleRole = AccessibleRole.PushButton;
            System.Drawing.Point location = new System.Drawing.Point(0x165, 110);
            this.buttonXCancel.Location = location;
            this.buttonXCancel.Name = "buttonXCancel";
            size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonXCancel.Size = size;
            this.buttonXCancel.TabIndex = 14;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new EventHandler(this.buttonXCancel_Click);
            this.buttonXImport.AccessibleRole = AccessibleRole.PushButton;
            location = new System.Drawing.Point(0x114, 110);
            this.buttonXImport.Location = location;
            this.buttonXImport.Name = "buttonXImport";
            size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonXImport.Size = size;
            this.buttonXImport.TabIndex = 13;
            this.buttonXImport.Text = "Import";
            this.buttonXImport.Click += new EventHandler(this.buttonXImport_Click);
            this.imageGroupBox1.Controls.Add(this.textBoxXBackupFrom);
            this.imageGroupBox1.Controls.Add(this.labelX1);
            this.imageGroupBox1.Controls.Add(this.buttonXChooseFile);
            this.imageGroupBox1.Icon = (Icon) manager.GetObject("imageGroupBox1.Icon");
            location = new System.Drawing.Point(10, 12);
            this.imageGroupBox1.Location = location;
            this.imageGroupBox1.Name = "imageGroupBox1";
            size = new System.Drawing.Size(0x1a2, 0x5c);
            this.imageGroupBox1.Size = size;
            this.imageGroupBox1.TabIndex = 15;
            this.imageGroupBox1.TabStop = false;
            this.imageGroupBox1.Text = " ";
            this.imageGroupBox1.Enter += new EventHandler(this.imageGroupBox1_Enter);
            this.textBoxXBackupFrom.Border.Class = "TextBoxBorder";
            location = new System.Drawing.Point(0x7d, 0x30);
            this.textBoxXBackupFrom.Location = location;
            this.textBoxXBackupFrom.Name = "textBoxXBackupFrom";
            this.textBoxXBackupFrom.ReadOnly = true;
            size = new System.Drawing.Size(0xe7, 20);
            this.textBoxXBackupFrom.Size = size;
            this.textBoxXBackupFrom.TabIndex = 2;
            this.textBoxXBackupFrom.TextChanged += new EventHandler(this.textBoxX1_TextChanged);
            location = new System.Drawing.Point(0x38, 0x30);
            this.labelX1.Location = location;
            this.labelX1.Name = "labelX1";
            size = new System.Drawing.Size(0x4b, 0x17);
            this.labelX1.Size = size;
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Backup from:";
            this.labelX1.Click += new EventHandler(this.labelX1_Click);
            this.buttonXChooseFile.AccessibleRole = AccessibleRole.PushButton;
            location = new System.Drawing.Point(0x16a, 0x30);
            this.buttonXChooseFile.Location = location;
            this.buttonXChooseFile.Name = "buttonXChooseFile";
            size = new System.Drawing.Size(0x15, 20);
            this.buttonXChooseFile.Size = size;
            this.buttonXChooseFile.TabIndex = 0;
            this.buttonXChooseFile.Text = "...";
            this.buttonXChooseFile.Click += new EventHandler(this.buttonXChooseFile_Click);
            this.openFileDialog.FileName = "openFileDialog1";
            System.Drawing.SizeF ef = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleDimensions = ef;
            base.AutoScaleMode = AutoScaleMode.Font;
            size = new System.Drawing.Size(0x1cc, 0x94);
            base.ClientSize = size;
            base.Controls.Add(this.buttonXCancel);
            base.Controls.Add(this.buttonXImport);
            base.Controls.Add(this.imageGroupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ImportDBWindow";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import database";
            base.TopMost = true;
            this.imageGroupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void imageGroupBox1_Enter(object sender, EventArgs e)
        {
        }

        private unsafe void buttonXImport_Click(object sender, EventArgs e)
        {
            EnterDBPassWindow window;
            // An empty path means no backup was chosen, so nothing is opened or copied.
            if (this.textBoxXBackupFrom.Text == "")
            {
                MessageBoxEx.Show(this, "Please choose a file to backup to.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The same path string is used again to reopen the file after the copy.
            char* sourcePath = (char*) Marshal.StringToHGlobalUni(this.sourceDBFile).ToPointer();
            // The chosen backup is the one checked for encryption and its password.
            char* backup = (char*) Marshal.StringToHGlobalUni(this.textBoxXBackupFrom.Text).ToPointer();
            // Allocates 12 bytes for the connection object and opens the backup into it; db stays
            // null if the allocation returns null.
            SqliteConnection* memory = (SqliteConnection*) Module1.@new(12);
            SqliteConnection* db = (memory != null) ? Module1.Open(memory, backup) : null;
            // A non-zero result means the backup is encrypted and must pass a password check
            // before it replaces anything.
            if (Module1.IsDbEncrypted(db) != 0)
            {
                window = new EnterDBPassWindow();
                if (window.ShowDialog() == DialogResult.OK)
                {
                    IntPtr ptr = Marshal.StringToHGlobalUni(window.textBoxPass.Text);
                    // A zero result from sqlite3_key counts as a wrong password; the test
                    // connection is released and the import stops with the current database
                    // untouched.
                    if (Module1.sqlite3_key(db, (char*) ptr.ToPointer()) == 0)
                    {
                        MessageBoxEx.Show(this, "Wrong password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        if (db != null)
                        {
                            Module1.Close(db);
                            Module1.delete(db);
                        }
                        return;
                    }
                    // The correct password only clears the check; this test connection is
                    // discarded, and the restored file is opened again after the copy.
                    if (db != null)
                    {
                        Module1.Close(db);
                        Module1.delete(db);
                    }
                }
                else
                {
                    // Cancelling the password prompt abandons the import the same way a wrong
                    // password does.
                    if (db != null)
                    {
                        Module1.Close(db);
                        Module1.delete(db);
                    }
                    return;
                }
            }
            else if (db != null)
            {
                Module1.Close(db);
                Module1.delete(db);
            }
            // Closed and freed before the copy replaces sourceDBFile.
            if (this.dbConnSys != null)
            {
                Module1.Close(this.dbConnSys);
                Module1.delete(this.dbConnSys);
            }
            // If the copy fails, the error is shown and the file at sourceDBFile is reopened below,
            // so the handler still reports OK and the caller reloads in place of dbConnSys.
            try
            {
                // The overwrite flag is true, so an existing file at sourceDBFile is replaced
                // rather than raising an error.
                File.Copy(this.textBoxXBackupFrom.Text, this.sourceDBFile, true);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                MessageBoxEx.Show(this, exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            SqliteConnection* restoredMemory = (SqliteConnection*) Module1.@new(12);
            SqliteConnection* restored = (restoredMemory != null) ? Module1.Open(restoredMemory, sourcePath) : null;
            // changeToNewBackup receives the freshly opened file, or null if its allocation
            // failed; the connection is closed again right after.
            Module1.changeToNewBackup(restored);
            if (restored != null)
            {
                Module1.Close(restored);
                Module1.delete(restored);
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK to the
            // caller.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing a modal form this way makes ShowDialog return Cancel, with no file or connection
        /// touched.
        /// </summary>
        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void textBoxXRetype_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBoxXPassword_TextChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxXPasswordProtect_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
        }

        private void labelX1_Click(object sender, EventArgs e)
        {
        }

        private void buttonXChooseFile_Click(object sender, EventArgs e)
        {
            // Only existing .flexbak files can be picked, so the path box never holds a
            // nonexistent path from this chooser.
            this.openFileDialog.Filter = "Flexcrypt backup (*.flexbak)|*.flexbak";
            this.openFileDialog.Title = "Select backup file";
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.CheckPathExists = true;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxXBackupFrom.Text = this.openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Same pattern as the other dialog: owned components first, then base disposal, even if
        /// the first step throws.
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
