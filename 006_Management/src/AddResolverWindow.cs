/*
 * A modal dialog collects one mail recipient for the grid passed in: an address, an on/off choice,
 * and either a password typed twice or an OpenPGP public key. The constructors localize the
 * controls and, in edit mode, copy a grid row into them; the Load and Shown handlers set defaults
 * only when adding. Changing the encryption type swaps the password boxes for the key button, and
 * that button can fill pgpKey, pgpKeyString and pgpKeyOk. The OK button checks the fields and
 * looks for duplicates in the grid, closing with DialogResult.OK only when no error was found; the
 * chosen values stay in the public fields.
 */
#define DEBUG
using Crypto;
using DevComponents.DotNetBar;
using Elnovik;
using Languages;
using LanvoTor;
using QlmLicenseLib;
using SBPGPKeys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;
using System.Xml.Schema;

namespace Management
{
    public class AddResolverWindow : Office2007Form
    {
        LanguageManager languageManager;
        unsafe SqliteConnection* sqlCon;
        public SBPGPKeys.TElPGPPublicKey pgpKey;
        /// <summary>
        /// Becomes true only after a key was parsed from the edited row or returned by the key
        /// form; the OK button rejects the OpenPGP type while it is false, and the type handler
        /// uses it to decide on the warning icon.
        /// </summary>
        public bool pgpKeyOk;
        Label label1;
        PictureBox pictureBoxPGPNotSet;
        /// <summary>
        /// Key text as read from the edited row or returned by the key form; in edit mode it is
        /// kept even when parsing fails, so it can be non-empty while pgpKeyOk is false.
        /// </summary>
        public string pgpKeyString;
        public bool editMode;
        /// <summary>
        /// Id from cell 0 of the edited row; it stays null when adding, and lets the duplicate
        /// check skip the edited row itself.
        /// </summary>
        private string sEditId;
        DataGridView dgw;
        ImageGroupBox groupBoxInformation;
        ButtonX buttonOk;
        ButtonX buttonCancel;
        LabelX labelEncrypt;
        LabelX labelEmail;
        public TextBox textBoxPassword;
        public TextBox textBoxEmail;
        LabelX labelPassword;
        public ComboBox comboBoxWhen;
        public TextBox textBoxRetypePassword;
        public ComboBox comboBoxEncryptionType;
        private LabelX labelRetype;
        private LabelX labelXType;
        private ComboBox comboBox1;
        private PictureBox pictureBoxHelpType;
        private SuperTooltip superTooltipType;
        private ButtonX buttonXEditPGPData;
        private global::System.ComponentModel.IContainer components;

