using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Management
{
	/// <summary>
	/// The settings of one mail or IM filter, kept in its .config file: a Filter element with the
	/// file's version, the filter's name and its own version, and a Settings list.
	/// </summary>
	public class FilterSettings : ConfigSettingsBase
	{
		public string DLLFileName;
		public string ConfigFileName;
		public string filterName = "";
		public string filterVersion = "";

		public bool LoadXmlFromFile(string fileName)
		{
			fullFileName = fileName;
			settings = new Hashtable();
			XmlTextReader xmlr = new XmlTextReader(fileName);
			xmlr.XmlResolver = null;
			try
			{
				while (xmlr.Read())
				{
					if (xmlr.NodeType != XmlNodeType.Element)
						continue;
					if (xmlr.Name == "Filter")
					{
						version = xmlr.GetAttribute("version");
						filterName = xmlr.GetAttribute("name");
						filterVersion = xmlr.GetAttribute("filterVersion");
					}
					else if (xmlr.Name == "Setting")
						HandleXmlSettingElement(xmlr);
				}
			}
			finally
			{
				xmlr.Close();
			}
			dirty = false;
			return true;
		}

		public bool SaveXmlToFile()
		{
			return SaveXmlToFile(fullFileName);
		}

		public bool SaveXmlToFile(string fileName)
		{
			using (StreamWriter sw = new StreamWriter(fileName, false))
			{
				sw.WriteLine("<Filter version=\"" + SecurityElement.Escape(version) + "\" name=\"" + SecurityElement.Escape(filterName)
					+ "\" filterVersion=\"" + SecurityElement.Escape(filterVersion) + "\">");
				sw.WriteLine("\t<Settings>");
				foreach (ConfigSetting cs in settings.Values)
					sw.WriteLine("\t\t" + cs.GetXml());
				sw.WriteLine("\t</Settings>");
				sw.WriteLine("</Filter>");
			}
			dirty = false;
			return true;
		}

		/// <summary>
		/// Brings the per-user copy up to the template: a missing copy is made from the template;
		/// an older one takes the template's version, name and filter version and gains the
		/// settings it lacks, keeping its own values. False when it fails.
		/// </summary>
		public static bool update(string configFileUser, string configFileTemplate)
		{
			try
			{
				if (!File.Exists(configFileUser))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(configFileUser)));
					File.Copy(configFileTemplate, configFileUser, true);
					return true;
				}
				FilterSettings user = new FilterSettings();
				user.LoadXmlFromFile(configFileUser);
				FilterSettings template = new FilterSettings();
				template.LoadXmlFromFile(configFileTemplate);
				if (Double.Parse(user.version, CultureInfo.InvariantCulture) >= Double.Parse(template.version, CultureInfo.InvariantCulture))
					return true;
				user.version = template.version;
				user.filterName = template.filterName;
				user.filterVersion = template.filterVersion;
				foreach (ConfigSetting cs in template.settings.Values)
					if (!user.settings.ContainsKey(cs.name))
						user.settings.Add(cs.name, cs);
				return user.SaveXmlToFile();
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
