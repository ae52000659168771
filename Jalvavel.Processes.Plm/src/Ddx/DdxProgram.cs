/*
 * Launches EasyWood64 from the EasyWOOD2021 folder under Program Files, hidden and without a
 * window, passing a Run.py script from the given working folder as its argument. The constructor
 * checks that the folder exists and prepares the Process settings. StartDdx then writes the script
 * through DdxPyFile, kills running instances of the program together with their child process
 * trees, and starts the process. Dispose releases the Process handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using static System.Environment;
using static System.Environment.SpecialFolder;

namespace Jalvavel.Processes.Plm.Ddx
{
    public class DdxProgram : IDisposable
    {
        public const string ExecutableName = "EasyWood64";
        public const string pyFileName = "Run.py";

        private Process ddxProcess;
        private string ddxExe;
        private string folderPath;
        private string pyFile;
        private DdxPyFile pyFileCreator;

        public DdxProgram(string folderPath)
        {
            // The folder must be non-blank and must already exist, because the script is written
            // there and the process runs in it.
            if (string.IsNullOrEmpty(folderPath) || string.IsNullOrWhiteSpace(folderPath)) throw new ArgumentNullException("folderPath cannot be null or empty");
            if (!Directory.Exists(folderPath)) throw new DirectoryNotFoundException(folderPath);
            this.folderPath = folderPath;
            var pf = GetFolderPath(ProgramFiles);
            var ca = GetFolderPath(CommonApplicationData);
            this.ddxExe = Path.Combine(pf, "EasyWOOD2021", ExecutableName + ".exe");
            this.pyFile = Path.Combine(folderPath, pyFileName);
            this.ddxProcess = new Process();
            this.ddxProcess.StartInfo.WorkingDirectory = folderPath;
            this.ddxProcess.StartInfo.FileName = ddxExe;
            this.ddxProcess.StartInfo.CreateNoWindow = true;
            this.ddxProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            this.ddxProcess.StartInfo.Arguments = pyFile;
            this.pyFileCreator = new DdxPyFile();
        }

        public void StartDdx()
        {
            // The script is saved before the launch so that it exists when the program opens its
            // argument.
            pyFileCreator.Save(pyFile);

            //Check already started
            KillProcessByName(ExecutableName);

            // StartDdx cannot be used after Dispose, because ddxProcess is then null.
            ddxProcess.Start();
        }

        public void Dispose()
        {
            // A second Dispose call returns here, so disposing twice is harmless.
            if (ddxProcess == null) return;

            // Close only releases the handle and does not stop the external program.
            ddxProcess.Close();
            ddxProcess.Dispose();
            ddxProcess = null;
        }

        private void KillProcessByName(string name)
        {
            foreach (var n in new HashSet<string> { name })
            {
                foreach (Process p in Process.GetProcessesByName(n))
                    if (p.Id > 0) KillProcessAndChildren(p.Id);
            }
        }

        /// <summary>
        /// Recursively finds the children of pid through a WMI query on ParentProcessID and kills
        /// them depth-first before the parent itself. A process that cannot be found or killed, for
        /// example because it has already exited, is logged and skipped.
        /// </summary>
        private static void KillProcessAndChildren(int pid)
        {
            using (var searcher = new ManagementObjectSearcher
                ("Select * From Win32_Process Where ParentProcessID=" + pid))
            using (var moc = searcher.Get())
            {
                foreach (ManagementObject mo in moc)
                {
                    KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"]));
                }
            }
            try { Process proc = Process.GetProcessById(pid); proc.Kill(); } catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex); }
        }
    }
}
