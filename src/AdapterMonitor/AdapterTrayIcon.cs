using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Pritebex.DCWlan;
using DCAppLib;

namespace AdapterMonitor
{
    /// <summary>
    /// AdapterTrayIcon class derives from TrayIcon.
    ///  It is the class responsible for setting up the icon tray, tray icon menu
    ///  and handling all tray notifications. 
    /// </summary>
    public class AdapterTrayIcon : TrayIcon
    {
        /// <summary>
        /// Reference to adapter manager.
        /// </summary>
        private Pritebex.DCWlan.DCAdaptersManager _adapterMngr = null;

        /// <summary>
        /// Delegate for handling tray icon events.
        /// </summary>
        public TrayIconEventHandler TrayMessage;

        /// <summary>
        /// Disable or Enable connection notifications
        /// </summary>
        public bool ConnectionNotification
        {
            // Balloons appear only while this flag and the menu's notification toggle are both
            // true; clearing either one suppresses them.
            get { return _enableConnectionNotifications; }
            set { _enableConnectionNotifications = value; }
        }

        /// <summary>
        /// Reference to GUI form.
        /// </summary>
        private FrmAdapterList _frmMainGui = null;

        /// <summary>
        /// Flag to keep track of enabled state of tray notifications.
        /// </summary>
        private bool _enableNotifications = true;

        /// <summary>
        /// Flag to keep track of enabled state of tray O/S notifications.
        /// </summary>
        private bool _enableConnectionNotifications = true;
        
        /// <summary>
        /// List of current installed adapters.
        /// </summary>
        private SortedList<Guid, Adapter> _adapters = new SortedList<Guid, Adapter>();

        /// <summary>
        /// Default tray contructor. Sets the icon text, loads and sets 
        ///  the icon, enables the icon, adds a right-mouse menu, add
        ///  all associated eventhandlers.  Add the adapter manager.
        ///
        /// </summary>
        /// <returns>Nothing</returns>
        public AdapterTrayIcon()
        {
            //
            // Allow cross thread calls to clear any cross thread illeagal calls
            //
            Control.CheckForIllegalCrossThreadCalls = false;

            //
            // Initialize our text and Icon.
            //
            this.Text = GalmeRioRes._strTrayIconText;
            // The icon is loaded from an embedded resource looked up relative to this type's
            // namespace.
            this.Icon = new Icon(GetType(), "GALMETRA.ICO");
            this.Icon = CustomizeLib.GetIcon(this.Icon);
            this.Visible = true;

            //
            // Get an instance of adapter manager
            //
            try
            {
                // If construction fails, _adapterMngr stays null. RefreshAdapters then traps the
                // resulting exception and returns false, so the tray still starts, just with no
                // adapters.
                _adapterMngr = new DCAdaptersManager();
                _adapterMngr.BroadcastEvent += new Pritebex.DCWlan.DCEventHandler(AdapterManagerNotification);
            }
            catch (Exception e)
            {
                DCTrace.TRACE(e);
            }

            //
            // Register menu item event handlers then add to menu strip
            //
            this.TrayMessage += new TrayIconEventHandler(this.OnTrayMessage);

            // This must run before RefreshAdapters, because AddAdapter hangs each adapter's
            // submenu under the launch item created here. TrayMessage already holds OnTrayMessage
            // at this point, so the menu handlers find a target when they raise it.
            AddMenuItems();

            //
            // Populate adapters
            // 
            RefreshAdapters();

            AddClickEventhandlers();

            // This runs after adapters are loaded so the tooltip can list the ones already
            // connected.
            UpdateTrayText();
        }

        /// <summary>
        /// Get the adapter with the given guid
        /// </summary>
        public Adapter GetAdapter(Guid adapterGuid)
        {
            Adapter result = null;
            try
            {
                // The SortedList indexer throws for an unknown guid. The catch below turns that
                // into a null result, so callers get null both for a missing adapter and for an
                // empty list.
                if (_adapters != null && _adapters.Count > 0)
                {
                    result = _adapters[adapterGuid];
                }
            }
            catch (Exception e)
            {
                DCTrace.TRACE(e);
            }
            return result;
        }

