/*
 * Application base that snapshots all running processes just before launching. On Close it kills
 * processes that appeared since the snapshot and run the executable associated with .bas files in
 * the work document folder. Run must come before Close for any killing to happen. A Close without
 * a prior Run, or a second Close, only calls the base Close.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class RunBasicApplication : ActcutBaseApplication, IRunBasicApplication, IActcutBaseApplication
  {
    private Process[] processes;

    public override string Name
    {
      get
      {
        return nameof (RunBasicApplication);
      }
    }

    public virtual void Dispose()
    {
    }

    public override void Close()
    {
      if (this.processes == null || this.processes.Length == 0)
        return;
      try
      {
        // Processes are compared by name only, so a new process whose name was already in the
        // snapshot is not treated as new.
        List<Process> list = ((IEnumerable<Process>) Process.GetProcesses()).Where<Process>((Func<Process, bool>) (proc => this.processes.FirstOrDefault<Process>((Func<Process, bool>) (p => p.ProcessName == proc.ProcessName)) == null)).ToList<Process>();
        string[] files = Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), "*.bas");
        if (files.Length != 0)
        {
          // Only the first .bas file found is used to look up the associated executable.
          string appPath = WinApi.FindExecutable(files[0]);
          foreach (Process process in list.FindAll((Predicate<Process>) (p => p.ProcessName == Path.GetFileNameWithoutExtension(appPath))))
          {
            // Each matching list entry kills the first process currently returned for that name,
            // not necessarily that same instance.
            Process[] processes = Process.GetProcessesByName(process.ProcessName);
            if (processes != null && processes.Length != 0)
              processes[0].Kill();
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are logged and swallowed, so base.Close still runs.
        Log.WriteLog(ex, "", "", false);
      }
      finally
      {
        // Cleared even after an error, so a later Close cannot reuse an old snapshot.
        this.processes = (Process[]) null;
      }
      base.Close();
    }

    public override void Run(
      string arguments = null,
      int waitForExitMs = 0,
      bool visible = true,
      bool maximize = false)
    {
      this.processes = Process.GetProcesses();
      base.Run(arguments, waitForExitMs, visible, maximize);
    }
  }
}
