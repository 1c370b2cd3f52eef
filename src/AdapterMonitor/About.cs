/*
 * Builds a fixed-size About dialog. Its title and label use the AWiCMgrName setting from
 * App.config, or the tray icon text when that setting is empty, followed by the product version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DCAppLib;

namespace AdapterMonitor
{
    /// <summary>
    /// About window: the program's name, its version and an OK button.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Text = "About " + CustomizeLib.AWiCMgrName(GalmeRioRes._strTrayIconText);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 110);

            Label name = new Label();
            name.Text = CustomizeLib.AWiCMgrName(GalmeRioRes._strTrayIconText) + "\nVersion " + Application.ProductVersion;
            name.SetBounds(12, 12, 276, 50);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(213, 75, 75, 23);
            ok.Click += delegate { Close(); };

            Controls.Add(name);
            Controls.Add(ok);
            // Enter and Escape both press OK, which closes the dialog.
            AcceptButton = CancelButton = ok;
        }
    }
}
