/*
 * Checks that LogManager appends timestamped lines to one file per category and day.
 */
using System;
using System.IO;
using KTraceLib;
using Xunit;

namespace Tests.KTraceLib
{
    public class LogManagerTests
    {
        private static string LogFileOf(string category)
        {
            // The file sits in Log under the base directory and is named by the category and a
            // yyMMdd date.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", category + DateTime.Now.ToString("yyMMdd") + ".log");
        }

        [Fact]
        public void WriteLogAppendsTimeStampedLinesToTheCategorysDailyFile()
        {
            string file = LogFileOf("TestCategory");
            // Deleting first means that only the two lines written here are counted.
            File.Delete(file);
            LogManager.GetInstance().WriteLog("TestCategory", "first");
            LogManager.GetInstance().WriteLog("TestCategory", "second");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d: first$", lines[0]);
            Assert.EndsWith(": second", lines[1]);
        }
    }
}
