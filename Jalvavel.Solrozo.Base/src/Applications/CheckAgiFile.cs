/*
 * Blocks the caller while a read-only file may still be held by another running program. It polls
 * the process list every half second and stops once none of the named processes runs, the file's
 * read-only attribute clears, or the wait limit passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal class CheckAgiFile
  {
    public void DoCheckFile(string[] processList, string fileName, int defaultWaitTime = 30000)
    {
      if (!File.Exists(fileName))
        return;
      Stopwatch stopwatch = Stopwatch.StartNew();
      FileInfo fileInfo = new FileInfo(fileName);
      // A writable file needs no waiting, so the method returns before any polling or logging.
      if (!fileInfo.IsReadOnly)
        return;
      Log.WriteLog(LogEventType.Debug, string.Format("ActcutFileBlock.CreateActcutFileBlock: {0} is readonly.", (object) fileName));
      while (this.CheckProcesses(processList, fileName))
      {
        TimeSpan elapsed = stopwatch.Elapsed;
        Thread.Sleep(500);
        // The limit is compared with the time read before the 500 ms sleep, so the total wait can
        // run somewhat past defaultWaitTime.
        if (elapsed.TotalMilliseconds >= (double) defaultWaitTime)
        {
          Log.WriteLog(LogEventType.Debug, string.Format("ActcutFileBlock.CreateActcutFileBlock: Break for after {0} ms waiting.", (object) defaultWaitTime));
          break;
        }
        elapsed = stopwatch.Elapsed;
        Log.WriteLog(LogEventType.Debug, string.Format("ActcutFileBlock.CreateActcutFileBlock: waited after {0} ms for {1} not to be used by other ActCut.", (object) elapsed.TotalMilliseconds, (object) fileName));
        if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
          break;
      }
      Log.WriteLog(LogEventType.Debug, string.Format("ActcutFileBlock.CreateActcutFileBlock: {0} is not readonly anymore.", (object) fileName));
    }

    private bool CheckProcesses(string[] processList, string fileName)
    {
      Process[] processes = Process.GetProcesses();
      List<Process> list = processes == null ? null : processes.ToList<Process>();
      // Matching uses ProcessName, which has no path or .exe extension, so processList entries
      // must be bare names. A null process array counts as no match.
      return list != null && list.Exists(process => processList.Contains<string>(process.ProcessName));
    }
  }
}
