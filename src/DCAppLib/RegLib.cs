using System;
using Microsoft.Win32;

namespace DCAppLib
{
    /// <summary>
    /// Registry look-ups.
    /// </summary>
    public static class RegLib
    {
        /// <summary>
        /// The class key of network adapters; each driver has a numbered subkey under it.
        /// </summary>
        private const string NetClassKey = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}";

        /// <summary>
        /// The value (as text) of the driver key whose NetCfgInstanceId is the adapter's guid; ""
        /// when no key or value matches.
        /// </summary>
        public static string GetDriverData(Guid adapterGuid, string valueName)
        {
            try
            {
                using (RegistryKey classKey = Registry.LocalMachine.OpenSubKey(NetClassKey))
                {
                    if (classKey == null)
                    {
                        return "";
                    }
                    foreach (string driverName in classKey.GetSubKeyNames())
                    {
                        using (RegistryKey driverKey = classKey.OpenSubKey(driverName))
                        {
                            // The instance id is stored in braces, in whatever case the driver wrote it.
                            if (driverKey != null && string.Equals(driverKey.GetValue("NetCfgInstanceId") as string,
                                                                   adapterGuid.ToString("B"), StringComparison.OrdinalIgnoreCase))
                            {
                                return Convert.ToString(driverKey.GetValue(valueName, ""));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DCTrace.TRACE(e);
            }
            return "";
        }
    }
}
