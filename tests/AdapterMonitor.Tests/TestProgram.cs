using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AdapterMonitor;
using Xunit;

// Windows Forms and the device file are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdapterMonitor.Tests
{
    /// <summary>
    /// Starts the program's parts as Main joins them, on a copy of the sample device file, and
    /// drives them.
    /// </summary>
    public class TestProgram
    {
        public const string UsbGuid = "6f1c2a3e-0b4d-4c5e-9a7f-1d2e3f4a5b6c";
        public const string CardBusGuid = "9a8b7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c6d";

        /// <summary>
        /// A registry of the tests' own for the machine keys (read when first used).
        /// </summary>
        public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adaptermonitor-tests-" + Process.GetCurrentProcess().Id)).FullName;

        static TestProgram()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
        }

        public string DeviceFile;
        public AdapterTrayIcon Tray;
        public FrmAdapterList Form;

        /// <summary>
        /// A new device file from the sample, then the tray icon and the window; joined as Main
        /// does unless join is false.
        /// </summary>
        public TestProgram(bool join = true)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DeviceFile = Path.Combine(Folder, Guid.NewGuid() + ".txt");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt"), DeviceFile);
            Environment.SetEnvironmentVariable("DCWLAN_FILE", DeviceFile);
            Tray = new AdapterTrayIcon();
            Form = new FrmAdapterList(ref Tray);
            Form.Show();
            if (join)
            {
                Tray.RegisterGUINotifications(ref Form);
            }
            Balloons();
        }

        public AdapterList List
        {
            get { return (AdapterList)Control("adapterListView"); }
        }

        public Control Control(string name)
        {
            return Form.Controls.Find(name, true)[0];
        }

        public ToolStripItem ToolBar(string name)
        {
            return ((ToolStrip)Control("toolStripView")).Items[name];
        }

        public ToolStripMenuItem Menu(string menu, string item)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)Form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        public MenuItem TrayItem(string text)
        {
            return Tray.ContextMenu.MenuItems.Cast<MenuItem>().First(item => item.Text == text);
        }

        public ListViewItem Row(string guid)
        {
            return List.Items.Cast<ListViewItem>().FirstOrDefault(item => ((AdapterIcon)item.Tag).Adapter.guid == new Guid(guid));
        }

        public string Cell(string guid, ColHeaderId column)
        {
            return Row(guid).SubItems[(int)column].Text;
        }

        public AdapterIcon Select(string guid)
        {
            Row(guid).Selected = true;
            Pump(() => List.SelectedItems.Count > 0);
            return (AdapterIcon)Row(guid).Tag;
        }

        /// <summary>
        /// Replaces text in the device file, as the device would change it.
        /// </summary>
        public void Change(string from, string to)
        {
            File.WriteAllText(DeviceFile, File.ReadAllText(DeviceFile).Replace(from, to));
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false after the time runs out.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 4000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        public static List<Form> OpenForms(string typeName)
        {
            return new ArrayList(Application.OpenForms).Cast<Form>().Where(form => form.GetType().FullName.Contains(typeName)).ToList();
        }

        /// <summary>
        /// The texts of the balloons shown since the last call; they are closed.
        /// </summary>
        public static List<string> Balloons()
        {
            Application.DoEvents();
            List<Form> balloons = OpenForms("BalloonWindow");
            balloons.ForEach(balloon => balloon.Close());
            return balloons.Select(balloon => balloon.Text).ToList();
        }

        /// <summary>
        /// Runs the action, answering each message box it shows; returns their captions.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> shown = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in OpenForms("MessageBox"))
                {
                    shown.Add(box.Text);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return shown;
        }
    }
}
