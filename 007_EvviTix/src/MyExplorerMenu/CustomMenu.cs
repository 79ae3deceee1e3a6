using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using MiniTools.UI.Explorer;
using System.Text;
using EvviTix.GUI;
using Languages;


namespace MyExplorerMenu
{
	// The context menu class must be decorated with a GUID attribute.
	[Guid("2ebc74bd-3882-439a-9fe6-2ee368ed21d6")]
	public class CustomMenu : MtExplorerContextMenu
    {
        // Item types the menu is registered for
        private const MtExplorerItemTypes RegisteredItemTypes = (MtExplorerItemTypes)4095;

        /// <summary>
        /// Shared by both click handlers; each click replaces it with a new array sized to the
        /// current selection.
        /// </summary>
        static string[] strArgs;
        private static EncryptForm encryptForm ;
        private static DecryptForm decryptForm;
        private LanguageManager languageManager;
        /// <summary>
        /// Set from the first selected item's directory on every click and handed to the forms as
        /// the working folder.
        /// </summary>
        private static string parentPath = "";

        public CustomMenu()
        {
            // The language is picked once per menu instance, so menu text and the encrypt form use
            // the same language.
            languageManager = new Languages.LanguageManager(LanguageManager.GetPreferredLanguage());

            // Finally, add our new MtExplorerMenuItem to the GUI
            MenuItems.Add(AddFlexcryptMenuEncrypt());
            MenuItems.Add(AddFlexcryptMenuDecrypt());

            // read path to exe
            RegistryKey key = Registry.LocalMachine;
            // OpenSubKey returns null when the key is absent, and the GetValue call on the next
            // line then throws inside the constructor.
            RegistryKey theKey = key.OpenSubKey(@"SOFTWARE\LanvoTor");
            String systemPath = (String)theKey.GetValue("path");
        }


        void HandleBackgroundClick(MtExplorerMenuItem menuItem, MtClickEventArgs e)
        {
            // This function is called when the user clicks the background
            // menu item created by NewBackgroundItem().
            MessageBox.Show("This is an example of how you can use Mini-XMenus\nto add menu items to the Explorer \"background\" menu     ",
                            "Background Menu Click", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        // Handle the encrypt menu item click event by invoking the EncryptForm with the context
        void HandleClickEncrypt(MtExplorerMenuItem menuItem, MtClickEventArgs e)
        {
            try
            {
                StringBuilder                text          = new StringBuilder();
                MtExplorerSelectedItems selectedItems = ((MtExplorerMenuEventArgs)e).SelectedItems;
                // Zero selected items makes the handler return before any form is created.
                int                appendCount   = selectedItems.Count;
                if (appendCount > 0)
                {
                    strArgs = new string[appendCount];
                    int  count = appendCount;
                    // The 10000 cap only limits count and decides whether "..." is appended; the
                    // loop below still walks every selected item.
                    bool moreThanShown = count > 10000;
                    if (moreThanShown) count = 10000;
                    for (int index = 0; index < selectedItems.Count; ++index)
                    {
                        if (index == 0 )
                        {
                            // The first item's directory is used as the working folder.
                            parentPath   = Path.GetDirectoryName(selectedItems[index]);
                        }
                        string selectedPath  = selectedItems[index];
                        string fileName = Path.GetFileName(selectedPath);
                        bool   noFileName = fileName == null || fileName.Length == 0;
                        // GetFileName returns an empty string for paths ending in a separator,
                        // such as a drive root, so the full path is used instead.
                        if (noFileName) fileName = selectedPath;
                        strArgs[index] = noFileName ? parentPath + @"\" + fileName : selectedPath;
                    }
                    if (moreThanShown)
                        text.Append("\n...");
                }
                else return;

                try
                {
                    // A new form is built on every click, so no password or checkbox state carries
                    // over from an earlier dialog.
                    encryptForm = new EncryptForm( languageManager);
                } catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Exception in CustomMenu");
                }

                // read path to exe
                RegistryKey key = Registry.LocalMachine;
                RegistryKey theKey = key.OpenSubKey(@"SOFTWARE\LanvoTor");
                String systemPath = (String)theKey.GetValue("path");

                // These fields must be assigned before SetCorrectArchiveName, which runs after
                // them.
                encryptForm.args = strArgs;
                encryptForm.currentDir = parentPath;
                encryptForm.textBoxXPassword.Text = "";
                encryptForm.textBoxXRetype.Text = "";
                // The self-extract option is forced on for each new dialog.
                encryptForm.checkBoxXSelfExtract.Checked = true;

                encryptForm.systemPath = systemPath;
                encryptForm.SetCorrectArchiveName();

                // Modal; Explorer's click callback stays blocked until the form closes.
                encryptForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "exception in handle explorer click");
            }

        }


