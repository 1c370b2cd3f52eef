/*
 * Starts the adapter monitor as a tray application. It builds the tray icon and the adapter list
 * form, then hands the form to a process singleton manager that checks for an already running
 * instance. Depending on a "-nogui" first argument, it hides or shows the form, then registers the
 * form with the tray icon. Alongside, it declares the enumerations and delegate types used for
 * tray, adapter, radio-state and icon events.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using Pritebex.DCWlan;
using System.Resources;
using DCAppLib;

namespace AdapterMonitor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            // The start message is traced at ERR, the most important level in TR_LVL.
            DCTrace.TRACE(TR_LVL.ERR, "Awic manager start....");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //load tray icon instance as global.
            AdapterTrayIcon trayIcon = new AdapterTrayIcon();

            //FrmAdapterList instance.
            FrmAdapterList FrmAdapterMonitor = new FrmAdapterList(ref trayIcon);

            // Register application process.
            ProcessSingletonManager processSinMgr = new ProcessSingletonManager(
                                            CustomizeLib.CompanyNameShort("Pritebex") + "adapterMonitor",
                                             FrmAdapterMonitor);

            // show adapter manager gui.
            bool isShowGui = true;
            if (args.Length > 0)
            {
                // Only the first argument is examined, and only an exact "-nogui" match turns the
                // GUI off; any other argument is ignored.
                if (args[0] == "-nogui")
                   isShowGui= false;    
            }
    
               
            // If another instance already exists, this one closes its form and returns before the
            // tray registration and the message loop.
            if (processSinMgr.CheckProcessInstanceExists(isShowGui))
            {
                FrmAdapterMonitor.Close();
                return;
            }
          
            if (isShowGui == false)
            {
                // Reading Handle forces the form's native window to be created even though the
                // form stays hidden; the value itself is not used.
                IntPtr handlerCreate = FrmAdapterMonitor.Handle;
                FrmAdapterMonitor.Hide();
            }
            else
            {
                FrmAdapterMonitor.Show();
            }

            
            // register destination to trayIcon.
            trayIcon.RegisterGUINotifications(ref FrmAdapterMonitor);

            // No form is passed, so closing the adapter list form does not end the message loop;
            // it runs until the application is told to exit.
            Application.Run();
        }
    }

    #region Global Enumerations

    // define tray icon/menu action event id .
    public enum TrayEvent
    {
        /// <summary>
        /// The later members take consecutive values, so TrayEvent_None is 11, and inserting a
        /// member shifts every value after it.
        /// </summary>
        TrayEvent_Exit = 0,
        TrayEvent_OpenAM,
        TrayEvent_LaunchACU,
        TrayEvent_LaunchDC,
        TrayEvent_Click,
        TrayEvent_DoubleClick,
        TrayEvent_ClickBalloon,
        TrayEvent_AdapterArrival,
        TrayEvent_AdapterRemoval,
        TrayEvent_ClickAbout,
        TrayEvent_ClickHelp,
        TrayEvent_None
    };

    //define the header column's id value in listview.
    public enum ColHeaderId
    {
        Col_Adapter_Name,
        Col_Connection_Status,
        Col_Signal_Strength,
        Col_Operation_Mode,
        Col_Radio_State
    }


    #endregion

    #region Global Events

    //define the event.
    public delegate void TrayIconEventHandler(object sender, TrayIconEventArgs e);
    public delegate void AdapterAddRemoveEventHandler(object sender, TrayIconEventArgs e);
    public delegate void AdpaterConnectEventHandler(object sender, DCEventArgs e);
    public delegate void AdapterBallonEventHandler(object sender, DCEventArgs e);
    public delegate void RadioStateEventHandler(object sender, DCEventArgs e);
    public delegate void AdapterStatusEventHandler(object sender, DCEventArgs e);

    /// <summary>
    /// cutomized notifications event.
    /// </summary>
    public enum AdapterIconEvent
    {
        AdapterIconEvent_RadioState = 0,
        AdapterIconEvent_Notifications,
        AdapterIconEvent_LaunchACU,
        AdapterIconEvent_LaunchDC,
        AdapterIconEvent_Click,
        AdapterIconEvent_DoubleClick
    };


    /// <summary>
    /// Adapter icon event handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void AdapterIconEventHandler(object sender, AdapterIconEventArgs e);

    #endregion
}
