using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AssemblyPathFinder
{
    /// <summary>
    /// COM clients create this class through the ProgId or this GUID; changing either breaks
    /// existing registrations.
    /// </summary>
    [GuidAttribute(
         "AED82604-33D4-417B-892A-917B40954E35"),
    ProgId("PathFinder.AsmPathFinder"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true)]
    public class AsmPathFinder : IAsmPathFinder
    {
        public AsmPathFinder()
        {

        }

        /// <summary>
        /// Determine the full path to an input CLSID.
        /// </summary>
        /// <param name="clsid">A string version of a GUID
        /// identifying the class to find.</param>
        /// <returns>Full path and filename to the input class.</returns>
        public string findLocation(string clsid)
        {
            string rv = null;
            // Make sure the input string is a GUID.
            Guid testGuid = new Guid(clsid);
            // Open the CLSID section for the registered GUID.
            RegistryKey rk =
                Registry.ClassesRoot.OpenSubKey("CLSID\\{" +
                    testGuid.ToString() + "}\\InprocServer32", false);

            // A missing key means the CLSID is not registered, so null is returned.
            if (rk != null)
            {
                // Get the value of the Assembly value.
                string assemblyString = (string)rk.GetValue("Assembly");
                rk.Close(); // Close the registry.

                // Only managed classes carry an Assembly value; native COM servers lack it, so
                // null is returned.
                if (assemblyString == null)
                {
                    // The key is already closed here, so returning early leaks nothing.
                    return rv;
                }

                // Load the requested assembly with no security and return its location.
                rv = Assembly.Load(assemblyString, null).Location;
            }
            return rv;
        }
    }
}
