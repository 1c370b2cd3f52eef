/*
 * Runs the program through its real entry point and through the window it owns. The first test
 * starts it with -nogui on an empty device file and steps through a timer that ticks inside the
 * program's own message loop. In turn, a second copy asks the first to show itself, the window is
 * closed and reopened from the tray, and the sample adapters are copied in. The program is then
 * exited, so the entry point returns and the recorded flags can be asserted.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCAppLib;
using Xunit;
using static AdapterMonitor.Tests.TestProgram;

namespace AdapterMonitor.Tests
{
    /// <summary>
    /// The program as a user starts it.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void StartsHiddenWithNoGuiASecondStartAndTheTrayWithNoAdapterShowTheWindowUntilExit()
        {
            // No adapter until the tray has opened the window; then the sample's two arrive.
            string deviceFile = Path.Combine(Folder, Guid.NewGuid() + ".txt");
            // An empty file gives the manager no adapters when it is created.
            File.WriteAllText(deviceFile, "");
            Environment.SetEnvironmentVariable("DCWLAN_FILE", deviceFile);
            bool hiddenAtStart = false, secondCopyFound = false, trayTried = false, openedByTray = false;
            int rows = 0;
            // Windows of other tests are left out.
            var others = OpenForms("FrmAdapterList");
            // A Forms timer ticks inside the message loop the entry point runs, so each step below
            // runs on the program's own thread.
            Timer check = new Timer { Interval = 200 };
            check.Tick += delegate
            {
                // The window is listed once it has been shown.
                Form form = OpenForms("FrmAdapterList").Except(others).SingleOrDefault();
                if (!secondCopyFound)
                {
                    hiddenAtStart = form == null;
                    // A second copy under the program's instance name finds the first and asks it
                    // to show its window; the next ticks wait for that window.
                    secondCopyFound = new ProcessSingletonManager("Pritebexadapter" + "Monitor", new Form()).CheckProcessInstanceExists(true);
                }
                else if (form != null && !trayTried)
                {
                    trayTried = true;
                    ((ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems["closeToolStripMenuItem"]).PerformClick();
                    // File > Close has hidden the window; the tray icon is read from a private
                    // field so that its menu can open the window again.
                    AdapterTrayIcon tray = (AdapterTrayIcon)typeof(FrmAdapterList).GetField("_trayIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    tray.ContextMenu.MenuItems.Cast<MenuItem>().First(item => item.Text == "Open Adapter Monitor").PerformClick();
                    openedByTray = form.Visible;
                    // Copying the sample file over the empty one makes the manager report its two
                    // adapters on a later read.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt"), deviceFile, true);
                }
                else if (trayTried && (rows = ((ListView)form.Controls.Find("adapterListView", true)[0]).Items.Count) == 2)
                {
                    // Exit ends the message loop, so the Invoke below returns.
                    check.Stop();
                    ((ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems["exitToolStripMenuItem"]).PerformClick();
                }
            };
            check.Start();

            // Invoke blocks until the program exits, and only then are the flags checked.
            typeof(FrmAdapterList).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-nogui" } });

            Assert.True(hiddenAtStart);
            Assert.True(openedByTray);
            Assert.True(secondCopyFound);
            Assert.Equal(2, rows);
        }
    
        [Fact]
        public void CloseHidesTheWindowAndTheTrayMenuOpensItHelpAndTheAboutWindow()
        {
            TestProgram program = new TestProgram();
            program.Menu("fileToolStripMenuItem", "closeToolStripMenuItem").PerformClick();
            Assert.False(program.Form.Visible);
            // Close hides the window without disposing it, so the tray can show it again.
            Assert.False(program.Form.IsDisposed);

            program.TrayItem("Open Adapter Monitor").PerformClick();
            Assert.True(program.Form.Visible);
            // With two adapters, each tray item still reaches the window once.
            Assert.Single(program.Tray.TrayMessage.GetInvocationList(), handler => handler.Target == program.Form);

            // Help has no viewer under mono; it must still find its file without failing.
            program.TrayItem("Help").PerformClick();
            program.Menu("helpToolStripMenuItem", "aboutToolStripMenuItem").PerformClick();

            // About windows left open are closed first, so only the one opened from the tray is
            // counted.
            OpenForms("About").ForEach(about => about.Close());
            program.TrayItem("About").PerformClick();
            Assert.Single(OpenForms("AdapterMonitor.About"), about => about.Visible && about.Text == "About Wireless Adapter Monitor");
        }
    }
}
