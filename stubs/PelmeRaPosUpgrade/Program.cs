// Stand-in for PelmeRaPosUpgrade.exe, the maker's separate updater, which is not part of this repository.
// TellaRel starts it with its own path (spaces written as '^') when the server offers a newer client
// version; the updater would replace the program's files and start it again. This one only appends the
// time and the path it was given to PelmeRaPosUpgrade.log beside itself, and exits.
using System;
using System.IO;

namespace PelmeRaPosUpgrade
{
    static class Program
    {
        static void Main(string[] args)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelmeRaPosUpgrade.log");
            File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + string.Join(" ", args) + Environment.NewLine);
        }
    }
}
