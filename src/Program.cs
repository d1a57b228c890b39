/*
 * Starts MainForm under a named mutex used as a single-instance lock; if the mutex is not acquired
 * within five seconds, the process exits with code 0.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace DranoZa
{
    sealed class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Mutex instanceMutex = new Mutex(false, "DRANOZA");
            if (!instanceMutex.WaitOne(TimeSpan.FromSeconds(5), false))
            {
                Environment.Exit(0);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            // Keeps the mutex reachable until Application.Run returns, so it is not collected
            // while the form is running.
            GC.KeepAlive(instanceMutex);
        }
    }
}
