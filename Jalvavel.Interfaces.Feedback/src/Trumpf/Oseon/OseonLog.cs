/*
 * Writes feedback lines to Feedback_*.log files in one folder, targeting either the newest
 * existing file or a new dated one, and prunes older files. An empty folder path makes every
 * method return without doing anything. ContinueOnLastCreatedLog must run before the first
 * WriteLog to append to an existing file, because WriteLog fixes the file name once it is set.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf.Oseon;

using System;
using System.IO;
using System.Linq;

internal class OseonLog
{
    private string path;
    private string logName = string.Empty;

    public OseonLog(string logPath)
    {
        path = logPath;
    }

    /// <summary>
    /// Files are sorted by creation time and the oldest are deleted until maxFiles remain, so 13
    /// files with the default of 10 deletes the three oldest.
    /// </summary>
    public void KeepLatestLogFiles(int maxFiles = 10)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        string[]? files = Directory.GetFiles(path, "Feedback_*.log", System.IO.SearchOption.TopDirectoryOnly);
        if (files != null && (files.Length > maxFiles))
        {
            var fileInfos = files.Select((f) => new FileInfo(f)).ToList();
            var sortedFiles = fileInfos.OrderBy(static (f) => f.CreationTime).ToList();

            int extraFiles = sortedFiles.Count - maxFiles;
            foreach (var file in sortedFiles)
            {
                File.Delete(file.FullName);
                extraFiles--;

                if (extraFiles == 0)
                {
                    return;
                }
            }
        }
    }

    public void ContinueOnLastCreatedLog()
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        string[]? files = Directory.GetFiles(path, "Feedback_*.log", System.IO.SearchOption.TopDirectoryOnly);
        if (files != null && files.Length > 0)
        {
            var fileInfos = files.Select((f) => new FileInfo(f)).ToList();
            var sorted = fileInfos.OrderBy(static (f) => f.CreationTime).ToList();
            // The newest file by creation time becomes the target of later writes.
            logName = sorted.Last().FullName;
        }
    }

    public void WriteLog(string value)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        if (string.IsNullOrEmpty(logName))
        {
            // A log created here is named by date with the Feedback_ prefix, so rotation and
            // continuation see it.
            logName = Path.Combine(path, "Feedback_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        using StreamWriter writer = new StreamWriter(logName, true);
        {
            writer.WriteLine(value);
        }
    }
}