        /// <summary>
        /// Update tray icon text
        /// </summary>
        private void UpdateTrayText()
        {
            string[] input_rssi_data = 
            {
                    GalmeRioRes._strNone,
                    GalmeRioRes._strSignalWeak,
                    GalmeRioRes._strSignalGood,
                    GalmeRioRes._strSignalStrong,
                    GalmeRioRes._strSignalExcellant 
            };

            // It is limit by the tray text length, which defined by .NET
            string tmpText = "";
            IList<Guid> adapterIDs = _adapters.Keys;

            bool bConnected = false;            
            foreach (Guid adapterID in adapterIDs)
            {
                Adapter adapter = _adapters[adapterID];
                if (adapter.Interface.connectionStatus == DCConnectionStatus.DCConnectionStatus_Connected)
                {
                    tmpText += adapter.Interface.currentSSID + "\n";
                    // The strength value is used directly as an index into the five labels above,
                    // so it must lie between 0 and 4. For example, 2 selects the "good" label.
                    tmpText += GalmeRioRes._strTrayMouseoverSignal + input_rssi_data[(int)(adapter.Interface.currentSignal.strength)] + "\n";
                    tmpText += GalmeRioRes._strTrayMouseoverChannel + adapter.Interface.currentChannel.ToString() + "\n\n";
                    bConnected = true;
                }
            }

            // Only connected adapters are listed. When none is connected, the tooltip falls back
            // to the plain icon text.
            this.Text = (bConnected )
                        ? GalmeRioRes._strTrayMouseoverCurrentCon + "\n\n" + tmpText
                        : GalmeRioRes._strTrayIconText;
        }

        private void AddClickEventhandlers()
        {
            this.Click += new EventHandler(OnClickIcon);
            this.DoubleClick+=new EventHandler(OnDoubleClickIcon);
            this.BalloonClick += new EventHandler(this.OnClickBalloon);
        }

        /// <summary>
        /// This function creates a right-mouse tryicon menu and adds all menu
        /// items and the appropriate handlers for showing the menu.
        /// </summary>
        private void AddMenuItems()
        {
            // menu strings
            string[] menuItemStrings = new string[]
            {
                GalmeRioRes._strMenuExit,
                GalmeRioRes._strMenuHelp,
                GalmeRioRes._strTrayMenuStartCyviNia,
                GalmeRioRes._strTrayMenuOpenConMngr,
                GalmeRioRes._strMenuDisableNotification,
                GalmeRioRes._strMenuAbout
            };

            // tray menu handlers
            EventHandler[] menuItemEvents = new EventHandler[]
            {
                new EventHandler(this.OnExit),
                new EventHandler(this.OnHelp),
                null,
                new EventHandler(this.OnOpenAdapterMonitor),
                new EventHandler(this.OnEnableDisableNotification),
                new EventHandler(this.OnAbout)
            };

            // The two arrays are parallel, so entry i of menuItemStrings gets handler i. The third
            // entry has no handler because it only serves as the parent for per-adapter submenus.
            // Reordering one array without the other attaches the wrong actions.
            int i = 0;

            // Setup a new context menu
            this.ContextMenu = new ContextMenu();
            foreach (string tmp in menuItemStrings)
            {
                MenuItem newMenu = new MenuItem(tmp, menuItemEvents[i++]);
                // Name is set to the label because Menu.Find matches by Name. AddAdapter and the
                // notification toggle both locate items this way.
                newMenu.Name = tmp;
                this.ContextMenu.MenuItems.Add(newMenu);
            }
        }

        #region "Event handlers"
        private void OnClickIcon(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(TrayEvent.TrayEvent_Click, "");
            TrayMessage(this, tmp);
        }

        private void OnDoubleClickIcon(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(TrayEvent.TrayEvent_DoubleClick, "");
            TrayMessage(this, tmp);
        }

        private void OnClickBalloon(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(TrayEvent.TrayEvent_ClickBalloon, "");
            TrayMessage(this, tmp);
        }