        public unsafe AddResolverWindow(
            bool editMode,
            DataGridView dgw,
            LanguageManager languageManager,
            SqliteConnection* sqlCon)
        {
            try
            {
                // Assigned before InitializeComponent and LocalizeComponents because
                // LocalizeComponents reads it to replace the designer's key texts.
                this.languageManager = languageManager;
                InitializeComponent();
                LocalizeComponents();
                this.editMode = editMode;
                this.dgw = dgw;
                this.sqlCon = sqlCon;
                // Setting index 1 fires the type-change handler, so the password boxes are shown
                // and the key button is hidden from the start; Load and Shown may change it again.
                this.comboBoxEncryptionType.SelectedIndex = 1;
            }
            catch
            {
                // If building or localizing the controls throws, the partly built form is disposed
                // before the exception goes on to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Edits the recipient of a row of the e-mail grid (columns: id, LineNumber, Email,
        /// Encryption, Password, Dirty, PasswordClear, Type): the fields are filled from it and
        /// its own address is not taken for a duplicate.
        /// </summary>
        public unsafe AddResolverWindow(
            bool editMode,
            DataGridViewRow row,
            DataGridView dgw,
            LanguageManager languageManager,
            SqliteConnection* sqlCon)
            : this(editMode, dgw, languageManager, sqlCon)
        {
            this.sEditId = (string) row.Cells[0].Value;
            this.textBoxEmail.Text = (string) row.Cells[2].Value;
            // Tag 3 in cell 3 selects index 1 of the on/off box; any other tag, including a
            // missing one that converts to 0, selects index 0.
            this.comboBoxWhen.SelectedIndex = Convert.ToInt32(row.Cells[3].Tag) == 3 ? 1 : 0;
            string secret = (string) row.Cells[6].Value ?? "";
            // The type tag in cell 7 chooses the encryption index: 3 gives index 1, 5 gives the
            // OpenPGP index 2, anything else gives index 0.
            switch (Convert.ToInt32(row.Cells[7].Tag))
            {
                case 3:
                    this.comboBoxEncryptionType.SelectedIndex = 1;
                    break;
                case 5:
                    this.pgpKeyString = secret;
                    try
                    {
                        this.pgpKey = new TElPGPPublicKey();
                        // For key rows cell 6 holds the key text, read here as ASCII; if loading
                        // throws, pgpKey is reset and pgpKeyOk stays false, so OK will later ask
                        // for a key.
                        this.pgpKey.LoadFromStream(new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(secret)));
                        this.pgpKeyOk = true;
                    }
                    catch (Exception)
                    {
                        this.pgpKey = null;
                    }
                    // pgpKeyOk is set before this index change so the handler it fires already
                    // knows whether to show the missing-key icon.
                    this.comboBoxEncryptionType.SelectedIndex = 2;
                    // Key text is not a password, so the password boxes stay empty for key rows.
                    secret = "";
                    break;
                default:
                    this.comboBoxEncryptionType.SelectedIndex = 0;
                    break;
            }
            // The password box clears the retype box when it changes, so it is filled first.
            this.textBoxPassword.Text = secret;
            this.textBoxRetypePassword.Text = secret;
        }

        /// <summary>
        /// Builds and wires the controls. Designer texts are key names that LocalizeComponents
        /// overwrites. The order of the encryption items fixes the indexes used elsewhere, with 2
        /// being OpenPGP. The Cancel button carries DialogResult.Cancel, so it closes the dialog
        /// without the OK validation.
        /// </summary>
        void InitializeComponent()
        {
           global:: System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(AddResolverWindow));
            this.buttonOk = new global::DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new global::DevComponents.DotNetBar.ButtonX();
            this.superTooltipType = new global::DevComponents.DotNetBar.SuperTooltip();
            this.groupBoxInformation = new global::LanvoTor.ImageGroupBox();
            this.pictureBoxPGPNotSet = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonXEditPGPData = new global::DevComponents.DotNetBar.ButtonX();
            this.pictureBoxHelpType = new System.Windows.Forms.PictureBox();
            this.comboBoxEncryptionType = new System.Windows.Forms.ComboBox();
            this.labelXType = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxRetypePassword = new System.Windows.Forms.TextBox();
            this.labelRetype = new global::DevComponents.DotNetBar.LabelX();
            this.comboBoxWhen = new System.Windows.Forms.ComboBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelPassword = new global::DevComponents.DotNetBar.LabelX();
            this.labelEncrypt = new global::DevComponents.DotNetBar.LabelX();
            this.labelEmail = new global::DevComponents.DotNetBar.LabelX();
            ((System.Windows.Forms.Control) this.groupBoxInformation).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxPGPNotSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxHelpType).BeginInit();
            ((Control) this).SuspendLayout();
            this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOk.Location = new Point(240, 251);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.button1_Click);
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(321, 251);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.superTooltipType.DelayTooltipHideDuration = 200;
            this.superTooltipType.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltipType.MinimumTooltipSize = new Size(350, 24);
            this.superTooltipType.ShowTooltipImmediately = true;
            this.superTooltipType.MarkupLinkClick += new MarkupLinkClickEventHandler(this.superTooltipType_MarkupLinkClick);
            this.groupBoxInformation.Controls
                .Add(this.pictureBoxPGPNotSet);
            this.groupBoxInformation.Controls
                .Add(this.label1);
            this.groupBoxInformation.Controls
                .Add(this.buttonXEditPGPData);
            this.groupBoxInformation.Controls
                .Add(this.pictureBoxHelpType);
            this.groupBoxInformation.Controls
                .Add(this.comboBoxEncryptionType);
            this.groupBoxInformation.Controls
                .Add(this.labelXType);
            this.groupBoxInformation.Controls
                .Add(this.textBoxRetypePassword);
            this.groupBoxInformation.Controls
                .Add(this.labelRetype);
            this.groupBoxInformation.Controls
                .Add(this.comboBoxWhen);
            this.groupBoxInformation.Controls
                .Add(this.textBoxPassword);
            this.groupBoxInformation.Controls
                .Add(this.textBoxEmail);
            this.groupBoxInformation.Controls
                .Add(this.labelPassword);
            this.groupBoxInformation.Controls
                .Add(this.labelEncrypt);
            this.groupBoxInformation.Controls
                .Add(this.labelEmail);
            this.groupBoxInformation.Icon = (Icon) componentResourceManager.GetObject("groupBoxInformation.Icon");
            this.groupBoxInformation.Location = new Point(12, 12);
            this.groupBoxInformation.Name = "groupBoxInformation";
            this.groupBoxInformation.Size = new Size(384, 220);
            this.groupBoxInformation.TabIndex = 0;
            this.groupBoxInformation.TabStop = false;
            this.groupBoxInformation.Text = "Galtatec.AddResolverForm.GroupBoxInformation";
            this.pictureBoxPGPNotSet.Image =
                (Image) componentResourceManager.GetObject("pictureBoxPGPNotSet.Image");
            this.pictureBoxPGPNotSet.Location = new Point(131, 142);
            this.pictureBoxPGPNotSet.Name = "pictureBoxPGPNotSet";
            this.pictureBoxPGPNotSet.Size = new Size(24, 24);
            this.pictureBoxPGPNotSet.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxPGPNotSet.TabIndex = 20;
            this.pictureBoxPGPNotSet.TabStop = false;
            this.pictureBoxPGPNotSet.Visible = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(325, 144);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 13);
            this.label1.TabIndex = 19;
            this.buttonXEditPGPData.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXEditPGPData.ColorTable = (eButtonColor) 3;
            this.buttonXEditPGPData.Location = new Point(22, 144);
            this.buttonXEditPGPData.Name = "buttonXEditPGPData";
            this.buttonXEditPGPData.Size = new Size(103, 20);
            this.buttonXEditPGPData.TabIndex = 18;
            this.buttonXEditPGPData.Text = "Set PGP data";
            this.buttonXEditPGPData.Visible = false;
            this.buttonXEditPGPData.Click += new EventHandler(this.buttonXEditPGPData_Click);
            this.pictureBoxHelpType.Image =
                (Image) componentResourceManager.GetObject("pictureBoxHelpType.Image");
            this.pictureBoxHelpType.Location = new Point(285, 88);
            this.pictureBoxHelpType.Name = "pictureBoxHelpType";
            this.pictureBoxHelpType.Size = new Size(24, 24);
            this.pictureBoxHelpType.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxHelpType.TabIndex = 10;
            this.pictureBoxHelpType.TabStop = false;
            this.pictureBoxHelpType.Click += new EventHandler(this.pictureBoxHelpType_Click);
            this.comboBoxEncryptionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEncryptionType.FormattingEnabled = true;
            this.comboBoxEncryptionType.Items.AddRange(new object[]
            {
                "Winzip AES (.zip)",
                "Winzip PK (.zip)",
                "OpenPGP"
            });
            this.comboBoxEncryptionType.Location = new Point(114, 91);
            this.comboBoxEncryptionType.Name = "comboBoxEncryptionType";
            this.comboBoxEncryptionType.Size = new Size(165, 21);
            this.comboBoxEncryptionType.TabIndex = 2;
            this.comboBoxEncryptionType.SelectedIndexChanged +=
                new EventHandler(this.comboBoxEncryptionType_SelectedIndexChanged);
            this.labelXType.Location = new Point(22, 89);
            this.labelXType.Name = "labelXType";
            this.labelXType.Size = new Size(75, 23);
            this.labelXType.TabIndex = 8;
            this.labelXType.Text = "Galtatec.AddResolverForm.LabelType";
            this.textBoxRetypePassword.BackColor = Color.White;
            this.textBoxRetypePassword.Cursor = Cursors.Arrow;
            this.textBoxRetypePassword.Location = new Point(114, 170);
            this.textBoxRetypePassword.Name = "textBoxRetypePassword";
            this.textBoxRetypePassword.PasswordChar = '*';
            this.textBoxRetypePassword.Size = new Size(165, 20);
            this.textBoxRetypePassword.TabIndex = 5;
            this.labelRetype.AutoSize = true;
            this.labelRetype.Location = new Point(22, 173);
            this.labelRetype.Name = "labelRetype";
            this.labelRetype.Size = new Size(204, 15);
            this.labelRetype.TabIndex = 7;
            this.labelRetype.Text = "Galtatec.AddResolverForm.LabelRetype";
            this.comboBoxWhen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxWhen.FormattingEnabled = true;
            this.comboBoxWhen.Items.AddRange(new object[]
            {
                "On",
                "Off"
            });
            this.comboBoxWhen.Location = new Point(114, 118);
            this.comboBoxWhen.Name = "comboBoxWhen";
            this.comboBoxWhen.Size = new Size(165, 21);
            this.comboBoxWhen.TabIndex = 3;
            this.textBoxPassword.BackColor = Color.White;
            this.textBoxPassword.Cursor = Cursors.Arrow;
            this.textBoxPassword.Location = new Point(114, 144);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(165, 20);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.TextChanged += new EventHandler(this.textBoxPassword_TextChanged);
            this.textBoxEmail.Location = new Point(114, 64);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new Size(252, 20);
            this.textBoxEmail.TabIndex = 1;
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(22, 147);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(217, 15);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Galtatec.AddResolverForm.LabelPassword";
            this.labelEncrypt.AutoSize = true;
            this.labelEncrypt.Location = new Point(22, 121);
            this.labelEncrypt.Name = "labelEncrypt";
            this.labelEncrypt.Size = new Size(206, 15);
            this.labelEncrypt.TabIndex = 1;
            this.labelEncrypt.Text = "Galtatec.AddResolverForm.LabelEncrypt";
            this.labelEncrypt.Click += new EventHandler(this.label2_Click);
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new Point(22, 67);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new Size(197, 15);
            this.labelEmail.TabIndex = 0;
            this.labelEmail.Text = "Galtatec.AddResolverForm.LabelEmail";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(408, 286);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxInformation);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddResolverWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Galtatec.AddResolverForm.Caption";
            this.TopMost = true;
            this.Load += new EventHandler(this.AddResolverWindow_Load);
            this.Shown += new EventHandler(this.AddResolverWindow_Shown);
            ((Control) this.groupBoxInformation).ResumeLayout(false);
            ((Control) this.groupBoxInformation).PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxPGPNotSet).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxHelpType).EndInit();
            ((Control) this).ResumeLayout(false);
        }

        private void label2_Click(
            object sender,
            EventArgs e)
        {
        }

        private void AddResolverWindow_Load(
            object sender,
            EventArgs e)
        {
            // In edit mode the constructor has already chosen both boxes, so defaults apply only
            // when adding.
            if (this.editMode)
                return;
            this.comboBoxWhen.SelectedIndex = 0;
            // Shown runs after Load and sets the encryption index to 1, so a new recipient ends up
            // on index 1, not 0.
            this.comboBoxEncryptionType.SelectedIndex = 0;
        }

        private void textBoxPassword_Enter(
            object sender,
            EventArgs e)
        {
            PassphraseVerification passphraseVerification = new PassphraseVerification(this.languageManager);
            if (passphraseVerification.ShowDialog() != DialogResult.OK)
                return;
            this.textBoxPassword.Text = passphraseVerification.textBoxPass.Text;
        }

        private void textBoxPassword_Click(
            object sender,
            EventArgs e)
        {
            PassphraseVerification passphraseVerification = new PassphraseVerification(this.languageManager);
            if (passphraseVerification.ShowDialog() != DialogResult.OK)
                return;
            this.textBoxPassword.Text = passphraseVerification.textBoxPass.Text;
        }

        private void button1_Click(
            object sender,
            EventArgs e)
        {
            // Messages pile up in text and any error clears flag, so every problem is reported at
            // once rather than only the first.
            string text = "";
            bool flag = true;
            if (this.textBoxEmail.Text.Contains("@") && this.textBoxEmail.Text.Contains("."))
            {
                if (!this.editMode)
                {
                    Debug.WriteLine("Edit mode==false");
                    int row = 0;
                    // The RowCount guard keeps the do-while from reading row 0 of an empty grid.
                    if (0 < this.dgw.RowCount)
                    {
                        do
                        {
                            string rowAddress =
                                (string) this.dgw.Rows[row].Cells[2].Value;
                            string rowAddressLower = rowAddress.ToLower();
                            string enteredAddressLower =
                                this.textBoxEmail.Text.ToLower();
                            // These Debug.WriteLine calls stay in the build because DEBUG is
                            // defined at the top of this file.
                            Debug.WriteLine("Comparing: " + rowAddressLower + " with " + enteredAddressLower);
                            if (rowAddressLower.CompareTo(enteredAddressLower) == 0)
                            {
                                text = string.Format(
                                    this.languageManager.GetLocalizedString(
                                        "Galtatec.AddResolverForm.MSG.ErrorAlready"),
                                    this.textBoxEmail.Text);
                                text += "\n";
                                flag = false;
                                break;
                            }

                            ++row;
                        } while (row < this.dgw.RowCount);
                    }
                }
                else
                {
                    int row = 0;
                    if (0 < this.dgw.RowCount)
                    {
                        do
                        {
                            string rowAddress =
                                (string) this.dgw.Rows[row].Cells[2].Value;
                            string rowAddressLower = rowAddress.ToLower();
                            string enteredAddressLower =
                                this.textBoxEmail.Text.ToLower();
                            Debug.WriteLine("Comparing: " + rowAddressLower + " with " + enteredAddressLower);
                            // Same scan as in add mode, but a match on the row whose id equals
                            // sEditId is the edited recipient itself, so saving an unchanged
                            // address passes.
                            if (rowAddressLower.CompareTo(enteredAddressLower) == 0 &&
                                this.sEditId != (string) this.dgw.Rows[row].Cells[0].Value)
                            {
                                text = string.Format(
                                    this.languageManager.GetLocalizedString(
                                        "Galtatec.AddResolverForm.MSG.ErrorAlready"),
                                    this.textBoxEmail.Text);
                                text += "\n";
                                flag = false;
                                break;
                            }

                            ++row;
                        } while (row < this.dgw.RowCount);
                    }
                }
            }
            else
            {
                text =
                    this.languageManager.GetLocalizedString(
                        "Galtatec.AddResolverForm.MSG.ErrorLine1") +
                    "\n";
                flag = false;
            }

            // Index 2 is OpenPGP; every other type needs a password.
            if (this.comboBoxEncryptionType.SelectedIndex != 2)
            {
                if (this.textBoxPassword.Text.Equals(""))
                {
                    flag = false;
                    text = text +
                           this.languageManager.GetLocalizedString(
                               "Galtatec.AddResolverForm.MSG.ErrorMissing");
                    text += "\n";
                }

                // Runs even after a missing-password error; an empty password with an empty retype
                // box counts as a match and adds no message here.
                if (!this.textBoxPassword.Text.Equals(this.textBoxRetypePassword.Text))
                {
                    text = text +
                           this.languageManager.GetLocalizedString(
                               "Galtatec.AddResolverForm.MSG.ErrorDontMatch");
                    // The retype box is cleared on mismatch so the password must be confirmed
                    // again.
                    this.textBoxRetypePassword.Text = "";
                    flag = false;
                }
            }
            else
            {
                // For OpenPGP the password boxes are ignored; only a parsed or imported key
                // counts.
                if (!this.pgpKeyOk)
                {
                    text = text +
                           this.languageManager.GetLocalizedString(
                               "Galtatec.AddResolverForm.MSG.ErrorMissingKey");
                    text += "\n";
                    flag = false;
                }
            }

            if (!flag)
            {
                // The collected messages are shown together and the dialog stays open for
                // correction.
                MessageBoxEx.Show(
                    this,
                    text,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            // Setting DialogResult before Close makes ShowDialog return OK to the opener.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void textBoxPassword_KeyDown(
            object sender,
            KeyEventArgs e)
        {
            PassphraseVerification passphraseVerification = new PassphraseVerification(this.languageManager);
            if (passphraseVerification.ShowDialog() != DialogResult.OK)
                return;
            this.textBoxPassword.Text = passphraseVerification.textBoxPass.Text;
        }

        private void textBoxPassword_TextChanged(
            object sender,
            EventArgs e)
        {
            // Any change to the password invalidates its confirmation.
            this.textBoxRetypePassword.Text = "";
        }

        private void LocalizeComponents()
        {
            // Replaces the designer texts; the tooltip footer is wrapped in a markup link whose
            // click raises MarkupLinkClick.
            this.groupBoxInformation.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.GroupBoxInformation");
            this.labelXType.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.LabelType");
            this.labelRetype.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.LabelRetype");
            this.labelPassword.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.LabelPassword");
            this.labelEncrypt.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.LabelEncrypt");
            this.labelEmail.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.LabelEmail");
            this.buttonOk.Text = this.languageManager.GetLocalizedString(
                "Ok");
            this.buttonCancel.Text = this.languageManager.GetLocalizedString(
                "Cancel");
            this.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.Caption");
            this.buttonXEditPGPData.Text = this.languageManager.GetLocalizedString(
                "Galtatec.AddResolverForm.ButtonPGP");
            this.superTooltipType.SetSuperTooltip(this.pictureBoxHelpType,
                new SuperTooltipInfo(
                    this.languageManager.GetLocalizedString(
                        "Galtatec.AddResolver.TipTypeHeader"),
                    "<a href=\"TextBoxMoreInfo\">" +
                    this.languageManager.GetLocalizedString(
                        "Galtatec.Tip.Footer") +
                    "</a>",
                    this.languageManager.GetLocalizedString(
                        "Galtatec.AddResolver.TipType"),
                    null,
                    null,
                    (eTooltipColor) 18));
        }

        private void pictureBoxHelpType_Click(
            object sender,
            EventArgs e)
        {
            // Clicking the help icon opens the type tooltip at once.
            this.superTooltipType.ShowTooltip(this.pictureBoxHelpType);
        }

        private void superTooltipType_MarkupLinkClick(
            object sender,
            MarkupLinkClickEventArgs e)
        {
            // Any link clicked in the tooltip opens the external manual page through the system's
            // default handler.
            Process.Start("http://www.vendor-manual.example/manual.html");
        }

        private void AddResolverWindow_Shown(
            object sender,
            EventArgs e)
        {
            // Runs after Load; for new recipients it replaces Load's index 0 with index 1.
            if (this.editMode)
                return;
            this.comboBoxEncryptionType.SelectedIndex = 1;
        }

        private void comboBoxEncryptionType_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            // The mode follows the item text, not the index: any item containing "pgp" in any case
            // switches to key mode.
            if (this.comboBoxEncryptionType.Text.ToLower().Contains("pgp"))
            {
                this.buttonXEditPGPData.Visible = true;
                this.labelPassword.Visible = false;
                this.labelRetype.Visible = false;
                this.textBoxPassword.Visible = false;
                this.textBoxRetypePassword.Visible = false;
                // With a key already present the warning icon is left as it is; otherwise it is
                // shown to flag the missing key.
                if (this.pgpKeyOk)
                    return;
                this.pictureBoxPGPNotSet.Visible = true;
            }
            else
            {
                this.buttonXEditPGPData.Visible = false;
                this.labelPassword.Visible = true;
                this.labelRetype.Visible = true;
                this.textBoxPassword.Visible = true;
                this.textBoxRetypePassword.Visible = true;
                this.pictureBoxPGPNotSet.Visible = false;
            }
        }

        private void buttonXEditPGPData_Click(
            object sender,
            EventArgs e)
        {
            // The current address and key are passed to the key form.
            SetPGPDataForm setPgpDataForm = new SetPGPDataForm(
                this.languageManager, this.textBoxEmail.Text,
                this.pgpKey);
            setPgpDataForm.ShowDialog();
            TElPGPPublicKey importedKey = setPgpDataForm.importedKey;
            // The dialog's result is not checked; a null importedKey means nothing was imported,
            // so the previous key, key string and flag stay unchanged.
            if (importedKey == null)
                return;
            this.pgpKey = importedKey;
            this.pgpKeyString = setPgpDataForm.importedKeyString;
            this.pgpKeyOk = true;
            this.pictureBoxPGPNotSet.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Without disposing, only the base class is disposed; with it, owned components are
            // released first and the finally block makes sure the base disposal runs even if that
            // throws.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                base.Dispose(true);
            }
        }
    }
}