        private void ShowEncryptForm()
        {

        }

        // Handle the decrypt menu item click event by invoking the DecyptForm with the context
        void HandleClickDecrypt(MtExplorerMenuItem menuItem, MtClickEventArgs e)
        {
            StringBuilder text = new StringBuilder();
            MtExplorerSelectedItems selectedItems = ((MtExplorerMenuEventArgs)e).SelectedItems;
            int appendCount = selectedItems.Count;
            if (appendCount > 0)
            {
                strArgs = new string[appendCount];
                int count = appendCount;
                // Only the first 9 items are copied, so strArgs entries from index 9 on stay null;
                // just the first one is used below.
                bool moreThanShown = count > 9;
                if (moreThanShown) count = 9;
                for (int index = 0; index < count; ++index)
                {
                    if (index == 0)
                    {
                        parentPath = Path.GetDirectoryName(selectedItems[index]);
                    }
                    string selectedPath = selectedItems[index];
                    string fileName = Path.GetFileName(selectedPath);
                    bool noFileName = fileName == null || fileName.Length == 0;
                    if (noFileName) fileName = selectedPath;
                    strArgs[index] = parentPath + @"\" + fileName;
                }
                if (moreThanShown)
                    text.Append("\n...");
            }
            else return;

            // The decrypt form is created once and reused, so the password box is cleared before
            // each show.
            if (decryptForm == null)
            {
                decryptForm = new DecryptForm(  );
            }

            // Only the first selected archive is decrypted, even when several are selected.
            decryptForm.fileToDecrypt = strArgs[0];
            decryptForm.currentDir = parentPath;
            decryptForm.textBoxXPassword.Text = "";

            decryptForm.ShowDialog();

        }

        // Called when the plugin is registered. You can use this to perform plugin
        // initialization once that is specifically needed for the Windows Explorer
        // context menu extension.
        [ComRegisterFunction]
		public static void RegisterMappings(Type type)
		{
			// Set before AddMappings runs, so the mappings are registered under this component
			// name.
			ComponentName = "ExplorerMenusFlexcrypt";
			AddMappings(type, RegisteredItemTypes);
        }

		// Called when the plugin is unregistered.
		[ComUnregisterFunction]
		public static void UnregisterMappings(Type type)
		{
			RemoveMappings(type, RegisteredItemTypes);
			
			// Mappings are removed first, then the rest of the plugin registration.
			Uninstall(type);
		}


        // This function shows how you can add a menu item to the explorer filebackground menu
		// This menu is visible when no files selected and the user clicks the mouse button
		// anywhere inside an explorer window, which has an enabled menu.
		MtExplorerMenuItem NewBackgroundItem()
		{

			MtExplorerMenuItem item = new MtExplorerMenuItem("Mini-XMenus Background Item");
			item.HelpText = "Example of a menu item in the Explorer background menu";
			item.Image = SystemIcons.Information.ToBitmap();;
			item.Click += new MtClickEventHandler(HandleBackgroundClick);
			item.ItemTypes = MtExplorerItemTypes.FileBackground;

			return item;
		}

        // Creates the menu item that encrypts the selected files
		MtExplorerMenuItem AddFlexcryptMenuEncrypt()
		{

            // The caption is looked up in the current language, while the hint text below stays a
            // raw key string.
            MtExplorerMenuItem item = new MtExplorerMenuItem(languageManager.GetLocalizedString("EvviTix.CustomMenu.MenuEncrypt"),
                new MtClickEventHandler(HandleClickEncrypt));

            item.HelpText = "EvviTix.CustomMenu.MenuEncryptHint";
            // Archives ending in .emcf do not get the encrypt entry; they get the decrypt entry
            // instead.
            item.RemoveExtension(".emcf");
            item.ForeColor = System.Drawing.Color.Red;

            // Loaded from an embedded resource located through the Dummy type's namespace, so no
            // file on disk is needed.
            Icon iconAndBackground = new Icon(typeof(EvviTix.Graphics.Dummy), "lock_16.ico");

            item.Image = iconAndBackground.ToBitmap();

			return item;
		}

        // Creates the menu item that decrypts a selected archive
		MtExplorerMenuItem AddFlexcryptMenuDecrypt()
		{

			MtExplorerMenuItem item = new MtExplorerMenuItem("Decrypt using Evvitix",
                new MtClickEventHandler(HandleClickDecrypt));

            item.HelpText = "Decrypts the selected Evvitix archive";
            // Limits this entry to files ending in .emcf.
            item.AddExtension(".emcf");
            item.ForeColor = System.Drawing.Color.Green;

            Icon iconAndBackground = new Icon(typeof(EvviTix.Graphics.Dummy), "unlock_16.ico");

            item.Image = iconAndBackground.ToBitmap();

			return item;
		}



    }
}
