using System;
using System.Windows.Forms;

namespace FQT
{
	/// <summary>Turns the key names kept in system.config into keys.</summary>
	public class KeyHelper
	{
		/// <summary>
		/// "None" (or nothing) gives null; "Control"/"Ctrl", "Shift", "Alt" the modifiers; any
		/// other name the key of that name ("E", "F5"), ignoring case; an unknown name null.
		/// </summary>
		public static Keys? GetKeyFromString(string name)
		{
			if (string.IsNullOrEmpty(name) || name.Trim().ToUpperInvariant() == "NONE")
				return null;
			switch (name.Trim().ToUpperInvariant())
			{
				case "CONTROL":
				case "CTRL":
					return Keys.Control;
				case "SHIFT":
					return Keys.Shift;
				case "ALT":
					return Keys.Alt;
			}
			Keys key;
			if (Enum.TryParse(name.Trim(), true, out key) && Enum.IsDefined(typeof(Keys), key))
				return key;
			return null;
		}
	}
}
