/*
 * Tests the BririTec MainInstaller against the registry and a temporary folder. Install should
 * read the server address, port and name from the bracketed part of an .msi file name in the
 * source folder and write them under the WebPos key. Commit should start the program that the
 * key's posFullName value names.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Threading;
using BririTec;
using Microsoft.Win32;
using Xunit;

namespace Tests.BririTec
{
    // Runs MainInstaller as installutil does: a context made from the command line, then Install and Commit.
    // Mono's InstallContext keeps the leading '/' of an argument, so the tests pass "sourcedir=...".
    [Collection("registry")]
    public class MainInstallerTests : IDisposable
    {
        /// <summary>
        /// Kept under HKLM, the key is shared by every test of the "registry" collection. xUnit
        /// runs a collection's tests one at a time, so no two tests change it at once.
        /// </summary>
        private const string KeyPath = @"Software\VALLANOR\WebPos";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "briritec" + Guid.NewGuid().ToString("N"));

        public MainInstallerTests()
        {
            Directory.CreateDirectory(dir);
            // Passing false makes a missing key no error. Deleting here stops values left by an
            // earlier run from passing the asserts.
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            Directory.Delete(dir, true);
        }

        private MainInstaller Install()
        {
            // installutil would build this context from its command line. Install needs it because
            // sourcedir names the folder that holds the .msi.
            var installer = new MainInstaller { Context = new InstallContext(null, new[] { "sourcedir=" + dir }) };
            installer.Install(new Hashtable());
            return installer;
        }

        [Fact]
        public void InstallWritesServerPortAndNameFromTheMsiName()
        {
            // The three parts between the brackets are split on '_'. They should come back joined
            // with ':', and the third part should also be stored alone as the domain name.
            File.WriteAllText(Path.Combine(dir, "PelmeRa_Setup[shop.local_8080_Pos].msi"), "");
            Install();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                Assert.Equal("shop.local:8080:Pos", key.GetValue("wcfPort"));
                Assert.Equal("Pos", key.GetValue("wcfDomainName"));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("PelmeRa_Setup[shop.local_8080].msi")]
        public void InstallWritesNothingWithoutAThreePartMsiName(string msiName)
        {
            // The null case has no .msi at all. The other case has only two bracketed parts.
            // Neither may create the key.
            if (msiName != null)
            {
                File.WriteAllText(Path.Combine(dir, msiName), "");
            }
            Install();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
                Assert.Null(key);
        }

        [Fact]
        public void CommitStartsTheProgramNamedByPosFullName()
        {
            string marker = Path.Combine(dir, "started");
            string script = Path.Combine(dir, "pos.sh");
            // When the script runs, it creates the marker file, which proves the program was
            // started.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                key.SetValue("posFullName", script);
            // Without the execute bit the script could not be started as a program.
            System.Diagnostics.Process.Start("chmod", "+x '" + script + "'").WaitForExit();

            Install().Commit(new Hashtable());

            // Polls for up to 50 × 100 ms, which is 5 s. The script may still be running after
            // Commit returns.
            for (int i = 0; i < 50 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
        }
    }
}
