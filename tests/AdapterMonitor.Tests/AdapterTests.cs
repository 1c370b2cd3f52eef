/*
 * Each test builds a program over a fresh device file, changes lines of that file and follows the
 * effect into the adapter rows, the tray tooltip, the balloons and the menus. The device manager
 * rereads the file about once a second and posts each read to the thread that created it. So a
 * change is followed by Pump, asserted true once the row shows the new state. An adapter event's
 * description becomes the balloon's second line, under the adapter's name, as in "Wireless CardBus
 * Adapter\nConnected to OfficeAP".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AdapterMonitor.Tests.TestProgram;

namespace AdapterMonitor.Tests
{
    /// <summary>
    /// Device events through the adapters to the rows, the tray icon and its balloons.
    /// </summary>
    public class AdapterTests
    {
        [Fact]
        public void ConnectionChangeReachesRowTooltipAndBalloon()
        {
            TestProgram program = new TestProgram();
            // The fragment matches the CardBus line, an access point on OfficeAP with signal 4,
            // and turns only its status word to Connected.
            program.Change("|AP|Disconnected|OfficeAP|4|", "|AP|Connected|OfficeAP|4|");

            Assert.True(Pump(() => program.Cell(CardBusGuid, ColHeaderId.Col_Connection_Status) == "Connected"));
            // Disconnected to Connected is not a pending status, so the event is a connection
            // status whose text is "Connected to " followed by the SSID.
            Assert.Equal(new[] { "Wireless CardBus Adapter\nConnected to OfficeAP" }, Balloons());
            // Two connected adapters are more than a tooltip holds: the text is cut, not refused.
            Assert.Equal(63, program.Tray.Text.Length);
            // The USB adapter, connected to HomeNet from the start, leads the tooltip with 55
            // characters (20 + 2 + 7 + 1 + 14 + 1 + 10), so only 8 are left for the CardBus
            // connection before the cut.
            Assert.StartsWith("Current connections:\n\nHomeNet\nSignal: Strong\nChannel: 6", program.Tray.Text);
        }

        [Fact]
        public void BalloonsAreSuppressedWhileConnectingAndWhenTurnedOff()
        {
            TestProgram program = new TestProgram();
            program.Change("|Connected|HomeNet|", "|Associating|HomeNet|");
            // Associating makes the event a pending connection: the row shows it, but no balloon
            // follows.
            Assert.True(Pump(() => program.Cell(UsbGuid, ColHeaderId.Col_Connection_Status) == "Associating"));
            // Associated still belongs to the connection being made.
            program.Change("|Associating|HomeNet|", "|Associated|HomeNet|");
            Assert.True(Pump(() => program.Cell(UsbGuid, ColHeaderId.Col_Connection_Status) == "Associated"));
            Assert.Empty(Balloons());
            // With the USB adapter no longer connected and the CardBus one disconnected, the
            // tooltip falls back to its plain text.
            Assert.Equal(GalmeRioRes._strTrayIconText, program.Tray.Text);

            // Turned off in the tray menu: the label flips, and back.
            program.TrayItem("Disable Notifications").PerformClick();
            // Notifications are now off for every adapter, so even a full connection passes
            // without a balloon.
            program.Change("|Associated|HomeNet|", "|Connected|HomeNet|");
            Assert.True(Pump(() => program.Cell(UsbGuid, ColHeaderId.Col_Connection_Status) == "Connected"));
            Assert.Empty(Balloons());
            program.TrayItem("Enable Notifications").PerformClick();
            // Once notifications are turned back on, the tray item carries its first label again.
            Assert.Equal("Disable Notifications", program.TrayItem("Disable Notifications").Text);

            // Turned off for this adapter only, from its row's menu.
            AdapterIcon usb = program.Select(UsbGuid);
            // The row menu's third item switches notifications for that adapter alone; the toolbar
            // button for the selected adapter then offers to turn them on.
            usb.GetContextMenu().Items[2].PerformClick();
            Assert.Equal("Enable Notifications", program.ToolBar("toolStripNotify").Text);
            program.Change("|Connected|HomeNet|", "|Disconnected|HomeNet|");
            Assert.True(Pump(() => program.Cell(UsbGuid, ColHeaderId.Col_Connection_Status) == "Disconnected"));
            Assert.Empty(Balloons());
            // The CardBus adapter still notifies, so its connection gives the one balloon.
            program.Change("|AP|Disconnected|", "|AP|Connected|");
            Assert.True(Pump(() => program.Cell(CardBusGuid, ColHeaderId.Col_Connection_Status) == "Connected"));
            Assert.Equal(new[] { "Wireless CardBus Adapter\nConnected to OfficeAP" }, Balloons());
        }

        [Fact]
        public void RadioIsSwitchedFromTheRowMenuAfterTheQuestion()
        {
            TestProgram program = new TestProgram();
            // The adapter's row menu holds the radio switch as its second item.
            AdapterIcon cardBus = program.Select(CardBusGuid);

            // Answer replies Cancel; the single item it returns is the one question asked, and the
            // radio stays on.
            Assert.Single(Answer(DialogResult.Cancel, () => cardBus.GetContextMenu().Items[1].PerformClick()));
            Assert.Equal("On", program.Cell(CardBusGuid, ColHeaderId.Col_Radio_State));

            Assert.Equal("Disable Radio", cardBus.GetContextMenu().Items[1].Text);
            // With OK the radio is switched within the click itself, so the row, the menus and the
            // file are checked without Pump.
            Answer(DialogResult.OK, () => cardBus.GetContextMenu().Items[1].PerformClick());
            Assert.Equal("Off", program.Cell(CardBusGuid, ColHeaderId.Col_Radio_State));
            Assert.Equal("Enable Radio", program.Menu("actionToolStripMenuItem", "enableRadioToolStripMenuItem").Text);
            Assert.Equal("Disconnected", program.Cell(CardBusGuid, ColHeaderId.Col_Connection_Status));
            // The line written back keeps mode, status, SSID, signal 4 and channel 11, with the
            // radio word now Off.
            Assert.Contains("|AP|Disconnected|OfficeAP|4|11|Off", File.ReadAllText(program.DeviceFile));

            // Turning an access point's radio on starts the access point.
            Answer(DialogResult.OK, () => cardBus.GetContextMenu().Items[1].PerformClick());
            Assert.Equal("On", program.Cell(CardBusGuid, ColHeaderId.Col_Radio_State));
            Assert.Equal("Disable Radio", program.ToolBar("toolStripRadio").Text);
            Assert.Equal("Connected", program.Cell(CardBusGuid, ColHeaderId.Col_Connection_Status));
            // The access point is started after the radio, and it saves the adapter again, so the
            // file shows both Connected and On.
            Assert.Contains("|AP|Connected|OfficeAP|4|11|On", File.ReadAllText(program.DeviceFile));
        }

        [Fact]
        public void AdapterRemovalAndArrivalUpdateRowAndTrayMenu()
        {
            TestProgram program = new TestProgram();
            // The USB line is kept so that it can be put back unchanged.
            string usbLine = File.ReadAllLines(program.DeviceFile).First(line => line.StartsWith(UsbGuid));
            Func<bool> inTrayMenu = () => program.TrayItem("Start Client Utility").MenuItems.Cast<MenuItem>().Any(item => item.Text == "Wireless USB Adapter");

            // Removing the line with its newline makes the next read drop the adapter and raise
            // its removal event.
            program.Change(usbLine + "\n", "");
            Assert.True(Pump(() => program.Row(UsbGuid) == null));
            Assert.False(inTrayMenu());
            // The removal event's description, "Adapter removed", is the balloon's second line.
            Assert.Equal(new[] { "Wireless USB Adapter\nAdapter removed" }, Balloons());

            // Appended again, the line is read as a new adapter: its state is set without change
            // events, then the arrival is broadcast.
            File.AppendAllText(program.DeviceFile, usbLine + "\n");
            Assert.True(Pump(() => program.Row(UsbGuid) != null));
            Assert.True(inTrayMenu());
            // The status comes straight from the line, not from a change event.
            Assert.Equal("Connected", program.Cell(UsbGuid, ColHeaderId.Col_Connection_Status));
        }

        [Fact]
        public void ClientUtilityIsStartedForTheAdapterAndItsFailureShown()
        {
            TestProgram program = new TestProgram();
            string bin = Directory.CreateDirectory(Path.Combine(Folder, "bin")).FullName;
            string argsFile = Path.Combine(Folder, "args.txt");
            // A shell script named like the client utility records its argument count and then
            // each argument, each followed by ';'.
            File.WriteAllText(Path.Combine(bin, "AWiC.exe"), "#!/bin/sh\nprintf '%s;' \"$#\" \"$@\" > " + argsFile + "\n");
            // The script must be executable before it can be started.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "AWiC.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            MenuItem usbItem = program.TrayItem("Start Client Utility").MenuItems.Cast<MenuItem>().First(item => item.Text == "Wireless USB Adapter");

            // The bin folder goes first on PATH so the program's start finds the script; PATH is
            // restored even if a check fails.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                usbItem.PerformClick();
                // The file can exist before printf has written to it, so its content is waited for
                // separately. "1;Wireless USB Adapter;" shows one argument: the full name, spaces
                // included.
                Assert.True(Pump(() => File.Exists(argsFile)));
                Assert.True(Pump(() => File.ReadAllText(argsFile) == "1;Wireless USB Adapter;"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // With PATH restored the utility cannot be started, and the failure is shown in one
            // message box.
            Assert.Single(Answer(DialogResult.OK, () => usbItem.PerformClick()));
        }
    }
}
