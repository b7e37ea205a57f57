using System;
using Microsoft.Win32;

namespace AssemblyPathFinder
{
    /// <summary>
    /// Does COM's part for a .NET caller: registers AsmPathFinder as regasm would, then asks it
    /// for the path behind each CLSID on the command line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Type type = typeof(AsmPathFinder);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(
                "CLSID\\" + type.GUID.ToString("B").ToUpperInvariant() + "\\InprocServer32"))
            {
                key.SetValue("Assembly", type.Assembly.FullName);
            }

            IAsmPathFinder finder = new AsmPathFinder();
            foreach (string clsid in args)
            {
                try
                {
                    Console.WriteLine(clsid + " " + (finder.findLocation(clsid) ?? "none"));
                }
                catch (FormatException e)
                {
                    Console.WriteLine(clsid + " " + e.Message);
                }
            }
        }
    }
}
