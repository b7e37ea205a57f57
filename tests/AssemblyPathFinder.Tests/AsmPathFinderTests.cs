/*
 * Tests findLocation against HKEY_CLASSES_ROOT: each case registers a fresh random CLSID, so cases
 * cannot collide. The expected results are the assembly's file location when an Assembly value is
 * registered, null when the CLSID is unknown or its key has no Assembly value, and FormatException
 * for a string that is not a GUID.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace AssemblyPathFinder
{
    /// <summary>
    /// Registers CLSIDs in ClassesRoot as regasm would and asks a real AsmPathFinder about them.
    /// </summary>
    public class AsmPathFinderTests
    {
        private readonly IAsmPathFinder finder = new AsmPathFinder();

        /// <summary>
        /// Uses the same braced, uppercase CLSID form as regasm. A null name creates the
        /// InprocServer32 key with no Assembly value, as a native server would have.
        /// </summary>
        private static string Register(string assemblyName)
        {
            string clsid = Guid.NewGuid().ToString("B").ToUpperInvariant();
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid + "\\InprocServer32"))
            {
                if (assemblyName != null)
                {
                    key.SetValue("Assembly", assemblyName);
                }
            }
            return clsid;
        }

        [Fact]
        public void RegisteredManagedClassGivesItsAssemblyPath()
        {
            string clsid = Register(typeof(AsmPathFinder).Assembly.FullName);

            Assert.Equal(typeof(AsmPathFinder).Assembly.Location, finder.findLocation(clsid));
        }

        [Fact]
        public void UnregisteredOrNativeClassGivesNull()
        {
            // This GUID is never registered.
            Assert.Null(finder.findLocation(Guid.NewGuid().ToString()));
            Assert.Null(finder.findLocation(Register(null)));
        }

        [Fact]
        public void MalformedClsidThrowsFormatException()
        {
            Assert.Throws<FormatException>(() => finder.findLocation("nope"));
        }
    }
}
