using System;
using System.IO;
using KTraceLib;

// Writes one line under a category name and one under an enum member, then prints the files.
class Program
{
    static void Main(string[] args)
    {
        LogManager log = LogManager.GetInstance();
        log.WriteLog("Example", args.Length > 0 ? string.Join(" ", args) : "hello from the example");
        log.WriteLog(LogManager.LogFile.Trace, "a trace line");
        foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log")))
        {
            Console.WriteLine(file + ":\n" + File.ReadAllText(file));
        }
    }
}
