/*
 * Tests two static helpers of QuanerelInstaller. ModiWebConfig rewrites the SQLite path in
 * PelmeRa_POS.exe.config beside the assembly. GetProcessName looks up a file name beside that
 * assembly.
 */
using System;
using System.IO;
using System.Xml;
using BririTec;
using Xunit;

namespace Tests.BririTec
{
    public class QuanerelInstallerTests
    {
        /// <summary>
        /// ModiWebConfig edits the config file in the assembly's own folder, so the test writes it
        /// there and deletes it afterwards.
        /// </summary>
        private static readonly string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(QuanerelInstaller).Assembly.Location), "PelmeRa_POS.exe.config");

        [Fact]
        public void ModiWebConfigRewritesOnlyTheDatabasePathWithSingleBackslashes()
        {
            File.WriteAllText(ConfigPath, "<configuration><appSettings><add key=\"Other\" value=\"x\" /><add key=\"SQLiteDatabase\" value=\"old\" /></appSettings></configuration>");
            try
            {
                // The verbatim string passes doubled backslashes, and the stored value should have
                // single ones.
                QuanerelInstaller.ModiWebConfig(@"C:\\Data\\pos.db");
                var doc = new XmlDocument();
                doc.Load(ConfigPath);
                Assert.Equal(@"C:\Data\pos.db", doc.SelectSingleNode("//add[@key='SQLiteDatabase']/@value").Value);
                Assert.Equal("x", doc.SelectSingleNode("//add[@key='Other']/@value").Value);
            }
            finally
            {
                File.Delete(ConfigPath);
            }
            // Runs after the finally has deleted the config. With no file, the call must throw
            // exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => QuanerelInstaller.ModiWebConfig("db"));
        }

        [Fact]
        public void GetProcessNameFindsOnlyFilesBesideTheAssembly()
        {
            Assert.Equal(typeof(QuanerelInstaller).Assembly.Location, QuanerelInstaller.GetProcessName("BririTec.dll"));
            // An unknown name gives the empty string, not null.
            Assert.Equal("", QuanerelInstaller.GetProcessName("NoSuchProgram.exe"));
        }
    }
}
