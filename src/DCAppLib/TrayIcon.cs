using System;
using System.Drawing;
using System.Windows.Forms;

namespace DCAppLib
{
    /// <summary>
    /// A tray icon with a tooltip, a context menu and balloons, over NotifyIcon.
    /// </summary>
    public class TrayIcon
    {
        /// <summary>
        /// The icon a balloon shows; the values follow ToolTipIcon.
        /// </summary>
        public enum NotifyInfoFlags
        {
            None = 0,
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// The most characters a tray tooltip holds; NotifyIcon throws for a longer text.
        /// </summary>
        private const int MaxTextLength = 63;

        private NotifyIcon _notifyIcon = new NotifyIcon();

        /// <summary>
        /// Takes the icon out of the tray when the process ends.
        /// </summary>
        public TrayIcon()
        {
            // The icon leaves the tray as the process ends. Left to its finalizer, it would be
            // removed after Windows Forms has closed its display connection, and fail there.
            AppDomain.CurrentDomain.ProcessExit += delegate { _notifyIcon.Dispose(); };
        }

        /// <summary>
        /// Tooltip text, cut to the length a tray tooltip holds.
        /// </summary>
        public string Text
        {
            get { return _notifyIcon.Text; }
            set { _notifyIcon.Text = value.Length > MaxTextLength ? value.Substring(0, MaxTextLength) : value; }
        }

        public Icon Icon
        {
            get { return _notifyIcon.Icon; }
            set { _notifyIcon.Icon = value; }
        }

        public bool Visible
        {
            get { return _notifyIcon.Visible; }
            set { _notifyIcon.Visible = value; }
        }

        public ContextMenu ContextMenu
        {
            get { return _notifyIcon.ContextMenu; }
            set { _notifyIcon.ContextMenu = value; }
        }

        public event EventHandler Click
        {
            add { _notifyIcon.Click += value; }
            remove { _notifyIcon.Click -= value; }
        }

        public event EventHandler DoubleClick
        {
            add { _notifyIcon.DoubleClick += value; }
            remove { _notifyIcon.DoubleClick -= value; }
        }

        public event EventHandler BalloonClick
        {
            add { _notifyIcon.BalloonTipClicked += value; }
            remove { _notifyIcon.BalloonTipClicked -= value; }
        }

        /// <summary>
        /// Shows a balloon for timeout milliseconds; an empty text hides the balloon being shown.
        /// </summary>
        public void ShowBalloon(string title, string text, NotifyInfoFlags type, int timeout)
        {
            if (text == "")
            {
                // Showing the icon anew takes its balloon away.
                bool visible = _notifyIcon.Visible;
                _notifyIcon.Visible = false;
                _notifyIcon.Visible = visible;
                return;
            }
            _notifyIcon.ShowBalloonTip(timeout, title, text, (ToolTipIcon)type);
        }
    }
}
