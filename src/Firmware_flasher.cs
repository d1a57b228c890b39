using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Streams a firmware file to the device one line at a time on a background thread, waiting for
    /// each line to be acknowledged before the next goes out.
    /// </summary>
    public class Firmware_flasher
    {
        string line;
        string pfad;
        System.Threading.Thread fw_flasherThread;

        public void Start_flashing(string path)
        {
            // A second call while a flash is running is ignored, so only one sender thread exists
            // at a time.
            if (G.textio.flash_started)
                return;
            pfad = path;
            // The bootloader request goes out before the thread starts; the thread then spins
            // until the device reports it is ready to flash.
            Enter_bootloader();
            G.textio.flash_started = true;
            fw_flasherThread = new Thread(new ThreadStart(Send_FW));
            fw_flasherThread.Start();
        }

        private void Send_FW()
        {
            do { } while (!G.textio.ready_to_flash);
            PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);
            StreamReader file = new StreamReader(pfad);
            // The file is read a second time just to count lines, so the total is known before
            // sending for progress display.
            G.textio.gesamte_linien = File.ReadLines(pfad).Count();
            G.textio.gesendete_linien = 0;
            while ((line = file.ReadLine()) != null)
            {
                Logger.Msg("Sende Zeile", Logger.LogLevel.NOSAVE);
                // Short pause before every line paces the device; removing it sends lines faster
                // than the bootloader is given time for.
                System.Threading.Thread.Sleep(15);
                G.textio.SendLine(line);
                // Set after sending; the receive side clears it on acknowledgement, and the
                // busy-wait below blocks until then.
                G.textio.line_sent = true;
                // The wait ends with the acknowledgement or with an error the device reports.
                do
                {

                } while (G.textio.line_sent && !G.textio.flash_fehler);
                // An error stops the transfer as the end of the file does; a new start is accepted.
                if (G.textio.flash_fehler)
                {
                    file.Close();
                    G.textio.flash_fehler = false;
                    G.textio.flash_started = false;
                    fw_flasherThread.Abort();
                    return;
                }
            }
            file.Close();
            MessageBox.Show(L10n.L("Success"), L10n.L("Success"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The end record took the device out of its bootloader: the next flash asks for it again.
            G.textio.ready_to_flash = false;
            G.textio.flash_started = false;
            fw_flasherThread.Abort();
        }

        private void Enter_bootloader()
        {
            G.textio.SwitchMode(TextIO.DEVMODE.FLASH);
            G.textio.TxFlash();
        }

    }
}
