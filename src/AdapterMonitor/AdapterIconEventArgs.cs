using System;

namespace AdapterMonitor
{
    /// <summary>
    /// Describes event arguments for AdapterIcon events
    /// </summary>
    public class AdapterIconEventArgs : EventArgs
    {
        private AdapterIconEvent _eventType;

        public AdapterIconEventArgs(AdapterIconEvent eventType)
        {
            _eventType = eventType;
        }

        /// <summary>
        /// Adapter icon event type
        /// </summary>
        public AdapterIconEvent Event
        {
            get { return _eventType; }
        }
    }
}
