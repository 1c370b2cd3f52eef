using System;

namespace AdapterMonitor
{

    /// <summary>
    /// Describes event arguments for TrayIcon events
    /// </summary>
    public class TrayIconEventArgs : EventArgs 
    { 
         /// <summary>
         /// Create the arguments
         /// </summary>
         /// <param name="eventType"></param>
         /// <param name="message"></param>
         public TrayIconEventArgs(
             TrayEvent eventType,
             string message)
         {
             // Every event the tray icon raises is built with an empty message. The handlers read
             // only the event type.
             _eventType = eventType;
             _message = message;
         }
         private TrayEvent _eventType;


         /// <summary>
         /// Trayicon event type
         /// </summary>
         public TrayEvent Event
         {
             get { return _eventType; }
             set { _eventType = value; }
         }
         private string _message;
         public string Message
         {
             get { return _message; }
             set { _message = value; }
         }
    }
}
