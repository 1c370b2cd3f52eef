using System;
using System.IO;
using System.Linq;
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
        public void StartsHiddenWithNoGuiAndASecondStartShowsTheWindowUntilExit()
        {
            Environment.SetEnvironmentVariable("DCWLAN_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt"));
            bool hiddenAtStart = false, secondCopyFound = false;
            int rows = 0;
            // Windows of other tests are left out.
            var others = OpenForms("FrmAdapterList");
            Timer check = new Timer { Interval = 200 };
            check.Tick += delegate
            {
                if (!secondCopyFound)
                {
                    hiddenAtStart = !OpenForms("FrmAdapterList").Except(others).Any(form => form.Visible);
                    secondCopyFound = new ProcessSingletonManager("Pritebexadapter" + "Monitor", new Form()).CheckProcessInstanceExists(true);
                }
                Form shown = OpenForms("FrmAdapterList").Except(others).FirstOrDefault(form => form.Visible);
                if (shown != null)
                {
                    check.Stop();
                    rows = ((ListView)shown.Controls.Find("adapterListView", true)[0]).Items.Count;
                    ((ToolStripMenuItem)((ToolStripMenuItem)shown.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems["exitToolStripMenuItem"]).PerformClick();
                }
            };
            check.Start();

            typeof(FrmAdapterList).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-nogui" } });

            Assert.True(hiddenAtStart);
            Assert.True(secondCopyFound);
            Assert.Equal(2, rows);
        }
    
        [Fact]
        public void CloseHidesTheWindowAndTheTrayMenuOpensItHelpAndTheAboutWindow()
        {
            TestProgram program = new TestProgram();
            program.Menu("fileToolStripMenuItem", "closeToolStripMenuItem").PerformClick();
            Assert.False(program.Form.Visible);
            Assert.False(program.Form.IsDisposed);

            program.TrayItem("Open Adapter Monitor").PerformClick();
            Assert.True(program.Form.Visible);

            // Help has no viewer under mono; it must still find its file without failing.
            program.TrayItem("Help").PerformClick();
            program.Menu("helpToolStripMenuItem", "aboutToolStripMenuItem").PerformClick();

            OpenForms("About").ForEach(about => about.Close());
            program.TrayItem("About").PerformClick();
            Assert.Single(OpenForms("AdapterMonitor.About"), about => about.Visible && about.Text == "About Wireless Adapter Monitor");
        }
    }
}
