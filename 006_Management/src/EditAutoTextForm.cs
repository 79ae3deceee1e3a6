/*
 * Shows a fixed-size, always-on-top dialog for editing a multi-line text, starting from the string
 * passed to the constructor and kept in the public textBoxX so callers can read it afterwards. The
 * OK and Cancel buttons set the dialog result. The insert-macro menu drops placeholder tokens into
 * the text at the caret. The constructor first builds the controls, then replaces their texts with
 * localized strings, and only then fills in the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Management
{
	public class EditAutoTextForm : DevComponents.DotNetBar.Office2007Form
	{
        private Languages.LanguageManager languageManager;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        public DevComponents.DotNetBar.Controls.TextBoxX textBoxX;
        private DevComponents.DotNetBar.ButtonX buttonXInsertMacro;
        private DevComponents.DotNetBar.ButtonItem buttonItemSender;
        private DevComponents.DotNetBar.ButtonItem buttonItemRecipient;
        private DevComponents.DotNetBar.ButtonItem buttonItemDate;
        private LanvoTor.ImageGroupBox imageGroupBoxInformation;
        private System.ComponentModel.Container components = null;
        private DevComponents.DotNetBar.ButtonItem buttonItemSenderName;
        private DevComponents.DotNetBar.ButtonItem buttonItemRecipientName;

        /// <summary>
        /// languageManager is stored before InitializeComponent because LocalizeComponents reads it
        /// straight after; a null manager fails there with a NullReferenceException.
        /// </summary>
        public EditAutoTextForm(string text, Languages.LanguageManager languageManager)
		{
            this.languageManager = languageManager;
			InitializeComponent();
            LocalizeComponents();

            //set up the controls
            textBoxX.Text = text;
        }

        #region Windows Form Designer control

        /// <summary>
        /// Only the designer's components container is disposed here; child controls are released
        /// by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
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

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAutoTextForm));
			this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.textBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXInsertMacro = new DevComponents.DotNetBar.ButtonX();
            this.buttonItemSender = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSenderName = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRecipient = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRecipientName = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDate = new DevComponents.DotNetBar.ButtonItem();
            this.imageGroupBoxInformation = new LanvoTor.ImageGroupBox();
            this.imageGroupBoxInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonXOk
            // 
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOk.Location = new System.Drawing.Point(331, 275);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 0;
            this.buttonXOk.Text = "Ok";
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXCancel.Location = new System.Drawing.Point(412, 275);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 1;
            this.buttonXCancel.Text = "Cancel";
            // 
            // textBoxX
            // 
            this.textBoxX.Border.Class = "TextBoxBorder";
            this.textBoxX.Location = new System.Drawing.Point(60, 50);
            this.textBoxX.Multiline = true;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxX.Size = new System.Drawing.Size(394, 149);
            this.textBoxX.TabIndex = 2;
            // 
            // buttonXInsertMacro
            // 
            this.buttonXInsertMacro.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXInsertMacro.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXInsertMacro.Location = new System.Drawing.Point(335, 205);
            this.buttonXInsertMacro.Name = "buttonXInsertMacro";
            this.buttonXInsertMacro.Size = new System.Drawing.Size(119, 23);
            this.buttonXInsertMacro.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSender,
            this.buttonItemSenderName,
            this.buttonItemRecipient,
            this.buttonItemRecipientName,
            this.buttonItemDate});
            this.buttonXInsertMacro.TabIndex = 3;
            this.buttonXInsertMacro.Text = "Flexcrypt.EditAutoTextForm.Button.Insert";
            // 
            // buttonItemSender
            // 
            this.buttonItemSender.ImagePaddingHorizontal = 8;
            this.buttonItemSender.Name = "buttonItemSender";
            this.buttonItemSender.Text = "Flexcrypt.EditAutoTextForm.Button.Item.SenderAdress";
            this.buttonItemSender.Click += new System.EventHandler(this.buttonItemSender_Click);
            this.buttonItemSender.DoubleClick += new System.EventHandler(this.buttonItemSender_Click);
            // 
            // buttonItemSenderName
            // 
            this.buttonItemSenderName.ImagePaddingHorizontal = 8;
            this.buttonItemSenderName.Name = "buttonItemSenderName";
            this.buttonItemSenderName.Text = "Flexcrypt.EditAutoTextForm.Button.Item.SenderName";
            this.buttonItemSenderName.Click += new System.EventHandler(this.buttonItemSenderName_Click);
            this.buttonItemSenderName.DoubleClick += new System.EventHandler(this.buttonItemSenderName_Click);
            // 
            // buttonItemRecipient
            // 
            this.buttonItemRecipient.ImagePaddingHorizontal = 8;
            this.buttonItemRecipient.Name = "buttonItemRecipient";
            this.buttonItemRecipient.Text = "Flexcrypt.EditAutoTextForm.Button.Item.RecipientAdress";
            this.buttonItemRecipient.Click += new System.EventHandler(this.buttonItemRecipient_Click);
            this.buttonItemRecipient.DoubleClick += new System.EventHandler(this.buttonItemRecipient_Click);
            // 
            // buttonItemRecipientName
            // 
            this.buttonItemRecipientName.ImagePaddingHorizontal = 8;
            this.buttonItemRecipientName.Name = "buttonItemRecipientName";
            this.buttonItemRecipientName.Text = "Flexcrypt.EditAutoTextForm.Button.Item.RecipientName";
            this.buttonItemRecipientName.Click += new System.EventHandler(this.buttonItemRecipientName_Click);
            this.buttonItemRecipientName.DoubleClick += new System.EventHandler(this.buttonItemRecipientName_Click);
            // 
            // buttonItemDate
            // 
            this.buttonItemDate.ImagePaddingHorizontal = 8;
            this.buttonItemDate.Name = "buttonItemDate";
            this.buttonItemDate.Text = "Flexcrypt.EditAutoTextForm.Button.Item.DateSent";
            this.buttonItemDate.Visible = false;
            this.buttonItemDate.Click += new System.EventHandler(this.buttonItemDate_Click);
            this.buttonItemDate.DoubleClick += new System.EventHandler(this.buttonItemDate_Click);
            // 
            // imageGroupBoxInformation
            // 
            this.imageGroupBoxInformation.Controls.Add(this.textBoxX);
            this.imageGroupBoxInformation.Controls.Add(this.buttonXInsertMacro);
            this.imageGroupBoxInformation.Icon = ((System.Drawing.Icon)(resources.GetObject("imageGroupBoxInformation.Icon")));
            this.imageGroupBoxInformation.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBoxInformation.Name = "imageGroupBoxInformation";
            this.imageGroupBoxInformation.Size = new System.Drawing.Size(475, 241);
            this.imageGroupBoxInformation.TabIndex = 5;
            this.imageGroupBoxInformation.TabStop = false;
            this.imageGroupBoxInformation.Text = "Flexcrypt.EditAutoTextForm.GroupBoxEdit";
            // 
            // EditAutoTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 310);
            this.Controls.Add(this.imageGroupBoxInformation);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.buttonXOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAutoTextForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt.EditAutoTextForm.Caption";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.EditAutoTextForm_Load);
            this.imageGroupBoxInformation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

		private void EditAutoTextForm_Load(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Assigning SelectedText replaces the current selection, or inserts at the caret when
        /// nothing is selected: with "Dear |" and no selection, the text becomes "Dear %%SENDER%%".
        /// Each menu item wires both Click and DoubleClick to its handler.
        /// </summary>
        private void buttonItemSender_Click(object sender, EventArgs e)
        {
            textBoxX.SelectedText = "%%SENDER%%";
        }

        private void buttonItemRecipient_Click(object sender, EventArgs e)
        {
            textBoxX.SelectedText = "%%RECIPIENT%%";
        }

        /// <summary>
        /// buttonItemDate is created with Visible = false, so this runs only if that item is shown
        /// elsewhere.
        /// </summary>
        private void buttonItemDate_Click(object sender, EventArgs e)
        {
            textBoxX.SelectedText = "%%DATE%%";
        }

        private void buttonItemSenderName_Click(object sender, EventArgs e)
        {
            textBoxX.SelectedText = "%%SENDERNAME%%";
        }

        private void buttonItemRecipientName_Click(object sender, EventArgs e)
        {
            textBoxX.SelectedText = "%%RECIPIENTNAME%%";
        }

        #region Localization

        /// <summary>
        /// The designer sets each Text to its own lookup key, and this method swaps each key for
        /// the manager's string. OK and Cancel use the short keys "Ok" and "Cancel".
        /// </summary>
        private void LocalizeComponents()
        {
            //buttons and labels
            buttonXOk.Text = languageManager.GetLocalizedString("Ok");
            buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");

            //window title
            Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Caption");

            //groupbox
            buttonXInsertMacro.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Insert");

            //items
            buttonItemSender.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Item.SenderAdress");
            buttonItemRecipient.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Item.RecipientAdress");
            buttonItemDate.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Item.DateSent");

            buttonItemSenderName.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Item.SenderName");
            buttonItemRecipientName.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.Button.Item.RecipientName");

            //group box
            imageGroupBoxInformation.Text = languageManager.GetLocalizedString("Flexcrypt.EditAutoTextForm.GroupBoxEdit");
        }

        #endregion

    }
}
