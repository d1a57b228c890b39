/*
 * Shows log lines in a read-only text box and appends SAVE-level lines to a size-capped file
 * beside the executable. Callers hand lines to AddMsg, which queues them under a lock and signals
 * a background thread. That thread drains the queue in batches and passes each batch to WriteUI
 * through Misc.InvokeAction0. The thread starts on Load and ends when the main control raises
 * AppClosing.
 */
namespace DranoZa;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]

public class LogWindow : RelocalizableForm
{
    private readonly List<string> todo = new List<string>();
    private readonly List<string> logbook = new List<string>();
    private readonly AutoResetEvent sigMsg = new AutoResetEvent(false);
    private const int LB_MAXLINES = 1000; // Maximum lines
    private const int MAX_LOG_FILE_SIZE = 4194304; // 4 MB
    private const int MAX_TODO_LINES = 200;
    private bool flTerminate;
    private System.Threading.Thread t;
    private System.ComponentModel.IContainer components;
    internal Button bClear;
    internal TextBox TB;
    internal CheckBox cb_stopped;

    public LogWindow()
    {
        InitializeComponent();
    }

    internal void AddMsg(string line, Logger.LogLevel ll)
    {
        // Only SAVE lines reach the file, and this happens before the queue check, so the file still
        // gets them when the on-screen queue is full.
        if (ll == Logger.LogLevel.SAVE) WriteFile(line);
        lock (todo)
        {
            // The test is Count > 200, so up to 201 lines can wait; further lines are dropped
            // silently until the thread drains the queue.
            if (todo.Count > MAX_TODO_LINES) return;
            todo.Add(line);
            // Several Sets before the thread waits collapse into one wakeup, which is enough
            // because the thread takes the whole queue at once.
            sigMsg.Set();
        }
    }

    private void WriteUI(string line)
    {
        // While Stop is checked, incoming lines are discarded, not held back.
        if (cb_stopped.Checked) return;
        try
        {
            logbook.Add(line);
            // At 1001 lines the oldest 500 are removed, leaving 501, and the box is rebuilt from
            // the list; below that the line is just appended.
            if (logbook.Count > LB_MAXLINES)
            {
                logbook.RemoveRange(0, 500);       // Delete old entries
                TB.Text = string.Join("\r\n", logbook.ToArray()) + "\r\n";
            }
            else TB.AppendText(line + "\r\n");
            TB.ScrollToCaret();
        }
        catch { }
    }

    private void WriteFile(string s)
    {
        string file = System.IO.Path.Combine(Application.StartupPath, "Logfile.txt");
        // Errors during rotation or writing are swallowed, so logging never throws into the
        // caller.
        try
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(file);
            // Past 4 MB the previous backup is deleted and the current file renamed to it, so only
            // one backup exists; the append writer then starts a new file.
            if (fi.Exists && fi.Length > MAX_LOG_FILE_SIZE)
            {
                string old = System.IO.Path.Combine(Application.StartupPath, "Logfile-old.txt");
                if (System.IO.File.Exists(old)) System.IO.File.Delete(old);
                Microsoft.VisualBasic.FileSystem.Rename(file, old);
            }
            using (System.IO.StreamWriter wr = new System.IO.StreamWriter(file, true))
            {
                wr.WriteLine(s);
            }
        }
        catch (Exception) { }
    }

    private void BClear_Click(object sender, EventArgs e)
    {
        logbook.Clear();
        TB.ResetText();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing only hides the form, so the instance and its thread stay alive and the window
        // can be shown again.
        e.Cancel = true;
        this.Hide();
    }

    private void OnShown(object sender, EventArgs e)
    {
        TB.ScrollToCaret();
    }

    // Thread for pipeline processing
    private void LogThread(object sender)
    {
        while (true)
        {
            string[] oldMsgs; // tmp array for old messages

            sigMsg.WaitOne();
            // Checked right after waking so the Set from AppClosing ends the loop; lines still
            // queued then are not shown.
            if (flTerminate) return;
            lock (todo)
            {
                // Copying and clearing under the lock lets the UI writes run outside it, so AddMsg
                // is not held up.
                oldMsgs = todo.ToArray();      // Get all read messages
                todo.Clear();                  // Remove them from queue
            }
            void code()
            {
                foreach (string s in oldMsgs) WriteUI(s);
            }
            Misc.InvokeAction0(new Action(code), false);
        }
    }

    private void OnLoad(object sender, EventArgs e)
    {
        G.UC_Main.AppClosing += UC_Main_AppClosing;
        t = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(LogThread));
        t.SetApartmentState(System.Threading.ApartmentState.STA);
        t.Start();
    }

    private void UC_Main_AppClosing(object sender, EventArgs e)
    {
        flTerminate = true;
        sigMsg.Set();
        // Waits at most LB_MAXLINES milliseconds, which is 1000 ms.
        t.Join(LB_MAXLINES);
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null) components.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        bClear = new Button();
        TB = new TextBox();
        cb_stopped = new CheckBox();
        this.SuspendLayout();
        //
        // bClear
        //
        bClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        bClear.BackColor = System.Drawing.Color.Red;
        bClear.ForeColor = System.Drawing.Color.White;
        bClear.Location = new System.Drawing.Point(612, 12);
        bClear.Name = "bClear";
        bClear.Size = new System.Drawing.Size(44, 23);
        bClear.TabIndex = 3;
        bClear.Text = "Clear";
        bClear.UseVisualStyleBackColor = false;
        bClear.Click += BClear_Click;
        //
        // TB
        //
        TB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        TB.BackColor = System.Drawing.Color.White;
        TB.Font = new System.Drawing.Font("Lucida Console", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        TB.Location = new System.Drawing.Point(5, 41);
        TB.Multiline = true;
        TB.Name = "TB";
        TB.ReadOnly = true;
        TB.ScrollBars = ScrollBars.Vertical;
        TB.Size = new System.Drawing.Size(665, 284);
        TB.TabIndex = 4;
        //
        // cb_stopped
        //
        cb_stopped.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cb_stopped.Appearance = Appearance.Button;
        cb_stopped.AutoSize = true;
        cb_stopped.BackColor = System.Drawing.Color.Red;
        cb_stopped.ForeColor = System.Drawing.Color.White;
        cb_stopped.Location = new System.Drawing.Point(567, 12);
        cb_stopped.Name = "cb_stopped";
        cb_stopped.Size = new System.Drawing.Size(39, 23);
        cb_stopped.TabIndex = 5;
        cb_stopped.Text = "Stop";
        cb_stopped.UseVisualStyleBackColor = false;
        //
        // LogWindow
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(668, 337);
        this.Controls.Add(cb_stopped);
        this.Controls.Add(TB);
        this.Controls.Add(bClear);
        this.Name = "Log";
        this.ShowInTaskbar = false;
        this.FormClosing += OnFormClosing;
        this.Load += OnLoad;
        this.Shown += OnShown;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
