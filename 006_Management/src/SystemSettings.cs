/*
 * Reads and writes a settings XML file made of a System element with a version attribute, a list
 * of filter names and a set of Setting entries. The static update path either seeds a missing user
 * file from a template plus four filter config files, or merges the template into the existing
 * user file. The merge adds template settings the user lacks and takes the template's version and
 * filter list. needsUpdating compares the two files' versions numerically.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;
namespace Management
{
	public class SystemSettings : ConfigSettingsBase
	{
		public ArrayList installedFilters;
		public SystemSettings()
		{
			settings = new Hashtable();
			installedFilters = new ArrayList();
			version = "0";
		}
		/// <summary>
		/// Makes two passes over the file. The first collects Filter element text and the System
		/// version; the second jumps to the first Settings element and hands every later Setting
		/// element to HandleXmlSettingElement. fullFileName is recorded first so the parameterless
		/// SaveXmlToFile writes back to the same path.
		/// </summary>
		public bool LoadXmlFromFile(string fileName)
		{
			fullFileName = fileName;

			XmlTextReader xmlr=new XmlTextReader(fileName);
			// A null resolver stops external resources referenced by the document from being
			// fetched.
			xmlr.XmlResolver=null;
			while(xmlr.Read())
			{
				switch(xmlr.NodeType)
				{
					case XmlNodeType.Element:
						Debug.WriteLine("Found element");
						if(xmlr.Name=="Filter")
						{
							Debug.WriteLine("Found Filter");
							installedFilters.Add(xmlr.ReadElementString());
						}
						if(xmlr.Name=="System")
						{
							// GetAttribute returns null when the attribute is absent, and that
							// null replaces the default "0".
							version=xmlr.GetAttribute("version");
						}
						break;
					case XmlNodeType.Text:
						Debug.WriteLine("Found Text:"+xmlr.Value);
						break;
				}
			}
			xmlr.Close();

			XmlTextReader xmlr2 = new XmlTextReader(fileName);
			xmlr2.XmlResolver = null;
			xmlr2.ReadToFollowing("Settings");
			xmlr2.MoveToElement();
			while (xmlr2.Read())
			{
				if(  (xmlr2.NodeType == XmlNodeType.Element) && (xmlr2.Name == "Setting"))
				{
					HandleXmlSettingElement(xmlr2);
				}
			}
			xmlr2.Close();
			return false;
		}
		public bool SaveXmlToFile()
		{
			return SaveXmlToFile(fullFileName);
		}
		/// <summary>
		/// FileMode.Create truncates an existing file. The output follows the layout
		/// LoadXmlFromFile reads, with settings written in hashtable order rather than load order.
		/// </summary>
		public bool SaveXmlToFile(string fileName)
		{
			FileStream fs=new FileStream(fileName,FileMode.Create,FileAccess.ReadWrite);

			StreamWriter sw=new StreamWriter(fs);

			sw.WriteLine("<System version=\""+version+"\">");

			sw.WriteLine("\t<Filters>");
			for(int i=0;i<installedFilters.Count;i++)
				sw.WriteLine("\t\t<Filter>"+(string)installedFilters[i]+"</Filter>");
			sw.WriteLine("\t</Filters>");

			sw.Flush();

			sw.WriteLine("\t<Settings>");
			//Traverse the hash table
			IEnumerator ie =settings.Values.GetEnumerator();
			while(ie.MoveNext())
			{
				ConfigSetting cs=(ConfigSetting)ie.Current;
				Debug.WriteLine("Found object: "+cs.value.GetType());
				sw.WriteLine("\t\t"+cs.GetXml());
			}
			sw.WriteLine("\t</Settings>");

			sw.WriteLine("</System> ");

			sw.Flush();
			sw.Close();

			fs.Close();
		
			return true;
		}
		public static bool needsUpdating(string configFileUser,string configFileTemplate)
		{
			if(!(File.Exists(configFileUser)))				
				return true;
			else
			{
				SystemSettings userConfig=new SystemSettings();
				userConfig.LoadXmlFromFile(configFileUser);

				SystemSettings templateConfig=new SystemSettings();
				templateConfig.LoadXmlFromFile(configFileTemplate);
				try
				{
					// Invariant culture makes "1.2" parse the same in every locale. User 1.2
					// against template 1.3 returns true and equal versions return false; a null or
					// non-numeric version lands in the catch and also returns true.
					double userVersion=Double.Parse(userConfig.version,CultureInfo.InvariantCulture);
					double templateVersion=Double.Parse(templateConfig.version,CultureInfo.InvariantCulture); 
					if(userVersion>=templateVersion)
						return false;
					else
						return true;
				}
				catch(Exception e)
				{
					return true;
				}
			}
		}
		private static bool mergeFiles(string configFileUser,string configFileTemplate)
		{
			bool status=true;
			SystemSettings settingsUser=new SystemSettings();
			SystemSettings settingsTemplate=new SystemSettings();
			ConfigSetting cs;

			settingsUser.LoadXmlFromFile(configFileUser);
			settingsTemplate.LoadXmlFromFile(configFileTemplate);

			// User values win for names that already exist; only the template's version, filter
			// list and missing settings are taken. The result overwrites the user file, since
			// fullFileName was set by loading it.
			settingsUser.version=settingsTemplate.version;
			settingsUser.installedFilters=settingsTemplate.installedFilters;

			//Look for objects not in user object but in template object
			IEnumerator ieTemplate =settingsTemplate.settings.Values.GetEnumerator();
			while(ieTemplate.MoveNext())
			{
				cs=(ConfigSetting)ieTemplate.Current; 
				try{
					// The ContainsKey check keeps Add from throwing on a duplicate name.
					if(!(settingsUser.settings.ContainsKey(cs.name)))
						settingsUser.settings.Add(cs.name, cs);
				}
				catch(Exception e){}
			}
			settingsUser.SaveXmlToFile(settingsUser.fullFileName);

		return status;
		}
		public static bool update(string configFileUser,string configFileTemplate)
		{
			bool status=true;
			try{
				if(!File.Exists(configFileUser))
				{		// No file found 
					string AllUsersFlexCryptPath,MyDocsPath;

					AllUsersFlexCryptPath=Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					MyDocsPath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

					// CreateDirectory makes any missing parent folders and does nothing for
					// folders that already exist; the copies that follow overwrite existing files.
					System.IO.Directory.CreateDirectory(MyDocsPath+"\\LanvoTor");
					System.IO.Directory.CreateDirectory(MyDocsPath+"\\LanvoTor\\Flexcrypt");
					System.IO.Directory.CreateDirectory(MyDocsPath+"\\LanvoTor\\Flexcrypt\\filters");
					File.Copy(configFileTemplate,configFileUser,true);

					File.Copy(AllUsersFlexCryptPath+"\\LanvoTor\\Flexcrypt\\filters\\FltPOP3.config",MyDocsPath+"\\LanvoTor\\Flexcrypt\\filters\\FltPOP3.config",true);
					File.Copy(AllUsersFlexCryptPath+"\\LanvoTor\\Flexcrypt\\filters\\FltIMAP.config",MyDocsPath+"\\LanvoTor\\Flexcrypt\\filters\\FltIMAP.config",true);
					File.Copy(AllUsersFlexCryptPath+"\\LanvoTor\\Flexcrypt\\filters\\FltSMTP.config",MyDocsPath+"\\LanvoTor\\Flexcrypt\\filters\\FltSMTP.config",true);
					File.Copy(AllUsersFlexCryptPath+"\\LanvoTor\\Flexcrypt\\filters\\FltMSN.config",MyDocsPath+"\\LanvoTor\\Flexcrypt\\filters\\FltMSN.config",true);
					return true;
				}
				else {
					try
					{
						if(!(mergeFiles(configFileUser,configFileTemplate)))
							status=false;
					}
					catch(Exception e)
					{
						status=false;
					}
				}
			}
			catch(Exception e)
			{
				status=false;
			}
		return status;
		}
	}
}
