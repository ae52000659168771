// SaveFileInLog, which SollavioAPIHelper calls for each image it sends and which came in no file:
// written from its callers (a file name and the file's Base64 text).
using System;
using System.IO;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.SollaVio.API
{
    public partial class SollavioAPIHelper
    {
        /// <summary>
        /// Writes a file sent to SollaVio (given as its Base64 text) beside the log file, so that what
        /// was sent can be looked at with the log. A failure is logged and does not stop the sending.
        /// </summary>
        internal void SaveFileInLog(string fileName, string base64)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(base64))
            {
                return;
            }
            try
            {
                string folder = !string.IsNullOrEmpty(Variables.LogFilePath)
                    ? Path.GetDirectoryName(Variables.LogFilePath)
                    : Path.Combine(Variables.GetApplicationDataFolderPath(), "Logs");
                System.IO.Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, Path.GetFileName(fileName));
                File.WriteAllBytes(path, Convert.FromBase64String(base64));
                WriteLog("File saved : " + path, false, true);
            }
            catch (Exception ex)
            {
                WriteLog("SaveFileInLog : " + ex.Message, true);
            }
        }
    }
}
