/*
 * Checks three library parts on their own: trace output filtered by level, driver values found in
 * the registry by adapter guid, and the single-instance check between two copies.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DCAppLib;
using Microsoft.Win32;
using Xunit;

namespace AdapterMonitor.Tests
{
    /// <summary>
    /// The library's rules that the jobs rest on.
    /// </summary>
    public class DCAppLibTests
    {
        [Fact]
        public void TraceWritesOnlyLevelsAtLeastAsImportantAsTheThreshold()
        {
            StringWriter written = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(written);
            // The listener catches what the trace writes; it is removed in finally so that later
            // output does not land in it.
            Trace.Listeners.Add(listener);
            try
            {
                DCTrace.TRACE(TR_LVL.DBG1, "debug detail");
                DCTrace.TRACE(TR_LVL.WRN, "a warning");
                DCTrace.TRACE(new InvalidOperationException("a failure"));
                // Flushing makes the written text complete before it is checked.
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // DBG1 falls below the threshold and is dropped, the warning is kept, and the
            // exception is written at ERR with its type and message.
            Assert.DoesNotContain("debug detail", written.ToString());
            Assert.Contains(" WRN a warning", written.ToString());
            Assert.Contains(" ERR System.InvalidOperationException: a failure", written.ToString());
        }

        [Fact]
        public void DriverDataIsEmptyWhenNoDriverOrValueMatches()
        {
            Guid adapter = Guid.NewGuid();
            using (RegistryKey driver = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}\0011"))
            {
                // A fresh guid keeps this entry from matching any other test's adapter.
                driver.SetValue("NetCfgInstanceId", adapter.ToString("B"));
                driver.SetValue("DriverVersion", "1.0");
            }
            Assert.Equal("1.0", RegLib.GetDriverData(adapter, "DriverVersion"));
            // A value not present in the entry and an adapter with no entry both give an empty
            // string.
            Assert.Equal("", RegLib.GetDriverData(adapter, "ProviderName"));
            Assert.Equal("", RegLib.GetDriverData(Guid.NewGuid(), "DriverVersion"));
        }

        [Fact]
        public void SecondCopyFindsTheFirstAndShowsItsWindowOnlyWhenAsked()
        {
            // A unique name keeps this check apart from a running program and from other runs.
            string name = "adapterMonitorTest" + Guid.NewGuid().ToString("N");
            Form first = new Form();
            IntPtr handle = first.Handle;
            // The first manager finds no other copy. Later ones find it, and only the one asking
            // to show makes the first form visible; the one-second Pump shows it stays hidden
            // otherwise.
            Assert.False(new ProcessSingletonManager(name, first).CheckProcessInstanceExists(false));

            Assert.True(new ProcessSingletonManager(name, new Form()).CheckProcessInstanceExists(false));
            Assert.False(TestProgram.Pump(() => first.Visible, 1000));
            Assert.True(new ProcessSingletonManager(name, new Form()).CheckProcessInstanceExists(true));
            Assert.True(TestProgram.Pump(() => first.Visible));
        }
    }
}
