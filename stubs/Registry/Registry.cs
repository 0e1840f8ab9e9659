// Stand-in for the Registry library that the program calls: written from its callers, on
// Microsoft.Win32 (Mono keeps a registry of its own).
using System;
using Microsoft.Win32;

namespace Registry
{
    public class Registry
    {
        private RegistryKey root;

        /// <summary>
        /// Chooses the root by its HKEY value: 0x80000001 is HKEY_CURRENT_USER, 0x80000002
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        public void RootKey(uint hkey)
        {
            root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)hkey), RegistryView.Default);
        }

        public string[] GetValueNames(string subKey)
        {
            using (RegistryKey key = root.OpenSubKey(subKey.TrimEnd('\\')))
            {
                return key.GetValueNames();
            }
        }

        public object GetValue(string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey.TrimEnd('\\')))
            {
                return key.GetValue(name);
            }
        }
    }
}
