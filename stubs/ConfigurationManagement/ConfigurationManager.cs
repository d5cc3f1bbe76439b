// Stand-in for the Configuration Management Application Block, which no package registry serves:
// only the members that this program calls, written from its callers.
using System;
using System.Collections;
using System.Xml;

namespace Microsoft.ApplicationBlocks.ConfigurationManagement
{
	/// <summary>
	/// Keeps named sections of string settings in one XML file, whose path the program's config
	/// file names in the appSettings key "configurationFile".
	/// </summary>
	public sealed class ConfigurationManager
	{
		private ConfigurationManager()
		{
		}

		/// <summary>
		/// The section's settings, or null when it was never written.
		/// </summary>
		public static object Read(string sectionName)
		{
			XmlElement section = LoadDocument().DocumentElement.SelectSingleNode("section[@name='" + sectionName + "']") as XmlElement;
			if (section == null)
			{
				return null;
			}
			Hashtable settings = new Hashtable();
			foreach (XmlElement setting in section.SelectNodes("add"))
			{
				settings[setting.GetAttribute("key")] = setting.GetAttribute("value");
			}
			return settings;
		}

		/// <summary>
		/// Replaces the section's settings and keeps the other sections.
		/// </summary>
		public static void Write(string sectionName, Hashtable settings)
		{
			XmlDocument document = LoadDocument();
			XmlElement section = document.DocumentElement.SelectSingleNode("section[@name='" + sectionName + "']") as XmlElement;
			if (section == null)
			{
				section = document.CreateElement("section");
				document.DocumentElement.AppendChild(section);
			}
			section.RemoveAll();
			section.SetAttribute("name", sectionName);
			foreach (DictionaryEntry entry in settings)
			{
				XmlElement setting = document.CreateElement("add");
				setting.SetAttribute("key", entry.Key.ToString());
				setting.SetAttribute("value", entry.Value == null ? "" : entry.Value.ToString());
				section.AppendChild(setting);
			}
			document.Save(FilePath());
		}

		private static string FilePath()
		{
			string path = System.Configuration.ConfigurationManager.AppSettings["configurationFile"];
			return (path == null || path.Length == 0) ? "UniSap.settings.xml" : path;
		}

		private static XmlDocument LoadDocument()
		{
			XmlDocument document = new XmlDocument();
			string path = FilePath();
			if (System.IO.File.Exists(path))
			{
				document.Load(path);
			}
			else
			{
				document.AppendChild(document.CreateElement("configuration"));
			}
			return document;
		}
	}
}
