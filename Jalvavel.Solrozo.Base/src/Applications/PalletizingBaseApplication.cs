/*
 * Starts an executable from the palletizing bin folder and records its exit code. With a positive
 * timeout, Run waits for the process itself and reads the code. With no timeout, it subscribes to
 * the process Exited event, so onExited disposes the process and processExited stores the code and
 * raises this object's Exited event. ExitCode and processId are the state shared between the
 * launch and that callback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class PalletizingBaseApplication : MarshalByRefObject, IPalletizingBaseApplication
  {
    private int exitCode;
    /// <summary>
    /// Stays -1 until Run has started a process.
    /// </summary>
    protected int processId = -1;

    [DllImport("user32")]
    private static extern int BringWindowToTop(int p0);

    public abstract string ExeName { get; }

    public abstract string Name { get; }

    public abstract SortwareVersion Version { get; }

    public string BinPath => Helpers.Palletizing.GetBinPath();

    public int ExitCode
    {
      get
      {
        return this.exitCode;
      }
      private set
      {
        this.exitCode = value;
      }
    }

    public event Jalvavel.Solrozo.Base.Interfaces.Palletizing.Exited Exited;

    public string GetFullPath()
    {
      string binPath = this.BinPath;
      string s = this.ExeName;
      // A null ExeName becomes empty so that Path.Combine returns just the bin path instead of
      // throwing.
      if ((s != null ? 1 : 0) == 0)
        s = string.Empty;
      return Path.Combine(binPath, s);
    }

    public void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
    {
      if (!File.Exists(this.GetFullPath()))
        return;
      Log.WriteLog(LogEventType.Debug, "starting " + this.GetFullPath() + (arguments == null ? "" : " with arguments: " + arguments) + (waitForExitMs > 0 ? " waiting for exit of process up to " + waitForExitMs.ToString() + " ms" : ""));
      Process process = new Process();
      process.StartInfo.FileName = this.GetFullPath();
      process.StartInfo.Arguments = arguments;
      if (!visible)
      {
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
      }
      else
      {
        if (maximize)
          process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
      }
      try
      {
        // Events are raised only in no-wait mode. The finally block uses this flag to decide who
        // disposes the process: Run does it when waiting, and onExited does it otherwise.
        process.EnableRaisingEvents = waitForExitMs <= 0;
        if (process.EnableRaisingEvents)
          process.Exited += new EventHandler(this.onExited);
        process.Start();
        if (process == null)
          return;
        this.processId = process.Id;
        // A zero or negative wait returns here without reaching WaitForExit.
        if (waitForExitMs <= 0)
          return;
        // The window is brought forward only in waiting mode and only if the process already
        // responds, since its main window may not exist right after Start.
        if (visible)
        {
          if (process.Responding)
          {
            IntPtr handle = process.MainWindowHandle;
            if (Jalvavel.Solrozo.Base.Applications.PalletizingBaseApplication.BringWindowToTop(handle.ToInt32()) == 0)
              Log.WriteLog(LogEventType.Debug, "SetForegroundWindow(hWnd) fails", "", "");
          }
        }
        // WaitForExit returns false on timeout, in which case ExitCode keeps its previous value.
        bool flag = process.WaitForExit(waitForExitMs);
        LogEventType eventType = LogEventType.Debug;
        string message = "ended " + (!flag ? "not waiting for" : "waiting for " + process.ExitCode.ToString());
        Log.WriteLog(eventType, message, "", "");
        if (flag)
          this.ExitCode = process.ExitCode;
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "", "", false);
      }
      finally
      {
        if (!process.EnableRaisingEvents)
          process.Dispose();
      }
    }

    private void onExited(object p, EventArgs e)
    {
      // May run on another thread when the process ends. The exit code is read before Dispose
      // because it cannot be read afterwards.
      Process process = (Process) p;
      int code = process.ExitCode;
      process.Dispose();
      this.processExited(code);
    }

    private void processExited(int exitCode)
    {
      Log.WriteLog(LogEventType.Debug, "exited with exit code: " + exitCode.ToString(), "", "");
      this.ExitCode = exitCode;
      if (this.Exited != null)
        this.Exited(exitCode);
    }
  }
}
