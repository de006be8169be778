/*
 * Static helpers that work on files located in the same directory as the executing assembly.
 * ModiWebConfig sets the SQLiteDatabase appSetting in PelmeRa_POS.exe.config. GetProcessName turns
 * a file name into a full path, or into an empty string when the file is absent.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BririTec
{
	public class QuanerelInstaller
	{
		public static void ModiWebConfig(string serverName)
		{
			try
			{
                System.IO.FileInfo configFile = new System.IO.FileInfo(new System.IO.FileInfo(new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\PelmeRa_POS.exe.config").FullName);
				if (!configFile.Exists)
				{
					throw new Exception("没有找到配置文件！ " + configFile.FullName);
				}

				// Doubled backslashes are collapsed, so C:\\data\\pos.db becomes C:\data\pos.db.
				serverName = serverName.Replace(@"\\", @"\");

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(configFile.FullName);
				XmlNodeList nodes = xmlDoc.DocumentElement.GetElementsByTagName("appSettings");
				if (nodes.Count > 0)
				{
					// Only the direct children of the first appSettings element are scanned.
					IEnumerator enumerator = nodes.Item(0).GetEnumerator();
					while (enumerator.MoveNext())
					{
						XmlNode node = (XmlNode)enumerator.Current;
						if (node.Name == "add")
						{
							// An add element without a key attribute throws here, and that
							// exception is rethrown to the caller.
							if (node.Attributes.GetNamedItem("key").Value == "SQLiteDatabase")
							{
								node.Attributes.GetNamedItem("value").Value = serverName;
							}
						}
					}
				}
				xmlDoc.Save(configFile.FullName);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public static string GetProcessName(string processName)
		{
			try
			{
                System.IO.FileInfo filePath = new System.IO.FileInfo(new System.IO.FileInfo(new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\" + processName).FullName);
				if (filePath.Exists)
				{
					return filePath.FullName;
				}
			}
			catch { }
			// Any exception, such as an invalid file name, also yields the empty string.
			return "";
		}
	}

}
