/*
 * Keeps a window that lists wireless adapters, one row per device, and mirrors their connection,
 * signal, mode and radio state as events arrive from the tray icon, the adapter manager and each
 * adapter's icon object. Each device GUID maps to one AdapterIcon in _adapterIcon, and the same
 * object is stored as the Tag of its list row, so toolbar, menu and mouse handlers reach the
 * adapter through the selected row. Adapter events pass through AddAdapterIcon, RemoveAdapterIcon
 * and the update handlers, which mostly compare with the previous value before rewriting a column.
 * A close started by the user only hides the window, while a Windows end-of-session message or the
 * Exit item leaves through Application calls. Help and the external utility are found through an
 * install path read from the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pritebex.DCWlan;
using Microsoft.Win32;
using DCAppLib;

namespace AdapterMonitor
{
    public class FrmAdapterList : Form
    {
        /// <summary>
        /// Container that owns the two image lists created in InitializeComponent; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList largeImageList;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startAWiCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableRadioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableNotificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutAWiCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownView;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItemLargeicon;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItemDetails;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItemSmallicon;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItemList;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItemTile;
        private System.Windows.Forms.ToolStripButton toolStripHelp;
        private System.Windows.Forms.ToolStripButton toolStripACU;
        private System.Windows.Forms.ToolStripButton toolStripRadio;
        private System.Windows.Forms.ToolStripButton toolStripNotify;
        private System.Windows.Forms.ToolStripButton toolStripRefresh;
        private System.Windows.Forms.ToolStrip toolStripView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Custom list control with one row per adapter; the handlers below read the selected row's
        /// Tag as an AdapterIcon.
        /// </summary>
        private AdapterList adapterListView;
        private Label lblDriverProviderVal;
        private Label lblDriverDateVal;
        private Label lblDriverVersionVal;
        private Label lblDriverDate;
        private Label lblDriverVersion;
        private Label lblDriverProvider;
        private PictureBox picAdapterLogo;
        private PictureBox picAdapterIcon;

        /// <summary>
        /// Supplied by the caller; it gives access to the adapter manager and the Adapter objects,
        /// and it also receives every icon's IconMessage events.
        /// </summary>
        private AdapterTrayIcon _trayIcon;

        /// <summary>
        /// Windows message sent when a session ends; handled in WndProc.
        /// </summary>
        const int WM_ENDSESSION = 0x0016;
        /// <summary>
        /// Flag values compared against the absolute value of lParam in WndProc.
        /// </summary>
        const long ENDSESSION_CLOSEAPP = 0x00000001;
        const long ENDSESSION_LOGOFF   = 0x80000000;

        /// <summary>
        /// One About window, reused until it is disposed.
        /// </summary>
        private About _frmAbout;
        /// <summary>
        /// Maps a device GUID to its AdapterIcon. AddAdapterIcon and RemoveAdapterIcon change this
        /// map and the list rows together, so its keys match the rows shown. It is ordered by GUID,
        /// not by display order.
        /// </summary>
        SortedList<Guid, AdapterIcon> _adapterIcon = new SortedList<Guid,AdapterIcon>();

        public FrmAdapterList(ref AdapterTrayIcon trayIcon)
        {
            // The designer controls must exist before InitList hands the list view the image lists
            // and the container, and the list view must be initialised before columns and rows are
            // added.
            InitializeComponent();

            // List view stuff
            adapterListView.InitList(components, ref largeImageList, ref smallImageList);

            // Assigned before RefreshAdapters, which reads the adapter manager through it.
            _trayIcon = trayIcon;
            string[] subMenuItemsName = new [] { AWiCMgrRes._strColAdapterName, 
                                                      AWiCMgrRes._strColConStatus, 
                                                      AWiCMgrRes._strColSigStrength,
                                                      AWiCMgrRes._strColOpMode,      
                                                      AWiCMgrRes._strColRadioState };
            // Column names are passed in display order: name, connection status, signal strength,
            // operation mode, radio state.
            adapterListView.SetColumns(subMenuItemsName);

            // List Adapters.
            RefreshAdapters();
        }
        
        /// <summary>
        /// Adds a row for each adapter the manager reports, or refreshes the row it already has. It
        /// never removes rows, so an adapter that drops out of the array keeps its row until an
        /// AdapterRemoval event arrives. A failure while reading the array is traced and the
        /// refresh ends with nothing changed.
        /// </summary>
        private void RefreshAdapters()
        {
            DCAdapter[] adapterList = null;

            try
            {
                adapterList = _trayIcon.AdaptersManager.m_adapters;
            }
            catch (Exception ex)
            {
                DCTrace.TRACE(ex);
            }

            // A null array, from the manager or after an exception, leaves the list as it is.
            if (adapterList == null)
                return;

            foreach (DCAdapter device in adapterList)
            {
                // The tray icon's Adapter object is looked up by GUID, and AddAdapterIcon then
                // chooses between a new row and an update.
                AddAdapterIcon(_trayIcon.GetAdapter(device.guid));
            }
        }

        private void FrmAdapterList_Activated(object sender, EventArgs e)
        {            
        }

        #region Tray events handler
        /// <summary>
        /// Open and double-click restore and show the window. Exit closes it through
        /// FrmAdapterList_FormClosing, and About and Help reuse the menu handlers. All other tray
        /// events are ignored.
        /// </summary>
        public void OnTrayMessage(object sender, TrayIconEventArgs e)
        {
            switch (e.Event)
            {
                case TrayEvent.TrayEvent_OpenAM:
                case TrayEvent.TrayEvent_DoubleClick:
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    break;
                case TrayEvent.TrayEvent_Exit:
                    Close();
                    break;
                case TrayEvent.TrayEvent_ClickAbout:
                    aboutAWiCToolStripMenuItem_Click(sender, e);
                    break;
                case TrayEvent.TrayEvent_ClickHelp:
                    // The help handler does not read its HelpEventArgs, so null is passed.
                    FrmAdapterList_HelpRequested(sender, null);
                    break;
                default:
                    break;
            }
        }
        #endregion 

        #region AdapterIcon events handler
        /// <summary>
        /// Raised by an AdapterIcon after it has changed its own state. Only the toolbar and Action
        /// menu captions are synced here, and they follow the icon that raised the event, which may
        /// not be the selected row.
        /// </summary>
        public void OnIconMessage(object sender, AdapterIconEventArgs e)
        {
            // An adapter icon fired an event.
            AdapterIcon icon = (AdapterIcon)sender;

            switch (e.Event)
            {
                case AdapterIconEvent.AdapterIconEvent_LaunchACU:
                    StartACU(icon.Adapter);
                    break;
                case AdapterIconEvent.AdapterIconEvent_RadioState:
                    // The adapter icon RadioState property is updated already.
                    this.enableRadioToolStripMenuItem.Text = toolStripRadio.Text = icon.RadioState == AWiCMgrRes._strRadioStateOff ? AWiCMgrRes._strMenuEnableRadio : 
                                                                                                            AWiCMgrRes._strMenuDisableRadio;
                    break;

                case AdapterIconEvent.AdapterIconEvent_Notifications:
                    // While notifications are on the caption offers to disable them, and while
                    // they are off it offers to enable them.
                    this.enableNotificationsToolStripMenuItem.Text = toolStripNotify.Text = icon.Notification ? AWiCMgrRes._strMenuDisableNotification : AWiCMgrRes._strMenuEnableNotification;
                    break;

                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The sender is the Adapter. An arrival adds or refreshes its row, a removal drops the row
        /// and the map entry by GUID, and other events fall through.
        /// </summary>
        public void OnAdapterAddRemove(Object sender, TrayIconEventArgs e)
        { 
            Adapter adapter = (Adapter)sender;

            switch (e.Event)
            {
                case TrayEvent.TrayEvent_AdapterArrival:
                    AddAdapterIcon(adapter);
                    break;
                case TrayEvent.TrayEvent_AdapterRemoval:
                    RemoveAdapterIcon(adapter.Device);
                    break;
            }
        }

        /// <summary>
        /// Rewrites the Connection Status column only when the interface status differs from the
        /// icon's previous one, so repeated events with the same status do nothing. The adapter
        /// must already be in _adapterIcon, because the SortedList indexer throws
        /// KeyNotFoundException for an unknown key.
        /// </summary>
        public void OnAdapterConnect(Object sender, DCEventArgs e)
        {
            Adapter adapter = (Adapter)sender;
            AdapterIcon icon = _adapterIcon[adapter.Device.guid];
            DCConnectionStatus conStatus = adapter.Interface.connectionStatus;

            if (icon.PrevConnectionStatus != conStatus)
            {
                switch (conStatus)
                {
                    case DCConnectionStatus.DCCONSTATUS_ASSOCIATED:
                        icon.ConnectionStatus = AWiCMgrRes._strConStatusAssociated;
                        break;
                    // Connection notifications are switched off while associating or
                    // authenticating, and switched back on once the status becomes connected or
                    // disconnected.
                    case DCConnectionStatus.DCCONSTATUS_ASSOCIATING:
                        icon.ConnectionStatus = AWiCMgrRes._strConStatusAssociating;
                        // Disable any notifications.
                        EnableConnectionNotifications(false);
                        break;
                    case DCConnectionStatus.DCCONSTATUS_AUTHENTICATING:
                        icon.ConnectionStatus = AWiCMgrRes._strConStatusAuthenticating;
                        // Disable any notifications.
                        EnableConnectionNotifications(false); 
                        break;
                    case DCConnectionStatus.DCCONSTATUS_CONNECTED:
                        icon.ConnectionStatus = AWiCMgrRes._strConStatusConnected;
                        // Enable notification.
                        EnableConnectionNotifications(true);
                        // Signal strength is refreshed on connect and on disconnect as well as on
                        // DCEVENT_SIGNAL_CHANGED.
                        UpdateSignalStrength(adapter);
                        break;
                    case DCConnectionStatus.DCCONSTATUS_DISCONNECTED:
                        icon.ConnectionStatus = AWiCMgrRes._strConStatusDisconnected;
                        // Enable notification.
                        EnableConnectionNotifications(true);
                        UpdateSignalStrength(adapter);
                        break;
                    // Unknown and unlisted statuses both show the unknown string and leave the
                    // notification setting as it is.
                    case DCConnectionStatus.DCCONSTATUS_UNKNOWN:
                        icon.ConnectionStatus = AWiCMgrRes._strUnknown;
                        break;
                    default:
                        icon.ConnectionStatus = AWiCMgrRes._strUnknown;
                        break;
                }
                // Update the relevant column.
                this.adapterListView.UpdateField(icon, ColHeaderId.Col_Connection_Status, icon.ConnectionStatus);
                // Stored only after the column is updated, so the next event compares with the
                // value now on screen.
                icon.PrevConnectionStatus = conStatus;
            }
        }

        /// <summary>
        /// Unlike OnAdapterConnect, this quietly ignores adapters that are not in the map. On
        /// DCEVENT_ADAPTER_STATUS the icon first reloads its WLAN data; for other event types the
        /// column is rewritten with the RadioState the icon already holds.
        /// </summary>
        public void OnRadioState(Object sender, DCEventArgs e)
        {
            Adapter adapter = (Adapter)sender;
            AdapterIcon icon = null;

            // Find the adapter icon.
            if (_adapterIcon.ContainsKey(adapter.Device.guid))
            {
                icon = _adapterIcon[adapter.Device.guid];

                if (e.type == DCEventType.DCEVENT_ADAPTER_STATUS)
                {
                    // Refresh the radio state.
                    icon.InitWlanData(adapter);
                }
                // Update the relevant column.
                this.adapterListView.UpdateField(icon, ColHeaderId.Col_Radio_State, icon.RadioState);   
            }
        }

        /// <summary>
        /// Needs the adapter in _adapterIcon and does nothing when it has no interface. If reading
        /// the current signal throws, the exception is traced and the level is taken as
        /// DCSIGNAL_UNKNOWN.
        /// </summary>
        private void UpdateSignalStrength(Adapter adapter)
        {
            AdapterIcon icon = _adapterIcon[adapter.Device.guid];
            if (adapter.Interface != null)
            {
                DCSignalStrength signalState = DCSignalStrength.DCSIGNAL_UNKNOWN;
                try
                {
                    signalState = adapter.Interface.currentSignal.strength;
                }
                catch (Exception ex)
                {
                    DCTrace.TRACE(ex);
                }

                if (icon.PrevSignalStrength != signalState)
                {
                    // Enum values 0 through 4 pick the matching entry of AdapterIcon.strSignal;
                    // any other value, such as -1 or 5, shows the unknown string.
                    int index = (int) signalState;
                    icon.SignalStrength = index < 5 && index > -1 ? AdapterIcon.strSignal[index] : AWiCMgrRes._strUnknown;

                    // Update the Signal strength column.
                    this.adapterListView.UpdateField(icon, ColHeaderId.Col_Signal_Strength, icon.SignalStrength);
                    icon.PrevSignalStrength = signalState;
                }
            }
        }

        /// <summary>
        /// Only DCEVENT_SIGNAL_CHANGED is acted on; other status events are dropped.
        /// </summary>
        public void OnAdapterStatus(Object sender, DCEventArgs e)
        {
            Adapter adapter = (Adapter)sender;
            switch (e.type)
            {
                case DCEventType.DCEVENT_SIGNAL_CHANGED:
                    UpdateSignalStrength(adapter);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// When the adapter set changes, the list is rebuilt through RefreshAdapters, which adds or
        /// refreshes rows but removes none.
        /// </summary>
        public void AdapterManagerNotification(Object sender, DCEventArgs e)
        {
            switch (e.type)
            {
                case DCEventType.DCEVENT_ADAPTERS_CHANGED:
                    RefreshAdapters();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Load order: custom icon and title first, then the list view's own View submenu, then the
        /// default Details style, then the saved column settings under the key "adapterListView".
        /// The check marks come last because they read the list view's resulting ExView.
        /// </summary>
        private void FrmAdapterList_Load(object sender, EventArgs e)
        {
            // Initialize
            this.Icon = DCAppLib.CustomizeLib.GetIcon(this.Icon);                       // Set custom icon.
            this.Text = DCAppLib.CustomizeLib.AWiCMgrName(this.Text);                   // Set custom name.

            this.SetViewMenuNames();

            adapterListView.SetListViewViewStyle(detailsToolStripMenuItem.Text);
            adapterListView.LoadColumnSettings("adapterListView");
            // Mark the radio button of the last selected view.
            SetViewChecked();
        }

        /// <summary>
        /// A new GUID gets a new AdapterIcon and a new row, and its IconMessage is wired first to
        /// the tray icon and then to this form. A known GUID keeps its icon and row: the icon is
        /// pointed at the current device object and reloads its WLAN data, and then the signal,
        /// mode and radio columns are rewritten. The name and connection status columns are not
        /// touched on this path.
        /// </summary>
        private void AddAdapterIcon(Adapter adapter)
        {
            if (!_adapterIcon.ContainsKey(adapter.Device.guid))
            {
                AdapterIcon icon = new AdapterIcon(adapter);

                _adapterIcon.Add(adapter.Device.guid, icon);
                _adapterIcon[adapter.Device.guid].IconMessage += new AdapterIconEventHandler(_trayIcon.OnIconMessage);
                _adapterIcon[adapter.Device.guid].IconMessage += new AdapterIconEventHandler(OnIconMessage);

                adapterListView.AddRow(icon);
            }
            else
            {
                _adapterIcon[adapter.Device.guid].Adapter = adapter.Device;
                _adapterIcon[adapter.Device.guid].InitWlanData(adapter);
                
                adapterListView.UpdateField(_adapterIcon[adapter.Device.guid], ColHeaderId.Col_Signal_Strength, _adapterIcon[adapter.Device.guid].SignalStrength);
                adapterListView.UpdateField(_adapterIcon[adapter.Device.guid], ColHeaderId.Col_Operation_Mode, _adapterIcon[adapter.Device.guid].Mode);
                adapterListView.UpdateField(_adapterIcon[adapter.Device.guid], ColHeaderId.Col_Radio_State, _adapterIcon[adapter.Device.guid].RadioState);
            }
        }

        /// <summary>
        /// Removes the row before the map entry. For a GUID that is not in the map,
        /// SortedList.Remove returns false without throwing.
        /// </summary>
        private void RemoveAdapterIcon(DCAdapter adapter)
        {
            adapterListView.RemoveRow(adapter);
            _adapterIcon.Remove(adapter.guid);
        }

        private void AddViewMenu()
        {
            adapterListView.BuildViewManageMenu();
        }

        /// <summary>
        /// A close started by the user on this form is cancelled, so the form is only hidden and
        /// keeps its rows and event wiring for the next open from the tray. Other close reasons are
        /// not cancelled, and the form is hidden in every case.
        /// </summary>
        private void FrmAdapterList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sender == this && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            DCTrace.TRACE(TR_LVL.DBG1, "FrmAdapterList_FormClosing event: cose reason:" + e.CloseReason.ToString());
            Hide();
        }

        /// <summary>
        /// A right-click with a row selected shows that adapter's own context menu; a right-click
        /// with nothing selected builds the view menu instead.
        /// </summary>
        private void adapterListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (adapterListView.SelectedItems.Count > 0)
                {
                    // Get the context menu through the AdapterIcon.
                    ListViewItem lvItem = adapterListView.GetCurrentSelectedItem();
                    AdapterIcon adapterIcon = (AdapterIcon)lvItem.Tag;

                    ContextMenuStrip contextMenu = adapterIcon.GetContextMenu();
                    adapterListView.ShowContextMenu(contextMenu);
                }
                else
                {
                    AddViewMenu();
                }
            }
        }

        /// <summary>
        /// Starts the external utility from the install directory and passes the adapter name in
        /// double quotes, so a name with spaces arrives as one argument. For example, Wireless Card
        /// 2 is passed as "Wireless Card 2". A start failure is shown in a message box and gives
        /// false.
        /// </summary>
        public static bool StartACU(DCAdapter adapter)
        {
            bool ret = false;
            Process newProcess = new Process();

            string path = GetACUInstallPath();
            newProcess.StartInfo.WorkingDirectory = path;

            // The executable name is the customised product name with ".exe" appended.
            newProcess.StartInfo.FileName = CustomizeLib.CustAWiCName("AWiC") + ".exe";
            newProcess.StartInfo.Arguments = "\"" + adapter.name + "\"";

            try
            {
                ret = newProcess.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Only the handle is released; the utility keeps running.
            newProcess.Dispose();

            return ret;
        }

        /// <summary>
        /// Reads InstallPath under HKLM\Software\Pritebex\AWiC. Never throws; failures give an empty
        /// or separator-only result.
        /// </summary>
        public static string GetACUInstallPath()
        {
            // A missing key returns "" from inside the try, with no separator added. A missing
            // InstallPath value makes ToString throw; the exception is traced, and the method then
            // returns just "\".
            string path = "";

            // Look for the AWiC registry DLL name.
            RegistryKey   registry = null;
            RegistryKey   keyHive = Registry.LocalMachine;

            try
            {
                registry = keyHive.OpenSubKey("Software\\Pritebex\\AWiC");
                if (registry == null)
                {
                    return path;
                }
                path = registry.GetValue("InstallPath").ToString();
            }
            catch (Exception ex)
            {
                DCTrace.TRACE(ex);
            }
            finally
            {
                // The key is closed on every path, including the early return.
                registry?.Close();
            }

            return path + "\\";
        }

        // Shows help to User.
        private void FrmAdapterList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Builds help\<language tag>\AWiCHelp.chm under the install path, for example
            // help\de-DE\AWiCHelp.chm when the default input language is German. The tag comes
            // from the default input language, not from the UI culture.
            string ACUInstallPath = GetACUInstallPath();
            // Figure the local help file based on language selection. If help file cannot be found, assume English.
            System.Windows.Forms.InputLanguage currentLang = System.Windows.Forms.InputLanguage.DefaultInputLanguage;

            string localHelp = ACUInstallPath + @"help\" + currentLang.Culture.IetfLanguageTag + "\\AWiCHelp.chm";
            System.IO.FileInfo helpFile = new System.IO.FileInfo(localHelp);
            if (!helpFile.Exists)
                localHelp = ACUInstallPath + @"\help\en-US\AWiCHelp.chm";

            // Manage Adapter topic is the index: manage.html
            Help.ShowHelp(this, localHelp, HelpNavigator.Topic, "manage.html");
        }

        /// <summary>
        /// Refresh adds or updates rows only; rows of adapters that have gone remain.
        /// </summary>
        private void toolStripRefresh_Click(object sender, EventArgs e)
        {
            RefreshAdapters();
        }

        /// <summary>
        /// Selection drives the toolbar, the Action menu and the details panel together. With
        /// nothing selected, the per-adapter buttons are hidden, their menu items are disabled, and
        /// the driver labels and picture are hidden. With a row selected, the radio caption offers
        /// disable only when the state equals the On string. Driver provider, date and version are
        /// read from the registry by GUID, and the row's large image is shown.
        /// </summary>
        private void adapterListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the details box.
            bool bEnable = !(adapterListView.SelectedItems.Count == 0);

            // Set/Unset the tool strip buttons.
            toolStripNotify.Visible = toolStripACU.Visible = toolStripRadio.Visible = bEnable;

            // Set the menus
            this.enableNotificationsToolStripMenuItem.Enabled = this.enableRadioToolStripMenuItem.Enabled = this.startAWiCToolStripMenuItem.Enabled = bEnable;

            lblDriverProviderVal.Visible = lblDriverProvider.Visible = lblDriverDateVal.Visible = lblDriverDate.Visible = lblDriverVersionVal.Visible = lblDriverVersion.Visible = bEnable;
            
            picAdapterIcon.Visible = bEnable;
            
            // Update the details box.
            if (bEnable)
            {
                // Get the context menu through the AdapterIcon.
                ListViewItem lvItem = adapterListView.GetCurrentSelectedItem();
                if (lvItem != null)
                {
                    AdapterIcon adapterIcon = (AdapterIcon)lvItem.Tag;
                    if (adapterIcon != null)
                    {
                        enableRadioToolStripMenuItem.Text = toolStripRadio.Text = adapterIcon.RadioState == AWiCMgrRes._strRadioStateOn ? AWiCMgrRes._strMenuDisableRadio :
                                                                                                                       AWiCMgrRes._strMenuEnableRadio;
                        enableNotificationsToolStripMenuItem.Text = toolStripNotify.Text = adapterIcon.Notification ? AWiCMgrRes._strMenuDisableNotification :
                                                                                                                    AWiCMgrRes._strMenuEnableNotification;
                        // Fill details
                        lblDriverProviderVal.Text = RegLib.GetDriverData(adapterIcon.Adapter.guid, "ProviderName");
                        lblDriverDateVal.Text = RegLib.GetDriverData(adapterIcon.Adapter.guid, "DriverDate");
                        lblDriverVersionVal.Text = RegLib.GetDriverData(adapterIcon.Adapter.guid, "DriverVersion");
                        picAdapterIcon.Image = largeImageList.Images[adapterListView.GetImageIndex(adapterIcon)];
                    }
                }

            }
        }

        /// <summary>
        /// The toolbar and Action menu handlers act on the selected row's AdapterIcon, and do
        /// nothing when there is no selected row or the row has no Tag.
        /// </summary>
        private void toolStripACU_Click(object sender, EventArgs e)
        {
            // Get the context menu through the AdapterIcon.
            ListViewItem lvItem = adapterListView.GetCurrentSelectedItem();
            if (lvItem != null)
            {
                AdapterIcon adapterIcon = (AdapterIcon)lvItem.Tag;
                if (adapterIcon != null)
                {
                    StartACU(adapterIcon.Adapter);
                }
            }
        }

        private void toolStripRadio_Click(object sender, EventArgs e)
        {
            // Get the context menu through the AdapterIcon.
            ListViewItem lvItem = adapterListView.GetCurrentSelectedItem();
            if (lvItem != null)
            {
                AdapterIcon adapterIcon = (AdapterIcon)lvItem.Tag;
                if (adapterIcon != null)
                {
                    adapterIcon.OnClickDisableRadio(null, null);   
                }
            }
        }

        private void toolStripNotify_Click(object sender, EventArgs e)
        {
            // Get the context menu through the AdapterIcon.
            ListViewItem lvItem = adapterListView.GetCurrentSelectedItem();
            if (lvItem != null)
            {
                AdapterIcon adapterIcon = (AdapterIcon)lvItem.Tag;
                if (adapterIcon != null)
                {
                    adapterIcon.OnClickNotifications(null, null);
                }
            }
        }

        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            FrmAdapterList_HelpRequested(sender, null);
        }

        /// <summary>
        /// Raised by the list view when its view changes. In both the toolbar drop-down and the
        /// View menu, only the item whose Tag equals the new view is checked. Every item in those
        /// drop-downs must carry an EXView Tag, because each Tag is unboxed without a check.
        /// </summary>
        private void OnViewChange(Object sender, DCAppLib.EXView view)
        {
            foreach (ToolStripMenuItem viewMenuItem in this.toolStripDropDownView.DropDownItems)
            {
                viewMenuItem.Checked = (DCAppLib.EXView)viewMenuItem.Tag == view;
            }

            foreach (ToolStripMenuItem viewMenuItem in this.viewToolStripMenuItem.DropDownItems)
            {
                viewMenuItem.Checked = (DCAppLib.EXView)viewMenuItem.Tag == view;
            }
        }


        /// <summary>
        /// Adds a View submenu to the list view's own menu using the main View menu captions, so
        /// clicks there reach IconToolStripMenuItem_Click just as the menu bar items do.
        /// </summary>
        private void SetViewMenuNames()
        {
            int subMenuId = adapterListView.AddSubMenu(viewToolStripMenuItem.Text, false, new EventHandler(IconToolStripMenuItem_Click));
            adapterListView.AddItemToSubMenu(subMenuId, DCAppLib.EXView.LargeIcon, largeIconToolStripMenuItem.Text);
            adapterListView.AddItemToSubMenu(subMenuId, DCAppLib.EXView.Details, detailsToolStripMenuItem.Text);
            adapterListView.AddItemToSubMenu(subMenuId, DCAppLib.EXView.SmallIcon, smallIconToolStripMenuItem.Text);
            adapterListView.AddItemToSubMenu(subMenuId, DCAppLib.EXView.List, listToolStripMenuItem.Text);
            adapterListView.AddItemToSubMenu(subMenuId, DCAppLib.EXView.Tile, tileToolStripMenuItem.Text);
        }

        /// <summary>
        /// Acts only when a row is selected, and launches the utility for that adapter the same way
        /// the toolbar button does.
        /// </summary>
        private void adapterListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Launch ACU if double clicked on an item.
            if (adapterListView.SelectedItems.Count > 0)
            {
                AdapterIcon adapterIcon = (AdapterIcon)adapterListView.GetCurrentSelectedItem().Tag;
                StartACU(adapterIcon.Adapter);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The close runs through FrmAdapterList_FormClosing like any other close.
            this.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends this thread's message loop. The forms then close with ApplicationExitCall as
            // the reason, so FrmAdapterList_FormClosing does not cancel that close.
            Application.ExitThread();
        }

        /// <summary>
        /// The Action menu items forward to the matching toolbar handlers, so both act on the
        /// selected row.
        /// </summary>
        private void startAWiCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripACU_Click(sender, e);
        }

        private void enableRadioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripRadio_Click(sender, e);
        }

        private void enableNotificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripNotify_Click(sender, e);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshAdapters();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help file at the manage topic, not the About window, which comes from the
            // next item.
            FrmAdapterList_HelpRequested(sender, null);
        }

        /// <summary>
        /// A new About window is created only when none exists or the last one was disposed;
        /// otherwise the existing one is activated. Either way it is shown and restored from
        /// minimised.
        /// </summary>
        private void aboutAWiCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_frmAbout == null || _frmAbout.IsDisposed)
            {
                _frmAbout = new About();
            }
            else
            {
                _frmAbout.Activate();
            }
            _frmAbout.Show();
            _frmAbout.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Clears all five View menu checks, then checks the one matching the list view's ExView;
        /// an ExView outside those five leaves none checked. Only the menu bar items are set here,
        /// while OnViewChange handles the toolbar drop-down.
        /// </summary>
        private void SetViewChecked()
        {
            largeIconToolStripMenuItem.Checked = false;
            smallIconToolStripMenuItem.Checked = false;
            detailsToolStripMenuItem.Checked = false;
            listToolStripMenuItem.Checked = false;
            tileToolStripMenuItem.Checked = false;

            if (adapterListView.ExView == DCAppLib.EXView.LargeIcon)
            {
                largeIconToolStripMenuItem.Checked = true;
            }
            else if (adapterListView.ExView == DCAppLib.EXView.Details)
            {
                detailsToolStripMenuItem.Checked = true;
            }
            else if (adapterListView.ExView == DCAppLib.EXView.SmallIcon)
            {
                smallIconToolStripMenuItem.Checked = true;
            }
            else if (adapterListView.ExView == DCAppLib.EXView.List)
            {
                listToolStripMenuItem.Checked = true;
            }
            else if (adapterListView.ExView == DCAppLib.EXView.Tile)
            {
                tileToolStripMenuItem.Checked = true;
            }
        }
        /// <summary>
        /// Passes the clicked item's caption, not its Tag, to SetListViewViewStyle. In List view
        /// the first column is sized at six pixels per character of the longest adapter name, so 22
        /// characters give 132 pixels.
        /// </summary>
        private void IconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                adapterListView.SetListViewViewStyle(menuItem.Text);
                SetViewChecked();
                
                // Adjust the size name colum in case of list view.
                if (menuItem.Text == "List")
                {
                    int biggestNameLenth = adapterListView.GetBiggestAdapterNameLength();
                    adapterListView.Columns[0].Width = biggestNameLenth * 6;
                }
            }
        }

        #region Solve the OS logoff and shutdown
        // Use WndProc to handle the ENDSESSION event
        protected override void WndProc(ref Message m)
        {
            // LParam is made non-negative first. In a 32-bit process the logoff flag 0x80000000
            // arrives as -2147483648, and negating it gives 2147483648, which equals
            // ENDSESSION_LOGOFF.
            long lpar = m.LParam.ToInt64();
            lpar = lpar < 0 ? lpar * -1 : lpar;

            if (m.Msg == WM_ENDSESSION)
            {
                // This can occur only after the FormClosing message at logoff. WParam is zero when
                // another application cancelled the logoff, and the session goes on.
                if (m.WParam != IntPtr.Zero && (lpar == ENDSESSION_CLOSEAPP ||
                    lpar == ENDSESSION_LOGOFF))
                {
                    DCTrace.TRACE(TR_LVL.DBG2, "endsession event. command: lpar:" + lpar + " wpar:" + m.WParam.ToInt64());
                    // A matching end-session message calls Application.Exit and is not passed on
                    // to the base form. All other messages, including end-session messages that do
                    // not match, go to base.WndProc.
                    Application.Exit();
                    return;
                }
            }
            
            base.WndProc(ref m);
        }
        #endregion

        /// <summary>
        /// Enable/disable DORROVANWifiMgr connection notifications.
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableConnectionNotifications(bool bEnable)
        {
            // Sets the tray icon's connection notification flag. When disabling, ShowBalloon is
            // also called with an empty title and text and a 2000 timeout argument.
            _trayIcon.ConnectionNotification = bEnable;

            if (!bEnable)
            {
                _trayIcon.ShowBalloon("", "", TrayIcon.NotifyInfoFlags.Info, 2000);
            }
        }

        private enum ContextMenuType
        {
            Menu_AP = 0,
            Menu_Station = 1,
            Menu_Wired = 2,
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the image lists created with it, and base.Dispose
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdapterList));
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startAWiCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableRadioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableNotificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutAWiCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.adapterListView = new AdapterMonitor.AdapterList();
            this.picAdapterIcon = new System.Windows.Forms.PictureBox();
            this.picAdapterLogo = new System.Windows.Forms.PictureBox();
            this.lblDriverProviderVal = new System.Windows.Forms.Label();
            this.lblDriverDateVal = new System.Windows.Forms.Label();
            this.lblDriverVersionVal = new System.Windows.Forms.Label();
            this.lblDriverDate = new System.Windows.Forms.Label();
            this.lblDriverVersion = new System.Windows.Forms.Label();
            this.lblDriverProvider = new System.Windows.Forms.Label();
            this.toolStripView = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownView = new System.Windows.Forms.ToolStripDropDownButton();
            this.viewMenuItemLargeicon = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItemDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItemSmallicon = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItemList = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItemTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripACU = new System.Windows.Forms.ToolStripButton();
            this.toolStripRadio = new System.Windows.Forms.ToolStripButton();
            this.toolStripNotify = new System.Windows.Forms.ToolStripButton();
            this.toolStripRefresh = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdapterIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdapterLogo)).BeginInit();
            this.toolStripView.SuspendLayout();
            this.SuspendLayout();
            // 
            // largeImageList
            // 
            this.largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeImageList.ImageStream")));
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImageList.Images.SetKeyName(0, "USB_adapter_48x48.tif");
            this.largeImageList.Images.SetKeyName(1, "CardBus_adapter_48x48.tif");
            // 
            // smallImageList
            // 
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, "USB_adapter_24x24.tif");
            this.smallImageList.Images.SetKeyName(1, "CardBus_adapter_24x24.tif");
            // 
            // menuStripMain
            // 
            this.menuStripMain.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.Name = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startAWiCToolStripMenuItem,
            this.enableRadioToolStripMenuItem,
            this.enableNotificationsToolStripMenuItem,
            this.refreshToolStripMenuItem});
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            resources.ApplyResources(this.actionToolStripMenuItem, "actionToolStripMenuItem");
            // 
            // startAWiCToolStripMenuItem
            // 
            resources.ApplyResources(this.startAWiCToolStripMenuItem, "startAWiCToolStripMenuItem");
            this.startAWiCToolStripMenuItem.Name = "startAWiCToolStripMenuItem";
            this.startAWiCToolStripMenuItem.Click += new System.EventHandler(this.startAWiCToolStripMenuItem_Click);
            // 
            // enableRadioToolStripMenuItem
            // 
            resources.ApplyResources(this.enableRadioToolStripMenuItem, "enableRadioToolStripMenuItem");
            this.enableRadioToolStripMenuItem.Name = "enableRadioToolStripMenuItem";
            this.enableRadioToolStripMenuItem.Click += new System.EventHandler(this.enableRadioToolStripMenuItem_Click);
            // 
            // enableNotificationsToolStripMenuItem
            // 
            resources.ApplyResources(this.enableNotificationsToolStripMenuItem, "enableNotificationsToolStripMenuItem");
            this.enableNotificationsToolStripMenuItem.Name = "enableNotificationsToolStripMenuItem";
            this.enableNotificationsToolStripMenuItem.Click += new System.EventHandler(this.enableNotificationsToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeIconToolStripMenuItem,
            this.detailsToolStripMenuItem,
            this.smallIconToolStripMenuItem,
            this.listToolStripMenuItem,
            this.tileToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // largeIconToolStripMenuItem
            // 
            this.largeIconToolStripMenuItem.Name = "largeIconToolStripMenuItem";
            resources.ApplyResources(this.largeIconToolStripMenuItem, "largeIconToolStripMenuItem");
            this.largeIconToolStripMenuItem.Tag = DCAppLib.EXView.LargeIcon;
            this.largeIconToolStripMenuItem.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            resources.ApplyResources(this.detailsToolStripMenuItem, "detailsToolStripMenuItem");
            this.detailsToolStripMenuItem.Tag = DCAppLib.EXView.Details;
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // smallIconToolStripMenuItem
            // 
            this.smallIconToolStripMenuItem.Name = "smallIconToolStripMenuItem";
            resources.ApplyResources(this.smallIconToolStripMenuItem, "smallIconToolStripMenuItem");
            this.smallIconToolStripMenuItem.Tag = DCAppLib.EXView.SmallIcon;
            this.smallIconToolStripMenuItem.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            resources.ApplyResources(this.listToolStripMenuItem, "listToolStripMenuItem");
            this.listToolStripMenuItem.Tag = DCAppLib.EXView.List;
            this.listToolStripMenuItem.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            resources.ApplyResources(this.tileToolStripMenuItem, "tileToolStripMenuItem");
            this.tileToolStripMenuItem.Tag = DCAppLib.EXView.Tile;
            this.tileToolStripMenuItem.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.aboutAWiCToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // aboutAWiCToolStripMenuItem
            // 
            this.aboutAWiCToolStripMenuItem.Name = "aboutAWiCToolStripMenuItem";
            resources.ApplyResources(this.aboutAWiCToolStripMenuItem, "aboutAWiCToolStripMenuItem");
            this.aboutAWiCToolStripMenuItem.Click += new System.EventHandler(this.aboutAWiCToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.adapterListView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.picAdapterIcon);
            this.splitContainer1.Panel2.Controls.Add(this.picAdapterLogo);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverProviderVal);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverDateVal);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverVersionVal);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverDate);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverVersion);
            this.splitContainer1.Panel2.Controls.Add(this.lblDriverProvider);
            // 
            // adapterListView
            // 
            this.adapterListView.AllowColumnReorder = true;
            this.adapterListView.ControlPadding = 4;
            resources.ApplyResources(this.adapterListView, "adapterListView");
            this.adapterListView.ExView = DCAppLib.EXView.LargeIcon;
            this.adapterListView.FullRowSelect = true;
            this.adapterListView.MultiSelect = false;
            this.adapterListView.Name = "adapterListView";
            this.adapterListView.UseCompatibleStateImageBehavior = false;
            this.adapterListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.adapterListView_MouseDoubleClick);
            this.adapterListView.SelectedIndexChanged += new System.EventHandler(this.adapterListView_SelectedIndexChanged);
            this.adapterListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.adapterListView_MouseUp);
            this.adapterListView.ViewChange += new AdapterMonitor.ViewChangeEventHandler(this.OnViewChange);
            // 
            // picAdapterIcon
            // 
            resources.ApplyResources(this.picAdapterIcon, "picAdapterIcon");
            this.picAdapterIcon.Name = "picAdapterIcon";
            this.picAdapterIcon.TabStop = false;
            // 
            // picAdapterLogo
            // 
            resources.ApplyResources(this.picAdapterLogo, "picAdapterLogo");
            this.picAdapterLogo.Name = "picAdapterLogo";
            this.picAdapterLogo.TabStop = false;
            // 
            // lblDriverProviderVal
            // 
            resources.ApplyResources(this.lblDriverProviderVal, "lblDriverProviderVal");
            this.lblDriverProviderVal.Name = "lblDriverProviderVal";
            // 
            // lblDriverDateVal
            // 
            resources.ApplyResources(this.lblDriverDateVal, "lblDriverDateVal");
            this.lblDriverDateVal.Name = "lblDriverDateVal";
            // 
            // lblDriverVersionVal
            // 
            resources.ApplyResources(this.lblDriverVersionVal, "lblDriverVersionVal");
            this.lblDriverVersionVal.Name = "lblDriverVersionVal";
            // 
            // lblDriverDate
            // 
            resources.ApplyResources(this.lblDriverDate, "lblDriverDate");
            this.lblDriverDate.Name = "lblDriverDate";
            // 
            // lblDriverVersion
            // 
            resources.ApplyResources(this.lblDriverVersion, "lblDriverVersion");
            this.lblDriverVersion.Name = "lblDriverVersion";
            // 
            // lblDriverProvider
            // 
            resources.ApplyResources(this.lblDriverProvider, "lblDriverProvider");
            this.lblDriverProvider.Name = "lblDriverProvider";
            // 
            // toolStripView
            // 
            this.toolStripView.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.toolStripView.BackgroundImage = global::AdapterMonitor.Properties.Resources.BitmToolBarBack;
            this.toolStripView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownView,
            this.toolStripHelp,
            this.toolStripACU,
            this.toolStripRadio,
            this.toolStripNotify,
            this.toolStripRefresh});
            resources.ApplyResources(this.toolStripView, "toolStripView");
            this.toolStripView.Name = "toolStripView";
            this.toolStripView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripDropDownView
            // 
            resources.ApplyResources(this.toolStripDropDownView, "toolStripDropDownView");
            this.toolStripDropDownView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenuItemLargeicon,
            this.viewMenuItemDetails,
            this.viewMenuItemSmallicon,
            this.viewMenuItemList,
            this.viewMenuItemTile});
            this.toolStripDropDownView.Name = "toolStripDropDownView";
            // 
            // viewMenuItemLargeicon
            // 
            this.viewMenuItemLargeicon.Name = "viewMenuItemLargeicon";
            resources.ApplyResources(this.viewMenuItemLargeicon, "viewMenuItemLargeicon");
            this.viewMenuItemLargeicon.Tag = DCAppLib.EXView.LargeIcon;
            this.viewMenuItemLargeicon.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // viewMenuItemDetails
            // 
            this.viewMenuItemDetails.Name = "viewMenuItemDetails";
            resources.ApplyResources(this.viewMenuItemDetails, "viewMenuItemDetails");
            this.viewMenuItemDetails.Tag = DCAppLib.EXView.Details;
            this.viewMenuItemDetails.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // viewMenuItemSmallicon
            // 
            this.viewMenuItemSmallicon.Name = "viewMenuItemSmallicon";
            resources.ApplyResources(this.viewMenuItemSmallicon, "viewMenuItemSmallicon");
            this.viewMenuItemSmallicon.Tag = DCAppLib.EXView.SmallIcon;
            this.viewMenuItemSmallicon.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // viewMenuItemList
            // 
            this.viewMenuItemList.Name = "viewMenuItemList";
            resources.ApplyResources(this.viewMenuItemList, "viewMenuItemList");
            this.viewMenuItemList.Tag = DCAppLib.EXView.List;
            this.viewMenuItemList.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // viewMenuItemTile
            // 
            this.viewMenuItemTile.Name = "viewMenuItemTile";
            resources.ApplyResources(this.viewMenuItemTile, "viewMenuItemTile");
            this.viewMenuItemTile.Tag = DCAppLib.EXView.Tile;
            this.viewMenuItemTile.Click += new System.EventHandler(this.IconToolStripMenuItem_Click);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripHelp, "toolStripHelp");
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
            // 
            // toolStripACU
            // 
            this.toolStripACU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripACU, "toolStripACU");
            this.toolStripACU.Name = "toolStripACU";
            this.toolStripACU.Click += new System.EventHandler(this.toolStripACU_Click);
            // 
            // toolStripRadio
            // 
            this.toolStripRadio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripRadio, "toolStripRadio");
            this.toolStripRadio.Name = "toolStripRadio";
            this.toolStripRadio.Click += new System.EventHandler(this.toolStripRadio_Click);
            // 
            // toolStripNotify
            // 
            this.toolStripNotify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripNotify, "toolStripNotify");
            this.toolStripNotify.Name = "toolStripNotify";
            this.toolStripNotify.Click += new System.EventHandler(this.toolStripNotify_Click);
            // 
            // toolStripRefresh
            // 
            this.toolStripRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripRefresh, "toolStripRefresh");
            this.toolStripRefresh.Name = "toolStripRefresh";
            this.toolStripRefresh.Click += new System.EventHandler(this.toolStripRefresh_Click);
            // 
            // FrmAdapterList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.toolStripView);
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FrmAdapterList";
            this.Load += new System.EventHandler(this.FrmAdapterList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAdapterList_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmAdapterList_HelpRequested);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAdapterIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdapterLogo)).EndInit();
            this.toolStripView.ResumeLayout(false);
            this.toolStripView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
