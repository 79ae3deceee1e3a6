/*
 * Runs a modal wizard that creates, imports or exports the PGP key pair kept in a keyring supplied
 * by the caller. In wizardPGP_WizardPageChanging, the radio buttons on the Choose page decide
 * which branch of pages follows. Text-change and Browse handlers enable each page's Next button
 * only once that page's inputs are filled. Next on the passphrase, import or export page cancels
 * the normal advance and calls DoTasks, which starts backgroundWorker. DoWork does the branch's
 * work against KeyRing and returns a summary string, and RunWorkerCompleted shows that string on
 * the Finish page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SBPGPKeys;
using DevComponents.DotNetBar;
using LanvoTor.Functions;

namespace Management
{
	/// <summary>
	/// The caller reads the public fields once the form has closed: KeyRing and SecretKey hold the
	/// keys, updateKeys tells whether KeyRing was rebuilt, and finishedOk tells whether Finish was
	/// clicked.
	/// </summary>
	public class MyPGPKeyWizard : DevComponents.DotNetBar.Office2007Form
	{
		#region öregion Eget kod

		//Public variables
		public SBPGPKeys.TElPGPSecretKey SecretKey;
		/// <summary>
		/// The ring given to the constructor. The create and import paths clear it before adding
		/// keys, and the export path writes it to the chosen files.
		/// </summary>
		public SBPGPKeys.TElPGPKeyring KeyRing;


		/// <summary>
		/// Source of every user-visible string; LocalizeComponents and all message boxes read it,
		/// so it must be assigned before they run.
		/// </summary>
		private Languages.LanguageManager languageManager;

		/// <summary>
		/// Constructor
		/// </summary>
		public MyPGPKeyWizard(Boolean exportable, SBPGPKeys.TElPGPKeyring KeyRing, Languages.LanguageManager languageManager, String accountEmail)
		{
			// If any setup step throws, the half-built form is disposed before the exception is
			// passed on to the caller.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Must be stored before LocalizeComponents runs, because that method reads it for
				// every string.
				this.languageManager = languageManager;

				

				this.LocalizeComponents();

				


				// When accountEmail is not empty, this raises textBoxXEmail_TextChanged; the name
				// is still blank at that point, so the name page's Next stays disabled.
				this.textBoxXEmail.Text = accountEmail;

				updateKeys = false;

				this.KeyRing = KeyRing;
				// Without exportable, the Export choice is hidden, so only create or import can be
				// picked.
				if (!exportable)
				{
					this.radioButtonExport.Visible = false;
				}
				// The default is the 2048 item at index 3, which DoWork turns into 2048 bits.
				this.comboBoxExBitLength.SelectedItem = this.comboItem2048;
				// The designer sets the bar to 50; resetting it to Minimum makes the wait
				// animation start from the left.
				progressBarX.Value = progressBarX.Minimum;
			}
			catch (System.Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		#endregion

		#region öregion Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns timerWaitAnim, so disposing the container also disposes the timer.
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

		#region öregion Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyPGPKeyWizard));
            this.wizardPGP = new DevComponents.DotNetBar.Wizard();
            this.wizardPageStart = new DevComponents.DotNetBar.WizardPage();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.labelIntro = new System.Windows.Forms.Label();
            this.wizardPageChoose = new DevComponents.DotNetBar.WizardPage();
            this.radioButtonExport = new System.Windows.Forms.RadioButton();
            this.radioButtonImport = new System.Windows.Forms.RadioButton();
            this.radioButtonCreateNew = new System.Windows.Forms.RadioButton();
            this.LabelChooseTask = new System.Windows.Forms.Label();
            this.wizardPageExport = new DevComponents.DotNetBar.WizardPage();
            this.labelExportInfo = new System.Windows.Forms.Label();
            this.textBoxXPrivateExport = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXExportPrivate = new DevComponents.DotNetBar.ButtonX();
            this.labelPrivateExport = new System.Windows.Forms.Label();
            this.textBoxXPublicExport = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXExportPublic = new DevComponents.DotNetBar.ButtonX();
            this.labelPublicExport = new System.Windows.Forms.Label();
            this.wizardPageImport = new DevComponents.DotNetBar.WizardPage();
            this.labelImportInfo = new System.Windows.Forms.Label();
            this.textBoxXImportPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelImportPassword = new System.Windows.Forms.Label();
            this.textBoxXImportPrivate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXImportPrivate = new DevComponents.DotNetBar.ButtonX();
            this.labelPrivateImport = new System.Windows.Forms.Label();
            this.textBoxXImportPublic = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXImportPublic = new DevComponents.DotNetBar.ButtonX();
            this.labelPublicImport = new System.Windows.Forms.Label();
            this.wizardPageNewAlg1 = new DevComponents.DotNetBar.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxExBitLength = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem512 = new DevComponents.Editors.ComboItem();
            this.comboItem1024 = new DevComponents.Editors.ComboItem();
            this.comboItem1536 = new DevComponents.Editors.ComboItem();
            this.comboItem2048 = new DevComponents.Editors.ComboItem();
            this.radioButtonDSS = new System.Windows.Forms.RadioButton();
            this.radioButtonRSA = new System.Windows.Forms.RadioButton();
            this.labelGenerateNew = new System.Windows.Forms.Label();
            this.wizardPageNewName2 = new DevComponents.DotNetBar.WizardPage();
            this.textBoxXEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxXName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelName = new System.Windows.Forms.Label();
            this.labelNameEmail = new System.Windows.Forms.Label();
            this.wizardPageNewPass3 = new DevComponents.DotNetBar.WizardPage();
            this.panelExWait = new DevComponents.DotNetBar.PanelEx();
            this.labelCreating = new System.Windows.Forms.Label();
            this.progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelPasswordsDontMatch = new System.Windows.Forms.Label();
            this.textBoxXConfirm = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.textBoxXPassphrase = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelPassphrase = new System.Windows.Forms.Label();
            this.labelPassText = new System.Windows.Forms.Label();
            this.wizardPageFinish = new DevComponents.DotNetBar.WizardPage();
            this.textBoxXSummary = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelSummary = new System.Windows.Forms.Label();
            this.labelClose = new System.Windows.Forms.Label();
            this.LabelFinished = new System.Windows.Forms.Label();
            this.exportPublicFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.exportPrivateFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.importPrivateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.importPublicFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.timerWaitAnim = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.wizardPGP.SuspendLayout();
            this.wizardPageStart.SuspendLayout();
            this.wizardPageChoose.SuspendLayout();
            this.wizardPageExport.SuspendLayout();
            this.wizardPageImport.SuspendLayout();
            this.wizardPageNewAlg1.SuspendLayout();
            this.wizardPageNewName2.SuspendLayout();
            this.wizardPageNewPass3.SuspendLayout();
            this.panelExWait.SuspendLayout();
            this.wizardPageFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPGP
            // 
            this.wizardPGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(229)))), ((int)(((byte)(253)))));
            this.wizardPGP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardPGP.BackgroundImage")));
            this.wizardPGP.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizardPGP.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizardPGP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPGP.FinishButtonTabIndex = 3;
            // 
            // 
            // 
            this.wizardPGP.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizardPGP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.wizardPGP.FormCancelButton = DevComponents.DotNetBar.eWizardFormCancelButton.Yes;
            this.wizardPGP.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // 
            // 
            this.wizardPGP.HeaderStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizardPGP.HeaderStyle.BackColorGradientAngle = 90;
            this.wizardPGP.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizardPGP.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizardPGP.HeaderStyle.BorderBottomWidth = 1;
            this.wizardPGP.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizardPGP.HeaderStyle.BorderLeftWidth = 1;
            this.wizardPGP.HeaderStyle.BorderRightWidth = 1;
            this.wizardPGP.HeaderStyle.BorderTopWidth = 1;
            this.wizardPGP.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizardPGP.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizardPGP.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.wizardPGP.Location = new System.Drawing.Point(0, 0);
            this.wizardPGP.Name = "wizardPGP";
            this.wizardPGP.Size = new System.Drawing.Size(534, 366);
            this.wizardPGP.TabIndex = 0;
            this.wizardPGP.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPageStart,
            this.wizardPageChoose,
            this.wizardPageExport,
            this.wizardPageImport,
            this.wizardPageNewAlg1,
            this.wizardPageNewName2,
            this.wizardPageNewPass3,
            this.wizardPageFinish});
            this.wizardPGP.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPGP_CancelButtonClick);
            this.wizardPGP.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPGP_NextButtonClick);
            this.wizardPGP.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizardPGP_WizardPageChanging);
            this.wizardPGP.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPGP_FinishButtonClick);
            // 
            // wizardPageStart
            // 
            this.wizardPageStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageStart.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageStart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.wizardPageStart.Controls.Add(this.labelWelcome);
            this.wizardPageStart.Controls.Add(this.labelIntro);
            this.wizardPageStart.InteriorPage = false;
            this.wizardPageStart.Location = new System.Drawing.Point(0, 0);
            this.wizardPageStart.Name = "wizardPageStart";
            this.wizardPageStart.Size = new System.Drawing.Size(534, 320);
            this.wizardPageStart.TabIndex = 7;
            // 
            // labelWelcome
            // 
            this.labelWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcome.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labelWelcome.Location = new System.Drawing.Point(210, 18);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(310, 66);
            this.labelWelcome.TabIndex = 0;
            this.labelWelcome.Text = "Welcome to the PGP key Wizard";
            // 
            // labelIntro
            // 
            this.labelIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelIntro.BackColor = System.Drawing.Color.Transparent;
            this.labelIntro.Location = new System.Drawing.Point(210, 100);
            this.labelIntro.Name = "labelIntro";
            this.labelIntro.Size = new System.Drawing.Size(309, 188);
            this.labelIntro.TabIndex = 1;
            this.labelIntro.Text = "This wizard will guide you through the handling of your PGP keys.\r\n";
            // 
            // wizardPageChoose
            // 
            this.wizardPageChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageChoose.AntiAlias = false;
            this.wizardPageChoose.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageChoose.Controls.Add(this.radioButtonExport);
            this.wizardPageChoose.Controls.Add(this.radioButtonImport);
            this.wizardPageChoose.Controls.Add(this.radioButtonCreateNew);
            this.wizardPageChoose.Controls.Add(this.LabelChooseTask);
            this.wizardPageChoose.Location = new System.Drawing.Point(7, 72);
            this.wizardPageChoose.Name = "wizardPageChoose";
            this.wizardPageChoose.PageTitle = "Choose task";
            this.wizardPageChoose.Size = new System.Drawing.Size(520, 236);
            this.wizardPageChoose.TabIndex = 9;
            // 
            // radioButtonExport
            // 
            this.radioButtonExport.Location = new System.Drawing.Point(56, 149);
            this.radioButtonExport.Name = "radioButtonExport";
            this.radioButtonExport.Size = new System.Drawing.Size(408, 24);
            this.radioButtonExport.TabIndex = 9;
            this.radioButtonExport.Text = "Export PGP keys.";
            // 
            // radioButtonImport
            // 
            this.radioButtonImport.Location = new System.Drawing.Point(56, 113);
            this.radioButtonImport.Name = "radioButtonImport";
            this.radioButtonImport.Size = new System.Drawing.Size(400, 24);
            this.radioButtonImport.TabIndex = 8;
            this.radioButtonImport.Text = "Import PGP keys.";
            // 
            // radioButtonCreateNew
            // 
            this.radioButtonCreateNew.Checked = true;
            this.radioButtonCreateNew.Location = new System.Drawing.Point(56, 78);
            this.radioButtonCreateNew.Name = "radioButtonCreateNew";
            this.radioButtonCreateNew.Size = new System.Drawing.Size(408, 24);
            this.radioButtonCreateNew.TabIndex = 7;
            this.radioButtonCreateNew.TabStop = true;
            this.radioButtonCreateNew.Text = "Create a new set of personal PGP keys.";
            // 
            // LabelChooseTask
            // 
            this.LabelChooseTask.Location = new System.Drawing.Point(32, 54);
            this.LabelChooseTask.Name = "LabelChooseTask";
            this.LabelChooseTask.Size = new System.Drawing.Size(456, 32);
            this.LabelChooseTask.TabIndex = 6;
            this.LabelChooseTask.Text = "What do you want to do?";
            // 
            // wizardPageExport
            // 
            this.wizardPageExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageExport.AntiAlias = false;
            this.wizardPageExport.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageExport.Controls.Add(this.labelExportInfo);
            this.wizardPageExport.Controls.Add(this.textBoxXPrivateExport);
            this.wizardPageExport.Controls.Add(this.buttonXExportPrivate);
            this.wizardPageExport.Controls.Add(this.labelPrivateExport);
            this.wizardPageExport.Controls.Add(this.textBoxXPublicExport);
            this.wizardPageExport.Controls.Add(this.buttonXExportPublic);
            this.wizardPageExport.Controls.Add(this.labelPublicExport);
            this.wizardPageExport.FormCaption = "My PGP keys";
            this.wizardPageExport.Location = new System.Drawing.Point(7, 72);
            this.wizardPageExport.Name = "wizardPageExport";
            this.wizardPageExport.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageExport.PageTitle = "Export PGP keys";
            this.wizardPageExport.Size = new System.Drawing.Size(520, 236);
            this.wizardPageExport.TabIndex = 10;
            this.wizardPageExport.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageExport_NextButtonClick);
            // 
            // labelExportInfo
            // 
            this.labelExportInfo.AutoSize = true;
            this.labelExportInfo.Location = new System.Drawing.Point(32, 54);
            this.labelExportInfo.Name = "labelExportInfo";
            this.labelExportInfo.Size = new System.Drawing.Size(198, 13);
            this.labelExportInfo.TabIndex = 13;
            this.labelExportInfo.Text = "Flexcrypt.MyPGPWizard.LabelExportInfo";
            // 
            // textBoxXPrivateExport
            // 
            // 
            // 
            // 
            this.textBoxXPrivateExport.Border.Class = "TextBoxBorder";
            this.textBoxXPrivateExport.Enabled = false;
            this.textBoxXPrivateExport.Location = new System.Drawing.Point(115, 174);
            this.textBoxXPrivateExport.Name = "textBoxXPrivateExport";
            this.textBoxXPrivateExport.Size = new System.Drawing.Size(181, 20);
            this.textBoxXPrivateExport.TabIndex = 12;
            // 
            // buttonXExportPrivate
            // 
            this.buttonXExportPrivate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXExportPrivate.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXExportPrivate.Location = new System.Drawing.Point(302, 174);
            this.buttonXExportPrivate.Name = "buttonXExportPrivate";
            this.buttonXExportPrivate.Size = new System.Drawing.Size(82, 20);
            this.buttonXExportPrivate.TabIndex = 11;
            this.buttonXExportPrivate.Text = "Browse...";
            this.buttonXExportPrivate.Click += new System.EventHandler(this.buttonXExportPrivate_Click);
            // 
            // labelPrivateExport
            // 
            this.labelPrivateExport.Location = new System.Drawing.Point(32, 176);
            this.labelPrivateExport.Name = "labelPrivateExport";
            this.labelPrivateExport.Size = new System.Drawing.Size(456, 32);
            this.labelPrivateExport.TabIndex = 10;
            this.labelPrivateExport.Text = "Private key:";
            // 
            // textBoxXPublicExport
            // 
            // 
            // 
            // 
            this.textBoxXPublicExport.Border.Class = "TextBoxBorder";
            this.textBoxXPublicExport.Enabled = false;
            this.textBoxXPublicExport.Location = new System.Drawing.Point(115, 137);
            this.textBoxXPublicExport.Name = "textBoxXPublicExport";
            this.textBoxXPublicExport.Size = new System.Drawing.Size(181, 20);
            this.textBoxXPublicExport.TabIndex = 9;
            this.textBoxXPublicExport.TextChanged += new System.EventHandler(this.textBoxXPublicExport_TextChanged);
            // 
            // buttonXExportPublic
            // 
            this.buttonXExportPublic.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXExportPublic.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXExportPublic.Location = new System.Drawing.Point(302, 137);
            this.buttonXExportPublic.Name = "buttonXExportPublic";
            this.buttonXExportPublic.Size = new System.Drawing.Size(82, 20);
            this.buttonXExportPublic.TabIndex = 8;
            this.buttonXExportPublic.Text = "Browse...";
            this.buttonXExportPublic.Click += new System.EventHandler(this.buttonXExportPublic_Click);
            // 
            // labelPublicExport
            // 
            this.labelPublicExport.Location = new System.Drawing.Point(32, 139);
            this.labelPublicExport.Name = "labelPublicExport";
            this.labelPublicExport.Size = new System.Drawing.Size(456, 32);
            this.labelPublicExport.TabIndex = 7;
            this.labelPublicExport.Text = "Public key:";
            // 
            // wizardPageImport
            // 
            this.wizardPageImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageImport.AntiAlias = false;
            this.wizardPageImport.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageImport.Controls.Add(this.labelImportInfo);
            this.wizardPageImport.Controls.Add(this.textBoxXImportPassword);
            this.wizardPageImport.Controls.Add(this.labelImportPassword);
            this.wizardPageImport.Controls.Add(this.textBoxXImportPrivate);
            this.wizardPageImport.Controls.Add(this.buttonXImportPrivate);
            this.wizardPageImport.Controls.Add(this.labelPrivateImport);
            this.wizardPageImport.Controls.Add(this.textBoxXImportPublic);
            this.wizardPageImport.Controls.Add(this.buttonXImportPublic);
            this.wizardPageImport.Controls.Add(this.labelPublicImport);
            this.wizardPageImport.Location = new System.Drawing.Point(7, 72);
            this.wizardPageImport.Name = "wizardPageImport";
            this.wizardPageImport.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageImport.PageTitle = "Import PGP keys";
            this.wizardPageImport.Size = new System.Drawing.Size(520, 236);
            this.wizardPageImport.TabIndex = 11;
            this.wizardPageImport.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageImport_NextButtonClick);
            // 
            // labelImportInfo
            // 
            this.labelImportInfo.Location = new System.Drawing.Point(32, 54);
            this.labelImportInfo.Name = "labelImportInfo";
            this.labelImportInfo.Size = new System.Drawing.Size(456, 32);
            this.labelImportInfo.TabIndex = 21;
            this.labelImportInfo.Text = "Flexcrypt.MyPGPWizard.LabelImportInfo";
            // 
            // textBoxXImportPassword
            // 
            // 
            // 
            // 
            this.textBoxXImportPassword.Border.Class = "TextBoxBorder";
            this.textBoxXImportPassword.Location = new System.Drawing.Point(115, 165);
            this.textBoxXImportPassword.Name = "textBoxXImportPassword";
            this.textBoxXImportPassword.Size = new System.Drawing.Size(181, 20);
            this.textBoxXImportPassword.TabIndex = 20;
            // 
            // labelImportPassword
            // 
            this.labelImportPassword.Location = new System.Drawing.Point(32, 167);
            this.labelImportPassword.Name = "labelImportPassword";
            this.labelImportPassword.Size = new System.Drawing.Size(456, 32);
            this.labelImportPassword.TabIndex = 19;
            this.labelImportPassword.Text = "Password:";
            // 
            // textBoxXImportPrivate
            // 
            // 
            // 
            // 
            this.textBoxXImportPrivate.Border.Class = "TextBoxBorder";
            this.textBoxXImportPrivate.Enabled = false;
            this.textBoxXImportPrivate.Location = new System.Drawing.Point(115, 133);
            this.textBoxXImportPrivate.Name = "textBoxXImportPrivate";
            this.textBoxXImportPrivate.Size = new System.Drawing.Size(181, 20);
            this.textBoxXImportPrivate.TabIndex = 18;
            // 
            // buttonXImportPrivate
            // 
            this.buttonXImportPrivate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXImportPrivate.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXImportPrivate.Location = new System.Drawing.Point(302, 133);
            this.buttonXImportPrivate.Name = "buttonXImportPrivate";
            this.buttonXImportPrivate.Size = new System.Drawing.Size(82, 20);
            this.buttonXImportPrivate.TabIndex = 17;
            this.buttonXImportPrivate.Text = "Browse...";
            this.buttonXImportPrivate.Click += new System.EventHandler(this.buttonXImportPrivate_Click);
            // 
            // labelPrivateImport
            // 
            this.labelPrivateImport.Location = new System.Drawing.Point(32, 135);
            this.labelPrivateImport.Name = "labelPrivateImport";
            this.labelPrivateImport.Size = new System.Drawing.Size(456, 32);
            this.labelPrivateImport.TabIndex = 16;
            this.labelPrivateImport.Text = "Private keyring:";
            // 
            // textBoxXImportPublic
            // 
            // 
            // 
            // 
            this.textBoxXImportPublic.Border.Class = "TextBoxBorder";
            this.textBoxXImportPublic.Enabled = false;
            this.textBoxXImportPublic.Location = new System.Drawing.Point(115, 96);
            this.textBoxXImportPublic.Name = "textBoxXImportPublic";
            this.textBoxXImportPublic.Size = new System.Drawing.Size(181, 20);
            this.textBoxXImportPublic.TabIndex = 15;
            // 
            // buttonXImportPublic
            // 
            this.buttonXImportPublic.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXImportPublic.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXImportPublic.Location = new System.Drawing.Point(302, 96);
            this.buttonXImportPublic.Name = "buttonXImportPublic";
            this.buttonXImportPublic.Size = new System.Drawing.Size(82, 20);
            this.buttonXImportPublic.TabIndex = 14;
            this.buttonXImportPublic.Text = "Browse...";
            this.buttonXImportPublic.Click += new System.EventHandler(this.buttonXImportPublic_Click);
            // 
            // labelPublicImport
            // 
            this.labelPublicImport.Location = new System.Drawing.Point(32, 98);
            this.labelPublicImport.Name = "labelPublicImport";
            this.labelPublicImport.Size = new System.Drawing.Size(456, 32);
            this.labelPublicImport.TabIndex = 13;
            this.labelPublicImport.Text = "Public keyring:";
            // 
            // wizardPageNewAlg1
            // 
            this.wizardPageNewAlg1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageNewAlg1.AntiAlias = false;
            this.wizardPageNewAlg1.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageNewAlg1.Controls.Add(this.label1);
            this.wizardPageNewAlg1.Controls.Add(this.comboBoxExBitLength);
            this.wizardPageNewAlg1.Controls.Add(this.radioButtonDSS);
            this.wizardPageNewAlg1.Controls.Add(this.radioButtonRSA);
            this.wizardPageNewAlg1.Controls.Add(this.labelGenerateNew);
            this.wizardPageNewAlg1.Location = new System.Drawing.Point(7, 72);
            this.wizardPageNewAlg1.Name = "wizardPageNewAlg1";
            this.wizardPageNewAlg1.PageDescription = "Public key algorithm selection";
            this.wizardPageNewAlg1.PageTitle = "Generate new PGP key";
            this.wizardPageNewAlg1.Size = new System.Drawing.Size(520, 236);
            this.wizardPageNewAlg1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(175, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 19);
            this.label1.TabIndex = 13;
            this.label1.Text = "(Elgamal/DSS)";
            // 
            // comboBoxExBitLength
            // 
            this.comboBoxExBitLength.DisplayMember = "Text";
            this.comboBoxExBitLength.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExBitLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBitLength.FormattingEnabled = true;
            this.comboBoxExBitLength.ItemHeight = 14;
            this.comboBoxExBitLength.Items.AddRange(new object[] {
            this.comboItem512,
            this.comboItem1024,
            this.comboItem1536,
            this.comboItem2048});
            this.comboBoxExBitLength.Location = new System.Drawing.Point(56, 87);
            this.comboBoxExBitLength.Name = "comboBoxExBitLength";
            this.comboBoxExBitLength.Size = new System.Drawing.Size(115, 20);
            this.comboBoxExBitLength.TabIndex = 12;
            // 
            // comboItem512
            // 
            this.comboItem512.Text = "512";
            // 
            // comboItem1024
            // 
            this.comboItem1024.Text = "1024";
            // 
            // comboItem1536
            // 
            this.comboItem1536.Text = "1536";
            // 
            // comboItem2048
            // 
            this.comboItem2048.Text = "2048";
            // 
            // radioButtonDSS
            // 
            this.radioButtonDSS.Checked = true;
            this.radioButtonDSS.Location = new System.Drawing.Point(367, 131);
            this.radioButtonDSS.Name = "radioButtonDSS";
            this.radioButtonDSS.Size = new System.Drawing.Size(356, 24);
            this.radioButtonDSS.TabIndex = 11;
            this.radioButtonDSS.TabStop = true;
            this.radioButtonDSS.Text = "Elgamal/DSS (recommended)";
            this.radioButtonDSS.Visible = false;
            // 
            // radioButtonRSA
            // 
            this.radioButtonRSA.Enabled = false;
            this.radioButtonRSA.Location = new System.Drawing.Point(367, 161);
            this.radioButtonRSA.Name = "radioButtonRSA";
            this.radioButtonRSA.Size = new System.Drawing.Size(121, 24);
            this.radioButtonRSA.TabIndex = 10;
            this.radioButtonRSA.Text = "RSA";
            this.radioButtonRSA.Visible = false;
            // 
            // labelGenerateNew
            // 
            this.labelGenerateNew.Location = new System.Drawing.Point(32, 62);
            this.labelGenerateNew.Name = "labelGenerateNew";
            this.labelGenerateNew.Size = new System.Drawing.Size(456, 32);
            this.labelGenerateNew.TabIndex = 9;
            this.labelGenerateNew.Text = "Please select public key algorithm and key length in bits:";
            // 
            // wizardPageNewName2
            // 
            this.wizardPageNewName2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageNewName2.AntiAlias = false;
            this.wizardPageNewName2.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageNewName2.Controls.Add(this.textBoxXEmail);
            this.wizardPageNewName2.Controls.Add(this.labelEmail);
            this.wizardPageNewName2.Controls.Add(this.textBoxXName);
            this.wizardPageNewName2.Controls.Add(this.labelName);
            this.wizardPageNewName2.Controls.Add(this.labelNameEmail);
            this.wizardPageNewName2.Location = new System.Drawing.Point(7, 72);
            this.wizardPageNewName2.Name = "wizardPageNewName2";
            this.wizardPageNewName2.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageNewName2.PageDescription = "Username setup";
            this.wizardPageNewName2.PageTitle = "Generate new PGP key";
            this.wizardPageNewName2.Size = new System.Drawing.Size(520, 236);
            this.wizardPageNewName2.TabIndex = 13;
            // 
            // textBoxXEmail
            // 
            // 
            // 
            // 
            this.textBoxXEmail.Border.Class = "TextBoxBorder";
            this.textBoxXEmail.Location = new System.Drawing.Point(62, 155);
            this.textBoxXEmail.Name = "textBoxXEmail";
            this.textBoxXEmail.Size = new System.Drawing.Size(291, 20);
            this.textBoxXEmail.TabIndex = 14;
            this.textBoxXEmail.TextChanged += new System.EventHandler(this.textBoxXEmail_TextChanged);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(59, 138);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(456, 21);
            this.labelEmail.TabIndex = 13;
            this.labelEmail.Text = "Email:";
            // 
            // textBoxXName
            // 
            // 
            // 
            // 
            this.textBoxXName.Border.Class = "TextBoxBorder";
            this.textBoxXName.Location = new System.Drawing.Point(62, 107);
            this.textBoxXName.Name = "textBoxXName";
            this.textBoxXName.Size = new System.Drawing.Size(291, 20);
            this.textBoxXName.TabIndex = 12;
            this.textBoxXName.TextChanged += new System.EventHandler(this.textBoxXName_TextChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(59, 90);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(456, 21);
            this.labelName.TabIndex = 11;
            this.labelName.Text = "Name:";
            // 
            // labelNameEmail
            // 
            this.labelNameEmail.Location = new System.Drawing.Point(32, 58);
            this.labelNameEmail.Name = "labelNameEmail";
            this.labelNameEmail.Size = new System.Drawing.Size(456, 32);
            this.labelNameEmail.TabIndex = 10;
            this.labelNameEmail.Text = "Please specify name and email address:";
            // 
            // wizardPageNewPass3
            // 
            this.wizardPageNewPass3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageNewPass3.AntiAlias = false;
            this.wizardPageNewPass3.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageNewPass3.Controls.Add(this.panelExWait);
            this.wizardPageNewPass3.Controls.Add(this.labelPasswordsDontMatch);
            this.wizardPageNewPass3.Controls.Add(this.textBoxXConfirm);
            this.wizardPageNewPass3.Controls.Add(this.labelConfirm);
            this.wizardPageNewPass3.Controls.Add(this.textBoxXPassphrase);
            this.wizardPageNewPass3.Controls.Add(this.labelPassphrase);
            this.wizardPageNewPass3.Controls.Add(this.labelPassText);
            this.wizardPageNewPass3.Location = new System.Drawing.Point(7, 72);
            this.wizardPageNewPass3.Name = "wizardPageNewPass3";
            this.wizardPageNewPass3.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageNewPass3.PageDescription = "Enter passphrase";
            this.wizardPageNewPass3.PageTitle = "Generate new PGP key";
            this.wizardPageNewPass3.Size = new System.Drawing.Size(520, 236);
            this.wizardPageNewPass3.TabIndex = 14;
            this.wizardPageNewPass3.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageNewPass3_NextButtonClick);
            // 
            // panelExWait
            // 
            this.panelExWait.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExWait.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExWait.Controls.Add(this.labelCreating);
            this.panelExWait.Controls.Add(this.progressBarX);
            this.panelExWait.Location = new System.Drawing.Point(113, 169);
            this.panelExWait.Name = "panelExWait";
            this.panelExWait.Size = new System.Drawing.Size(295, 64);
            this.panelExWait.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExWait.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExWait.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExWait.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExWait.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExWait.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExWait.Style.GradientAngle = 90;
            this.panelExWait.TabIndex = 21;
            this.panelExWait.Visible = false;
            // 
            // labelCreating
            // 
            this.labelCreating.AutoSize = true;
            this.labelCreating.Location = new System.Drawing.Point(17, 12);
            this.labelCreating.Name = "labelCreating";
            this.labelCreating.Size = new System.Drawing.Size(105, 13);
            this.labelCreating.TabIndex = 18;
            this.labelCreating.Text = "Creating PGP keys...";
            // 
            // progressBarX
            // 
            this.progressBarX.Location = new System.Drawing.Point(16, 28);
            this.progressBarX.Name = "progressBarX";
            this.progressBarX.Size = new System.Drawing.Size(262, 23);
            this.progressBarX.TabIndex = 17;
            this.progressBarX.Text = "progressBarX";
            this.progressBarX.Value = 50;
            // 
            // labelPasswordsDontMatch
            // 
            this.labelPasswordsDontMatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelPasswordsDontMatch.ForeColor = System.Drawing.Color.Red;
            this.labelPasswordsDontMatch.Location = new System.Drawing.Point(193, 145);
            this.labelPasswordsDontMatch.Name = "labelPasswordsDontMatch";
            this.labelPasswordsDontMatch.Size = new System.Drawing.Size(215, 21);
            this.labelPasswordsDontMatch.TabIndex = 20;
            this.labelPasswordsDontMatch.Text = "Confirm password dont match";
            this.labelPasswordsDontMatch.Visible = false;
            // 
            // textBoxXConfirm
            // 
            // 
            // 
            // 
            this.textBoxXConfirm.Border.Class = "TextBoxBorder";
            this.textBoxXConfirm.Location = new System.Drawing.Point(49, 142);
            this.textBoxXConfirm.Name = "textBoxXConfirm";
            this.textBoxXConfirm.PasswordChar = '*';
            this.textBoxXConfirm.Size = new System.Drawing.Size(139, 20);
            this.textBoxXConfirm.TabIndex = 19;
            this.textBoxXConfirm.TextChanged += new System.EventHandler(this.textBoxXConfirm_TextChanged);
            // 
            // labelConfirm
            // 
            this.labelConfirm.Location = new System.Drawing.Point(46, 125);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Size = new System.Drawing.Size(456, 21);
            this.labelConfirm.TabIndex = 18;
            this.labelConfirm.Text = "Confirm:";
            // 
            // textBoxXPassphrase
            // 
            // 
            // 
            // 
            this.textBoxXPassphrase.Border.Class = "TextBoxBorder";
            this.textBoxXPassphrase.Location = new System.Drawing.Point(49, 94);
            this.textBoxXPassphrase.Name = "textBoxXPassphrase";
            this.textBoxXPassphrase.PasswordChar = '*';
            this.textBoxXPassphrase.Size = new System.Drawing.Size(139, 20);
            this.textBoxXPassphrase.TabIndex = 17;
            this.textBoxXPassphrase.TextChanged += new System.EventHandler(this.textBoxXPassphrase_TextChanged);
            // 
            // labelPassphrase
            // 
            this.labelPassphrase.Location = new System.Drawing.Point(46, 77);
            this.labelPassphrase.Name = "labelPassphrase";
            this.labelPassphrase.Size = new System.Drawing.Size(456, 21);
            this.labelPassphrase.TabIndex = 16;
            this.labelPassphrase.Text = "Passphrase:";
            // 
            // labelPassText
            // 
            this.labelPassText.Location = new System.Drawing.Point(19, 45);
            this.labelPassText.Name = "labelPassText";
            this.labelPassText.Size = new System.Drawing.Size(456, 32);
            this.labelPassText.TabIndex = 15;
            this.labelPassText.Text = "Please specify a passphrase for the new key: ";
            // 
            // wizardPageFinish
            // 
            this.wizardPageFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageFinish.AntiAlias = false;
            this.wizardPageFinish.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageFinish.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageFinish.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPageFinish.Controls.Add(this.textBoxXSummary);
            this.wizardPageFinish.Controls.Add(this.labelSummary);
            this.wizardPageFinish.Controls.Add(this.labelClose);
            this.wizardPageFinish.Controls.Add(this.LabelFinished);
            this.wizardPageFinish.InteriorPage = false;
            this.wizardPageFinish.Location = new System.Drawing.Point(0, 0);
            this.wizardPageFinish.Name = "wizardPageFinish";
            this.wizardPageFinish.Size = new System.Drawing.Size(534, 320);
            this.wizardPageFinish.TabIndex = 15;
            this.wizardPageFinish.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizardPageFinish_BeforePageDisplayed);
            // 
            // textBoxXSummary
            // 
            this.textBoxXSummary.BackColor = System.Drawing.Color.Lavender;
            this.textBoxXSummary.Border.Class = "TextBoxBorder";
            this.textBoxXSummary.Enabled = false;
            this.textBoxXSummary.Location = new System.Drawing.Point(213, 113);
            this.textBoxXSummary.Multiline = true;
            this.textBoxXSummary.Name = "textBoxXSummary";
            this.textBoxXSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxXSummary.Size = new System.Drawing.Size(309, 161);
            this.textBoxXSummary.TabIndex = 8;
            // 
            // labelSummary
            // 
            this.labelSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSummary.BackColor = System.Drawing.Color.Transparent;
            this.labelSummary.Location = new System.Drawing.Point(212, 97);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(309, 21);
            this.labelSummary.TabIndex = 7;
            this.labelSummary.Text = "Summary:";
            // 
            // labelClose
            // 
            this.labelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelClose.BackColor = System.Drawing.Color.Transparent;
            this.labelClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelClose.Location = new System.Drawing.Point(216, 289);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(216, 13);
            this.labelClose.TabIndex = 6;
            this.labelClose.Text = "To close Wizard, click Finish.";
            // 
            // LabelFinished
            // 
            this.LabelFinished.BackColor = System.Drawing.Color.Transparent;
            this.LabelFinished.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelFinished.Location = new System.Drawing.Point(16, 19);
            this.LabelFinished.Name = "LabelFinished";
            this.LabelFinished.Size = new System.Drawing.Size(504, 32);
            this.LabelFinished.TabIndex = 5;
            this.LabelFinished.Text = "Finished!";
            // 
            // exportPublicFileDialog
            // 
            this.exportPublicFileDialog.CheckPathExists = false;
            this.exportPublicFileDialog.DefaultExt = "*.txt";
            this.exportPublicFileDialog.Filter = "PGP key file (.txt)|*.txt";
            this.exportPublicFileDialog.Title = "Export PGP keys";
            // 
            // exportPrivateFileDialog
            // 
            this.exportPrivateFileDialog.CheckPathExists = false;
            this.exportPrivateFileDialog.DefaultExt = "*.txt";
            this.exportPrivateFileDialog.Filter = "PGP key file (.txt)|*.txt";
            this.exportPrivateFileDialog.Title = "Export PGP keys";
            // 
            // importPrivateFileDialog
            // 
            this.importPrivateFileDialog.Title = "Import PGP keys";
            // 
            // importPublicFileDialog
            // 
            this.importPublicFileDialog.Title = "Import PGP keys";
            // 
            // timerWaitAnim
            // 
            this.timerWaitAnim.Interval = 10;
            this.timerWaitAnim.Tick += new System.EventHandler(this.timerWaitAnim_Tick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // MyPGPKeyWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 366);
            this.Controls.Add(this.wizardPGP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyPGPKeyWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "My PGP keys";
            this.TopMost = true;
            this.wizardPGP.ResumeLayout(false);
            this.wizardPageStart.ResumeLayout(false);
            this.wizardPageChoose.ResumeLayout(false);
            this.wizardPageExport.ResumeLayout(false);
            this.wizardPageExport.PerformLayout();
            this.wizardPageImport.ResumeLayout(false);
            this.wizardPageNewAlg1.ResumeLayout(false);
            this.wizardPageNewName2.ResumeLayout(false);
            this.wizardPageNewPass3.ResumeLayout(false);
            this.panelExWait.ResumeLayout(false);
            this.panelExWait.PerformLayout();
            this.wizardPageFinish.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#region ÖRegion Eventhandlers

		private void wizardPGP_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Cancel asks for confirmation; answering No leaves the wizard open on its current
            // page.
            if (MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.Close"), languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.Close.Title"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
            }
		}

		private void buttonXImportPublic_Click(object sender, EventArgs e)
		{
			if (importPublicFileDialog.ShowDialog()==DialogResult.OK)
			{
                textBoxXImportPublic.Text = importPublicFileDialog.FileName;
				// Next on the import page needs both keyring paths. This handler only ever enables
				// the button; it never disables it again.
				if (textBoxXImportPrivate.Text!="" && textBoxXImportPublic.Text!="")
				{
					wizardPageImport.NextButtonEnabled = eWizardButtonState.True;
				}
			}
		}

		private void buttonXExportPrivate_Click(object sender, EventArgs e)
		{
			// Choosing either export file is enough to enable Next, because DoWork saves whenever
			// at least one path is filled.
			if (exportPrivateFileDialog.ShowDialog()==DialogResult.OK)
			{
                textBoxXPrivateExport.Text = exportPrivateFileDialog.FileName;
				wizardPageExport.NextButtonEnabled = eWizardButtonState.True;
			}
		}

		private void buttonXExportPublic_Click(object sender, EventArgs e)
		{
			if (exportPublicFileDialog.ShowDialog()==DialogResult.OK)
			{
                textBoxXPublicExport.Text = exportPublicFileDialog.FileName;
				wizardPageExport.NextButtonEnabled = eWizardButtonState.True;
			}
		}

		private void buttonXImportPrivate_Click(object sender, EventArgs e)
		{
			if (importPrivateFileDialog.ShowDialog()==DialogResult.OK)
			{
				textBoxXImportPrivate.Text = importPrivateFileDialog.FileName;
				if (textBoxXImportPrivate.Text != "" && textBoxXImportPublic.Text != "")
				{
					wizardPageImport.NextButtonEnabled = eWizardButtonState.True;
				}
			}
		}

		private void wizardPGP_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This is the only place finishedOk is set, so closing through Cancel leaves it false.
			this.finishedOk = true;
			this.Close();
		}

		private void textBoxXPublicExport_TextChanged(object sender, System.EventArgs e)
		{
			if (textBoxXEmail.Text.Trim() != "" &&
				textBoxXName.Text.Trim() != "" &&
				StringHandling.IsValidEmail(textBoxXEmail.Text))
			{
				wizardPageNewName2.NextButtonEnabled = eWizardButtonState.True;
			}
		}

		private void textBoxXEmail_TextChanged(object sender, System.EventArgs e)
		{
			// Next on the name page needs a name that is not blank after trimming, plus an email
			// that is not blank after trimming and passes StringHandling.IsValidEmail. A change to
			// either field rechecks both.
			if (textBoxXEmail.Text.Trim() != "" &&
				textBoxXName.Text.Trim() != "" &&
				StringHandling.IsValidEmail(textBoxXEmail.Text))
			{
				wizardPageNewName2.NextButtonEnabled = eWizardButtonState.True;
			}
			else
			{
				wizardPageNewName2.NextButtonEnabled = eWizardButtonState.False;
			}
		}

		private void textBoxXPassphrase_TextChanged(object sender, System.EventArgs e)
		{
			// The passphrase and confirm boxes share this rule, so editing either one rechecks the
			// pair. Example: 'abc' and 'abd' disable Next and show the mismatch label. Clearing
			// either box disables Next but leaves the label as it was.
			bool ok = true;
			string pass;
			string conf;

			pass = this.textBoxXPassphrase.Text;
			conf = this.textBoxXConfirm.Text;

			// Compare the passwords - and enable/disable the tab advancing button
			if (pass != "" && conf != "")
			{
				// ok is always true here, so this is a plain equality test, ordinal and
				// case-sensitive.
				if (pass.Equals(conf)==ok)
				{
					wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.True;
					labelPasswordsDontMatch.Visible = false;
				}
				else
				{
					wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.False;
					labelPasswordsDontMatch.Visible = true;
				}
			}
			else
			{
				wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.False;
			}
		}

		private void textBoxXConfirm_TextChanged(object sender, System.EventArgs e)
		{
			// Same rule as textBoxXPassphrase_TextChanged, run when the confirmation text changes.
			bool ok = true;
			string pass;
			string conf;

			pass = this.textBoxXPassphrase.Text;
			conf = this.textBoxXConfirm.Text;

			// Compare the passwords - and enable/disable the tab advancing button
			if (pass != "" && conf != "")
			{
				if (pass.Equals(conf)==ok)
				{
					wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.True;
					labelPasswordsDontMatch.Visible = false;
				}
				else 
				{
					wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.False;
					labelPasswordsDontMatch.Visible = true;
				}
			}
			else
			{
				wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.False;
			}
		}

		private void wizardPGP_WizardPageChanging(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
		{
			// Only Next presses are redirected; Back presses pass through this handler unchanged.
			// From Choose, the checked radio button picks the first page of its branch. Each
			// branch's last page jumps to Finish, so the other branches are skipped.
			if (e.OldPage == wizardPageChoose &&
				e.PageChangeSource == eWizardPageChangeSource.NextButton)
			{
				if (radioButtonCreateNew.Checked)
				{
					e.NewPage = wizardPageNewAlg1;
				}
				if (radioButtonExport.Checked)
				{
					e.NewPage = wizardPageExport;
				}
				if (radioButtonImport.Checked)
				{
					e.NewPage = wizardPageImport;
				}
			}
			// Without this, Next from Export would move to Import, the next page in the
			// WizardPages order.
			if ((e.OldPage == wizardPageExport) &&
				e.PageChangeSource == eWizardPageChangeSource.NextButton)
			{
				e.NewPage = wizardPageFinish;
			}
			if ((e.OldPage == wizardPageImport) &&
				e.PageChangeSource == eWizardPageChangeSource.NextButton)
			{
				e.NewPage = wizardPageFinish;
			}
			// After the passphrase page, the next page in order is already Finish; the redirect
			// makes that explicit for Next.
			if ((e.OldPage == wizardPageNewPass3) && 
				e.PageChangeSource == eWizardPageChangeSource.NextButton)
			{
				e.NewPage = wizardPageFinish;
			}
		}

		private void wizardPageFinish_BeforePageDisplayed(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
		{
		}

		/// <summary>
		/// Replaces the designer's default texts with strings looked up by key. It must run after
		/// InitializeComponent has created the controls.
		/// </summary>
		private void LocalizeComponents()
		{
			this.labelWelcome.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelWelcome");
			this.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.Caption");
			this.labelIntro.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelIntro");
			this.wizardPageChoose.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageTask.Title");
			this.LabelChooseTask.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelChoose");
			this.radioButtonCreateNew.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.RadioButtonNew");
			this.radioButtonImport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.RadioButtonImport");
			this.radioButtonExport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.RadioButtonExport");
			this.wizardPageExport.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageExport.Title");
			this.labelPublicExport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPublicExport");
			this.labelPrivateExport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPrivateExport");
			this.buttonXExportPublic.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.ButtonPublicExport");
			this.buttonXExportPrivate.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.ButtonPrivateExport");
			this.wizardPageImport.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageImport.Title");
			this.labelPublicImport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPublicImport");
			this.labelPrivateImport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPrivateImport");
			this.buttonXImportPublic.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.ButtonPublicImport");
			this.buttonXImportPrivate.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.ButtonPrivateImport");
			this.wizardPageNewAlg1.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewAlg.Title");
			this.wizardPageNewAlg1.PageDescription = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewAlg.Desc");
			this.labelGenerateNew.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelGenerate");
			this.radioButtonRSA.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.RadioButtonRSA");
			this.radioButtonDSS.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.RadioButtonDSS");
			this.wizardPageNewName2.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewName.Title");
			this.wizardPageNewName2.PageDescription = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewName.Desc");
			this.labelNameEmail.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelNameEmail");
			this.labelName.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelName");
			this.labelEmail.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelEmail");
			this.wizardPageNewPass3.PageTitle = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewPass.Title");
			this.wizardPageNewPass3.PageDescription = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.PageNewPass.Desc");
			this.labelPassText.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPassText");
			this.labelPassphrase.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelPass");
			this.labelConfirm.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelConfirm");
			this.labelPasswordsDontMatch.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelDontMatch");
			this.LabelFinished.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelFinished");
			this.labelSummary.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelSummary");
			this.labelClose.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelClose");
			this.labelCreating.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelCreating");
			this.labelExportInfo.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelExportInfo");
			this.labelImportInfo.Text = this.languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.LabelImportInfo");
		}

		private void wizardPageImport_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Loads both keyring files into a scratch ring and tests the passphrase against its
			// first secret key. KeyRing is cleared only after that test passes.
			const bool ok=true;
			SBPGPKeys.TElPGPKeyring pgpKeyRing;
			bool wrongpassword=false;

			try
			{
				// An empty password skips loading altogether and is reported as a wrong password.
				if (textBoxXImportPublic.Text != "" &&
					textBoxXImportPrivate.Text != "" &&
					textBoxXImportPassword.Text != "")
				{
					pgpKeyRing = new SBPGPKeys.TElPGPKeyring();
					pgpKeyRing.Load(textBoxXImportPublic.Text, textBoxXImportPrivate.Text, true);

					// Only the first secret key and the first public key are taken. If either ring
					// is empty, nothing is copied and the import error is shown.
					if (pgpKeyRing.SecretCount > 0 && pgpKeyRing.PublicCount>0)
					{
						// The passphrase is set on the scratch key so that PassphraseValid can
						// test it.
						pgpKeyRing.SecretKeys[0].Passphrase = textBoxXImportPassword.Text;

						if (pgpKeyRing.SecretKeys[0].PassphraseValid()==ok)
						{
							KeyRing.Clear();
							KeyRing.AddSecretKey(pgpKeyRing.SecretKeys[0]);
							KeyRing.AddPublicKey(pgpKeyRing.PublicKeys[0]);
							// After Clear, the imported secret key sits at index 0, so the key
							// inside KeyRing also carries the entered passphrase.
							KeyRing.SecretKeys[0].Passphrase = textBoxXImportPassword.Text;
							// updateKeys is set only after both keys have been added, so an
							// exception while copying leaves it unchanged.
							updateKeys = true;
						}
						else wrongpassword = true;
					}
					else
					{
						e.Cancel = true;
						MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.ImportError"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK);
						return;
					}
				}
				else wrongpassword = true;
			}
			catch (System.Exception)
			{
				// error and ok are both the constant true, so this branch always runs. Any
				// exception from loading or copying the keys cancels the page change and shows the
				// import error.
				const bool error=true;

				if (error==ok)
				{
                    e.Cancel = true;
                    MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.ImportError"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK);
                    return;
                }
			}

			// Reached with wrongpassword set when the password box is empty or PassphraseValid
			// returned false; either way the user stays on the import page.
			if (wrongpassword==ok)
			{
                e.Cancel = true;
                MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.ImportErrorPass"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK);
            }
			else
			{
                // Cancel stops the wizard's own page move; RunWorkerCompleted later selects
                // Finish.
                e.Cancel = true;
				DoTasks();
			}
		}

		private void textBoxXName_TextChanged(object sender, System.EventArgs e)
		{
			// Same rule as textBoxXEmail_TextChanged, run when the name changes.
			if (textBoxXEmail.Text.Trim() != "" && textBoxXName.Text.Trim()!="" &&
				StringHandling.IsValidEmail(textBoxXEmail.Text))
			{
				wizardPageNewName2.NextButtonEnabled = eWizardButtonState.True;
			}
			else
			{
				wizardPageNewName2.NextButtonEnabled = eWizardButtonState.False;
			}
		}

		private void wizardPGP_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void wizardPageNewPass3_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the passphrase page visible, with its wait panel, while the key is
			// generated in the background.
			e.Cancel=true;
			DoTasks();
		}

		private void wizardPageExport_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// As on the passphrase page, the files are written by the worker before Finish is
			// shown.
			e.Cancel = true;
			DoTasks();
		}

		private void DoTasks()
		{
			// Shared by the create, import and export paths. DoWork picks its task by reading the
			// radio buttons again, not from any argument passed here.
			Cursor.Current = Cursors.WaitCursor;
			// RunWorkerAsync throws while the worker is still busy, so Next and Back on the pages
			// that start it are disabled for the length of the run.
			this.wizardPageNewPass3.NextButtonEnabled = eWizardButtonState.False;
			this.wizardPageNewPass3.BackButtonEnabled = eWizardButtonState.False;
			this.wizardPageExport.NextButtonEnabled = eWizardButtonState.False;
			this.wizardPageExport.BackButtonEnabled = eWizardButtonState.False;
			this.wizardPageImport.NextButtonEnabled = eWizardButtonState.False;
			this.wizardPageImport.BackButtonEnabled = eWizardButtonState.False;
			wizardPGP.Cursor = Cursors.WaitCursor;
			// The wait panel is placed on the passphrase page, so it shows only while that page is
			// the one displayed.
			panelExWait.Visible = true;
			this.timerWaitAnim.Start();
			backgroundWorker.RunWorkerAsync();			
		}

		private void timerWaitAnim_Tick(object sender, System.EventArgs e)
		{
			// Each 10 ms tick adds one to the bar and wraps it back to Minimum once it reaches
			// Maximum. The bar therefore cycles for as long as the worker runs; it does not track
			// real progress.
			if (progressBarX.Value >= progressBarX.Maximum)
				progressBarX.Value = progressBarX.Minimum;
			progressBarX.Increment(1);
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread and branches on the task radio buttons. Each branch that
			// runs puts a localized message in e.Result. The create and export branches catch
			// their own exceptions and turn them into an error message instead of rethrowing.
			bool ok;

			// Create a new key
			if (radioButtonCreateNew.Checked)
			{
				try
				{
					// Maps SelectedIndex 0 to 3 onto the items 512 to 2048. The default index 3
					// gives (3 + 1) * 512 = 2048, and index 1 gives 1024.
					int nBits = (comboBoxExBitLength.SelectedIndex + 1) * 512;
					// Builds the user ID as the name, a space, then the email in angle brackets.
					string name = textBoxXName.Text + " <" + textBoxXEmail.Text + ">";

					SecretKey = new SBPGPKeys.TElPGPSecretKey();
					// The choice of Generate call depends only on radioButtonRSA; radioButtonDSS
					// is never read.
					if (radioButtonRSA.Checked)	 // RSA
					{
						SecretKey.Generate(textBoxXPassphrase.Text, nBits,
							1, name, true, 0);
					}
					else //ElGamal/DSS
					{
						SecretKey.Generate(textBoxXPassphrase.Text, nBits,
							17, nBits,
							16, name, 0);
					}

					// Add it to the keyring
                    SecretKey.ArmorHeaders.Clear();
                    // Clearing the headers and then setting Text leaves this single header line on
                    // the key.
                    SecretKey.ArmorHeaders.Text = "Version: Flexcrypt";
					// The new key replaces everything KeyRing held; only the secret key is added
					// here.
					KeyRing.Clear();
					KeyRing.AddSecretKey(SecretKey);
					updateKeys = true;

					ok = true;

				}
				catch (System.Exception)
				{
					ok = false;
				}
				if (ok == true)
				{
					// On success, the summary is the localized 'created' text, a space, then the
					// email from the name page.
					e.Result =
						languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.Created") +" " +
						textBoxXEmail.Text; 
				}
				else
				{
					e.Result =
						languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.CreateError");
				}

				

			}
			else
			{
				// Import chosen keys
				if (radioButtonImport.Checked)
				{
					// The import itself already happened in wizardPageImport_NextButtonClick; this
					// branch only builds the summary from the two chosen paths.
					e.Result =
						languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.Imported") +
						System.Environment.NewLine +
						textBoxXImportPublic.Text+ System.Environment.NewLine + textBoxXImportPrivate.Text; 
				}
				else
				{
					// Export chosen keys
					if (radioButtonExport.Checked)
					{
						try
						{
							// Save runs when at least one path is set. If only one is chosen, the
							// other argument is an empty string.
							if (textBoxXPublicExport.Text != "" || textBoxXPrivateExport.Text != "")
							{
								// This header text is set on the ring just before saving, so it
								// appears in the exported files.
								KeyRing.ArmorHeaders.Text = "Version: FlexCrypt 1";
								KeyRing.Save(textBoxXPublicExport.Text, textBoxXPrivateExport.Text, true);
							}
							ok = true;
						}
						catch (System.Exception)
						{
							ok = false;
						}
						if (ok == true)
						{
							e.Result =
								languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.Exported") +
								System.Environment.NewLine +
								textBoxXPublicExport.Text + System.Environment.NewLine + textBoxXPrivateExport.Text; 
						}
						else
						{
							e.Result =
								languageManager.GetLocalizedString("Flexcrypt.MyPGPWizard.MSG.ExportError");
						}
					}

				}

			}
			
		}
	

		/// <summary>
		/// Completion always selects Finish, whatever the result. The summary text built in
		/// DoWork carries the success or error message.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			panelExWait.Visible = false;
			this.timerWaitAnim.Stop();
			// e.Error is set only if an exception escapes DoWork. The create and export branches
			// catch theirs and report through e.Result instead.
			if (e.Error == null)
				textBoxXSummary.Text = (string)e.Result;
			else
				textBoxXSummary.Text = e.Error.Message;
			// Setting SelectedPage here is what moves the wizard on, since the Next handlers
			// cancelled the normal advance. The Finish page disables Back and Cancel.
			this.wizardPGP.SelectedPage = wizardPageFinish;
			Cursor.Current = Cursors.Default;
			wizardPGP.Cursor = Cursors.Default;
		}

		#endregion

        WizardPage wizardPageStart;
        WizardPage wizardPageChoose;
        WizardPage wizardPageExport;
        WizardPage wizardPageImport;
        WizardPage wizardPageNewAlg1;
        WizardPage wizardPageNewName2;
        WizardPage wizardPageNewPass3;
        WizardPage wizardPageFinish;

        Wizard wizardPGP;
        private PanelEx panelExWait;
        private System.Windows.Forms.Label labelCreating;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXImportPassword;
        internal Label labelImportPassword;
        /// <summary>
        /// Read by the caller; only the Finish button sets it.
        /// </summary>
        public Boolean finishedOk;
        private System.Windows.Forms.Timer timerWaitAnim;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        internal Label labelExportInfo;
        internal Label labelImportInfo;
        internal Label label1;
        /// <summary>
        /// Becomes true once create or import has rebuilt KeyRing; export leaves it unchanged.
        /// </summary>
        public Boolean updateKeys;

        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.Label labelIntro;
        internal System.Windows.Forms.RadioButton radioButtonImport;
        internal System.Windows.Forms.RadioButton radioButtonCreateNew;
        internal System.Windows.Forms.Label LabelChooseTask;
        internal System.Windows.Forms.RadioButton radioButtonExport;
        internal System.Windows.Forms.Label labelPublicExport;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPublicExport;
        private DevComponents.DotNetBar.ButtonX buttonXExportPublic;
        private System.Windows.Forms.SaveFileDialog exportPublicFileDialog;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPrivateExport;
        private DevComponents.DotNetBar.ButtonX buttonXExportPrivate;
        internal System.Windows.Forms.Label labelPrivateExport;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXImportPrivate;
        private DevComponents.DotNetBar.ButtonX buttonXImportPrivate;
        internal System.Windows.Forms.Label labelPrivateImport;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXImportPublic;
        private DevComponents.DotNetBar.ButtonX buttonXImportPublic;
        internal System.Windows.Forms.Label labelPublicImport;
        private System.Windows.Forms.SaveFileDialog exportPrivateFileDialog;
        private System.Windows.Forms.OpenFileDialog importPrivateFileDialog;
        private System.Windows.Forms.OpenFileDialog importPublicFileDialog;
        internal System.Windows.Forms.RadioButton radioButtonDSS;
        internal System.Windows.Forms.RadioButton radioButtonRSA;
        internal System.Windows.Forms.Label labelGenerateNew;
        internal System.Windows.Forms.Label labelNameEmail;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExBitLength;
        private DevComponents.Editors.ComboItem comboItem512;
        private DevComponents.Editors.ComboItem comboItem1024;
        private DevComponents.Editors.ComboItem comboItem1536;
        private DevComponents.Editors.ComboItem comboItem2048;
        internal System.Windows.Forms.Label labelName;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXEmail;
        internal System.Windows.Forms.Label labelEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXName;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXConfirm;
        internal System.Windows.Forms.Label labelConfirm;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPassphrase;
        internal System.Windows.Forms.Label labelPassphrase;
        internal System.Windows.Forms.Label labelPassText;
        internal System.Windows.Forms.Label labelClose;
        internal System.Windows.Forms.Label LabelFinished;
        private System.Windows.Forms.Label labelSummary;
        internal System.Windows.Forms.Label labelPasswordsDontMatch;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXSummary;
        private System.ComponentModel.IContainer components;
	}
}
