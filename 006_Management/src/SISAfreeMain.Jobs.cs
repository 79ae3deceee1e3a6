namespace Management
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Languages;

    /// <summary>
    /// The main window's jobs that its designer wires and the other parts leave out: showing the
    /// recipients, adding them within the edition's limit, the tray, the languages, the service,
    /// the compatibility mode and the startup wizard.
    /// </summary>
    public partial class SISAfreeMain
    {
        /// <summary>
        /// Fills the e-mail grid (id, line number, address, On/Off with tag 1/3, masked password,
        /// dirty, password or PGP key, encryption type with its code as tag) and the IM grid
        /// (nickname with the id as tag, type, On/Off, masked password with the password as tag;
        /// the row's tag is the database id) from the database.
        /// </summary>
        private unsafe void LoadAndDisplayResolvers()
        {
            this.dataGridViewMain.Rows.Clear();
            this.dataGridViewIM.Rows.Clear();
            if (this.sqlConnection == null)
                return;
            string[] typeNames = { "EMAIL", "ICQ", "MSN" };
            int[] typeIds = new int[typeNames.Length];
            for (int t = 0; t < typeNames.Length; t++)
            {
                IntPtr name = Marshal.StringToHGlobalUni(typeNames[t]);
                typeIds[t] = Module1.TypeId(this.sqlConnection, (char*)name.ToPointer());
                Marshal.FreeHGlobal(name);
            }
            int count;
            DBResolver* all = Module1.ListResolvers(this.sqlConnection, &count);
            for (int i = 0; i < count; i++)
            {
                DBResolver* r = all + i;
                int t = Array.IndexOf(typeIds, r->type);
                if (t < 0)
                    continue;
                DBPassPhrase* p = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36u));
                IntPtr typeName = Marshal.StringToHGlobalUni(typeNames[t]);
                Module1.LoadPassPhrase(this.sqlConnection, p, (char*)typeName.ToPointer(), Module1.Data(&r->email));
                Marshal.FreeHGlobal(typeName);
                string identifier = new string(Module1.Data(&r->email));
                string secret = new string(Module1.Data(&p->passPhrase));
                bool on = r->substitutionMode != 3;
                if (t == 0)
                {
                    int row = this.dataGridViewMain.Rows.Add(r->id.ToString(), this.dataGridViewMain.Rows.Count.ToString(), identifier,
                        on ? "On" : "Off", p->encryptionType == 5 ? "###PGP KEY###" : CreateAsterixString(secret), "", secret,
                        p->encryptionType == 1 ? "Flexcrypt AES (.emc)" : p->encryptionType == 3 ? "Winzip PK (.zip)" : p->encryptionType == 5 ? "OpenPGP" : "Winzip AES (.zip)");
                    this.dataGridViewMain.Rows[row].Cells[3].Tag = on ? 1 : 3;
                    this.dataGridViewMain.Rows[row].Cells[7].Tag = p->encryptionType;
                }
                else
                {
                    int row = this.dataGridViewIM.Rows.Add(new string(Module1.Data(&r->nickname)), typeNames[t], on ? "On" : "Off", CreateAsterixString(secret), "");
                    this.dataGridViewIM.Rows[row].Tag = r->id.ToString();
                    this.dataGridViewIM.Rows[row].Cells[0].Tag = identifier;
                    this.dataGridViewIM.Rows[row].Cells[2].Tag = on ? 1 : 3;
                    this.dataGridViewIM.Rows[row].Cells[3].Tag = secret;
                }
                Module1.DestructPassPhrase(p);
                Module1.delete(p);
                Module1.DestructResolver(r);
            }
            Module1.delete(all);
        }

        /// <summary>True, after telling the user, when a grid already holds the edition's number of recipients.</summary>
        private bool RecipientLimitReached(DataGridView grid)
        {
            if (grid.RowCount < this.numberOfAllowedRecipients)
                return false;
            string str = "";
            if (this.version == "FREE")
                str = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.FreeLimit");
            if (this.version == "BIZ")
                str = this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.BizLimit");
            MessageBoxEx.Show(this, str, this.languageManager.GetLocalizedString("Flexcrypt.MainForm.MSG.MaxReached"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        // Stores a new recipient with its secret; false when the database refuses it.
        private unsafe bool AddResolver(string typeName, string identifier, string nickname, bool on, int encryptionType, string secret)
        {
            DBResolver* r = Module1.ConstructResolver((DBResolver*)Module1.@new(88u));
            DBPassPhrase* p = Module1.ConstructPassPhrase((DBPassPhrase*)Module1.@new(36u));
            IntPtr[] texts = { Marshal.StringToHGlobalUni(typeName), Marshal.StringToHGlobalUni(identifier), Marshal.StringToHGlobalUni(nickname), Marshal.StringToHGlobalUni(secret) };
            r->type = Module1.TypeId(this.sqlConnection, (char*)texts[0].ToPointer());
            Module1.Assign(&r->email, (char*)texts[1].ToPointer());
            Module1.Assign(&r->nickname, (char*)texts[2].ToPointer());
            r->substitutionMode = on ? 1 : 3;
            p->encryptionType = encryptionType;
            Module1.Assign(&p->passPhrase, (char*)texts[3].ToPointer());
            int id = Module1.InsertResolver(this.sqlConnection, r, p);
            foreach (IntPtr text in texts)
                Marshal.FreeHGlobal(text);
            Module1.DestructResolver(r); Module1.delete(r);
            Module1.DestructPassPhrase(p); Module1.delete(p);
            LoadAndDisplayResolvers();
            return id != 0;
        }

        private void buttonItemAdd_Click(object sender, EventArgs e)
        {
            if (RecipientLimitReached(this.dataGridViewMain))
                return;
            AddResolverWindow window;
            unsafe
            {
                window = new AddResolverWindow(false, this.dataGridViewMain, this.languageManager, this.sqlConnection);
            }
            if (window.ShowDialog() != DialogResult.OK)
                return;
            // Encryption choice 0, 1, 2 is stored as type 2, 3, 5; for OpenPGP the secret is the key.
            int index = window.comboBoxEncryptionType.SelectedIndex;
            bool pgp = index == 2;
            if (!AddResolver("EMAIL", window.textBoxEmail.Text, "", window.comboBoxWhen.SelectedIndex != 1, pgp ? 5 : index == 1 ? 3 : 2,
                pgp ? window.pgpKeyString : window.textBoxPassword.Text))
                MessageBoxEx.Show(this, string.Format(this.languageManager.GetLocalizedString("Galtatec.AddResolverForm.MSG.ErrorAlready"), window.textBoxEmail.Text),
                    this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonItemIMAdd_Click(object sender, EventArgs e)
        {
            if (RecipientLimitReached(this.dataGridViewIM))
                return;
            AddIMResolverWindow window = new AddIMResolverWindow(false, this.dataGridViewIM, this.languageManager);
            if (window.ShowDialog() != DialogResult.OK)
                return;
            // IM messages use the product's own AES format (type 1).
            if (!AddResolver(window.comboBoxIMtype.Text.ToUpper(), window.textBoxIMIdentifier.Text, window.textBoxIMNickname.Text,
                window.comboBoxWhen.SelectedIndex != 1, 1, window.textBoxPassword.Text))
                MessageBoxEx.Show(this, string.Format(this.languageManager.GetLocalizedString("Flexcrypt.AddIMResolverForm.MSG.ErrorAlready"), window.textBoxIMIdentifier.Text),
                    this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Disposes the designer's components with the form; the tray icon by name too, as Mono's
        /// NotifyIcon does not join the container and would otherwise be finalized after exit.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.notifyIconTray.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Brings the window back from the tray.</summary>
        private void notifyIconTray_DoubleClick(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            base.Show();
            this.BringToFront();
        }

        private void notifyIconTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void openManagementToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            base.Show();
            this.BringToFront();
        }

        private void buttonItemGerman_Click(object sender, EventArgs e)
        {
            this.languageManager.ChangeLanguage(LanguageManager.m_GermanCulture);
            this.LocalizeComponents();
            this.UncheckLanguageButtons();

            this.buttonItemGerman.Checked = true;
            this.buttonItemGerman.FontBold = true;

            this.Hide();
            this.Show();

            ((ConfigSetting)this.systemSettings.settings["Language"]).value = "German";
            this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
        }

        private void buttonChinese_Click(object sender, EventArgs e)
        {
            this.languageManager.ChangeLanguage(LanguageManager.m_ChineseCulture);
            this.LocalizeComponents();
            this.UncheckLanguageButtons();

            this.buttonItemChinese.Checked = true;
            this.buttonItemChinese.FontBold = true;

            this.Hide();
            this.Show();

            ((ConfigSetting)this.systemSettings.settings["Language"]).value = "Chinese";
            this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
        }

        /// <summary>
        /// Starts the service through the external controller executable in systemPath, waiting
        /// at most 30000 ms. A failure is shown to the user.
        /// </summary>
        private void buttonItemStartService_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = this.systemPath + @"\FlexcryptServiceController.exe";
                info.Arguments = "start";
                info.CreateNoWindow = true;
                Process.Start(info).WaitForExit(0x7530);
                this.serviceControllerTProxy.Refresh();
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show(this, exception.Message, this.languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonItemCompModeDefault_Click(object sender, EventArgs e)
        {
            SetCompMode(this.buttonItemCompModeDefault, "default");
        }

        private void buttonItemCompModeFirewall_Click(object sender, EventArgs e)
        {
            SetCompMode(this.buttonItemCompModeFirewall, "firewall");
        }

        // Marks the chosen compatibility mode and saves it as CompMode.
        private void SetCompMode(ButtonItem item, string mode)
        {
            this.UncheckCompModeButtons();
            item.Checked = true;
            item.FontBold = true;
            ((ConfigSetting)this.systemSettings.settings["CompMode"]).value = mode;
            this.systemSettings.SaveXmlToFile(this.systemSettings.fullFileName);
        }

        /// <summary>
        /// The startup wizard is the PGP key wizard: it makes, imports or exports the user's own
        /// key pair, kept in pubring.asc and secring.asc in the user's folder.
        /// </summary>
        private void buttonItemStartupWizard_Click(object sender, EventArgs e)
        {
            string folder = Path.GetDirectoryName(this.systemSettings.fullFileName);
            string publicKeys = Path.Combine(folder, "pubring.asc"), secretKeys = Path.Combine(folder, "secring.asc");
            SBPGPKeys.TElPGPKeyring keyRing = new SBPGPKeys.TElPGPKeyring();
            if (File.Exists(publicKeys) && File.Exists(secretKeys))
                keyRing.Load(publicKeys, secretKeys, true);
            MyPGPKeyWizard wizard = new MyPGPKeyWizard(keyRing.SecretCount > 0, keyRing, this.languageManager,
                (string)((ConfigSetting)this.systemSettings.settings["Email"]).value);
            wizard.ShowDialog();
            if (wizard.updateKeys)
                keyRing.Save(publicKeys, secretKeys, true);
        }
    }
}
