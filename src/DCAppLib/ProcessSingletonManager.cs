using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

namespace DCAppLib
{
    /// <summary>
    /// Keeps one copy of a program running: the first copy answers later ones over a named pipe
    /// (named mutexes are not shared between processes under mono) and shows its window for them.
    /// </summary>
    public class ProcessSingletonManager
    {
        /// <summary>
        /// How long a copy waits for a running one to answer, in milliseconds.
        /// </summary>
        private const int ConnectTimeout = 500;

        private string _name;
        private Form _form;

        public ProcessSingletonManager(string name, Form form)
        {
            _name = name;
            _form = form;
        }

        /// <summary>
        /// True when another copy with this name runs; it then shows its window when isShowGui is
        /// set. False in the first copy, which from then on answers later copies.
        /// </summary>
        public bool CheckProcessInstanceExists(bool isShowGui)
        {
            try
            {
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", _name, PipeDirection.Out))
                {
                    client.Connect(ConnectTimeout);
                    client.WriteByte(isShowGui ? (byte)1 : (byte)0);
                    client.Flush();
                }
                return true;
            }
            catch (Exception e)
            {
                // No copy answered: this is the first one.
                DCTrace.TRACE(TR_LVL.DBG1, "No running instance of " + _name + ": " + e.Message);
            }

            // A background thread does not keep the process alive after Exit.
            Thread listener = new Thread(AnswerInstances);
            listener.IsBackground = true;
            listener.Start();
            return false;
        }

        /// <summary>
        /// Answers each later copy; one asking for the window gets it shown on the form's thread.
        /// </summary>
        private void AnswerInstances()
        {
            while (true)
            {
                try
                {
                    using (NamedPipeServerStream server = new NamedPipeServerStream(_name, PipeDirection.In))
                    {
                        server.WaitForConnection();
                        if (server.ReadByte() == 1)
                        {
                            _form.BeginInvoke(new MethodInvoker(ShowForm));
                        }
                    }
                }
                catch (Exception e)
                {
                    DCTrace.TRACE(e);
                    Thread.Sleep(ConnectTimeout);
                }
            }
        }

        private void ShowForm()
        {
            _form.Show();
            _form.WindowState = FormWindowState.Normal;
        }
    }
}
