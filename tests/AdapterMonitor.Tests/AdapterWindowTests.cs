/*
 * Drives the adapter window through its main menu, its toolbar and the list's own menu, and checks
 * what it shows for the selected row. The view and the column widths are kept in a registry key.
 * One test clears that key before and after, so it starts from Details and leaves no setting
 * behind. The driver test writes a driver entry that the detail labels find by the adapter's guid.
 * The last test adds an adapter the window was not told of and relies on Refresh to list it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCAppLib;
using Microsoft.Win32;
using Xunit;
using static AdapterMonitor.Tests.TestProgram;

namespace AdapterMonitor.Tests
{
    /// <summary>
    /// The adapter window: views, selection details and refresh.
    /// </summary>
    public class AdapterWindowTests
    {
        /// <summary>
        /// Both view menus must agree, each with exactly the one given view checked; every
        /// drop-down item is expected to be a menu item.
        /// </summary>
        private static void AssertViewChecked(TestProgram program, string view)
        {
            ToolStripDropDownItem[] menus = { (ToolStripDropDownItem)program.Form.MainMenuStrip.Items["viewToolStripMenuItem"],
                                              (ToolStripDropDownItem)program.ToolBar("toolStripDropDownView") };
            foreach (ToolStripDropDownItem menu in menus)
            {
                Assert.Equal(new[] { view }, menu.DropDownItems.Cast<ToolStripMenuItem>().Where(item => item.Checked).Select(item => item.Text));
            }
        }

        [Fact]
        public void ViewIsChosenFromEachMenuAndComesBackInANewWindow()
        {
            // The false argument lets the deletion pass when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Pritebex\adapterListView", false);
            TestProgram program = new TestProgram();
            Assert.Equal(EXView.Details, program.List.ExView);
            AssertViewChecked(program, "Details");

            program.Menu("viewToolStripMenuItem", "tileToolStripMenuItem").PerformClick();
            Assert.Equal(EXView.Tile, program.List.ExView);
            AssertViewChecked(program, "Tile");

            ((ToolStripDropDownItem)program.ToolBar("toolStripDropDownView")).DropDownItems["viewMenuItemSmallicon"].PerformClick();
            Assert.Equal(EXView.SmallIcon, program.List.ExView);
            AssertViewChecked(program, "Small Icons");

            // The list's own menu, from a right click with no row selected.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                           .Invoke(program.List, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            // The right click above goes through the protected OnMouseUp. The menu it uses is read
            // from a private field, and its first item is the view submenu.
            ContextMenuStrip listMenu = (ContextMenuStrip)typeof(AdapterList).GetField("_viewMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.List);
            ToolStripMenuItem viewMenu = (ToolStripMenuItem)listMenu.Items[0];
            // The submenu opens already checked on the view chosen from the toolbar.
            Assert.Equal(new[] { "Small Icons" }, viewMenu.DropDownItems.Cast<ToolStripMenuItem>().Where(item => item.Checked).Select(item => item.Text));
            viewMenu.DropDownItems.Cast<ToolStripItem>().First(item => item.Text == "List").PerformClick();
            Assert.Equal(EXView.List, program.List.ExView);
            // Choosing from the list's menu checks the same item in the other two. In List view
            // the 24-character "Wireless CardBus Adapter" makes the first column 24 × 6 = 144
            // wide.
            AssertViewChecked(program, "List");
            // The list view fits the name column to the longest adapter name.
            Assert.Equal("Wireless CardBus Adapter".Length * 6, program.List.Columns[0].Width);

            // Both the hand-set width and the List view are saved when the window closes, so a new
            // window reads them back.
            program.List.Columns[1].Width = 210;
            program.Form.Close();

            TestProgram next = new TestProgram();
            Assert.Equal(EXView.List, next.List.ExView);
            Assert.Equal(210, next.List.Columns[1].Width);
            AssertViewChecked(next, "List");
            // The key is removed again so that later tests open in Details.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Pritebex\adapterListView", false);
        }

        [Fact]
        public void SelectedRowShowsItsDriverAndActions()
        {
            // A driver entry under subkey 0007 names the CardBus adapter by its guid in braces and
            // upper case. The library test uses lower case, so the lookup is expected to ignore
            // case.
            using (RegistryKey driver = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}\0007"))
            {
                driver.SetValue("NetCfgInstanceId", "{" + CardBusGuid.ToUpperInvariant() + "}");
                driver.SetValue("ProviderName", "Acme Wireless");
                driver.SetValue("DriverDate", "3-14-2009");
                driver.SetValue("DriverVersion", "2.1.0.7");
            }
            TestProgram program = new TestProgram();
            // With no row selected, the radio button is hidden and the client utility cannot be
            // started.
            Assert.False(program.ToolBar("toolStripRadio").Visible);
            Assert.False(program.Menu("actionToolStripMenuItem", "startAWiCToolStripMenuItem").Enabled);

            AdapterIcon cardBus = program.Select(CardBusGuid);
            // This turns notifications off for the CardBus adapter, which the Enable label below
            // checks.
            cardBus.GetContextMenu().Items[2].PerformClick();
            program.Select(UsbGuid);
            // The USB adapter has no driver entry, so its label is empty rather than left over
            // from the CardBus selection.
            Assert.Equal("", program.Control("lblDriverProviderVal").Text);
            program.Select(CardBusGuid);

            // Each label shows the value of the same name in the matching driver entry.
            Assert.Equal("Acme Wireless", program.Control("lblDriverProviderVal").Text);
            Assert.Equal("3-14-2009", program.Control("lblDriverDateVal").Text);
            Assert.Equal("2.1.0.7", program.Control("lblDriverVersionVal").Text);
            Assert.True(program.Control("picAdapterIcon").Visible);
            Assert.True(program.Menu("actionToolStripMenuItem", "startAWiCToolStripMenuItem").Enabled);
            Assert.Equal("Disable Radio", program.ToolBar("toolStripRadio").Text);
            Assert.Equal("Enable Notifications", program.Menu("actionToolStripMenuItem", "enableNotificationsToolStripMenuItem").Text);
            Assert.Equal(1, program.List.GetImageIndex(cardBus));
        }

        [Fact]
        public void RefreshAddsAnAdapterThatAppeared()
        {
            // Not joined: the window hears of no arrival, as when it missed one.
            TestProgram program = new TestProgram(false);
            // The spare adapter's signal word "Unknown" does not parse as a number and becomes the
            // unknown strength; its SSID is empty.
            System.IO.File.AppendAllText(program.DeviceFile, "0b1c2d3e-4f50-4617-8293-a4b5c6d7e8f9|Spare Adapter|USB|Station|Disconnected||Unknown|0|Off\n");
            // The tray still hears of the adapter, so this wait ends once the manager has read the
            // line, while the list keeps its two rows.
            Assert.True(Pump(() => program.Tray.GetAdapter(new Guid("0b1c2d3e-4f50-4617-8293-a4b5c6d7e8f9")) != null));
            Assert.Equal(2, program.List.Items.Count);

            // Refresh lists the adapter. Its cells are name, status, signal, mode and radio, as
            // read from the line.
            program.ToolBar("toolStripRefresh").PerformClick();
            Assert.Equal(new[] { "Spare Adapter", "Disconnected", "Unknown", "Station", "Off" },
                         program.Row("0b1c2d3e-4f50-4617-8293-a4b5c6d7e8f9").SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
        }
    }
}
