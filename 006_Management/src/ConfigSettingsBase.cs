using System;
using System.Collections;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using System.Xml;

namespace Management
{
	/// <summary>
	/// One named setting of a configuration file: its value (a string, bool, int, or a ComboBox
	/// whose items are the choices and whose selection is the value) and the text describing it.
	/// </summary>
	public class ConfigSetting
	{
		public string name;
		public object value;
		public string text;

		public ConfigSetting(string name, object value, string text)
		{
			this.name = name;
			this.value = value;
			this.text = text;
		}

		/// <summary>
		/// The Setting element the files hold, on one line: &lt;Setting name="" type="" text=""&gt;value&lt;/Setting&gt;,
		/// a choice as &lt;Setting ... type="choice" selected="n"&gt;&lt;Item&gt;..&lt;/Item&gt;...&lt;/Setting&gt;.
		/// </summary>
		public string GetXml()
		{
			string head = "<Setting name=\"" + SecurityElement.Escape(name) + "\" type=\"{0}\" text=\"" + SecurityElement.Escape(text ?? "") + "\"";
			ComboBox choice = value as ComboBox;
			if (choice != null)
			{
				string items = "";
				foreach (object item in choice.Items)
					items += "<Item>" + SecurityElement.Escape(item.ToString()) + "</Item>";
				return string.Format(head, "choice") + " selected=\"" + choice.SelectedIndex + "\">" + items + "</Setting>";
			}
			string type = value is bool ? "bool" : value is int ? "int" : "string";
			return string.Format(head, type) + ">" + SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture)) + "</Setting>";
		}
	}

	/// <summary>
	/// What SystemSettings and FilterSettings share: the settings by name, the file's version, the
	/// file it was loaded from, and the reading of one Setting element.
	/// </summary>
	public class ConfigSettingsBase
	{
		public Hashtable settings = new Hashtable();
		public string version = "0";
		public string fullFileName;
		public bool dirty;

		/// <summary>
		/// Reads the Setting element the reader stands on (as GetXml writes it) into settings,
		/// leaving the reader on that element's end.
		/// </summary>
		protected void HandleXmlSettingElement(XmlTextReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			using (XmlReader subtree = reader.ReadSubtree())
				doc.Load(subtree);
			XmlElement e = doc.DocumentElement;
			string name = e.GetAttribute("name");
			object value;
			switch (e.GetAttribute("type"))
			{
				case "bool":
					value = bool.Parse(e.InnerText.Trim());
					break;
				case "int":
					value = int.Parse(e.InnerText.Trim(), CultureInfo.InvariantCulture);
					break;
				case "choice":
					ComboBox choice = new ComboBox();
					choice.DropDownStyle = ComboBoxStyle.DropDownList;
					foreach (XmlElement item in e.GetElementsByTagName("Item"))
						choice.Items.Add(item.InnerText);
					int selected;
					if (int.TryParse(e.GetAttribute("selected"), out selected) && selected < choice.Items.Count)
						choice.SelectedIndex = selected;
					value = choice;
					break;
				default:
					value = e.InnerText;
					break;
			}
			settings[name] = new ConfigSetting(name, value, e.GetAttribute("text"));
		}
	}
}
