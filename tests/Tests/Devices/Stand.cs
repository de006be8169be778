using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.Devices
{
    [CollectionDefinition("Devices", DisableParallelization = true)]
    public class DevicesCollection
    {
    }

    /// <summary>
    /// Points the device stand-ins at files of their own and puts the files by which
    /// DevicesControler picks its drivers on disk. Those are Windows paths, which on Mono are plain
    /// names in the working directory (made through libc: MONO_IOMAP would turn a backslash into a
    /// folder).
    /// </summary>
    internal static class Stand
    {
        public const string Bizerba = @"C:\Program Files\Bizerba";
        public const string Snbc = @"C:\Windows\System32\spool\drivers\x64\3\BTPS80.GPD";
        public const string ScalesSdk = "ScalesSDK.dll";
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "devices-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string OposPrinted = Path.Combine(Dir, "opos-printer.txt");
        public static readonly string PosdllPrinted = Path.Combine(Dir, "posdll-printer.txt");
        public static readonly string WeightFile = Path.Combine(Dir, "weight.txt");

        [DllImport("libc")] private static extern int mkdir(string path, int mode);
        [DllImport("libc")] private static extern int rmdir(string path);
        [DllImport("libc")] private static extern int creat(string path, int mode);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int unlink(string path);

        static Stand()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("OPOS_PRINTER_FILE", OposPrinted);
            Environment.SetEnvironmentVariable("POSDLL_FILE", PosdllPrinted);
            Environment.SetEnvironmentVariable("SCALE_WEIGHT_FILE", WeightFile);
            Environment.SetEnvironmentVariable("OPOS_DRAWER_OPEN_MS", "300");
        }

        public static string Printed(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        public static void ClearPrinted()
        {
            File.Delete(OposPrinted);
            File.Delete(PosdllPrinted);
        }

        public static void Weigh(string text)
        {
            File.WriteAllText(WeightFile, text);
        }

        /// <summary>Puts a flag file (or, for the Bizerba folder, a folder) on disk until disposed.</summary>
        public static IDisposable OnDisk(string path)
        {
            if (path == Bizerba)
            {
                mkdir(path, Convert.ToInt32("755", 8));
            }
            else
            {
                close(creat(path, Convert.ToInt32("644", 8)));
            }
            return new Flag(path);
        }

        private sealed class Flag : IDisposable
        {
            private readonly string _path;

            public Flag(string path)
            {
                _path = path;
            }

            public void Dispose()
            {
                if (_path == Bizerba)
                {
                    rmdir(_path);
                }
                else
                {
                    unlink(_path);
                }
            }
        }
    }
}
