using System;
using System.Collections;
using System.Configuration.Install;
using BririTec;
using Microsoft.Win32;

// Does the installer host's part for MainInstaller: an install context whose sourcedir is the folder
// given, as given (Mono's InstallContext would lower-case a value parsed from a command line), then
// Install, posFullName written as the installer package writes it, Commit (it starts that program),
// and prints what is under the key.
class Program
{
    const string KeyPath = @"Software\VALLANOR\WebPos";

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("usage: BririTecExample.exe SOURCEDIR PROGRAM");
            return 1;
        }
        var context = new InstallContext();
        context.Parameters["sourcedir"] = args[0];
        var installer = new MainInstaller { Context = context };
        var state = new Hashtable();
        installer.Install(state);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
        {
            key.SetValue("posFullName", args[1]);
        }
        installer.Commit(state);
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
        {
            foreach (string name in key.GetValueNames())
            {
                Console.WriteLine(name + " = " + key.GetValue(name));
            }
        }
        return 0;
    }
}
