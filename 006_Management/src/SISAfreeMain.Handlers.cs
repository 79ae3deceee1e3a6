/*
 * Handles the main window's user actions: closing or hiding to the tray, exiting, laying out the
 * tabs, editing, removing and renumbering recipient rows in the main grid, sending invites, and
 * opening the settings, license, import, export and about dialogs. Recipient edits load native
 * resolver and passphrase records through Module1 over sqlConnection, overwrite them with the
 * dialog's values, save them, copy the result into grid cells and then free the records.
 * systemSettings is shared state that several handlers both read and write back to its XML file.
 * The systemShutdown flag changes how later close requests behave, and EncryptionInProgressList's
 * count decides whether both exit routines ask for confirmation. A timer animates the tray icon
 * and releases each previous icon handle.
 */
using System.Runtime.InteropServices;

namespace Management
{
    public partial class SISAfreeMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// User-initiated closes, meaning any reason except an application exit call, owner closing
        /// or Windows shutdown, never close the form directly. They are cancelled and turned into
        /// either a full exit through system_shutdown or a hide to the tray. Closes for the three
        /// listed reasons fall through untouched, and the form closes normally.
        /// </summary>
        private void SISAfreeMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            const bool SHOULD_SHUTDOWN = true;
            if (e.CloseReason != System.Windows.Forms.CloseReason.ApplicationExitCall && e.CloseReason != System.Windows.Forms.CloseReason.FormOwnerClosing && e.CloseReason != System.Windows.Forms.CloseReason.WindowsShutDown)
            {
                // Cancelling first means every early return below leaves the window open, unless
                // system_shutdown itself ends the application.
                e.Cancel = true;

                // The setting's value is unboxed to bool, so it must hold a bool; the ConvertFrom
                // write below keeps it one.
                bool askMinimize = (bool)((ConfigSetting)systemSettings.settings["AskMinimize"]).value;
                // Once systemShutdown is set, later closes skip the dialog and go straight to the
                // exit routine. A false result means the user declined, and the window stays open.
                if (systemShutdown == SHOULD_SHUTDOWN)
                {
                    if (!system_shutdown())
                    {
                        e.Cancel = true;
                        return;
                    }
                    return;
                }
                // The dialog is offered only while AskMinimize is on. Setting systemShutdown
                // before showing it means the dialog appears at most once unless other code clears
                // the flag; every later close is then treated as an exit request.
                if (askMinimize == SHOULD_SHUTDOWN && !systemShutdown)
                {
                    systemShutdown = true;

                    var minWnd = new MinimizeWindow(languageManager);
                    if (minWnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Don't show again turns AskMinimize off and writes the whole settings
                        // file at once, so later closes go straight to the tray minimize.
                        if (minWnd.checkBoxDontShowAgain.Checked == SHOULD_SHUTDOWN)
                        {
                            System.ComponentModel.BooleanConverter isCheckedConverter = new System.ComponentModel.BooleanConverter();
                            ((ConfigSetting)systemSettings.settings["AskMinimize"]).value = isCheckedConverter.ConvertFrom(("false"));

                            Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            systemSettings.SaveXmlToFile(systemSettings.fullFileName);
                            Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        // The dialog's shutdown choice exits through the same confirmation path as
                        // a flagged shutdown. Otherwise control falls through to the tray minimize
                        // below.
                        if (minWnd.shutdown == SHOULD_SHUTDOWN)
                        {
                            if (!system_shutdown())
                            {
                                e.Cancel = true;
                                return;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Dismissing the dialog with anything but OK leaves the window as it is.
                        // The flag stays set, though, so the next close goes to system_shutdown.
                        systemShutdown = true;
                        return;
                    }
                }
                // Reached when AskMinimize is off, or when the dialog returned OK without a
                // shutdown choice. The form is hidden after the tray call.
                Module1.MinimizeToTray(this, 0);
                base.Hide();
            }
            return;
        }

        /// <summary>
        /// Returns false only when encryptions are running and the user answers No. Every other
        /// path disposes the form, asks the message loop to exit and returns true. FormClosing
        /// relies on the false result to keep the close cancelled.
        /// </summary>
        private bool system_shutdown()
        {
            const bool SHOULD_SHUTDOWN = true;
            const bool HAS_NOT_SHUTDOWN = false;

            #region "POISTUU OHJELMASTA JOS LISTAN KOKO NOLLA"
            // Any running encryption triggers a localized Yes/No warning before the form is
            // disposed; with an empty list no question is asked.
            if (EncryptionInProgressList.Count > 0)
            {
                if (DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.Warning.Close"), languageManager.GetLocalizedString("Warning"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    Dispose();
                    System.Windows.Forms.Application.Exit();
                }
                else
                {
                    return HAS_NOT_SHUTDOWN;
                }
            }
            Dispose();
            System.Windows.Forms.Application.Exit();
            return SHOULD_SHUTDOWN;
            #endregion
        }

        /// <summary>
        /// The tray menu exit uses the same confirmation as system_shutdown but ends through
        /// Module1.exit(0), not Application.Exit. A No answer leaves everything running.
        /// </summary>
        private void toolStripMenuItemTrayExit_Click(object sender, System.EventArgs e)
        {
            if (EncryptionInProgressList.Count > 0)
            {
                if (DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.Warning.Close"), languageManager.GetLocalizedString("Warning"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    Dispose();
                    Module1.exit(0);
                }
                else
                {
                    return;
                }
            }
            else
            {
                Dispose();
                Module1.exit(0);
            }
        }

        /// <summary>
        /// Opens the purchase address through the shell's default handler for it.
        /// </summary>
        private void buttonPurchase_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product.example");
        }

        private void buttonUpdate_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The splash is launched before the layout code, which sizes every tab's content from the
        /// dummy tab control. These sizes are computed only here; the Resize handler is empty.
        /// </summary>
        private void SISAfreeMain_Load(object sender, System.EventArgs e)
        {
            LaunchSplash();

            //layout on load
            ribbonControl1.Width = tabControlDummy.Width;
            // The tab area takes the form height minus the ribbon height and a fixed 25 pixels.
            // For example, a 600-pixel form with a 150-pixel ribbon gives 425.
            int h = -25 - ribbonControl1.Height;
            tabControlDummy.Height = Height + h;

            // Each group box is inset 26 pixels in both directions from the tab area, and each
            // grid is 30 pixels narrower than its box. An 800-pixel tab area gives 774-pixel boxes
            // and 744-pixel grids. Only the email and IM boxes have grids resized.
            imageGroupBoxEmail.Width = tabControlDummy.Width - 26;
            imageGroupBoxEmail.Height = tabControlDummy.Height - 26;
            dataGridViewMain.Width = imageGroupBoxEmail.Width - 30;

            imageGroupBoxIM.Width = tabControlDummy.Width - 26;
            imageGroupBoxIM.Height = tabControlDummy.Height - 26;
            dataGridViewIM.Width = imageGroupBoxIM.Width - 30;

            imageGroupBoxFolder.Width = tabControlDummy.Width - 26;
            imageGroupBoxFolder.Height = tabControlDummy.Height - 26;

            imageGroupBoxFQT.Width = tabControlDummy.Width - 26;
            imageGroupBoxFQT.Height = tabControlDummy.Height - 26;

            imageGroupBoxInvite.Width = tabControlDummy.Width - 26;
            imageGroupBoxInvite.Height = tabControlDummy.Height - 26;

            imageGroupBoxStart.Width = tabControlDummy.Width - 26;
            imageGroupBoxStart.Height = tabControlDummy.Height - 26;
        }

        /// <summary>
        /// Builds a mask with one '*' per character of str, so "abc" gives "***". An empty string
        /// gives "", and a null argument throws NullReferenceException at str.Length.
        /// </summary>
        private string CreateAsterixString(string str)
        {
            int i;
            string resultdStr = "";
            i = 0;
            if (0 < str.Length)
            {
                do
                {
                    resultdStr = string.Concat(resultdStr, "*");
                    i += 1;
                } while (i < str.Length);
            }
            return resultdStr;
        }

        private void SISAfreeMain_Shown(object sender, System.EventArgs e)
        {
        }

        private void SISAfreeMain_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// After the user deletes a row, column 1 of each row in Rows is rewritten with its
        /// zero-based position as text. Rows left at positions 0 to 2 then read "0", "1", "2".
        /// </summary>
        private void dataGridViewMain_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            int idx;
            idx = 0;
            if (0 < dataGridViewMain.Rows.Count)
            {
                do
                {
                    dataGridViewMain.Rows[idx].Cells[1].Value = System.Convert.ToString(idx);
                    idx += 1;
                } while (idx < dataGridViewMain.Rows.Count);
            }
            return;
        }

        private void purhaseFlexcryptProfessionalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void aboutLanvoTorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Opens the about dialog modally; buttonItemAbout_Click does the same.
            var about = new AboutWindow();
            about.ShowDialog();
        }

        private void SISAfreeMain_Resize(object sender, System.EventArgs e)
        {
        }

        private void buttonItemBuy_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private unsafe void buttonItemRemove_Click(object sender, System.EventArgs e)
        {
            // Removes the first selected recipient after a localized Yes/No confirmation naming
            // its email from column 2.
            string email;
            if (dataGridViewMain.SelectedRows.Count != 0)
            {
                email = (string)dataGridViewMain.SelectedRows[0].Cells[2].Value;
                if (DevComponents.DotNetBar.MessageBoxEx.Show(this, string.Format(languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.RemoveRecipient"), email), languageManager.GetLocalizedString("Warning"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Column 0 holds the database id as text. When RemoveResolver returns 0, an
                    // error is shown and the row stays. A row without an id, or a nonzero result,
                    // drops the grid row.
                    if (!string.IsNullOrEmpty((string)dataGridViewMain.SelectedRows[0].Cells[0].Value) && Module1.RemoveResolver(sqlConnection, System.Convert.ToInt32(dataGridViewMain.SelectedRows[0].Cells[0].Value)) == 0)
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, string.Format(languageManager.GetLocalizedString("Flexcrypt.MainForm.ErrorRemoveRecipient"), email), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        dataGridViewMain.Rows.Remove(dataGridViewMain.SelectedRows[0]);
                    }
                }
            }
        }

        private void buttonItemAbout_Click(object sender, System.EventArgs e)
        {
            var about = new AboutWindow();
            about.ShowDialog();

        }

        private unsafe void buttonItemSettings_Click(object sender, System.EventArgs e)
        {
            // The new window replaces any earlier one in the emailConfigWnd field and is shown
            // modally with the shared settings objects and connection.
            emailConfigWnd = new EmailConfigWindow(systemSettings, IMAPSettings, POP3Settings, SMTPSettings, sqlConnection, flexcryptCommonPath, version, languageManager);
            emailConfigWnd.ShowDialog();

        }

        /// <summary>
        /// Edits the first selected recipient. On OK, the matching native resolver and passphrase
        /// records are loaded, overwritten with the dialog's values, saved and mirrored into the
        /// row's cells, then destroyed and freed. Nothing happens without a selection or when the
        /// dialog is cancelled.
        /// </summary>
        private unsafe void buttonItemEdit_Click(object sender, System.EventArgs e)
        {
            DBPassPhrase* pDBPassphrase;
            DBResolver* pDBResolver;
            AddResolverWindow addResolverWnd;
            char* pgpRing;
            int changeIndex;

            DBPassPhrase* pNewPassphrase;

            DBResolver* pNewResolver;

            string recipientEmail;

            if (dataGridViewMain.SelectedRows.Count != 0)
            {
                addResolverWnd = new AddResolverWindow(true, dataGridViewMain.SelectedRows[0], dataGridViewMain, languageManager, sqlConnection);

                if (addResolverWnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Raw memory is allocated first and the record is constructed in it. If the
                    // constructor throws, the block is freed and the exception rethrown, so the
                    // caller sees the original failure.
                    pNewResolver = (DBResolver*)Module1.@new(88u);
                    try
                    {
                        pDBResolver = pNewResolver != null ? Module1.ConstructResolver(pNewResolver) : null;
                    }
                    catch
                    {
                        Module1.delete(pNewResolver);
                        throw;
                    }

                    pNewPassphrase = (DBPassPhrase*)Module1.@new(36u);
                    try
                    {
                        pDBPassphrase = pNewPassphrase != null ? Module1.ConstructPassPhrase(pNewPassphrase) : null;
                    }
                    catch
                    {
                        Module1.delete(pNewPassphrase);
                        throw;
                    }

                    // The email is read before the row is updated below, so both records are
                    // looked up under the recipient's old address even when the dialog changed it.
                    recipientEmail = (string)dataGridViewMain.SelectedRows[0].Cells[2].Value;
                    Module1.LoadResolver(sqlConnection, pDBResolver, (char*)Marshal.StringToHGlobalUni("EMAIL").ToPointer(), (char*)Marshal.StringToHGlobalUni(recipientEmail).ToPointer());
                    Module1.LoadPassPhrase(sqlConnection, pDBPassphrase, (char*)Marshal.StringToHGlobalUni("EMAIL").ToPointer(), (char*)Marshal.StringToHGlobalUni(recipientEmail).ToPointer());

                    // The dialog's password replaces the stored passphrase before the type is
                    // chosen, so in the key-based case it is overwritten again by the key text.
                    Module1.Assign(&pDBPassphrase->passPhrase, (char*)Marshal.StringToHGlobalUni(addResolverWnd.textBoxPassword.Text).ToPointer());
                    // The combo index maps to the stored type code: 0 to 2, 1 to 3, and 2 to 5.
                    // Code 5 is the key-based case; its key text goes into passPhrase, and its
                    // unmanaged copy is freed after Assign. Any other index leaves the loaded type
                    // unchanged.
                    switch (addResolverWnd.comboBoxEncryptionType.SelectedIndex)
                    {
                        case 0:
                            pDBPassphrase->encryptionType = 2;
                            break;
                        case 1:
                            pDBPassphrase->encryptionType = 3;
                            break;
                        case 2:
                            pDBPassphrase->encryptionType = 5;
                            pgpRing = (char*)Marshal.StringToHGlobalUni(addResolverWnd.pgpKeyString).ToPointer();
                            Module1.Assign(&pDBPassphrase->passPhrase, pgpRing);
                            if (pgpRing != null)
                            {
                                Marshal.FreeHGlobal(new System.IntPtr(pgpRing));
                            }
                            break;
                        default:
                            new System.Exception("Invalid encryption type");
                            break;
                    }
                    Module1.SavePassPhrase(sqlConnection, pDBPassphrase);
                    // Index 0 stores substitution mode 1 and index 1 stores mode 3; any other
                    // index keeps the loaded mode.
                    if (addResolverWnd.comboBoxWhen.SelectedIndex == 0)
                    {
                        pDBResolver->substitutionMode = 1;
                    }
                    if (addResolverWnd.comboBoxWhen.SelectedIndex == 1)
                    {
                        pDBResolver->substitutionMode = 3;
                    }

                    // Only the resolver record receives the dialog's email.
                    Module1.Assign(&pDBResolver->email, (char*)Marshal.StringToHGlobalUni(addResolverWnd.textBoxEmail.Text).ToPointer());

                    // The resolver is saved, then the passphrase a second time; the grid is
                    // updated only after both calls return.
                    Module1.SaveResolver(sqlConnection, pDBResolver);
                    Module1.SavePassPhrase(sqlConnection, pDBPassphrase);

                    dataGridViewMain.SelectedRows[0].Cells[2].Value = addResolverWnd.textBoxEmail.Text;

                    // Column 3 shows On with tag 1 for modes 1 and 2, and Off with tag 3 for mode
                    // 3. Any other mode leaves the cell as it was.
                    if (pDBResolver->substitutionMode == 1)
                    {
                        dataGridViewMain.SelectedRows[0].Cells[3].Value = "On";
                        dataGridViewMain.SelectedRows[0].Cells[3].Tag = 1;
                    }
                    if (pDBResolver->substitutionMode == 2)
                    {
                        dataGridViewMain.SelectedRows[0].Cells[3].Value = "On";
                        dataGridViewMain.SelectedRows[0].Cells[3].Tag = 1;
                    }

                    if (pDBResolver->substitutionMode == 3)
                    {
                        dataGridViewMain.SelectedRows[0].Cells[3].Value = "Off";
                        dataGridViewMain.SelectedRows[0].Cells[3].Tag = 3;
                    }

                    // Column 7 gets a label and a tag equal to the type code for codes 1, 2, 3 and
                    // 5. Code 1 can only appear here when it was loaded and the combo index fell
                    // outside 0 to 2.
                    changeIndex = pDBPassphrase->encryptionType;
                    switch (changeIndex)
                    {
                        case 1:
                            dataGridViewMain.SelectedRows[0].Cells[7].Value = "Flexcrypt AES (.emc)";
                            dataGridViewMain.SelectedRows[0].Cells[7].Tag = 1;
                            break;
                        case 2:
                            dataGridViewMain.SelectedRows[0].Cells[7].Value = "Winzip AES (.zip)";
                            dataGridViewMain.SelectedRows[0].Cells[7].Tag = 2;
                            break;
                        case 3:
                            dataGridViewMain.SelectedRows[0].Cells[7].Value = "Winzip PK (.zip)";
                            dataGridViewMain.SelectedRows[0].Cells[7].Tag = 3;
                            break;
                        case 5:
                            dataGridViewMain.SelectedRows[0].Cells[7].Value = "OpenPGP";
                            dataGridViewMain.SelectedRows[0].Cells[7].Tag = 5;
                            break;
                    }

                    // For the key-based type, column 4 shows a fixed placeholder and column 6
                    // holds the key text. Otherwise column 4 shows a mask of the password's
                    // length, so an 8-character password gives 8 asterisks, and column 6 holds the
                    // plain password.
                    if (pDBPassphrase->encryptionType == 5)
                    {
                        dataGridViewMain.SelectedRows[0].Cells[4].Value = "###PGP KEY###";
                        dataGridViewMain.SelectedRows[0].Cells[6].Value = addResolverWnd.pgpKeyString;
                    }
                    else
                    {
                        dataGridViewMain.SelectedRows[0].Cells[4].Value = CreateAsterixString(addResolverWnd.textBoxPassword.Text);
                        dataGridViewMain.SelectedRows[0].Cells[6].Value = addResolverWnd.textBoxPassword.Text;
                    }

                    // Each record is destructed before its memory is released, the reverse of the
                    // allocate-then-construct order above.
                    Module1.DestructResolver(pDBResolver);
                    Module1.delete(pDBResolver);
                    Module1.DestructPassPhrase(pDBPassphrase);
                    Module1.delete(pDBPassphrase);
                }
            }
        }

        private void buttonItem2_Click(object sender, System.EventArgs e)
        {
            // Opens general settings modally with serviceControllerTProxy, the system path and the
            // shared settings.
            var generalSettingsForm = new GeneralSettingsForm(languageManager, serviceControllerTProxy, systemPath, systemSettings);
            generalSettingsForm.ShowDialog();
        }

        private void buttonItemBuyFlexcrypt_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product.example/upgrade.html");
        }

        private void buttonItemExport_Click(object sender, System.EventArgs e)
        {
            // The key database path is the common folder plus this string, which supplies its own
            // leading separator.
            string dbPath = "\\keydb.db3";
            var db = new ExportDBWindow(flexcryptCommonPath + dbPath);
            db.ShowDialog();
        }

        private unsafe void buttonItemImport_Click(object sender, System.EventArgs e)
        {
            string dbPath = "\\keydb.db3";
            var iDBWnd = new ImportDBWindow(flexcryptCommonPath + dbPath, sqlConnection);
            // On OK, both startup initializations run again, the database one before the GUI one;
            // a cancelled import changes nothing here.
            if (iDBWnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StartupInitializationDB();
                StartupInitializationGUI();
            }
        }

        private void ribbonTabItemEmail_Click(object sender, System.EventArgs e)
        {
            // Switches to the email tab and empties textBoxFQTData, as the invite tab handler also
            // does.
            tabControlDummy.SelectedTab = tabItemEmailDummy;
            textBoxFQTData.Clear();
        }

        /// <summary>
        /// Prepares the invite tab. It copies the user's email from the account record loaded with
        /// id 1 when that load returns nonzero, and sets up the license checkbox from BizLicCount
        /// before showing the tab.
        /// </summary>
        private unsafe void ribbonTabItemInvite_Click(object sender, System.EventArgs e)
        {
            int numOfBizLic;
            DBAccount* pOldAccount;
            DBAccount* pNewAccount;
            DBAccount* pDBAccount;

            string yourEmail;
            ConfigSetting configSetting = (ConfigSetting)systemSettings.settings["BizLicCount"];
            pDBAccount = (DBAccount*)Module1.@new(36u);
            try
            {
                pNewAccount = pDBAccount != null ? Module1.ConstructAccount(pDBAccount) : null;
            }
            catch
            {
                Module1.delete(pDBAccount);
                throw;
            }

            this.pUserAccount = pNewAccount;
            if (Module1.LoadAccount(sqlConnection, pNewAccount, 1) != 0)
            {
                yourEmail = new string(Module1.Data(&pUserAccount->email));
                textBoxXInviteYourEmail.Text = yourEmail;
            }
            // The account is needed only for its email, so the native record is destructed and
            // freed straight after the copy.
            pOldAccount = pUserAccount;
            if (pOldAccount != null)
            {
                Module1.DestructAccount(pOldAccount);
                Module1.delete(pOldAccount);
            }
            // current number of biz licenses
            numOfBizLic = (int)configSetting.value;
            // The count offered is capped at 10, so a stored 14 is shown as 10; the stored setting
            // itself is not changed.
            if (numOfBizLic > 10)
            {
                numOfBizLic = 10;
            }
            // The checkbox always starts unchecked. It is enabled only for the PRO and BIZ
            // versions with at least one license left, and other versions keep the default text.
            checkBoxXIncludeBizLicense.Checked = false;
            // invite feature only for pro and biz
            if (!string.Equals(version, "PRO") && !string.Equals(version, "BIZ"))
            {
                checkBoxXIncludeBizLicense.Enabled = false;
            }
            else
            {
                checkBoxXIncludeBizLicense.Text = string.Format(languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.IncludeBiz"), numOfBizLic);
                // invite with a biz/per seat license
                if (numOfBizLic > 0)
                {
                    checkBoxXIncludeBizLicense.Enabled = true;
                }
                else
                {
                    checkBoxXIncludeBizLicense.Enabled = false;
                }
            }
            tabControlDummy.SelectedTab = tabItemInvite;
            textBoxFQTData.Clear();
        }

        /// <summary>
        /// Sends an invite after a loose check that both addresses contain '@' and '.'. The
        /// friend's address is checked first, and each failure shows its own localized error.
        /// </summary>
        private void buttonItemInviteFriend_Click(object sender, System.EventArgs e)
        {
            const bool INVITE_WITH_LICENSE = true;
            if (textBoxXFriendsEmail.Text.Contains("@") && textBoxXFriendsEmail.Text.Contains("."))
            {
                if (textBoxXInviteYourEmail.Text.Contains("@") && textBoxXInviteYourEmail.Text.Contains("."))
                {
                    bool inviteSent;
                    var isBiz = checkBoxXIncludeBizLicense.Checked;
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    if (isBiz == INVITE_WITH_LICENSE)
                    {
                        int retry;

                        retry = 0;
                        // There is one first attempt plus at most three retries. If every call
                        // fails, retry goes 1, 2, 3 and the loop breaks, so the service is called
                        // four times. The plain branch below retries the same way.
                        inviteSent = WebConn.Connection.PerformInviteWithBizLicense(textBoxXInviteYourEmail.Text, textBoxXFriendsEmail.Text);
                        while (!inviteSent)
                        {
                            inviteSent = WebConn.Connection.PerformInviteWithBizLicense(textBoxXInviteYourEmail.Text, textBoxXFriendsEmail.Text);
                            retry += 1;
                            if (retry >= 3)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        int retry;

                        retry = 0;
                        inviteSent = WebConn.Connection.PerformInvite(textBoxXInviteYourEmail.Text, textBoxXFriendsEmail.Text);
                        while (!inviteSent)
                        {
                            inviteSent = WebConn.Connection.PerformInvite(textBoxXInviteYourEmail.Text, textBoxXFriendsEmail.Text);
                            retry += 1;
                            if (retry >= 3)
                            {
                                break;
                            }
                        }
                    }
                    Cursor = System.Windows.Forms.Cursors.Default;
                    if (inviteSent)
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.InviteSent"), languageManager.GetLocalizedString("Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        // A successful licensed invite uses up one license: the stored count is
                        // decremented and the settings file saved. The checkbox text then shows
                        // the new, uncapped count, so 1 becomes 0 and the box is unchecked and
                        // disabled.
                        if (isBiz == INVITE_WITH_LICENSE)
                        {
                            int currBiz;
                            currBiz = (int)((ConfigSetting)systemSettings.settings["BizLicCount"]).value;
                            currBiz -= 1;
                            ((ConfigSetting)systemSettings.settings["BizLicCount"]).value = currBiz;
                            Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            systemSettings.SaveXmlToFile(systemSettings.fullFileName);
                            Cursor = System.Windows.Forms.Cursors.Default;
                            checkBoxXIncludeBizLicense.Text = string.Format(languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.IncludeBiz"), currBiz);
                            if (currBiz <= 0)
                            {
                                checkBoxXIncludeBizLicense.Checked = false;
                                checkBoxXIncludeBizLicense.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.ErrorInvite"), languageManager.GetLocalizedString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.ErrorValidateEmail"), languageManager.GetLocalizedString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, languageManager.GetLocalizedString("Flexcrypt.MainForm.ErrorProvideEmail"), languageManager.GetLocalizedString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the license dialog with the shared settings, license object and connection; its
        /// result is not checked.
        /// </summary>
        private unsafe void buttonItemEnterLicense_Click(object sender, System.EventArgs e)
        {
            var licWnd = new LicenseWindow(systemSettings, license, sqlConnection, languageManager);
            licWnd.ShowDialog();
        }

        /// <summary>
        /// The Icon built from a GetHicon handle does not release that handle, so each one is freed
        /// explicitly through this user32 call.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(System.IntPtr hIcon);

        /// <summary>
        /// Holds the handle currently shown in the tray, so the next tick can destroy it once a
        /// newer icon replaces it.
        /// </summary>
        private System.IntPtr trayAnimationHandle = System.IntPtr.Zero;

        private void timerEncryptionInProgress_Tick(object sender, System.EventArgs e)
        {
            System.IntPtr handle;
            // The index wraps from 8 back to 4, so the animation cycles through images 4, 5, 6 and
            // 7. After image 7, the next tick shows 4.
            if (++trayAnimationIndex == 8)
            {
                trayAnimationIndex = 4;
            }

            handle = ((System.Drawing.Bitmap)iconsForm.imageListTrayicons.Images[trayAnimationIndex]).GetHicon();
            notifyIconTray.Icon = System.Drawing.Icon.FromHandle(handle);
            // The old handle is destroyed only after the tray has switched to the new icon, so the
            // tray is not left holding a destroyed handle.
            if (trayAnimationHandle != System.IntPtr.Zero)
            {
                DestroyIcon(trayAnimationHandle);
            }
            trayAnimationHandle = handle;
        }

        private void dataGridViewMain_NewRowNeeded(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            // Nothing happens while the grid has fewer rows than numberOfAllowedRecipients; at or
            // above that limit, a localized notice is shown.
            if ((dataGridViewMain.RowCount < numberOfAllowedRecipients))
            {
                return;
            }
            string str;
            str = "";

            // Only FREE and BIZ get message text; any other version sees the box with an empty
            // message.
            if (version == "FREE")
            {
                str = languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.FreeLimit");
            }
            if (version == "BIZ")
            {
                str = languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.BizLimit");
            }
            DevComponents.DotNetBar.MessageBoxEx.Show(this, str, languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.MaxReached"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Checks that email is non-empty and contains both '@' and '.', so "a@b" fails for lack of
        /// a dot. A failure sets the cell's ErrorText and, when verbose, shows a message box. A
        /// pass leaves ErrorText untouched, and rowNumber is used only in the debug trace.
        /// </summary>
        private bool emailCellOk(int rowNumber, string email, System.Windows.Forms.DataGridViewCell cell, bool verbose)
        {
            const bool CELL_NOT_OK = false;
            const bool VERBOSE = true;
            bool cellOk = true;

            System.Diagnostics.Debug.WriteLine("***" + email + "*" + "email column validating..." + rowNumber);
            if (string.IsNullOrEmpty(email))
            {
                System.Diagnostics.Debug.WriteLine("email column empty...");
                cell.ErrorText = "Email column must not be empty.";
                cellOk = CELL_NOT_OK;
                if (verbose == VERBOSE)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "Email must not be empty", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                }
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("email column not empty...");
                if (!(email.Contains("@") && email.Contains(".")))
                {
                    cellOk = CELL_NOT_OK;
                    cell.ErrorText = "Email column must contain a valid email.";
                    if (verbose == VERBOSE)
                    {
                        // don't show if modified from code
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, "Please fill in a correct email in the current row.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
            return cellOk;
        }

        /// <summary>
        /// Fails when column 3 of the row is null or empty and sets that cell's error text. The
        /// value is cast to string, so the column must hold text.
        /// </summary>
        private bool passwordCellOk(int rowNumber)
        {
            const bool CELL_NOT_OK = false;
            bool cellOk = true;

            if (string.IsNullOrEmpty((string)dataGridViewMain.Rows[rowNumber].Cells[3].Value))
            {
                cellOk = CELL_NOT_OK;
                dataGridViewMain.Rows[rowNumber].Cells[3].ErrorText = "A password must be entered.";
            }

            return cellOk;
        }

        /// <summary>
        /// Applies the same check as passwordCellOk to column 2, with its own error text.
        /// </summary>
        private bool whenCellOk(int rowNumber)
        {
            const bool CELL_NOT_OK = false;
            bool cellOk = true;

            if (string.IsNullOrEmpty((string)dataGridViewMain.Rows[rowNumber].Cells[2].Value))
            {
                cellOk = CELL_NOT_OK;
                dataGridViewMain.Rows[rowNumber].Cells[2].ErrorText = "Action missing.";
            }

            return cellOk;
        }

        /// <summary>
        /// Runs after an edit in any column, so column 4 of the row serves as a changed marker set
        /// to true.
        /// </summary>
        private void dataGridViewMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // if there was a value it has been changed
            dataGridViewMain.Rows[e.RowIndex].Cells[4].Value = true;
        }
    }
}
