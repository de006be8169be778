/*
 * Runs as a setup installer. During Install it reads a server domain, a port and a WCF domain name
 * from the file name of a PelmeRa_Setup*.msi package in the directory given by the "sourcedir"
 * parameter. It then stores them under HKLM\Software\VALLANOR\WebPos. During Commit it starts the
 * program whose path is stored in that key's posFullName value. Registry write failures are shown
 * in a message box, while Commit failures are ignored.
 */
using System;
using System.Configuration.Install;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;
using System.Collections;

namespace BririTec
{
	[RunInstaller(true)]
	public class MainInstaller : Installer
	{
		private const string DefaultWcfDomainName = "QuanerelShopWCF.Hosting";

		private IContainer components;

		public MainInstaller()
		{
			InitializeComponent();
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			// The registry write comes after the base installer has finished its own install
			// steps.
			this.WriteWcfRegValue();
		}

		

		private void WriteWcfRegValue()
		{
			string sourceDirName = Context.Parameters["sourcedir"];
			string serverDomainName = string.Empty;
			string port = string.Empty;
			string wcfDomainName = string.Empty;

			// Nothing is written unless the package name yields three non-empty parts, because the
			// defaults leave the server domain empty. The same happens when no package is found,
			// since the values stay empty.
			this.RetrieveWcfConfigInSourceMsiName(sourceDirName, ref serverDomainName, ref port, ref wcfDomainName);
			if (string.IsNullOrEmpty(serverDomainName) || string.IsNullOrEmpty(port) || string.IsNullOrEmpty(wcfDomainName))
			{
				return;
			}
			// For shop.local, 8080 and Pos this gives "shop.local:8080:Pos", which is stored as
			// wcfPort.
			string v = string.Format("{0}:{1}:{2}", serverDomainName, port, wcfDomainName);
			try
			{
				using (RegistryKey root = Registry.LocalMachine.OpenSubKey(@"Software", RegistryKeyPermissionCheck.ReadWriteSubTree))
				{
					if (root.OpenSubKey("VALLANOR") == null)
					{
						// The key is created only when it is missing, then reopened with write
						// access on the next line.
						root.CreateSubKey("VALLANOR").Close();
					}
					RegistryKey key = root.OpenSubKey("VALLANOR", RegistryKeyPermissionCheck.ReadWriteSubTree);
					if (key.OpenSubKey("WebPos") == null)
					{
						key.CreateSubKey("WebPos", RegistryKeyPermissionCheck.ReadWriteSubTree).Close();
					}
					RegistryKey subFolder = key.OpenSubKey("WebPos", RegistryKeyPermissionCheck.ReadWriteSubTree);

					subFolder.SetValue("wcfPort", string.IsNullOrEmpty(v) ? "" : v.Trim(), RegistryValueKind.String);
					subFolder.SetValue("wcfDomainName", string.IsNullOrEmpty(wcfDomainName) ? "" : wcfDomainName.Trim(), RegistryValueKind.String);
					subFolder.Close();
					root.Close();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(string.Format("将WCF网站信息写入注册表出现异常:{0}", ex.Message));
			}
		}

		private void RetrieveWcfConfigInSourceMsiName(string searchDir, ref string serverDomainName, ref string port, ref string wcfDomainName)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(searchDir);
				// When several packages match, only the first entry GetFiles returns is used.
				FileInfo[] fs = di.GetFiles("PelmeRa_Setup*.msi");
				if (fs.Length == 0)
					return;
				string setupMsiName = fs[0].Name;
				// Example: PelmeRa_Setup[shop.local_8080_Pos].msi loses the four-character .msi,
				// the prefix and the brackets, giving shop.local_8080_Pos.
				string filename = setupMsiName.Substring(0, setupMsiName.Length - 4).Replace("PelmeRa_Setup", "").Replace("[", "").Replace("]", "");
				// Defaults are applied before splitting, so a name that does not split into
				// exactly three parts keeps port "80" and the default WCF name but an empty
				// server.
				InitWcfConfigVal(ref serverDomainName, ref port, ref wcfDomainName);
				string[] strArrays = filename.Split(new char[] { '_' });
				if (strArrays.Length == 3)
				{
					serverDomainName = strArrays[0];
					port = strArrays[1];
					wcfDomainName = strArrays[2];
				}
			}
			catch
			{
				// An unreadable directory or null sourcedir also ends with defaults, so
				// WriteWcfRegValue returns without writing.
				InitWcfConfigVal(ref serverDomainName, ref port, ref wcfDomainName);
			}
		}

		private static void InitWcfConfigVal(ref string serverDomainName, ref string port, ref string wcfDomainName)
		{
			serverDomainName = string.Empty;
			port = "80";
			wcfDomainName = DefaultWcfDomainName;
		}


		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
			try
			{
				string fileName = string.Empty;
				RegistryKey hkml = Registry.LocalMachine;
				RegistryKey software = hkml.OpenSubKey("Software\\VALLANOR\\WebPos");
				if (software != null)
				{
					// A missing posFullName value makes ToString throw, and the empty catch then
					// skips starting the program.
					fileName = software.GetValue("posFullName").ToString();
					System.Diagnostics.Process.Start(fileName);
				}
			}
			catch (System.Exception)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
