// Example: the INI control through its wrapper Axwrite_readini, with the control stand-in attached.
// Writes and reads example.ini in the temporary directory.
using System;
using System.IO;
using Axwrite_readini1;

static class Program
{
    static void Main()
    {
        using (Axwrite_readini ini = new Axwrite_readini())
        {
            AxStandIn.Host.Attach(ini, new write_readiniStandIn.IniControl());
            string file = Path.Combine(Path.GetTempPath(), "example.ini");
            string section = "Database", key = "Server", value = "localhost";
            Console.WriteLine("PutINI: {0}", ini.PutINI(ref section, ref key, ref value, ref file));
            Console.WriteLine("ReadINI: \"{0}\"", ini.ReadINI(ref section, ref key, ref file));
            string absent = "Port";
            Console.WriteLine("ReadINI of an absent key: \"{0}\"", ini.ReadINI(ref section, ref absent, ref file));
            Console.Write(File.ReadAllText(file));
        }
    }
}
