/*
 * Wraps the Microsoft.Win32 registry API to read and write values by full key path, list the
 * subkey or value names of a relative path, pick the name closest to a search string, and delete a
 * value under the current user. The listing methods try hives in a fixed order and use the first
 * hive where the path opens, even if it holds no names; they return null when no hive has it. The
 * two Find methods build on those lists and rank names with EditDistance. No state is shared
 * between calls.
 */
using System;
using Microsoft.Win32;

namespace IconDeveloper
{
    public static class RegistryHelper
    {
        /// <summary>
        /// The key is a full path starting with a hive name; Registry.GetValue gives defaultValue
        /// when the value is absent and null when the key itself is absent.
        /// </summary>
        public static object GetRegistryKeyValue(string key, string valueName, object defaultValue)
        {
            return Registry.GetValue(key, valueName, defaultValue);
        }

        /// <summary>
        /// Registry.SetValue creates the key if it does not exist yet.
        /// </summary>
        public static void SetRegistryKeyValue(string key, string valueName, object value)
        {
            Registry.SetValue(key, valueName, value);
        }

        /// <summary>
        /// Hives are tried as LocalMachine, CurrentUser, then CurrentConfig, so a path present in
        /// LocalMachine hides the same path in CurrentUser.
        /// </summary>
        public static string[] GetRegistryKeysInDirectory(string directory)
        {
            var registryKey = Registry.LocalMachine.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetSubKeyNames();

            registryKey = Registry.CurrentUser.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetSubKeyNames();

            registryKey = Registry.CurrentConfig.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetSubKeyNames();

            return null;
        }

        /// <summary>
        /// This order differs from GetRegistryKeysInDirectory: CurrentUser comes first, then
        /// CurrentConfig, then LocalMachine.
        /// </summary>
        public static string[] GetValueNamesInDirectory(string directory)
        {
            // Trimmed as in RemoveValue: under Mono a key opened with a trailing separator is a
            // separate view that may not yet hold values just written.
            directory = directory.TrimEnd('\\');
            var registryKey = Registry.CurrentUser.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetValueNames();
            registryKey = Registry.CurrentConfig.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetValueNames();

            registryKey = Registry.LocalMachine.OpenSubKey(directory);
            if (registryKey != null)
                using (registryKey) return registryKey.GetValueNames();

            return null;
        }

        /// <summary>
        /// An exact, case-sensitive match stops the scan at once; otherwise the nearest name wins,
        /// e.g. searching "Alp" among "Alpha" (distance 2) and "Alps" (distance 1) gives "Alps". An
        /// empty subkey list returns null.
        /// </summary>
        public static string FindRegistryKey(string directory, string searchParameter)
        {
            string[] keynames = GetRegistryKeysInDirectory(directory);
            if (keynames == null)
                return null;
            int minDiff = int.MaxValue;
            string bestKey = null;
            foreach (string key in keynames)
            {
                if (key.Equals(searchParameter))
                {
                    bestKey = key;
                    break;
                }
                else
                {
                    // The name fewest character edits away is the nearest; ties keep the earliest
                    // name in enumeration order.
                    int diff = EditDistance(key, searchParameter);
                    if (diff < minDiff)
                    {
                        minDiff = diff;
                        bestKey = key;
                    }
                }
            }
            return bestKey;
        }

        /// <summary>
        /// Same ranking as FindRegistryKey, applied to value names, including the tie rule of
        /// earliest name.
        /// </summary>
        public static string FindValueName(string directory, string searchParameter)
        {
            string[] keynames = GetValueNamesInDirectory(directory);
            if (keynames == null)
                return null;
            int minDiff = int.MaxValue;
            string bestKey = null;
            foreach (string key in keynames)
            {
                if (key.Equals(searchParameter))
                {
                    bestKey = key;
                    break;
                }
                else
                {
                    int diff = EditDistance(key, searchParameter);
                    if (diff < minDiff)
                    {
                        minDiff = diff;
                        bestKey = key;
                    }
                }
            }
            return bestKey;
        }

        /// <summary>
        /// Unlike the listing methods, only CurrentUser is opened, writable, so the key must exist
        /// there.
        /// </summary>
        public static void RemoveValue(string directory, string valueName)
        {
            // Trimmed: Mono keeps a key opened with a trailing separator apart from the one
            // Registry.SetValue writes, and the deletion would be lost.
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(directory.TrimEnd('\\'), true))
                registryKey.DeleteValue(valueName);
        }

        /// <summary>
        /// The number of single-character insertions, deletions and substitutions that turn one
        /// name into the other, the nearness measure of FindRegistryKey and FindValueName.
        /// </summary>
        private static int EditDistance(string a, string b)
        {
            // Row for the empty prefix of a: turning it into the first j characters of b takes j
            // insertions.
            int[] previous = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
                previous[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                int[] current = new int[b.Length + 1];
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    current[j] = Math.Min(Math.Min(current[j - 1], previous[j]) + 1,
                        previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                // Only two rows are kept, so memory grows with b's length alone.
                previous = current;
            }
            // With a empty the loop never runs and the result is b.Length.
            return previous[b.Length];
        }
    }
}
