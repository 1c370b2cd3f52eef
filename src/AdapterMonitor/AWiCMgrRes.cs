/*
 * Holds the adapter window's fixed English texts as constants: column headers, connection states,
 * signal labels, operation modes, radio states and row menu items. AdapterIcon maps device values
 * to these texts. As const fields, their values are built into each assembly that reads them, so a
 * change takes effect only after those assemblies are rebuilt.
 */
namespace AdapterMonitor
{
    /// <summary>
    /// Texts of the adapter window: columns, states and menu items.
    /// </summary>
    public static class AWiCMgrRes
    {
        /// <summary>
        /// AdapterList.AddRow fills each row's cells in this same order: name, connection status,
        /// signal, mode, radio state.
        /// </summary>
        public const string _strColAdapterName = "Adapter Name";
        public const string _strColConStatus = "Connection Status";
        public const string _strColSigStrength = "Signal Strength";
        public const string _strColOpMode = "Operation Mode";
        public const string _strColRadioState = "Radio State";

        public const string _strConStatusAssociated = "Associated";
        public const string _strConStatusAssociating = "Associating";
        public const string _strConStatusAuthenticating = "Authenticating";
        public const string _strConStatusConnected = "Connected";
        public const string _strConStatusDisconnected = "Disconnected";
        /// <summary>
        /// AdapterIcon shows this for a connection status not in its table and for a signal value
        /// outside 0 to 4.
        /// </summary>
        public const string _strUnknown = "Unknown";

        /// <summary>
        /// AdapterIcon.strSignal indexes these by signal strength, so their order runs from 0 for
        /// None to 4 for Excellent.
        /// </summary>
        public const string _strSignalNone = "None";
        public const string _strSignalWeak = "Weak";
        public const string _strSignalGood = "Good";
        public const string _strSignalStrong = "Strong";
        public const string _strSignalExcellent = "Excellent";

        public const string _strModeAccessPoint = "Access Point";
        public const string _strModeStation = "Station";

        public const string _strRadioStateOn = "On";
        public const string _strRadioStateOff = "Off";

        public const string _strMenuStartACU = "Start Client Utility";
        /// <summary>
        /// AdapterIcon shows the Disable text of each pair while the radio or notifications are on.
        /// </summary>
        public const string _strMenuEnableRadio = "Enable Radio";
        public const string _strMenuDisableRadio = "Disable Radio";
        public const string _strMenuEnableNotification = "Enable Notifications";
        public const string _strMenuDisableNotification = "Disable Notifications";
    }
}
