using System;
using Pritebex.DCWlan;

namespace AdapterMonitor
{
    /// <summary>
    /// One wireless adapter: wraps its device record and passes the device's events on to the
    /// tray icon and the adapter window.
    /// </summary>
    public class Adapter
    {
        private DCAdapter _device;

        /// <summary>
        /// Balloons for this adapter; the tray icon toggles it from the adapter's menu.
        /// </summary>
        private bool _notifications = true;

        public event AdapterAddRemoveEventHandler AdapterAddRemove;
        public event AdpaterConnectEventHandler AdapterConnect;
        public event RadioStateEventHandler RadioState;
        public event AdapterStatusEventHandler AdapterStatus;
        public event AdapterBallonEventHandler AdapterBalloonMessage;

        public Adapter(DCAdapter device)
        {
            _device = device;
            _device.AdapterEvent += new DCEventHandler(OnDeviceEvent);
        }

        public DCAdapter Device
        {
            get { return _device; }
        }

        public DCWlanVInterface Interface
        {
            get { return _device.wlanInterface; }
        }

        public bool Notifications
        {
            get { return _notifications; }
            set { _notifications = value; }
        }

        /// <summary>
        /// True when the adapter's first radio is on.
        /// </summary>
        public bool IsRadioOn()
        {
            return Interface.radios[0].state == DCRadioState.DCRadioState_On;
        }

        /// <summary>
        /// Starts the access point of an AP-mode adapter.
        /// </summary>
        public void ActivateAPConfig()
        {
            _device.ActivateAP();
        }

        private void OnDeviceEvent(object sender, DCEventArgs e)
        {
            switch (e.type)
            {
                case DCEventType.DCEventType_AdapterRemoval:
                    AdapterAddRemove?.Invoke(this, new TrayIconEventArgs(TrayEvent.TrayEvent_AdapterRemoval, ""));
                    break;
                case DCEventType.DCEventType_ConnectPending:
                case DCEventType.DCEVENT_CONNECTION_STATUS:
                    // This comes before the balloon message, since the window switches the tray's
                    // connection notifications here.
                    AdapterConnect?.Invoke(this, e);
                    break;
                case DCEventType.DCEVENT_ADAPTER_STATUS:
                    RadioState?.Invoke(this, e);
                    break;
                case DCEventType.DCEVENT_SIGNAL_CHANGED:
                    AdapterStatus?.Invoke(this, e);
                    break;
                default:
                    break;
            }

            // With notifications off the description is dropped: the tray still refreshes its
            // tooltip but shows no balloon.
            AdapterBalloonMessage?.Invoke(_device, _notifications ? e : new DCEventArgs(e.type, ""));
        }
    }
}
