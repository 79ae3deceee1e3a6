namespace Management
{
	/// <summary>
	/// The older main window's wizard: the key wizard the program has, opened with an empty key
	/// ring in the preferred language and no account e-mail.
	/// </summary>
	public class MainWizard : MyPGPKeyWizard
	{
		public MainWizard()
			: base(false, new SBPGPKeys.TElPGPKeyring(), new Languages.LanguageManager(Languages.LanguageManager.GetPreferredLanguage()), "")
		{
		}
	}
}
