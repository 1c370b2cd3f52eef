using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pritebex.DCWlan;

namespace AdapterMonitor
{
    /// <summary>
    /// The data of one adapter's row in the adapter list, and the row's own menu.
    /// </summary>
    public class AdapterIcon
    {
        /// <summary>
        /// Signal labels indexed by DCSignalStrength 0 to 4.
        /// </summary>
        public static string[] strSignal =
        {
            AWiCMgrRes._strSignalNone,
            AWiCMgrRes._strSignalWeak,
            AWiCMgrRes._strSignalGood,
            AWiCMgrRes._strSignalStrong,
            AWiCMgrRes._strSignalExcellent
        };

        /// <summary>
        /// Connection status texts, as the window shows them; any other status is unknown.
        /// </summary>
        private static Dictionary<DCConnectionStatus, string> strConnectionStatus = new Dictionary<DCConnectionStatus, string>
        {
            { DCConnectionStatus.DCCONSTATUS_ASSOCIATED, AWiCMgrRes._strConStatusAssociated },
            { DCConnectionStatus.DCCONSTATUS_ASSOCIATING, AWiCMgrRes._strConStatusAssociating },
            { DCConnectionStatus.DCCONSTATUS_AUTHENTICATING, AWiCMgrRes._strConStatusAuthenticating },
            { DCConnectionStatus.DCCONSTATUS_CONNECTED, AWiCMgrRes._strConStatusConnected },
            { DCConnectionStatus.DCCONSTATUS_DISCONNECTED, AWiCMgrRes._strConStatusDisconnected }
        };

        private Adapter _adapterObj;
        private DCAdapter _adapter;
        private string _connectionStatus;
        private DCConnectionStatus _prevConnectionStatus;
        private string _signalStrength;
        private DCSignalStrength _prevSignalStrength;
        private string _mode;
        private string _radioState;

        /// <summary>
        /// Raised by the row's menu items; the tray icon's handler runs before the window's.
        /// </summary>
        public event AdapterIconEventHandler IconMessage;

        public AdapterIcon(Adapter adapter)
        {
            _adapterObj = adapter;
            _adapter = adapter.Device;
            _prevConnectionStatus = adapter.Interface.connectionStatus;
            if (!strConnectionStatus.TryGetValue(_prevConnectionStatus, out _connectionStatus))
            {
                _connectionStatus = AWiCMgrRes._strUnknown;
            }
            InitWlanData(adapter);
        }

        #region Properties

        public DCAdapter Adapter
        {
            get { return _adapter; }
            set { _adapter = value; }
        }

        public string ConnectionStatus
        {
            get { return _connectionStatus; }
            set { _connectionStatus = value; }
        }

        public DCConnectionStatus PrevConnectionStatus
        {
            get { return _prevConnectionStatus; }
            set { _prevConnectionStatus = value; }
        }

        public string SignalStrength
        {
            get { return _signalStrength; }
            set { _signalStrength = value; }
        }

        public DCSignalStrength PrevSignalStrength
        {
            get { return _prevSignalStrength; }
            set { _prevSignalStrength = value; }
        }

        public string Mode
        {
            get { return _mode; }
        }

        public string RadioState
        {
            get { return _radioState; }
        }

        /// <summary>
        /// The adapter's own balloon setting.
        /// </summary>
        public bool Notification
        {
            get { return _adapterObj.Notifications; }
        }

        #endregion

        /// <summary>
        /// Reads the signal, mode and radio state of the adapter.
        /// </summary>
        public void InitWlanData(Adapter adapter)
        {
            _adapterObj = adapter;
            _prevSignalStrength = adapter.Interface.currentSignal.strength;
            // Only values 0 to 4 index strSignal; any other value shows the unknown text.
            int index = (int)_prevSignalStrength;
            _signalStrength = index < 5 && index > -1 ? strSignal[index] : AWiCMgrRes._strUnknown;
            _mode = adapter.Device.type == DCMode.DCMode_AP ? AWiCMgrRes._strModeAccessPoint : AWiCMgrRes._strModeStation;
            _radioState = adapter.IsRadioOn() ? AWiCMgrRes._strRadioStateOn : AWiCMgrRes._strRadioStateOff;
        }

        /// <summary>
        /// The row's menu: start the client utility, radio and notifications, with labels that
        /// follow the current state.
        /// </summary>
        public ContextMenuStrip GetContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(AWiCMgrRes._strMenuStartACU, null, new EventHandler(OnClickStartACU));
            menu.Items.Add(_adapterObj.IsRadioOn() ? AWiCMgrRes._strMenuDisableRadio : AWiCMgrRes._strMenuEnableRadio,
                           null, new EventHandler(OnClickDisableRadio));
            menu.Items.Add(Notification ? AWiCMgrRes._strMenuDisableNotification : AWiCMgrRes._strMenuEnableNotification,
                           null, new EventHandler(OnClickNotifications));
            return menu;
        }

        #region Menu handlers

        private void OnClickStartACU(object sender, EventArgs e)
        {
            IconMessage?.Invoke(this, new AdapterIconEventArgs(AdapterIconEvent.AdapterIconEvent_LaunchACU));
        }

        public void OnClickDisableRadio(object sender, EventArgs e)
        {
            IconMessage?.Invoke(this, new AdapterIconEventArgs(AdapterIconEvent.AdapterIconEvent_RadioState));
        }

        public void OnClickNotifications(object sender, EventArgs e)
        {
            IconMessage?.Invoke(this, new AdapterIconEventArgs(AdapterIconEvent.AdapterIconEvent_Notifications));
        }

        #endregion
    }
}