        /// <summary>
        /// Close AdapterMonitor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExit(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(
                                        TrayEvent.TrayEvent_Exit,
                                        "");
            TrayMessage(this, tmp);
        }

        private void OnOpenAdapterMonitor(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(
                                        TrayEvent.TrayEvent_OpenAM,
                                        "");
            this.TrayMessage(this, tmp);
        }

        /// <summary>
        /// Start Client Utilities
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartACU(object sender, EventArgs e)
        {
            // Launch client utility
            Adapter adapter = null;
            try
            {
                // Tag holds the Adapter stored by AddAdapter. If the cast fails, a null adapter is
                // passed on.
                adapter = (Adapter)((MenuItem)sender).Tag;
            }
            catch (Exception ex)
            {
                DCTrace.TRACE(ex);
            }

            TrayIconEventArgs tmp = new TrayIconEventArgs(
                                        TrayEvent.TrayEvent_LaunchACU,
                                        "");

            // The adapter, not the tray icon, is the sender. OnTrayMessage relies on this and
            // casts sender to Adapter for TrayEvent_LaunchACU.
            TrayMessage(adapter, tmp);
        }


        /// <summary>
        /// Enable or Disable AdapterMonitor Notification 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnableDisableNotification(object sender, EventArgs e)
        {
            // Toggle the flag
            _enableNotifications = !_enableNotifications;

            // Update it also in Menu
            MenuItem[] newMenu = this.ContextMenu.MenuItems.Find(
                _enableNotifications ? GalmeRioRes._strMenuEnableNotification : GalmeRioRes._strMenuDisableNotification, 
                false);
            // The item is found by its label before the toggle: once notifications are re-enabled,
            // it still reads "enable". Text and Name are then both set to the opposite label, so
            // the next Find matches again.
            if (newMenu != null && newMenu.Length > 0)
            {
                newMenu[0].Text = newMenu[0].Name = _enableNotifications ?
                    GalmeRioRes._strMenuDisableNotification : GalmeRioRes._strMenuEnableNotification;
            }
        }


        /// <summary>
        /// Show AdapterMonitor about box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAbout(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(TrayEvent.TrayEvent_ClickAbout, "");
            TrayMessage(this, tmp);
        }
        #endregion "Event handlers"

        #region "AP Manager functions"

        public DCAdaptersManager AdaptersManager
        {
            get
            {
                return _adapterMngr;
            }
        }

        /// <summary>
        /// This function will enumerate all current adapters and add them 
        ///  to the tray icon menus. Any exceptions are trapped and returns 
        ///  if we can and can not get an interface.
        /// </summary>
        /// <returns>true if able to enumerate interfaces</returns>
        private bool RefreshAdapters()
        {
            DCAdapter[] tmp = null;
            try
            {
                // If the manager was never created, this throws and is traced, and the method
                // returns false without touching the menu.
                tmp = this._adapterMngr.m_adapters;
            }
            catch (Exception e)
            {
                 DCTrace.TRACE(e);
            }

            if (tmp == null)
            {
                return false;
            }

            // AddAdapter skips guids already present, so this can be re-run on every arrival or
            // radio change without duplicating entries.
            foreach (DCAdapter adap in tmp)
            {
                AddAdapter(adap);
            }
            return true;
        }
        #endregion "AP Manager functions"

        /// <summary>
        /// Register Gui notifications to tray and all adapters
        /// </summary>
        /// <param name="frmMainGui"></param>
        public void RegisterGUINotifications(ref FrmAdapterList frmMainGui)
        {
            //keep the form instance
            _frmMainGui = frmMainGui;
            // Register Gui notifications to tray, once, whether or not an adapter is present
            this.TrayMessage += new TrayIconEventHandler(_frmMainGui.OnTrayMessage);
            // Adapters added before a form is registered get the form's adapter handlers here.
            // Adapters added later get them through RegisterAdapterNotifications.
            IList<Guid> adapterIDs = _adapters.Keys;
            foreach (Guid adapterID in adapterIDs)
            {
                Adapter adapter = _adapters[adapterID];
                // Register Gui notifications to adapter
                RegisterGUINotifications(ref adapter);
            }
            //process adapter arrival event; there is no manager when the constructor failed to get one
            if (_adapterMngr != null)
            {
                _adapterMngr.BroadcastEvent += new DCEventHandler(_frmMainGui.AdapterManagerNotification);
            }
        }

        /// <summary>
        /// Register Gui notifications to one adapter
        /// </summary>
        /// <param name="adapter"></param>
        private void RegisterGUINotifications(ref Adapter adapter)
        {
            // Nothing is registered until a form has been passed to the public overload, so this
            // is a no-op for adapters found during construction.
            if (adapter != null && _frmMainGui != null)
            {
                // Register Gui notifications to adapters
                adapter.AdapterAddRemove += new AdapterAddRemoveEventHandler(_frmMainGui.OnAdapterAddRemove);
                adapter.AdapterConnect += new AdpaterConnectEventHandler(_frmMainGui.OnAdapterConnect);
                adapter.RadioState += new RadioStateEventHandler(_frmMainGui.OnRadioState);
                adapter.AdapterStatus += new AdapterStatusEventHandler(_frmMainGui.OnAdapterStatus);
            }
        }

        private void RegisterAdapterNotifications(ref Adapter adapter)
        {
            // The tray always listens for balloon and add/remove events, whether or not a form is
            // attached.
            adapter.AdapterBalloonMessage += new AdapterBallonEventHandler(this.OnBalloonMessage);
            adapter.AdapterAddRemove += new AdapterAddRemoveEventHandler(this.OnAdapterAddRemove);
            RegisterGUINotifications(ref adapter);
        }

        /// <summary>
        /// Add to adapter list and populate it to the menu.
        /// </summary>
        /// <param name="adapter"></param>
        private void AddAdapter(DCAdapter adapter)
        {
            // Already in list?
            Guid id = adapter.guid;
            // A duplicate guid is ignored, so neither the list nor the menu ever holds the same
            // adapter twice.
            if (!_adapters.ContainsKey(id))
            {
                // Add it to the list
                Adapter adap = new Adapter(adapter);
                _adapters.Add(id, adap);
                // Register adapter notifications for tray
                RegisterAdapterNotifications(ref adap);

                // Add to Tray menu
                MenuItem[] newMenu = this.ContextMenu.MenuItems.Find(GalmeRioRes._strTrayMenuStartCyviNia, false);
                if (newMenu != null && newMenu.Length > 0)
                {
                    // The submenu's Name is the device name. RemoveAdapter later finds it by that
                    // name with a search of all child menus, and tells it by its Tag.
                    string tmp = _adapters[id].Device.name;
                    MenuItem sub = new MenuItem(tmp, new EventHandler(this.OnStartACU));
                    sub.Name = tmp;
                    sub.Tag = _adapters[id];
                    newMenu[0].MenuItems.Add(sub);
                }
            }
        }

        private void RemoveAdapter(DCAdapter adapter)
        {
            // Already in list?
            Guid id = adapter.guid;
            // Unknown guids are ignored, so a repeated removal notice does nothing.
            if (_adapters.ContainsKey(id))
            {
                // Remove from list
                Adapter removed = _adapters[id];
                _adapters.Remove(id);
                // Remove from Tray menu
                MenuItem[] newMenu = Array.FindAll(this.ContextMenu.MenuItems.Find(adapter.name, true), item => item.Tag == removed);
                // Two adapters may share a device name, so only the item tagged with this adapter
                // is removed. Disposing a MenuItem also detaches it from its parent menu.
                if (newMenu != null && newMenu.Length > 0)
                {
                    // Remove sub menu
                    newMenu[0].Dispose();
                }
            }
        }

        #region "TrayMessage event handlers"

        /// <summary>
        /// This function will handle tray message events.  This actually
        /// marshals the message between the tray icon thread and
        /// whatever thread this function is instantiated on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnTrayMessage(object sender, TrayIconEventArgs e)
        {
            // Only Exit and LaunchACU act here; the other events are left to any other
            // subscribers, such as the main form.
            switch(e.Event)
            {
                case TrayEvent.TrayEvent_DoubleClick:
                    break;
                case TrayEvent.TrayEvent_Click:
                    break;
                case TrayEvent.TrayEvent_ClickBalloon:
                    break;
                case TrayEvent.TrayEvent_Exit:
                    // This ends the message loop of the thread that raised the event.
                    Application.ExitThread();
                    break;
                case TrayEvent.TrayEvent_OpenAM:
                    break;
                case TrayEvent.TrayEvent_LaunchDC:
                    break;
                case TrayEvent.TrayEvent_LaunchACU:
                    // Start client utility
                    Adapter adapter = (Adapter)sender;
                    FrmAdapterList.StartACU(adapter.Device);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handle icon message events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnIconMessage(object sender, AdapterIconEventArgs e)
        {
            AdapterIcon aIcon = (AdapterIcon)sender;
            // GetAdapter gives null for an adapter already removed, whose menu may still be open.
            Adapter adapter = GetAdapter(aIcon.Adapter.guid);
            if (adapter == null)
            {
                return;
            }
            DCWlanVInterface wlanIntf = adapter.Interface;
            switch (e.Event)
            {
                case AdapterIconEvent.AdapterIconEvent_RadioState:
                    // The current state is read first so the dialog text and the requested state
                    // are both its opposite.
                    bool bRadioOn = adapter.IsRadioOn();
                    string wrning = bRadioOn ?
                        GalmeRioRes._strWrngMsgRadioStateDisable : GalmeRioRes._strWrngMsgRadioStateEnable;

                    // Turn (on/off) the radio
                    if (MessageBox.Show(wrning,
                                        GalmeRioRes._strWrngCapRadioState,
                                        MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {

                        if (SetRadioState(ref wlanIntf, bRadioOn ? DCRadioState.DCRadioState_Off : DCRadioState.DCRadioState_On))
                        {
                            // All radios were switched, but only the first is checked to decide
                            // whether AP-mode configuration starts. Nothing starts when the radio
                            // was turned off.
                            if (wlanIntf.radios[0].state == DCRadioState.DCRadioState_On
                                && adapter.Device.type == DCMode.DCMode_AP)
                            {
                                // Start profile(AP mode only) manager
                                adapter.ActivateAPConfig();
                            }

                            // Refresh GUI
                            aIcon.InitWlanData(adapter);
                            // This adds only adapters not already listed; existing entries and
                            // their menus are kept.
                            RefreshAdapters();
                        }
                    }
                    break;

                case AdapterIconEvent.AdapterIconEvent_Notifications:
                    // This toggles notifications for this adapter only; the tray-wide flags are
                    // unchanged.
                    adapter.Notifications = !adapter.Notifications;
                    break;

                default:
                    break;
            }
        }
        #endregion "TrayMessage event handlers"

        #region "AP Manager event handlers"

        /// <summary>
        /// Show adapter notifications as a balloon and refresh the tray text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnBalloonMessage(object sender, DCEventArgs e)
        {
            // Empty descriptions and connect-pending events never raise a balloon, even when
            // notifications are enabled.
            if (this._enableNotifications && this.ConnectionNotification && e.description != "" && e.type != DCEventType.DCEventType_ConnectPending)
            {
                DCAdapter adap = (DCAdapter)sender;
                // A null sender gives text that starts with an empty line before the description.
                string adapStr = ((adap != null) ? adap.name : "");
                string s = adapStr + "\n" + e.description;
                ShowBalloon(GalmeRioRes._strTrayBalloonCaption,
                            s,
                            NotifyInfoFlags.Info,
                            2000);
            }

            // The tooltip is refreshed on every adapter message, even when the balloon is
            // suppressed.
            UpdateTrayText();
        }

        public void OnAdapterAddRemove(object sender, TrayIconEventArgs e)
        {
            Adapter adapter = (Adapter)sender;
            switch (e.Event)
            {
                case TrayEvent.TrayEvent_AdapterArrival:
                    // Arrival and removal use the adapter's device record, whose guid keys
                    // _adapters and whose name keys the submenu.
                    AddAdapter(adapter.Device);
                    break;

                case TrayEvent.TrayEvent_AdapterRemoval:
                    RemoveAdapter(adapter.Device);
                    break;

                default:
                    break;
            }
        }

        public void AdapterManagerNotification(object sender, DCEventArgs e)
        {
            // Only arrivals are handled here; removals reach the tray through each adapter's
            // AdapterAddRemove event.
            switch (e.type)
            {
                case DCEventType.DCEventType_AdapterArrival:
                    {
                        // Refresh Route to display
                        RefreshAdapters();
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// This function shows help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelp(object sender, EventArgs e)
        {
            TrayIconEventArgs tmp = new TrayIconEventArgs(TrayEvent.TrayEvent_ClickHelp, "");
            TrayMessage(this, tmp);
        }

        /// <summary>
        /// This function sets radio state
        /// </summary>
        /// <param name="wlanIntf"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool SetRadioState(ref DCWlanVInterface wlanIntf, DCRadioState state)
        {
            try
            {
                DCTrace.TRACE(TR_LVL.DBG1, "Set raido state to :" + state);
                DCRadio[] radios = wlanIntf.radios;

                // Every radio on the interface is set to the same state, index by index.
                for (uint i = 0; i < radios.Length; i++)
                {
                    wlanIntf.SetSoftwareRadioState(i, state);
                }
            }
            catch (DCException e)
            {
                DCTrace.TRACE(e);
                // Any failure returns false, even if some radios were already switched before the
                // exception.
                return false;
            }
            catch
            {
                DCTrace.TRACE(TR_LVL.DBG1, "Unknow exception when call SetRadioState.");
                return false;
            }

            return true;
        }
        #endregion "AP Manager event handlers"
    }    
}
