/*
 * Shows a fixed dialog telling the user which known instant-messenger programs are running. The
 * constructor builds the controls, swaps the placeholder texts for localized ones, then checks six
 * process names. It adds one grid row per name that has at least one running instance. When no
 * name matches it calls Close on itself, and when any step throws it disposes the form and
 * rethrows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Win32;

using Languages;
using DevComponents.DotNetBar;

namespace Management
{
	public class ProcessScanForm : Office2007Form
	{
		/// <summary>
		/// Supplies every visible text in LocalizeComponents, so it is stored before that call
		/// runs.
		/// </summary>
		private LanguageManager languageManager;
		private ButtonX buttonXOk;
		private LanvoTor.ImageGroupBox groupBoxRunning;
		private Label labelInformation;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXApplications;
		private DataGridViewTextBoxColumn ColumnApplication;
		private System.ComponentModel.Container components;

		public ProcessScanForm(LanguageManager languageManager)
		{
			try
			{
				this.languageManager = languageManager;
				// InitializeComponent must run first, because LocalizeComponents and the scan both
				// use controls it creates.
				InitializeComponent();
				LocalizeComponents();
				FindProblematicRunningProcesses();
				// An empty grid means none of the six names matched, so the dialog has nothing to
				// report.
				if (dataGridViewXApplications.Rows.Count == 0)
				{
					this.Close();
				}
			}
			catch
			{
				// Disposing here releases the partly built form before the exception reaches the
				// caller, who never receives a reference to it.
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Each name is checked separately, and a match adds a single row however many instances
		/// share that name: two running "icq" processes still give one "ICQ" row. Rows appear in
		/// the order the names are checked.
		/// </summary>
		private void FindProblematicRunningProcesses()
		{
			Process[] processes;

			// GetProcessesByName compares against the process name without its ".exe" extension.
			processes = Process.GetProcessesByName("icq");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "ICQ";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
			processes = Process.GetProcessesByName("msmsgs");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "Windows Messenger";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
			processes = Process.GetProcessesByName("miranda32");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "Miranda";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
			processes = Process.GetProcessesByName("trillian");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "Trillian";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
			processes = Process.GetProcessesByName("qip");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "QIP";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
			processes = Process.GetProcessesByName("msnmsgr");
			if (processes.Length > 0)
			{
				DataGridViewRow row = new DataGridViewRow();
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

				cell.Value = "Windows Live Messenger";
				row.Cells.Add(cell);
				dataGridViewXApplications.Rows.Add(row);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	   #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessScanForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.groupBoxRunning = new LanvoTor.ImageGroupBox();
            this.dataGridViewXApplications = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnApplication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelInformation = new System.Windows.Forms.Label();
            this.groupBoxRunning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXApplications)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonXOk
            // 
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOk.Location = new System.Drawing.Point(391, 271);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 0;
            this.buttonXOk.Text = "Ok";
            // 
            // groupBoxRunning
            // 
            this.groupBoxRunning.Controls.Add(this.dataGridViewXApplications);
            this.groupBoxRunning.Controls.Add(this.labelInformation);
            this.groupBoxRunning.Icon = ((System.Drawing.Icon)(resources.GetObject("groupBoxRunning.Icon")));
            this.groupBoxRunning.Location = new System.Drawing.Point(12, 12);
            this.groupBoxRunning.Name = "groupBoxRunning";
            this.groupBoxRunning.Size = new System.Drawing.Size(454, 253);
            this.groupBoxRunning.TabIndex = 4;
            this.groupBoxRunning.TabStop = false;
            this.groupBoxRunning.Text = "Flexcrypt.ProcessForm.GroupBoxRunning";
            // 
            // dataGridViewXApplications
            // 
            this.dataGridViewXApplications.AllowUserToAddRows = false;
            this.dataGridViewXApplications.AllowUserToDeleteRows = false;
            this.dataGridViewXApplications.AllowUserToResizeColumns = false;
            this.dataGridViewXApplications.AllowUserToResizeRows = false;
            this.dataGridViewXApplications.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewXApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnApplication});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXApplications.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXApplications.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewXApplications.Enabled = false;
            this.dataGridViewXApplications.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewXApplications.Location = new System.Drawing.Point(60, 125);
            this.dataGridViewXApplications.MultiSelect = false;
            this.dataGridViewXApplications.Name = "dataGridViewXApplications";
            this.dataGridViewXApplications.ReadOnly = true;
            this.dataGridViewXApplications.RowHeadersVisible = false;
            this.dataGridViewXApplications.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewXApplications.SelectAllSignVisible = false;
            this.dataGridViewXApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXApplications.Size = new System.Drawing.Size(361, 106);
            this.dataGridViewXApplications.TabIndex = 3;
            // 
            // ColumnApplication
            // 
            this.ColumnApplication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnApplication.HeaderText = "Flexcrypt.ProcessForm.ColumnApplication";
            this.ColumnApplication.Name = "ColumnApplication";
            this.ColumnApplication.ReadOnly = true;
            // 
            // labelInformation
            // 
            this.labelInformation.AutoSize = true;
            this.labelInformation.Location = new System.Drawing.Point(57, 48);
            this.labelInformation.Name = "labelInformation";
            this.labelInformation.Size = new System.Drawing.Size(311, 65);
            this.labelInformation.TabIndex = 2;
            this.labelInformation.Text = "Flexcrypt.ProcessForm.LabelInformation";
            // 
            // ProcessScanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 306);
            this.Controls.Add(this.groupBoxRunning);
            this.Controls.Add(this.buttonXOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessScanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.ProcessForm.Caption";
            this.TopMost = true;
            this.groupBoxRunning.ResumeLayout(false);
            this.groupBoxRunning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXApplications)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Helper functions
		
		#region Localize GUI
		/// <summary>
		/// The lookup keys match the designer's placeholder texts, except the button, which uses
		/// the shared "Ok".
		/// </summary>
		private void LocalizeComponents()
		{
			this.Text = languageManager.GetLocalizedString("Flexcrypt.ProcessForm.Caption");
			labelInformation.Text = languageManager.GetLocalizedString("Flexcrypt.ProcessForm.LabelInformation");
			// This is the grid's only column and it fills the grid's width, so this text heads the
			// whole list.
			ColumnApplication.HeaderText = languageManager.GetLocalizedString("Flexcrypt.ProcessForm.ColumnApplication");
			groupBoxRunning.Text = languageManager.GetLocalizedString("Flexcrypt.ProcessForm.GroupBoxRunning");
			buttonXOk.Text = languageManager.GetLocalizedString("Ok");
		}
		#endregion

		#endregion
	}
}
