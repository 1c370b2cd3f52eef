using System;
using System.Configuration;
using System.Drawing;

namespace DCAppLib
{
    /// <summary>
    /// OEM names and icon: the App.config appSettings value when it is set, else the default the
    /// caller gives.
    /// </summary>
    public static class CustomizeLib
    {
        public static string CompanyNameShort(string defaultName)
        {
            return Setting("CompanyNameShort", defaultName);
        }

        public static string CustAWiCName(string defaultName)
        {
            return Setting("AWiCName", defaultName);
        }

        public static string AWiCMgrName(string defaultName)
        {
            return Setting("AWiCMgrName", defaultName);
        }

        /// <summary>
        /// The icon read from the file named by IconFile; the given icon when none is set or the
        /// file can't be read.
        /// </summary>
        public static Icon GetIcon(Icon defaultIcon)
        {
            string iconFile = Setting("IconFile", "");
            try
            {
                return iconFile == "" ? defaultIcon : new Icon(iconFile);
            }
            catch (Exception e)
            {
                DCTrace.TRACE(e);
                return defaultIcon;
            }
        }

        private static string Setting(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
