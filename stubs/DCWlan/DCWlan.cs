// Stand-in for the maker's WLAN device library (Pritebex.DCWlan), which can't be had here.
// The adapters and their state live in a text file named by the environment variable DCWLAN_FILE,
// one adapter a line: guid|name|bus|mode|status|ssid|signal|channel|radio ('#' starts a comment).
// The manager reads it when created and again about once a second, and raises an event for each
// difference; radio and access-point changes made through it are written back to the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Pritebex.DCWlan
{
    #region Enumerations

    public enum DCEventType
    {
        DCEventType_AdapterArrival = 0,
        /// <summary>
        /// The same event as DCEventType_AdapterArrival, under the name the adapter window uses.
        /// </summary>
        DCEVENT_ADAPTERS_CHANGED = DCEventType_AdapterArrival,
        DCEventType_AdapterRemoval,
        DCEventType_ConnectPending,
        DCEVENT_CONNECTION_STATUS,
        DCEVENT_SIGNAL_CHANGED,
        DCEVENT_ADAPTER_STATUS
    }

    /// <summary>
    /// The order follows the status words of the device file.
    /// </summary>
    public enum DCConnectionStatus
    {
        DCCONSTATUS_DISCONNECTED = 0,
        DCCONSTATUS_ASSOCIATING,
        DCCONSTATUS_AUTHENTICATING,
        DCCONSTATUS_ASSOCIATED,
        DCCONSTATUS_CONNECTED,
        DCCONSTATUS_UNKNOWN,
        DCConnectionStatus_Connected = DCCONSTATUS_CONNECTED
    }

    public enum DCSignalStrength
    {
        DCSIGNAL_UNKNOWN = -1,
        DCSIGNAL_NONE = 0,
        DCSIGNAL_WEAK,
        DCSIGNAL_GOOD,
        DCSIGNAL_STRONG,
        DCSIGNAL_EXCELLENT
    }

    public enum DCMode
    {
        DCMode_Station = 0,
        DCMode_AP
    }

    public enum DCBusType
    {
        DCBus_USB = 0,
        DCBus_CardBus
    }

    public enum DCRadioState
    {
        DCRadioState_Off = 0,
        DCRadioState_On
    }

    #endregion

    #region Events

    public delegate void DCEventHandler(object sender, DCEventArgs e);

    public class DCEventArgs : EventArgs
    {
        public DCEventType type;
        public string description;

        public DCEventArgs(DCEventType eventType, string eventDescription)
        {
            type = eventType;
            description = eventDescription;
        }
    }

    public class DCException : Exception
    {
        public DCException(string message) : base(message)
        {
        }
    }

    #endregion

    #region Device objects

    public class DCSignal
    {
        public DCSignalStrength strength;
    }

    public class DCRadio
    {
        public DCRadioState state;
    }

    /// <summary>
    /// The WLAN interface of one adapter; the device has one radio.
    /// </summary>
    public class DCWlanVInterface
    {
        public DCConnectionStatus connectionStatus;
        public string currentSSID;
        public DCSignal currentSignal = new DCSignal();
        public int currentChannel;
        public DCRadio[] radios = new DCRadio[] { new DCRadio() };

        internal DCAdapter _adapter;

        public void SetSoftwareRadioState(uint index, DCRadioState state)
        {
            if (index >= radios.Length)
            {
                throw new DCException("No radio " + index);
            }
            radios[index].state = state;
            _adapter.Save();
            _adapter.Raise(DCEventType.DCEVENT_ADAPTER_STATUS, "");
        }
    }

    public class DCAdapter
    {
        public Guid guid;
        public string name;
        public DCMode type;
        public DCBusType busType;
        public DCWlanVInterface wlanInterface = new DCWlanVInterface();

        /// <summary>
        /// This adapter's own events: removal, connection, signal and radio changes.
        /// </summary>
        public event DCEventHandler AdapterEvent;

        internal DCAdaptersManager _manager;

        /// <summary>
        /// Starts the access point: the adapter becomes connected.
        /// </summary>
        public void ActivateAP()
        {
            wlanInterface.connectionStatus = DCConnectionStatus.DCCONSTATUS_CONNECTED;
            Save();
            Raise(DCEventType.DCEVENT_CONNECTION_STATUS, DCAdaptersManager.StatusDescription(wlanInterface));
        }

        internal void Save()
        {
            _manager.Write(this);
        }

        internal void Raise(DCEventType eventType, string description)
        {
            AdapterEvent?.Invoke(this, new DCEventArgs(eventType, description));
        }
    }

    #endregion

    public class DCAdaptersManager
    {
        private static readonly string[] BusNames = { "USB", "CardBus" };
        private static readonly string[] ModeNames = { "Station", "AP" };
        private static readonly string[] StatusNames = { "Disconnected", "Associating", "Authenticating", "Associated", "Connected", "Unknown" };
        private static readonly string[] StatusTexts = { "Disconnected from ", "Associating with ", "Authenticating with ", "Associated with ", "Connected to ", "Unknown status on " };
        private static readonly string[] RadioNames = { "Off", "On" };

        public DCAdapter[] m_adapters = new DCAdapter[0];

        /// <summary>
        /// Adapter arrivals (DCEventType_AdapterArrival, also named DCEVENT_ADAPTERS_CHANGED).
        /// </summary>
        public event DCEventHandler BroadcastEvent;

        private readonly string _file = Environment.GetEnvironmentVariable("DCWLAN_FILE");
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly Timer _timer;
        private int _pollPending;

        public DCAdaptersManager()
        {
            Poll();
            _timer = new Timer(OnTimer, null, 1000, 1000);
        }

        private void OnTimer(object state)
        {
            // The program's handlers touch controls, so the file is read on the creating thread;
            // a poll still waiting there is not posted again.
            if (_context == null)
            {
                Poll();
            }
            else if (Interlocked.Exchange(ref _pollPending, 1) == 0)
            {
                _context.Post(delegate { _pollPending = 0; Poll(); }, null);
            }
        }

        internal static string StatusDescription(DCWlanVInterface intf)
        {
            return StatusTexts[(int)intf.connectionStatus] + intf.currentSSID;
        }

        private List<string[]> ReadFile()
        {
            List<string[]> lines = new List<string[]>();
            try
            {
                if (!string.IsNullOrEmpty(_file) && File.Exists(_file))
                {
                    foreach (string line in File.ReadAllLines(_file))
                    {
                        if (LineGuid(line) != Guid.Empty)
                        {
                            lines.Add(line.Split('|'));
                        }
                    }
                }
            }
            catch (IOException)
            {
                // The file is being written; the next poll reads it.
                return null;
            }
            return lines;
        }

        /// <summary>
        /// The guid of an adapter line; Guid.Empty for a comment or a line of another form.
        /// </summary>
        private static Guid LineGuid(string line)
        {
            string[] fields = line.Split('|');
            Guid id;
            return !line.TrimStart().StartsWith("#") && fields.Length == 9 && Guid.TryParse(fields[0], out id) ? id : Guid.Empty;
        }

        private void Poll()
        {
            List<string[]> lines = ReadFile();
            if (lines == null)
            {
                return;
            }
            List<DCAdapter> adapters = new List<DCAdapter>(m_adapters);
            foreach (DCAdapter gone in adapters.FindAll(a => !lines.Exists(l => new Guid(l[0]) == a.guid)))
            {
                adapters.Remove(gone);
                m_adapters = adapters.ToArray();
                gone.Raise(DCEventType.DCEventType_AdapterRemoval, "Adapter removed");
            }
            foreach (string[] fields in lines)
            {
                DCAdapter adapter = adapters.Find(a => a.guid == new Guid(fields[0]));
                if (adapter == null)
                {
                    adapter = new DCAdapter { guid = new Guid(fields[0]), _manager = this };
                    adapter.wlanInterface._adapter = adapter;
                    Update(adapter, fields, false);
                    adapters.Add(adapter);
                    m_adapters = adapters.ToArray();
                    BroadcastEvent?.Invoke(this, new DCEventArgs(DCEventType.DCEventType_AdapterArrival, ""));
                }
                else
                {
                    Update(adapter, fields, true);
                }
            }
        }

        /// <summary>
        /// Sets the adapter from its line and, when raise is set, raises an event for each change.
        /// </summary>
        private static void Update(DCAdapter adapter, string[] fields, bool raise)
        {
            DCWlanVInterface intf = adapter.wlanInterface;
            DCConnectionStatus status = (DCConnectionStatus)Math.Max(0, Array.IndexOf(StatusNames, fields[4]));
            int signal;
            DCSignalStrength strength = int.TryParse(fields[6], out signal) ? (DCSignalStrength)signal : DCSignalStrength.DCSIGNAL_UNKNOWN;
            DCRadioState radio = (DCRadioState)Math.Max(0, Array.IndexOf(RadioNames, fields[8]));
            bool statusChanged = intf.connectionStatus != status;
            bool signalChanged = intf.currentSignal.strength != strength;
            bool radioChanged = intf.radios[0].state != radio;

            adapter.name = fields[1];
            adapter.busType = (DCBusType)Math.Max(0, Array.IndexOf(BusNames, fields[2]));
            adapter.type = (DCMode)Math.Max(0, Array.IndexOf(ModeNames, fields[3]));
            intf.connectionStatus = status;
            intf.currentSSID = fields[5];
            intf.currentSignal.strength = strength;
            int.TryParse(fields[7], out intf.currentChannel);
            intf.radios[0].state = radio;

            if (raise && statusChanged)
            {
                bool pending = status == DCConnectionStatus.DCCONSTATUS_ASSOCIATING || status == DCConnectionStatus.DCCONSTATUS_AUTHENTICATING;
                adapter.Raise(pending ? DCEventType.DCEventType_ConnectPending : DCEventType.DCEVENT_CONNECTION_STATUS, StatusDescription(intf));
            }
            if (raise && signalChanged)
            {
                adapter.Raise(DCEventType.DCEVENT_SIGNAL_CHANGED, "");
            }
            if (raise && radioChanged)
            {
                adapter.Raise(DCEventType.DCEVENT_ADAPTER_STATUS, "");
            }
        }

        /// <summary>
        /// Writes the adapter's state to its line of the file.
        /// </summary>
        internal void Write(DCAdapter adapter)
        {
            List<string> lines = new List<string>(string.IsNullOrEmpty(_file) || !File.Exists(_file) ? new string[0] : File.ReadAllLines(_file));
            int index = lines.FindIndex(l => LineGuid(l) == adapter.guid);
            if (index < 0)
            {
                throw new DCException("Adapter " + adapter.name + " is no longer present");
            }
            DCWlanVInterface intf = adapter.wlanInterface;
            lines[index] = string.Join("|", adapter.guid.ToString(), adapter.name, BusNames[(int)adapter.busType], ModeNames[(int)adapter.type],
                                       StatusNames[(int)intf.connectionStatus], intf.currentSSID,
                                       intf.currentSignal.strength == DCSignalStrength.DCSIGNAL_UNKNOWN ? "Unknown" : ((int)intf.currentSignal.strength).ToString(),
                                       intf.currentChannel.ToString(), RadioNames[(int)intf.radios[0].state]);
            File.WriteAllLines(_file, lines);
        }
    }
}
