/*
 * Adds two owner-drawn entries, encrypt and shred, to the shell context menu for folders and every
 * file type, and runs the chosen action on the selected items. The constructor builds a language
 * manager and a customization manager. The language manager supplies every localized caption, hint
 * and message, and the customization manager decides whether the entries appear. OnGetMenuItems
 * adds the entries between two separators, and OnMeasureMenuItem and OnDrawMenuItem size them and
 * paint them with embedded bitmaps. OnExecuteMenuItem dispatches by verb to a modal encrypt
 * dialog, or to a confirmation prompt and then a modal shredder dialog. The static Register and
 * UnRegister methods hook the class into the shell when the assembly is registered or unregistered
 * for COM.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Reflection;

using Microsoft.Win32;

using LogicNP.EZShellExtensions;
using DevComponents.DotNetBar;
using Chilkat;
using EvviTix.GUI;
using Customization;
using Languages;

namespace EvviTix
{
	/// <summary>
	/// The GUID identifies the COM class, and the two target attributes attach the extension to
	/// folders and to every file extension.
	/// </summary>
	[Guid("F566BA6E-8D55-4C0E-932D-ED75C8A05E9A")]
	[TargetExtensionAttribute("Folder", false)]
	[TargetExtensionAttribute("*", false)]
	[ComVisible(true)]
	public class EZShellContextMenuExtension : ContextMenuExtension
	{
		/// <summary>
		/// This field is static, so all instances in the process share it, and each encrypt launch
		/// replaces it with a new form.
		/// </summary>
		private static EncryptForm encryptForm;
		private static DecryptForm decryptForm;

		private LanguageManager languageManager;
		private CustomizationManager customizationManager;

		public EZShellContextMenuExtension()
			: base()
		{
			// Any exception while building the managers is caught and discarded, which leaves the
			// failing field null.
			try
			{
				languageManager = new LanguageManager(LanguageManager.GetPreferredLanguage());
				customizationManager = new CustomizationManager();
			}
			catch (Exception ex)
			{
			}

		}

		protected override bool OnInitialize()
		{

			// Always accepts initialization, so the menu is offered for any selection.
			return true;
		}

		protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
		{
			// The entries are hidden only when a customization object exists and has the
			// file-and-shred feature turned off. With no customization object they always appear.
			if (customizationManager.FlexcryptCustomization != null && 
			    !customizationManager.FlexcryptCustomization.FileAndShredEnabled) {
				return;
			}
			
			ShellMenuItem separator1 = e.Menu.AddItem("");
			separator1.Separator = true;
			
			// The verb strings are what OnExecuteMenuItem and OnDrawMenuItem match on, so a change
			// here must be made there as well. Setting OwnerDraw makes the shell call
			// OnMeasureMenuItem and OnDrawMenuItem for this item.
			ShellMenuItem encryptMenu = e.Menu.AddItem(languageManager.GetLocalizedString("EvviTix.CustomMenu.MenuEncrypt"), 
			                                           "EVVITIX_ENCRYPT",
			                                           languageManager.GetLocalizedString("EvviTix.CustomMenu.MenuEncryptHint"));
			encryptMenu.OwnerDraw = true;


			ShellMenuItem shreddMenu = e.Menu.AddItem(languageManager.GetLocalizedString("EvviTix.CustomMenu.MenuShredder"), 
			                                          "EVVITIX_SHREDDER",
			                                          languageManager.GetLocalizedString("EvviTix.CustomMenu.MenuShredderHint"));
			shreddMenu.OwnerDraw = true;
			
			ShellMenuItem separator2 = e.Menu.AddItem("");
			separator2.Separator = true;

		}


		protected override bool  OnExecuteMenuItem(ExecuteItemEventArgs e)
		{

			// Returning true tells the base class the verb was handled. An unrecognized verb falls
			// through and returns false.
			if (e.MenuItem.Verb == "EVVITIX_ENCRYPT")
			{
				
				string listForCrypt = "";
				int selected;
				
				for (selected = 0; selected < this.TargetFiles.Length; selected++)
				{
					listForCrypt = listForCrypt + this.TargetFiles[selected] + "\r\n";
				}
				
				try
				{
                    this.LaunchEvviTixGUI(this.TargetFiles);
				}
				catch (Exception lexc)
				{
					MessageBox.Show(languageManager.GetLocalizedString("EvviTix.MSG.ErrorCantEncrypt"),
					                languageManager.GetLocalizedString("Error"),
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Error);
				}
				return true;
			}

			if (e.MenuItem.Verb == "EVVITIX_SHREDDER")
			{
				
				string listForShredding = "";
				int selected;
				
				for (selected = 0; selected < this.TargetFiles.Length; selected++)
				{
					listForShredding = listForShredding + this.TargetFiles[selected] + "\r\n";
				}
				
				try
				{
					this.LaunchFlexcryptShredderGUI(this.TargetFiles);
				}
				catch (Exception lexc)
				{
					MessageBox.Show(languageManager.GetLocalizedString("EvviTix.MSG.ErrorCantShred"),
					                languageManager.GetLocalizedString("Error"),
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Error);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reports true when a lock file exists under the roaming application-data folder, and
		/// treats any exception as not expired.
		/// </summary>
		private bool LicenseExpired()
		{
			bool result = false;
			try
			{
				string appPath = System.Environment.GetFolderPath(
					System.Environment.SpecialFolder.ApplicationData);
				appPath += @"\LanvoTor\Flexcrypt";
				result = File.Exists(appPath + @"\FF.LOCK");
			}
			catch (Exception lol)
			{}
	
			return result;
		}

		private void LaunchEvviTixGUI(string[] selectedPaths)
		{
			// An empty selection does nothing.
			if (selectedPaths.Length > 0)
			{
				try
				{
                    encryptForm = new EncryptForm(languageManager);
                    string lanvoTor, path;
                    RegistryKey key, subKey;
                    key = Registry.LocalMachine;
                    // Reads the install path from the machine-wide registry value "path" and later
                    // passes it to the form as systemPath. Any exception in this block shows the
                    // fixed English message below.
                    subKey = key.OpenSubKey(@"SOFTWARE\LanvoTor");
                    lanvoTor = (String)subKey.GetValue(@"path");
                    encryptForm.args = selectedPaths;
                    // The archive directory is the parent folder of the first selected item, so
                    // C:\Docs\a.txt gives C:\Docs. Both password boxes are cleared and
                    // self-extract is checked before SetCorrectArchiveName runs.
                    path = Path.GetDirectoryName(selectedPaths[0]);
                    encryptForm.currentDir = path;
                    encryptForm.textBoxXPassword.Text = "";
                    encryptForm.textBoxXRetype.Text = "";
                    encryptForm.checkBoxXSelfExtract.Checked = true;
                    encryptForm.systemPath = lanvoTor;

                    encryptForm.SetCorrectArchiveName();

					encryptForm.ShowDialog();
				}
				catch (Exception exxM)
				{
					MessageBoxEx.Show(@"Flexcrypt was unable to perform file encryption operation. Make sure no other applications are accessing the files.",
					                  "Error", 
					                  MessageBoxButtons.OK, 
					                  MessageBoxIcon.Error);
				}
			}
		}

		private void LaunchFlexcryptShredderGUI(string[] selectedPaths)
		{
			string question = "";
			string caption = "";
			int numberOfTargets = selectedPaths.Length;
			
			if (numberOfTargets > 0)
			{
				// With a single target, the caption depends on whether the path is a file or a
				// folder. If it is neither, the caption and question stay empty and an empty
				// prompt is shown.
				if (numberOfTargets == 1)
				{
					if (File.Exists(selectedPaths[0]))
					{
						caption = this.languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmFile");
						question = string.Format(languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmFileQuestion"), selectedPaths[0]);
					}else if (Directory.Exists(selectedPaths[0]))
					{
						caption = this.languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmFolder");
						question = string.Format(languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmFolderQuestion"), selectedPaths[0]);
					}
				}

				if (numberOfTargets > 1)
				{
					caption = this.languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmMultiple");
					// With several targets the question is formatted with the count, so selecting
					// 3 items fills {0} with 3.
					question = string.Format(languageManager.GetLocalizedString("EvviTix.ShredderForm.MSG.ConfirmMultipleQuestion"), numberOfTargets);
				}

				// The shredder form opens only when the user answers Yes.
				DialogResult reply = MessageBoxEx.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (reply == DialogResult.Yes)
				{
					try
					{
						ShredderForm shredderForm = new ShredderForm(selectedPaths, this.languageManager);
						shredderForm.ShowDialog();
					}
					catch (Exception ex1)
					{
						MessageBoxEx.Show(@"Flexcrypt was unable to perform secure delete operation. Make sure no other applications are accessing the files.",
						                  @"Error", 
						                  MessageBoxButtons.OK, 
						                  MessageBoxIcon.Error);
					}
				}

			}
		}

		protected override void  OnMeasureMenuItem(EZSMeasureItemEventArgs e)
		{
			e.ItemHeight = SystemInformation.MenuHeight;
			// The width is the measured caption width plus 18, and the cast truncates it: a
			// caption measured at 60.4 pixels gives 78. The height follows the system menu height.
			e.ItemWidth = 18 + (int)(e.Graphics.MeasureString(e.MenuItem.Caption, SystemInformation.MenuFont).Width);
		}
		
		/// <summary>
		/// Items with any other verb get no painting here.
		/// </summary>
		protected override void  OnDrawMenuItem(EZSDrawItemEventArgs e)
		{
			if (e.MenuItem.Verb == "EVVITIX_ENCRYPT")
			{
                DrawIconForMenuItem(e, "EvviTix.Graphics.flexlock_16.bmp");
			}

			if (e.MenuItem.Verb == "EVVITIX_SHREDDER")
			{
                DrawIconForMenuItem(e, "EvviTix.Graphics.offer_bullet2_16.bmp");
			}

		}
		
		public void DrawIconForMenuItem(EZSDrawItemEventArgs e, string filename)
		{
            e.DrawBackground();

			int top, width, height;
			
			Rectangle textRect;
			textRect = e.Bounds;
			width = textRect.Width;
			height = textRect.Height;
			top = e.Bounds.Top;
			
			// The name must match the embedded manifest resource name exactly, including its
			// namespace prefix.
			Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream(
				filename);
			Bitmap bmp2 = new Bitmap(str);
			// Black pixels become transparent. The 16x16 icon is drawn at x=1, two pixels below
			// the item top, and the caption at x=17 with the same offset, always in black.
			bmp2.MakeTransparent(Color.Black);
			
			e.Graphics.DrawImage(bmp2, 1, top+2, 16, 16);
			str.Close();
			bmp2.Dispose();
			
			e.Graphics.DrawString(e.MenuItem.Caption, 
			                      SystemInformation.MenuFont,
			                      new SolidBrush(Color.Black),
			                      17, 
			                      top+2);
			
			e.DrawFocusRectangle();
			
		}


        [ComRegisterFunction]
        public static void Register(Type t)
        {
            // The Type argument is ignored, and this class is always the one registered.
            ContextMenuExtension.RegisterExtension(typeof(EZShellContextMenuExtension));
        }

        [ComUnregisterFunction]
        public static void UnRegister(Type t)
        {
            // This mirrors Register, and it likewise ignores the Type argument.
            ContextMenuExtension.UnRegisterExtension(typeof(EZShellContextMenuExtension));
        }
	}
}
