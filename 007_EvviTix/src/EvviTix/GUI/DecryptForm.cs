using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using System.IO;
using Chilkat;

namespace EvviTix.GUI
{
    // The form shown when the user wants to decrypt a Evvitix archive
    public partial class DecryptForm : Office2007Form
    {
        public string fileToDecrypt;
        public string systemPath;
        public string currentDir;
        public static Image imageUnlock;

        public DecryptForm()
        {
            InitializeComponent();
            // Get the system path from the windows registry
            RegistryKey key = Registry.LocalMachine;
            RegistryKey theKey = key.OpenSubKey(@"SOFTWARE\LanvoTor");
            systemPath = theKey != null ? (String)theKey.GetValue("path") : null;
            try
            {

                if (imageUnlock == null)
                {
                        // The image is static, so it is read from disk only by the first form
                        // instance and shared after that.
                        FileStream fs = new FileStream(systemPath + "\\Graphics\\unlock_48.png", FileMode.Open);
                        imageUnlock = Image.FromStream(fs);
                }

                pictureBox1.Image = imageUnlock;

            }
            catch (Exception e)
            {
                // If we fail to open the file, use the built-in
                pictureBox1.Image = new Bitmap(typeof(EvviTix.Graphics.Dummy), "unlock_16.png");

            }

        }

        // On "ok" clicked, attempt to unlock the archive if the right password was supplied.
        private void buttonX1_Click(object sender, EventArgs e)
        {
            Chilkat.Zip zip = new Chilkat.Zip();

            // The result is overwritten on the next line, so a failed unlock goes unreported here.
            bool success = zip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            zip.SetPassword(textBoxXPassword.Text);

            // A wrong password may not fail at this point; it can show up only when Unzip runs.
            success = zip.OpenZip(fileToDecrypt);
            if (success != true)
            {
                MessageBox.Show(zip.LastErrorText);
                return;
            }


            // Files are extracted next to the archive; -1 signals failure.
            int numUnzipped = zip.Unzip(currentDir);
            if (numUnzipped == -1)
            {
                MessageBox.Show("Could not decrypt.");
                return;
            }

            // Hidden instead of closed because CustomMenu reuses the same instance.
            this.Hide();

        }


        // On cancel form
        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
