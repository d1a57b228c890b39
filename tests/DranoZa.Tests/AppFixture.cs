using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DranoZa.Tests
{
    /// <summary>
    /// Runs the program's main form on its own UI thread, as Program.Main does, so that the
    /// program's classes are joined as at run time (Misc.InvokeAction* need an open form).
    /// </summary>
    public class AppFixture : IDisposable
    {
        public MainForm Form { get; private set; }

        public AppFixture()
        {
            // Mono's file dialogs open on the desktop folder and stop with a message where it is missing.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // The licence agreement was accepted on an earlier start.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Prinomex").SetValue("DranoZa", "1");
            // The window's position saved on an earlier close.
            Settings.Default.mainPos = "210,130";
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                // An exception on the UI thread is reported and the form goes on, as the program's
                // own exception dialog would let it, so one failing test does not take the rest down.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => Console.Error.WriteLine("UI thread: " + e.Exception);
                Form = new MainForm();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "main form did not show");
        }

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>Polls cond on the UI thread until it holds or the time is up.</summary>
        public bool WaitFor(Func<bool> cond, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Ui(cond)) return true;
                Thread.Sleep(50);
            }
            return Ui(cond);
        }

        /// <summary>
        /// Waits until the UI thread has kept up for a second. While it is held (a window or dialog
        /// being built), replies wait for it, so a poll can run past the MSHEV reply timeout; its
        /// resent request's second reply then answers the next request, until a pause in the
        /// traffic. A user's next step comes after that pause.
        /// </summary>
        public void Settle()
        {
            var quiet = DateTime.Now;
            while (DateTime.Now - quiet < TimeSpan.FromSeconds(1))
            {
                var start = DateTime.Now;
                Ui(() => { });
                if (DateTime.Now - start > TimeSpan.FromMilliseconds(100))
                    quiet = DateTime.Now;
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
