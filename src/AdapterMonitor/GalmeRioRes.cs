/*
 * Holds the tray icon's English texts as constants: the tooltip and its lines, the balloon
 * caption, signal labels, menu items, and the question asked before a radio is switched. The About
 * dialog also uses the tray name as the default it passes to CustomizeLib.AWiCMgrName.
 */
namespace AdapterMonitor
{
    /// <summary>
    /// Texts of the tray icon: tooltip, menu, balloons and the radio question.
    /// </summary>
    public static class GalmeRioRes
    {
        public const string _strTrayIconText = "Wireless Adapter Monitor";
        public const string _strTrayBalloonCaption = "Wireless Adapter Monitor";
        /// <summary>
        /// TrayIcon.Text cuts any tooltip to 63 characters, so a tooltip listing many connections
        /// loses its tail.
        /// </summary>
        public const string _strTrayMouseoverCurrentCon = "Current connections:";
        public const string _strTrayMouseoverSignal = "Signal: ";
        public const string _strTrayMouseoverChannel = "Channel: ";

        /// <summary>
        /// These are the tray's own signal labels, kept apart from the adapter window's set.
        /// </summary>
        public const string _strNone = "None";
        public const string _strSignalWeak = "Weak";
        public const string _strSignalGood = "Good";
        public const string _strSignalStrong = "Strong";
        public const string _strSignalExcellant = "Excellent";

        public const string _strMenuExit = "Exit";
        public const string _strMenuHelp = "Help";
        public const string _strMenuAbout = "About";
        public const string _strTrayMenuStartCyviNia = "Start Client Utility";
        public const string _strTrayMenuOpenConMngr = "Open Adapter Monitor";
        public const string _strMenuEnableNotification = "Enable Notifications";
        public const string _strMenuDisableNotification = "Disable Notifications";

        public const string _strWrngCapRadioState = "Radio State";
        public const string _strWrngMsgRadioStateDisable = "Turn the adapter's radio off? It will lose its connection.";
        public const string _strWrngMsgRadioStateEnable = "Turn the adapter's radio on?";
    }
}
