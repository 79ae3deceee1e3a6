/*
 * Works out the product tier at startup and drives the main ribbon window's tabs, menus and
 * recipient grids. StartupInitializationBasic reads the license key from systemSettings and sets
 * version and numberOfAllowedRecipients; the log buttons later read version to decide whether to
 * open. Ribbon tab clicks switch the page shown in tabControlDummy, and most of them clear
 * textBoxFQTData. The IM edit and remove handlers work on native resolver and passphrase records
 * through Module1 against the shared sqlConnection, then copy the result into dataGridViewIM. The
 * language handlers call languageManager.ChangeLanguage before LocalizeComponents so captions are
 * re-read in the new culture, then save the choice to systemSettings.
 */
namespace Management
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Flexcrypt;
    using FQT;
    using Languages;
    using Microsoft.Win32;
    using LanvoTor.LicenseManager;
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Windows.Forms;

    public partial class SISAfreeMain : Office2007RibbonForm
    {
        // Methods
        public void StartupInitializationBasic()
        {
            // An exception from the License constructor is swallowed, so the method goes on with
            // whatever this.license held before.
            try
            {
                // Starts from the free-tier limit of 3 recipients; every branch below that does
                // not reach a paid feature sets 3 again.
                this.numberOfAllowedRecipients = 3;
                this.license = new License(1, "Flexcrypt", 1, 0, "LICENSE_SECRET_PLACEHOLDER", "{00000000-0000-0000-0000-000000000000}");
            }
            catch (Exception)
            {
            }
            // Reads the install path from HKLM\SOFTWARE\LanvoTor. When the key is missing,
            // rkeyLanvoTorF is null and the next lines throw.
            RegistryKey rkeyLanvoTorF = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\LanvoTor", false);
            // The opened key is kept in rkeyLanvoTor and is not closed here.
            this.rkeyLanvoTor = rkeyLanvoTorF;
            // systemPath is later joined with FlexcryptServiceController.exe in
            // buttonItemStopService_Click, so the tool is found through this registry value.
            this.systemPath = (string)rkeyLanvoTorF.GetValue("path");
            // The "License" entry of systemSettings is kept in licenseKey and is also the key
            // handed to ValidateLicense.
            string str = (string)((ConfigSetting)this.systemSettings.settings["License"]).value;
            this.licenseKey = str;
            // The result only goes to debug output; the branches below read licenseKey,
            // GetDaysLeft and license.validLicense instead.
            bool isValidLicense = this.license.ValidateLicense(str);
            Debug.WriteLine("LICENSE in MAIN: " + isValidLicense);
            // An empty key means FREE with 3 recipients and no message; no expiry or feature check
            // is made.
            if (this.licenseKey == "")
            {
                this.version = "FREE";
                this.numberOfAllowedRecipients = 3;
            }
            else if (this.license.GetDaysLeft() <= 0)
            {
                // Zero or negative days left counts as expired: the user sees the renew message
                // and the tier falls back to FREE with 3 recipients.
                MessageBox.Show(this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.NeedsRenew"), this.languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.LicenseRegulation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.numberOfAllowedRecipients = 3;
                this.version = "FREE";
            }
            else
            {
                // Only reached with more than 0 days left, so the warning covers 1 to 29 days; for
                // example 12 days shows the warning with 12, while 30 or more shows nothing.
                if ((this.license.GetDaysLeft() != -1) && (this.license.GetDaysLeft() < 30))
                {
                    // The localized WillExpire text is a format string whose {0} receives the day
                    // count.
                    MessageBox.Show(string.Format(this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.WillExpire"), this.license.GetDaysLeft()), this.languageManager.GetLocalizedString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The tier follows GetFeatures: 1 gives BIZ with 10 recipients, 2 gives PRO. Any
                // other feature value leaves version unassigned by this method and the recipient
                // limit at 3.
                if (this.license.validLicense)
                {
                    if (this.license.GetFeatures() == 1)
                    {
                        this.version = "BIZ";
                        this.numberOfAllowedRecipients = 10;
                    }
                    if (this.license.GetFeatures() == 2)
                    {
                        this.version = "PRO";
                        // 0x7d00 is 32000 recipients for the PRO tier.
                        this.numberOfAllowedRecipients = 0x7d00;
                    }
                }
                else
                {
                    // A key that is present and not expired but not valid still drops to FREE with
                    // 3 recipients.
                    this.numberOfAllowedRecipients = 3;
                    this.version = "FREE";
                }
            }
        }

        /// <summary>
        /// Only a return of 0 from Module1.CheckNetworkConnection shows the balloon; any other
        /// value, or an exception anywhere in the method, leaves the tray silent.
        /// </summary>
        private void CheckInternetConnectivity()
        {
            try
            {
                string str = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.FollowingComponents");
                if (Module1.CheckNetworkConnection() == 0)
                {
                    // The balloon text is the localized header, the line "Flexcrypt.exe", a blank
                    // line and the second localized sentence, shown with a 5000 ms timeout.
                    str = str + "Flexcrypt.exe\n";
                    str = str + "\n";
                    str = str + this.languageManager.GetLocalizedString("Flexcrypt.MainForm.Text.FollowingComponents2");
                    this.notifyIconTray.ShowBalloonTip(5000, "Offline", str, ToolTipIcon.Error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the manual page through the shell's default handler for the address.
        /// </summary>
        private void buttonItemHelp_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/manual.html");
        }

        /// <summary>
        /// Ribbon tabs only pick the matching page of tabControlDummy; each switch also empties
        /// textBoxFQTData, so quick-text content is dropped when the user leaves that page.
        /// </summary>
        private void ribbonTabItemAbout_Click(object sender, EventArgs e)
        {
            this.tabControlDummy.SelectedTab = this.tabItemBlank;
            this.textBoxFQTData.Clear();
        }

        private void ribbonTabItemIM_Click(object sender, EventArgs e)
        {
            this.tabControlDummy.SelectedTab = this.tabItemIM;
            this.textBoxFQTData.Clear();
        }

        /// <summary>
        /// The dialog gets the MSN and ICQ settings objects, the shared connection and the language
        /// manager; its result is not checked here.
        /// </summary>
        unsafe private void buttonItemIMSettings_Click(object sender, EventArgs e)
        {
            IMConfigWindow window = new IMConfigWindow(this.MSNSettings, 
                this.ICQSettings, sqlConnection, languageManager);
            window.ShowDialog();
        }

        /// <summary>
        /// With a selected row, opens the edit dialog in edit mode on that row. On OK it builds
        /// native resolver and passphrase records, loads them by the row's current type and
        /// identifier, writes the dialog's values into them, saves both and mirrors the new values
        /// into the row.
        /// </summary>
        unsafe private void buttonItemIMEdit_Click(object sender, EventArgs e)
        {

            if (this.dataGridViewIM.SelectedRows.Count != 0)
            {
                DBResolver* resolverRecord;
                AddIMResolverWindow window = new AddIMResolverWindow(true, 
                    this.dataGridViewIM.SelectedRows[0], this.dataGridViewIM, languageManager);
                // Cancel leaves both the database and the grid row as they were.
                if (window.ShowDialog() == DialogResult.OK)
                {
                    // Allocates a raw native block of 0x58 bytes and initialises it with
                    // Module1.ConstructResolver. If initialisation throws, the block is deleted before the
                    // exception is rethrown, so a partly built record is never kept. A null
                    // allocation leaves resolverRecord null.
                    DBResolver* resolverMemory = (DBResolver*)Module1.@new(0x58);
                    try
                    {
                        if (resolverMemory != null)
                        {
                             resolverRecord = Module1.ConstructResolver(resolverMemory);
                        }
                        else
                        {
                             resolverRecord = null;
                        }
                    }
                    catch
                    {
                        Module1.delete(resolverMemory);
                        throw;
                    }
                    // The passphrase record is built after the resolver record; if its
                    // construction throws, the exception leaves this method.
                    DBPassPhrase* passPhraseRecord;
                    // Same pattern for the passphrase record, which takes a native block of 0x24
                    // bytes initialised by Module1.ConstructPassPhrase.
                    DBPassPhrase* passPhraseMemory = (DBPassPhrase*)Module1.@new(0x24);
                    try
                    {
                        if (passPhraseMemory != null)
                        {
                            passPhraseRecord = Module1.ConstructPassPhrase(passPhraseMemory);
                        }
                        else
                        {
                            passPhraseRecord = null;
                        }
                    }
                    catch
                    {
                        Module1.delete(passPhraseMemory);
                        throw;
                    }
                    // The identifier is the Tag of cell 0, while that cell's Value shows the
                    // nickname; cell 1 holds the IM type text, and both old and new type are
                    // upper-cased before use.
                    string identifier = (string)(this.dataGridViewIM.SelectedRows[0].Cells[0].Tag);
                    IntPtr oldType = Marshal.StringToHGlobalUni(((string)(this.dataGridViewIM.SelectedRows[0].Cells[1].Value)).ToUpper());
                    IntPtr newType = Marshal.StringToHGlobalUni(window.comboBoxIMtype.Text.ToUpper());
                    IntPtr identifierForResolver = Marshal.StringToHGlobalUni(identifier);
                    // Both records are loaded by the old type, so a type changed in the dialog
                    // still finds the stored entry; the new type only enters afterwards, when
                    // Module1.TypeId converts it to an id written at offset 4 of the resolver
                    // record.
                    Module1.LoadResolver(this.sqlConnection, resolverRecord, (char*)(oldType.ToPointer()), (char*)(identifierForResolver.ToPointer()));
                    IntPtr identifierForPassPhrase = Marshal.StringToHGlobalUni(identifier);
                    // The passphrase lookup uses the same old type and identifier as the resolver
                    // lookup, each from its own unmanaged copy of the identifier string.
                    Module1.LoadPassPhrase(this.sqlConnection, passPhraseRecord, (char*)(oldType.ToPointer()), (char*)(identifierForPassPhrase.ToPointer()));
                    *(int*)((byte*)resolverRecord + 4) = Module1.TypeId(this.sqlConnection, (char*)newType.ToPointer());
                    // The password is taken as typed, without upper-casing.
                    IntPtr newPassword = Marshal.StringToHGlobalUni(window.textBoxPassword.Text);
                    // Copies the new password into the string field at offset 8 of the passphrase
                    // record before it is saved with SavePassPhrase.
                    Module1.Assign((std.cw*)((byte*)passPhraseRecord + 8), (char*)newPassword.ToPointer());
                    Module1.SavePassPhrase(this.sqlConnection, passPhraseRecord);
                    // Combo index 0 stores 1 and index 1 stores 3 at offset 72; any other index,
                    // such as -1 with nothing selected, keeps the value loaded from the database.
                    if (window.comboBoxWhen.SelectedIndex == 0)
                    {
                        *(int*)((byte*)resolverRecord + 72) = 1;
                    }
                    if (window.comboBoxWhen.SelectedIndex == 1)
                    {
                        *(int*)((byte*)resolverRecord + 72) = 3;
                    }
                    // The identifier at offset 16 and the nickname at offset 44 are replaced from
                    // the dialog's text boxes.
                    IntPtr newIdentifier = Marshal.StringToHGlobalUni(window.textBoxIMIdentifier.Text);
                    Module1.Assign((std.cw*)((byte*)resolverRecord + 16), (char*)newIdentifier.ToPointer());
                    IntPtr newNickname = Marshal.StringToHGlobalUni(window.textBoxIMNickname.Text);
                    Module1.Assign((std.cw*)((byte*)resolverRecord + 44), (char*)newNickname.ToPointer());
                    // The records are saved before the grid is touched, so the row only changes
                    // once the save calls return without throwing.
                    Module1.SaveResolver(this.sqlConnection, resolverRecord);
                    Module1.SavePassPhrase(this.sqlConnection, passPhraseRecord);
                    // Only newType and oldType are freed here.
                    Marshal.FreeHGlobal(newType);
                    Marshal.FreeHGlobal(oldType);
                    // The row keeps the layout read at the top: cell 0 shows the nickname and
                    // carries the identifier in its Tag, cell 1 shows the type.
                    this.dataGridViewIM.SelectedRows[0].Cells[0].Value = window.textBoxIMNickname.Text;
                    this.dataGridViewIM.SelectedRows[0].Cells[0].Tag = window.textBoxIMIdentifier.Text;
                    this.dataGridViewIM.SelectedRows[0].Cells[1].Value = window.comboBoxIMtype.Text;
                    // Offset 72 maps to column 2: 1 and 2 both show "On" with Tag 1, 3 shows "Off"
                    // with Tag 3, and any other value leaves the cell unchanged. Since the dialog
                    // only writes 1 or 3, the value 2 shows up only when the loaded value was
                    // kept.
                    if (*(int*)((byte*)resolverRecord + 72) == 1)
                    {
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Value = "On";
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Tag = 1;
                    }
                    if (*(int*)((byte*)resolverRecord + 72) == 2)
                    {
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Value = "On";
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Tag = 1;
                    }
                    if (*(int*)((byte*)resolverRecord + 72) == 3)
                    {
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Value = "Off";
                        this.dataGridViewIM.SelectedRows[0].Cells[2].Tag = 3;
                    }
                    // The password column shows the masked form from CreateAsterixString, while
                    // the plain text is kept in the cell's Tag.
                    this.dataGridViewIM.SelectedRows[0].Cells[3].Value = this.CreateAsterixString(window.textBoxPassword.Text);
                    this.dataGridViewIM.SelectedRows[0].Cells[3].Tag = window.textBoxPassword.Text;
                    // Each record is torn down in reverse of its creation: destructor first, then
                    // Module1.delete, matching the Construct call and Module1.@new above.
                    Module1.DestructResolver(resolverRecord);
                    Module1.delete(resolverRecord);
                    if (passPhraseRecord != null)
                    {
                        Module1.DestructPassPhrase(passPhraseRecord);
                        Module1.delete(passPhraseRecord);
                    }
                }
            }
        }

        /// <summary>
        /// The confirmation names the recipient by the nickname in cell 0's Value.
        /// </summary>
        unsafe private void buttonItemIMRemove_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewIM.SelectedRows.Count != 0)
            {
                string text = (string)this.dataGridViewIM.SelectedRows[0].Cells[0].Value;
                if (MessageBoxEx.Show(this, string.Format(this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.RemoveRecipient"), text), this.languageManager.GetLocalizedString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Int32.Parse throws on a Tag that is not numeric. A result of 0 from
                    // Module1.RemoveResolver counts as failure, and in that case the row stays in the grid.
                    if ((!string.IsNullOrEmpty((string)this.dataGridViewIM.SelectedRows[0].Tag) && (Module1.RemoveResolver(this.sqlConnection, Int32.Parse((string)this.dataGridViewIM.SelectedRows[0].Tag)) == 0)))
                    {
                        // Reached only when the row's Tag held an id and the database removal
                        // returned 0; the row stays in the grid.
                        MessageBoxEx.Show(this, string.Format(this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ErrorRemoveRecipient"), text), this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // Also reached when the row's Tag is null or empty; then no database call
                        // is made and the row is only removed from the grid.
                        this.dataGridViewIM.Rows.Remove(this.dataGridViewIM.SelectedRows[0]);
                    }
                }
            }
        }

        private void ribbonTabItemHelp_Click(object sender, EventArgs e)
        {
            this.tabControlDummy.SelectedTab = this.tabItemHelp;
            this.textBoxFQTData.Clear();
        }

        /// <summary>
        /// The log window opens only when version equals "pro" ignoring case, which
        /// StartupInitializationBasic sets as "PRO" for feature value 2; BIZ and FREE get the
        /// LogPro information box.
        /// </summary>
        unsafe private void buttonItemEmailLogs_Click(object sender, EventArgs e)
        {
            if (this.version.ToLower() == "pro")
            {
                // The e-mail and IM log windows differ only in the two leading strings passed to
                // CommLogWindow.
                CommLogWindow window = new CommLogWindow("EMAIL", "Email", this.sqlConnection, this.languageManager);
                window.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show(this, this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.LogPro"), this.languageManager.GetLocalizedString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        unsafe private void buttonItemIMlogs_Click(object sender, EventArgs e)
        {
            if (this.version.ToLower() == "pro")
            {
                CommLogWindow window = new CommLogWindow("IM", "IM", this.sqlConnection, this.languageManager);
                window.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show(this, this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.LogPro"), this.languageManager.GetLocalizedString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The tick handler has no body, so timer ticks have no effect here.
        /// </summary>
        private void timerSendTicks_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the troubleshooting form modally with the current language manager.
        /// </summary>
        private void buttonItemTroubleShooting_Click(object sender, EventArgs e)
        {
            TroubleShootingForm form = new TroubleShootingForm(this.languageManager);
            form.ShowDialog();
        }

        private void ribbonTabItemQuickText_Click(object sender, EventArgs e)
        {
            // Unlike the other tab handlers this one does not clear textBoxFQTData, so text there
            // is kept while returning to this page.
            this.tabControlDummy.SelectedTab = this.tabItemQuickText;
        }

        /// <summary>
        /// CreateKeyHook is run again only after OK, so changed quick-text settings take effect for
        /// the hook; Cancel leaves the existing hook in place.
        /// </summary>
        private void buttonItemQuickTextSettings_Click(object sender, EventArgs e)
        {
            FQTConfigWindow window = new FQTConfigWindow(this.systemSettings, this.languageManager);
            if (window.ShowDialog() == DialogResult.OK)
            {
                this.CreateKeyHook();
            }
        }

        /// <summary>
        /// The direction depends on the content: text that IsFQTPackage accepts is decrypted
        /// through DecryptForm, and any other text is encrypted with the password typed in
        /// EncryptForm.
        /// </summary>
        private void buttonXFQTEncrypt_Decrypt_Click(object sender, EventArgs e)
        {
            FQTCrypto eto = new FQTCrypto();
            if (eto.IsFQTPackage(this.textBoxFQTData.Text))
            {
                DecryptForm form = new DecryptForm(this.textBoxFQTData.Text, this.languageManager);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The box is replaced only on OK, with the plain text the form exposes in
                    // fqtDecrypted.
                    this.textBoxFQTData.Text = form.fqtDecrypted;
                }
            }
            else
            {
                EncryptForm form2 = new EncryptForm(this.languageManager);
                if (form2.ShowDialog() == DialogResult.OK)
                {
                    // Bare "\n" in the encrypted output become Environment.NewLine, "\r\n" on
                    // Windows, so a multi-line TextBox shows the line breaks.
                    string str = eto.Encrypt(this.textBoxFQTData.Text, form2.textBoxXPassword.Text);
                    str = str.Replace("\n", Environment.NewLine);
                    this.textBoxFQTData.Text = str;
                }
            }
        }

        private void ribbonTabItemFolder_Click(object sender, EventArgs e)
        {
            this.tabControlDummy.SelectedTab = this.tabItemFolder;
            this.textBoxFQTData.Clear();
        }

        private void ribbonTabItemStart_Click(object sender, EventArgs e)
        {
            this.tabControlDummy.SelectedTab = this.tabItemStart;
            this.textBoxFQTData.Clear();
        }

        /// <summary>
        /// Same manual page as the Help tab's button.
        /// </summary>
        private void buttonItemStartHelp_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/manual.html");
        }

        /// <summary>
        /// Handles a markup link in the label by opening the vendor site through the shell.
        /// </summary>
        private void labelX4_MarkupLinkClick(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            Process.Start("http://www.vendor.example/");
        }

        /// <summary>
        /// Reassigns every caption from languageManager's current culture. The language handlers
        /// call it right after ChangeLanguage; calling it first would reapply the old language.
        /// </summary>
        private void LocalizeComponents()
        {
            this.openManagementToolToolStripMenuItem.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuOpen");
            this.purhaseFlexcryptProfessionalToolStripMenuItem.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuPurchase");
            this.aboutLanvoTorToolStripMenuItem.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuAbout");

            // The global help button, the Help tab, the start help button and the help ribbon bar
            // all share the single "Help" key.
            this.buttonItemHelpGlobal.Text = this.languageManager.GetLocalizedString("Help");

            this.ribbonTabItemHelp.Text = this.languageManager.GetLocalizedString("Help");
            this.ribbonBarLicensebar.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarLicense");
            this.buttonItemEnterLicense2.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEnterLicense");
            this.buttonItemBuyOnline2.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonBuy");
            this.buttonItemInviteFriendNow.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonInvite");
            this.ribbonBarIMSettings.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarIMSettings");
            this.buttonItemIMSettings.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMSettings");
            this.buttonItemIMlogs.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMLogs");
            this.ribbonBarIMActions.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarIMActions");
            this.buttonItemIMAdd.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMAdd");
            this.buttonItemIMRemove.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMRemove");
            this.buttonItemIMEdit.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonIMEdit");
            this.ribbonBarEmailSettings.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarEmailSettings");
            this.buttonItemEmailSettings2.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailSettings");
            this.buttonItemEmailLogs.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailLogs");
            this.ribbonBarEmailActions.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarEmailActions");
            this.buttonItemEmailAdd.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailAdd");
            this.buttonItemEmailRemove.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailRemove");
            this.buttonItemEmailEdit.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEmailEdit");
            this.ribbonBarQuickText.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarTextSettings");
            this.buttonItemQuickTextSettings.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonTextSettings");
            this.buttonItemStartHelp.Text = this.languageManager.GetLocalizedString("Help");
            this.ribbonTabItemStart.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabStart");
            this.ribbonBarStartStart.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonBarStart");
            this.ribbonTabItemQuickText.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabText");
            this.ribbonTabItemEmail.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabEmail");
            this.ribbonTabItemIM.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabIM");
            this.ribbonTabItemFolder.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabFile");
            this.ribbonTabItemInvite.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabInvite");
            this.ribbonTabItemAbout.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.RibbonTabLicense");
            this.buttonItemMenuHelp.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemHelp");
            this.buttonItemMenuAbout.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemAbout");
            this.buttonItemMenuStartupWizard.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemWizard");
            this.buttonItemMenuTroubleShooting.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemConnectionCheck");
            this.buttonItemMenuSettings.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemSettings");
            this.buttonItemMenuBuyFlexcrypt.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemBuy");
            this.buttonItemMenuExportAndImport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemExportImport");
            this.buttonItemMenuExport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemExport");
            this.buttonItemMenuImport.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemImport");
            this.buttonItemEnterLicense.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonEnterLicense");
            this.buttonItemInviteFriend.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonInviteFriend");
            this.imageGroupBoxStart.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxGeneral");
            this.imageGroupBoxFolder.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxFile");
            // The file page info label and the text page info label both use the LabelOnline
            // string.
            this.labelXFileOnline.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelOnline");
            this.imageGroupBoxFQT.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxText");
            this.labelXTextEncryptionInfo.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelOnline");
            this.buttonXFQTEncrypt_Decrypt.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ButtonFQTEncryptDecrypt");
            this.imageGroupBoxInvite.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxInvite");
            this.labelXInviteEmail.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelInviteEmail");
            this.checkBoxXIncludeBizLicense.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.CheckBoxIncludeBiz");
            this.labelXInviteSendTo.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelInviteTo");
            this.imageGroupBoxIM.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxIM");
            this.imageGroupBoxEmail.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupBoxEmail");
            this.buttonItemServiceStartStop.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemServiceControl");
            this.buttonItemStartService.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemServiceStart");
            this.buttonItemStopService.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemServiceStop");
            this.buttonItemLanguages.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemLanguages");
            this.buttonItemChinese.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemChinese");
            this.buttonItemEnglish.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemEnglish");
            this.buttonItemFrench.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemFrench");
            this.buttonItemGerman.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemGerman");
            this.buttonItemRussian.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemRussian");
            this.buttonItemSpanish.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuitemSpanish");
            // Grid column headers are localized here, but the "On" and "Off" cell texts written in
            // buttonItemIMEdit_Click are literals and stay as they are.
            this.ColumnEmailAdress.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnEmailAddress");
            this.ColumnEmailEncryption.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnEmailEncryption");
            this.ColumnEmailPassword.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnEmailPassword");
            this.ColumnEmailEncryptionType.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnEmailType");
            this.ColumnIMNickname.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnIMNickname");
            this.ColumnIMType.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnIMType");
            this.ColumnIMEncryption.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnIMEncryption");
            this.ColumnIMPassword.HeaderText = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.ColumnIMPassword");
            this.labelXStartText.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelStartText");
            this.labelXFolderInfo.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelFolderText");
            this.ribbonBarHelpHelp.Text = this.languageManager.GetLocalizedString("Help");
            this.buttonItemCompMode.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MenuItemCompMode");
            this.labelXHelp.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.LabelHelp");
            this.imageGroupBoxHelp.Text = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.GroupboxHelp");
        }

        /// <summary>
        /// After confirmation, runs FlexcryptServiceController.exe from systemPath with "stop" and
        /// no window, and waits up to 0x7530 ms (30 seconds) for it to exit.
        /// </summary>
        private void buttonItemStopService_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(this, this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.StopService"), this.languageManager.GetLocalizedString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                ProcessStartInfo info4 = new ProcessStartInfo();
                info4.FileName = this.systemPath + @"\FlexcryptServiceController.exe";
                info4.Arguments = "stop";
                info4.CreateNoWindow = true;
                Process.Start(info4).WaitForExit(0x7530);
                // Refresh reloads the service state, since ServiceController.Status otherwise
                // returns the cached value.
                this.serviceControllerTProxy.Refresh();
                // Only a service still in Running state counts as failure; a pending stop after
                // the wait passes without a message.
                if (this.serviceControllerTProxy.Status == ServiceControllerStatus.Running)
                {
                    MessageBoxEx.Show(this, this.languageManager.GetLocalizedString("Flexcrypt.MainForm.Error.StopService"), this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Sets the service menu items from the current state each time the menu expands: any state
        /// but Running, including pending states, enables Start and disables Stop.
        /// </summary>
        private void buttonItemServiceStartStop_ExpandChange(object sender, EventArgs e)
        {
            try
            {
                this.serviceControllerTProxy.Refresh();
                if (this.serviceControllerTProxy.Status != ServiceControllerStatus.Running)
                {
                    this.buttonItemStartService.Enabled = true;
                    this.buttonItemStopService.Enabled = false;
                }
                else
                {
                    this.buttonItemStartService.Enabled = false;
                    this.buttonItemStopService.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                // Errors from querying the service, such as a service that is not installed, are
                // shown as the full exception text in a warning box.
                MessageBoxEx.Show(this, exception.ToString(), this.languageManager.GetLocalizedString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The languages menu click has no body; language changes happen in the per-language item
        /// handlers.
        /// </summary>
        private void buttonItemLanguages_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters: the culture changes first, then LocalizeComponents re-reads captions, the
        /// check marks are reset and the chosen item is marked.
        /// </summary>
        private void buttonItemSpanish_Click(object sender, EventArgs e)
        {
            this.languageManager.ChangeLanguage(LanguageManager.m_SpanishCulture);
            this.LocalizeComponents();
            this.UncheckLanguageButtons();

            this.buttonItemSpanish.Checked = true;
            this.buttonItemSpanish.FontBold = true;

            // The window is hidden and shown again after the captions change.
            this.Hide();
            this.Show();

            ((ConfigSetting)this.systemSettings.settings["Language"]).value = "Spanish";
            // Writes "Spanish" into the Language setting and saves the settings to
            // systemSettings.fullFileName so the choice persists.
            this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
        }

        private void buttonItemEnglish_Click(object sender, EventArgs e)
        {
            // Same sequence as the Spanish handler, with the English culture.
            this.languageManager.ChangeLanguage(LanguageManager.m_EnglishCulture);
            this.LocalizeComponents();
            this.UncheckLanguageButtons();

            this.buttonItemEnglish.Checked = true;
            this.buttonItemEnglish.FontBold = true;

            this.Hide();
            this.Show();

            ((ConfigSetting)this.systemSettings.settings["Language"]).value = "English";
            // Persists "English" in the Language setting through the same settings file.
            this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
        }

        /// <summary>
        /// Resets the bold font and check mark of the English, Spanish, German and Chinese items so
        /// that one can then be marked.
        /// </summary>
        private void UncheckLanguageButtons()
        {
            this.buttonItemEnglish.FontBold = false;
            this.buttonItemEnglish.Checked = false;
            this.buttonItemSpanish.FontBold = false;
            this.buttonItemSpanish.Checked = false;
            this.buttonItemGerman.FontBold = false;
            this.buttonItemGerman.Checked = false;
            this.buttonItemChinese.FontBold = false;
            this.buttonItemChinese.Checked = false;
        }

        /// <summary>
        /// Returns both compatibility mode items to ImageAndText style with no bold or check mark,
        /// so a caller can then mark just one.
        /// </summary>
        private void UncheckCompModeButtons()
        {
            this.buttonItemCompModeDefault.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItemCompModeDefault.FontBold = false;
            this.buttonItemCompModeDefault.Checked = false;
            this.buttonItemCompModeFirewall.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItemCompModeFirewall.FontBold = false;
            this.buttonItemCompModeFirewall.Checked = false;
        }

        /// <summary>
        /// The start button click has no body.
        /// </summary>
        private void office2007StartButton1_Click(object sender, EventArgs e)
        {
        }
    }
}
