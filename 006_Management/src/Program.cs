using System;
using System.Windows.Forms;
using Languages;
using Microsoft.Win32;

namespace Management
{
	internal static class Program
	{
		/// <summary>
		/// Brings the user's configuration up to date first when it needs it (UpdateConfigForm),
		/// then starts the main window with the user's system.config, the install key and the
		/// preferred language. "/winstart" starts it in the tray.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// As on Windows, an error in a window's handler is shown and the program goes on.
			Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
			{
				MessageBox.Show(e.Exception.Message, "Flexcrypt", MessageBoxButtons.OK, MessageBoxIcon.Error);
			};
			string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\LanvoTor\\Flexcrypt";
			string userPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\LanvoTor\\Flexcrypt";

			bool performedConfigUpdate = false;
			if (Module1.needsConfigurationUpdate())
			{
				new UpdateConfigForm().ShowDialog();
				performedConfigUpdate = true;
			}

			SystemSettings systemSettings = new SystemSettings();
			systemSettings.LoadXmlFromFile(userPath + "\\system.config");
			int vstat = (int)((ConfigSetting)systemSettings.settings["vstat"]).value;
			RegistryKey rkeyLanvoTor = Registry.LocalMachine.OpenSubKey("SOFTWARE\\LanvoTor", false);
			LanguageManager languageManager = new LanguageManager(LanguageManager.GetPreferredLanguage());
			bool winstart = Array.Exists(args, a => a.ToLower() == "/winstart");

			Application.Run(new SISAfreeMain(commonPath, systemSettings, vstat, rkeyLanvoTor, performedConfigUpdate, winstart, languageManager));
		}
	}
}
