using Microsoft.Win32;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Registry values by hive, key path and value name. Nothing here throws: a registry that
    /// cannot be reached reads as missing and ignores writes.
    /// </summary>
    public static class RegistryAccess
    {
        public static bool IsKey(RegistryHive hive, string key)
        {
            try
            {
                using (var subKey = GetRoot(hive)?.OpenSubKey(key))
                    return subKey != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>A DWORD as int, a string as string; null when the key or value is missing.</summary>
        public static object GetValue(RegistryHive hive, string key, string name)
        {
            try
            {
                using (var subKey = GetRoot(hive)?.OpenSubKey(key))
                    return subKey?.GetValue(name);
            }
            catch
            {
                return null;
            }
        }

        public static void SetValueString(RegistryHive hive, string key, string name, string value)
        {
            SetValue(hive, key, name, value, RegistryValueKind.String);
        }

        public static void SetValueDWORD(RegistryHive hive, string key, string name, int value)
        {
            SetValue(hive, key, name, value, RegistryValueKind.DWord);
        }

        /// <summary>Creates the key if needed.</summary>
        private static void SetValue(RegistryHive hive, string key, string name, object value, RegistryValueKind kind)
        {
            try
            {
                using (var subKey = GetRoot(hive)?.CreateSubKey(key))
                    subKey?.SetValue(name, value, kind);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>DD (the old dynamic-data hive) has no root here.</summary>
        private static RegistryKey GetRoot(RegistryHive hive)
        {
            return hive switch
            {
                RegistryHive.HKCR => Registry.ClassesRoot,
                RegistryHive.HKCC => Registry.CurrentConfig,
                RegistryHive.HKCU => Registry.CurrentUser,
                RegistryHive.HKLM => Registry.LocalMachine,
                RegistryHive.HKU => Registry.Users,
                _ => null
            };
        }
    }
}
