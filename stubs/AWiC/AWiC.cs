// Stand-in for the maker's client utility (AWiC.exe), which can't be had here: the adapter
// monitor starts it with one argument, the adapter's name, and it opens a window naming it.
using System;
using System.Windows.Forms;

namespace AWiC
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Client utility";
            form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Adapter: " + (args.Length > 0 ? args[0] : "") });
            Application.Run(form);
        }
    }
}
