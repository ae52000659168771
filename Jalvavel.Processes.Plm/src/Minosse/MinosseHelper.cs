/*
 * Passes a serial number from Manager.SerialNumber to a child process as an environment variable,
 * whose name comes from abc.lch(46121), before the process is started.
 */
using VelviLor;
using System;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Minosse
{
    public static partial class MinosseHelper
    {
        public static void SetProtectVariableToProcess(this Process process)
        {
            if ((process != null ? 1 : 0) == 0)
            {
                throw new ArgumentNullException(abc.lch(46409));
            }
            // Environment variables in StartInfo are only applied when the shell is not used, so
            // this must be false for the value to reach the child.
            process.StartInfo.UseShellExecute = false;
            string serialNumber = Manager.SerialNumber;
            // StringDictionary.Add throws on an existing key, so any earlier entry is removed
            // first and the new value replaces it.
            if (process.StartInfo.EnvironmentVariables.ContainsKey(abc.lch(46121)) ? true : false)
            {
                process.StartInfo.EnvironmentVariables.Remove(abc.lch(46121));
            }
            process.StartInfo.EnvironmentVariables.Add(abc.lch(46121), serialNumber);
        }
    }
}
