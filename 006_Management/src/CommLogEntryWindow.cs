/*
 * A read-only dialog that shows one row of a caller's log grid in labelled text boxes, with up and
 * down arrow buttons that step to the previous or next row and wrap around at either end. The grid
 * is held by reference and only read. The first constructor stores the grid and starting row and
 * fills the fields, while the second only builds and localizes the form. Populate and the arrow
 * buttons rely on the grid, which only the first constructor sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Management
{
	public class CommLogEntryWindow : Office2007Form 
	{
        private Languages.LanguageManager languageManager;

        private LanvoTor.ImageGroupBox imageGroupBoxLogs;
		private DataGridViewX dataGridViewLogEntries;
		/// <summary>
		/// Zero-based index of the grid row on display; the arrow handlers keep it between 0 and
		/// Rows.Count - 1.
		/// </summary>
		private int logEntryIndex;
		private DevComponents.DotNetBar.LabelX labelXName;
        private DevComponents.DotNetBar.LabelX labelXDescription;
        private DevComponents.DotNetBar.LabelX labelXRecipient;
        private DevComponents.DotNetBar.LabelX labelXSender;
        private DevComponents.DotNetBar.LabelX labelXType;
        private DevComponents.DotNetBar.LabelX labelXDateTime;
        private TextBox textBoxLogName;
        private TextBox textBoxXDescription;
        private TextBox textBoxRecipient;
        private TextBox textBoxSender;
        private TextBox textBoxType;
        private TextBox textBoxDate;
        private ButtonX buttonXUp;
        private ButtonX buttonXDown;
        private ButtonX buttonXClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        /// <summary>
        /// The language manager is stored before InitializeComponent because LocalizeComponents
        /// reads it, and the grid and index are stored before Populate reads them.
        /// </summary>
        public CommLogEntryWindow(DataGridViewX dataGridViewLogEntries, int logEntryIndex, Languages.LanguageManager languageManager)
		{
            this.languageManager = languageManager;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so the translated texts replace the resource keys the
			// designer put on the labels and caption.
			this.LocalizeComponents();

			this.dataGridViewLogEntries = dataGridViewLogEntries;
			this.logEntryIndex = logEntryIndex;
			
			//Populate form with chosen log entry
			Populate();
        }


        /// <summary>
        /// Builds a localized form with no grid or row index, so no entry is shown.
        /// </summary>
        public CommLogEntryWindow(Languages.LanguageManager languageManager)
        {
            this.languageManager = languageManager;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.LocalizeComponents();
        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommLogEntryWindow));
            this.imageGroupBoxLogs = new LanvoTor.ImageGroupBox();
            this.buttonXDown = new DevComponents.DotNetBar.ButtonX();
            this.buttonXUp = new DevComponents.DotNetBar.ButtonX();
            this.textBoxXDescription = new System.Windows.Forms.TextBox();
            this.labelXDescription = new DevComponents.DotNetBar.LabelX();
            this.textBoxRecipient = new System.Windows.Forms.TextBox();
            this.textBoxSender = new System.Windows.Forms.TextBox();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.labelXRecipient = new DevComponents.DotNetBar.LabelX();
            this.labelXSender = new DevComponents.DotNetBar.LabelX();
            this.labelXType = new DevComponents.DotNetBar.LabelX();
            this.labelXDateTime = new DevComponents.DotNetBar.LabelX();
            this.textBoxLogName = new System.Windows.Forms.TextBox();
            this.labelXName = new DevComponents.DotNetBar.LabelX();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.imageGroupBoxLogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageGroupBoxLogs
            // 
            this.imageGroupBoxLogs.Controls.Add(this.buttonXDown);
            this.imageGroupBoxLogs.Controls.Add(this.buttonXUp);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxXDescription);
            this.imageGroupBoxLogs.Controls.Add(this.labelXDescription);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxRecipient);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxSender);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxType);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxDate);
            this.imageGroupBoxLogs.Controls.Add(this.labelXRecipient);
            this.imageGroupBoxLogs.Controls.Add(this.labelXSender);
            this.imageGroupBoxLogs.Controls.Add(this.labelXType);
            this.imageGroupBoxLogs.Controls.Add(this.labelXDateTime);
            this.imageGroupBoxLogs.Controls.Add(this.textBoxLogName);
            this.imageGroupBoxLogs.Controls.Add(this.labelXName);
            this.imageGroupBoxLogs.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxLogs.Icon")));
            this.imageGroupBoxLogs.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxLogs.Name = "imageGroupBoxLogs";
            this.imageGroupBoxLogs.Size = new System.Drawing.Size(380, 322);
            this.imageGroupBoxLogs.TabIndex = 7;
            this.imageGroupBoxLogs.TabStop = false;
            this.imageGroupBoxLogs.Text = "Flexcrypt.CommLogEntryForm.GroupBox.Entry";
            // 
            // buttonXDown
            // 
            this.buttonXDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDown.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonXDown.Location = new System.Drawing.Point(316, 73);
            this.buttonXDown.Name = "buttonXDown";
            this.buttonXDown.Size = new System.Drawing.Size(43, 28);
            this.buttonXDown.TabIndex = 0;
            this.buttonXDown.Text = "ê";
            this.buttonXDown.Click += new System.EventHandler(this.buttonXDown_Click);
            // 
            // buttonXUp
            // 
            this.buttonXUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXUp.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.buttonXUp.Location = new System.Drawing.Point(316, 39);
            this.buttonXUp.Name = "buttonXUp";
            this.buttonXUp.Size = new System.Drawing.Size(43, 28);
            this.buttonXUp.TabIndex = 1;
            this.buttonXUp.Text = "é";
            this.buttonXUp.Click += new System.EventHandler(this.buttonXUp_Click);
            // 
            // textBoxXDescription
            // 
            this.textBoxXDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxXDescription.Enabled = false;
            this.textBoxXDescription.Location = new System.Drawing.Point(58, 193);
            this.textBoxXDescription.Multiline = true;
            this.textBoxXDescription.Name = "textBoxXDescription";
            this.textBoxXDescription.ReadOnly = true;
            this.textBoxXDescription.Size = new System.Drawing.Size(301, 112);
            this.textBoxXDescription.TabIndex = 105;
            this.textBoxXDescription.TabStop = false;
            // 
            // labelXDescription
            // 
            this.labelXDescription.AutoSize = true;
            this.labelXDescription.Location = new System.Drawing.Point(58, 171);
            this.labelXDescription.Name = "labelXDescription";
            this.labelXDescription.Size = new System.Drawing.Size(241, 15);
            this.labelXDescription.TabIndex = 13;
            this.labelXDescription.Text = "Flexcrypt.CommLogEntryForm.Label.Description";
            // 
            // textBoxRecipient
            // 
            this.textBoxRecipient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxRecipient.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxRecipient.Location = new System.Drawing.Point(139, 145);
            this.textBoxRecipient.Name = "textBoxRecipient";
            this.textBoxRecipient.ReadOnly = true;
            this.textBoxRecipient.Size = new System.Drawing.Size(171, 13);
            this.textBoxRecipient.TabIndex = 104;
            this.textBoxRecipient.TabStop = false;
            this.textBoxRecipient.Text = "Recipient";
            // 
            // textBoxSender
            // 
            this.textBoxSender.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxSender.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSender.Location = new System.Drawing.Point(139, 126);
            this.textBoxSender.Name = "textBoxSender";
            this.textBoxSender.ReadOnly = true;
            this.textBoxSender.Size = new System.Drawing.Size(171, 13);
            this.textBoxSender.TabIndex = 103;
            this.textBoxSender.TabStop = false;
            this.textBoxSender.Text = "Sender";
            // 
            // textBoxType
            // 
            this.textBoxType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxType.Location = new System.Drawing.Point(139, 107);
            this.textBoxType.Name = "textBoxType";
            this.textBoxType.ReadOnly = true;
            this.textBoxType.Size = new System.Drawing.Size(100, 13);
            this.textBoxType.TabIndex = 102;
            this.textBoxType.TabStop = false;
            this.textBoxType.Text = "Type";
            // 
            // textBoxDate
            // 
            this.textBoxDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDate.Location = new System.Drawing.Point(139, 89);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.ReadOnly = true;
            this.textBoxDate.Size = new System.Drawing.Size(171, 13);
            this.textBoxDate.TabIndex = 101;
            this.textBoxDate.TabStop = false;
            this.textBoxDate.Text = "Date";
            // 
            // labelXRecipient
            // 
            this.labelXRecipient.Location = new System.Drawing.Point(58, 140);
            this.labelXRecipient.Name = "labelXRecipient";
            this.labelXRecipient.Size = new System.Drawing.Size(75, 23);
            this.labelXRecipient.TabIndex = 6;
            this.labelXRecipient.Text = "Flexcrypt.CommLogEntryForm.Label.Recipient";
            // 
            // labelXSender
            // 
            this.labelXSender.Location = new System.Drawing.Point(58, 121);
            this.labelXSender.Name = "labelXSender";
            this.labelXSender.Size = new System.Drawing.Size(75, 23);
            this.labelXSender.TabIndex = 5;
            this.labelXSender.Text = "Flexcrypt.CommLogEntryForm.Label.Sender";
            // 
            // labelXType
            // 
            this.labelXType.Location = new System.Drawing.Point(58, 103);
            this.labelXType.Name = "labelXType";
            this.labelXType.Size = new System.Drawing.Size(75, 23);
            this.labelXType.TabIndex = 4;
            this.labelXType.Text = "Flexcrypt.CommLogEntryForm.Label.Type";
            // 
            // labelXDateTime
            // 
            this.labelXDateTime.Location = new System.Drawing.Point(58, 84);
            this.labelXDateTime.Name = "labelXDateTime";
            this.labelXDateTime.Size = new System.Drawing.Size(75, 23);
            this.labelXDateTime.TabIndex = 3;
            this.labelXDateTime.Text = "Flexcrypt.CommLogEntryForm.Label.Date";
            // 
            // textBoxLogName
            // 
            this.textBoxLogName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.textBoxLogName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxLogName.Location = new System.Drawing.Point(139, 69);
            this.textBoxLogName.Name = "textBoxLogName";
            this.textBoxLogName.ReadOnly = true;
            this.textBoxLogName.Size = new System.Drawing.Size(171, 13);
            this.textBoxLogName.TabIndex = 100;
            this.textBoxLogName.TabStop = false;
            this.textBoxLogName.Text = "MyLog";
            // 
            // labelXName
            // 
            this.labelXName.Location = new System.Drawing.Point(58, 64);
            this.labelXName.Name = "labelXName";
            this.labelXName.Size = new System.Drawing.Size(75, 23);
            this.labelXName.TabIndex = 0;
            this.labelXName.Text = "Flexcrypt.CommLogEntryForm.Label.Name";
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXClose.Location = new System.Drawing.Point(317, 349);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(75, 23);
            this.buttonXClose.TabIndex = 2;
            this.buttonXClose.Text = "Close";
            // 
            // CommLogEntryWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 384);
            this.Controls.Add(this.buttonXClose);
            this.Controls.Add(this.imageGroupBoxLogs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommLogEntryWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.CommLogEntryForm.Caption";
            this.TopMost = true;
            this.imageGroupBoxLogs.ResumeLayout(false);
            this.imageGroupBoxLogs.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Steps to the previous row, wrapping from the first row to the last: with 5 rows, index 0
		/// becomes 4 and index 3 becomes 2.
		/// </summary>
		private void buttonXUp_Click(object sender, EventArgs e)
		{
			int prevLogEntryIndex = logEntryIndex;
			if (prevLogEntryIndex == 0)
			{
				logEntryIndex = dataGridViewLogEntries.Rows.Count - 1;
			}
			else
			{
				logEntryIndex = prevLogEntryIndex - 1;
			}
			Populate();
		}

		/// <summary>
		/// Steps to the next row, wrapping from the last row to the first: with 5 rows, index 4
		/// becomes 0.
		/// </summary>
		private void buttonXDown_Click(object sender, EventArgs e)
		{
			int prevLogEntryIndex = logEntryIndex;
			if (prevLogEntryIndex == dataGridViewLogEntries.Rows.Count - 1)
			{
				logEntryIndex = 0;
			}
			else
			{
				logEntryIndex = prevLogEntryIndex + 1;
			}
			Populate();
		}


		/// <summary>
		/// Reads cells by column position, so the grid's column order must match: 5 and 6 give the
		/// name as "name (extra)", then 0 type, 1 date, 2 sender, 3 recipient and 4 description.
		/// Each value is cast to string, and a null cell joins as empty text, so "A" and null give
		/// "A ()".
		/// </summary>
		private void Populate()
		{
			textBoxLogName.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[5].Value + " " +
				"(" + (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[6].Value + ")";
			textBoxType.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[0].Value;
			textBoxDate.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[1].Value;
			textBoxSender.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[2].Value;
			textBoxRecipient.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[3].Value;
			textBoxXDescription.Text = (string)dataGridViewLogEntries.Rows[logEntryIndex].Cells[4].Value;
		}

        /// <summary>
        /// Each key is looked up in the language manager; the Close button uses the plain key
        /// "Close" rather than a form-specific one.
        /// </summary>
        private void LocalizeComponents()
        {
            this.imageGroupBoxLogs.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.GroupBox.Entry");
            this.labelXDescription.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Description");
            this.labelXRecipient.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Recipient");
            this.labelXSender.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Sender");
            this.labelXType.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Type");
            this.labelXDateTime.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Date");
            this.labelXName.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Label.Name");
            this.buttonXClose.Text = this.languageManager.GetLocalizedString("Close");
            this.Text = this.languageManager.GetLocalizedString("Flexcrypt.CommLogEntryForm.Caption");
        }


	}
}
