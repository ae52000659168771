/*
 * Builds the result of a get-files command, packs files or a directory into a zip encoded as base
 * 64 text, and moves extracted entries into a destination tree. The file-list overload zips in
 * memory and returns the base 64 string itself. The directory overload removes filtered entries,
 * saves the archive to one temp file, writes its base 64 text to a second temp file, deletes the
 * first and returns the second file's path, which is left on disk. MoveFileList walks relative
 * entry paths, and its results depend on the order of the list.
 */
using Ionic.Zip;
using ValvoNia.Base;
using Jalvavel.RabbitMQ.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Jalvavel.RabbitMQ.Model
{
    /// <summary>
    /// Command to get the file result
    /// </summary>
    public class MessageCommandGetFileResult : MessageCommandResult
    {
        public bool IsCamLogActive { get; set; } = false;

        public bool FileContent { get; set; }


        /// <summary>
        /// The result is tagged as CommandGetFiles, and FileContent starts true even though a plain
        /// bool would default to false.
        /// </summary>
        public MessageCommandGetFileResult() 
        {
            this.MessageCommand = MessageCommand.CommandGetFiles;
            this.FileContent = true;
        }

        /// <summary>
        /// Convert file names to zip
        /// </summary>
        /// <param name="fileList"></param>
        /// <returns></returns>
        public static string ConvertToString(string[] fileList)
        {
            string result = "";
            using (var zipFile = new ZipFile())
            {
                // Zip64 extensions are used only when the archive exceeds the classic zip size or
                // entry limits.
                zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;
                zipFile.AddFiles(fileList);

                using (MemoryStream stream = new MemoryStream())
                {
                    zipFile.Save(stream);
                    // Rewinds after saving so the reader starts at the first byte of the archive.
                    stream.Position = 0;

                    //Read data from memory
                    StreamReader reader = new StreamReader(stream, ZipFile.DefaultEncoding);

                    //Encode data to base 64 string
                    result = Convert.ToBase64String(
                            ZipFile.DefaultEncoding.GetBytes(reader.ReadToEnd()));
                }
            }

            return result;
        }

        /// <summary>
        /// Convert directory to zip
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="subDir"></param>
        /// <param name="excludedItems"></param>
        /// <returns></returns>
        public static string ConvertToString(string directory, bool subDir, List<ZipItemFilter> excludedItems)
        {
            string filePath = "";
            using (var zipFile = new ZipFile())
            {
                zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;
                zipFile.AddDirectory(directory);

                // A null or empty filter list keeps every entry of the directory.
                if (excludedItems != null && excludedItems.Count > 0)
                    foreach (var zipFilter in excludedItems)
                    {
                        // Matching ignores case under the current culture; for example, the filter
                        // ".log" with IsStartFilter false removes "a/b.log". The matches are
                        // copied to a list before RemoveEntries runs.
                        if (zipFilter.IsStartFilter)
                            zipFile.RemoveEntries(zipFile.Entries.Where(item => item.FileName.StartsWith(zipFilter.Filter, StringComparison.CurrentCultureIgnoreCase)).ToList());
                        else
                            zipFile.RemoveEntries(zipFile.Entries.Where(item => item.FileName.EndsWith(zipFilter.Filter, StringComparison.CurrentCultureIgnoreCase)).ToList());
                    }

                // This first temp file holds the raw zip and is deleted before the method returns.
                using (var stream = new FileStream(Path.GetTempFileName(), FileMode.Create))
                {
                    zipFile.Save(stream);
                    // This second temp file receives the base 64 text, and its path is the return
                    // value.
                    filePath = Path.GetTempFileName();
                    stream.Position = 0;

                    //zip over 100 KB is encoded to base 64 by streaming
                    if (stream.Length > 102400)
                    {
                        using (var fileStreamTemp = new FileStream(filePath, FileMode.Create))
                        using (var cryptoStream = new CryptoStream(fileStreamTemp, new ToBase64Transform(), CryptoStreamMode.Write))
                        {
                            stream.CopyTo(cryptoStream);
                        }
                    }
                    else
                    {
                        StreamReader reader = new StreamReader(stream, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
                        var bytes = ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage).GetBytes(reader.ReadToEnd());
                        StreamWriter writer = new StreamWriter(filePath, false, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
                        writer.Write(Convert.ToBase64String(bytes));
                        writer.Close();
                    }

                    stream.Close();
                    // The stream is closed first so the temp file it wrote can be deleted by its
                    // Name.
                    File.Delete(stream.Name);
                }
            }

            return filePath;
        }

        /// <summary>
        /// move file in source directory to destinationdir
        /// </summary>
        /// <param name="zipSourceDir"></param>
        /// <param name="rootDestDir">dir where the files will move</param>
        /// <param name="subDir"></param>
        /// <param name="fileList"></param>
        /// <param name="cancelRequest"></param>
        public static void MoveFileList(string zipSourceDir, string rootDestDir, string subDir, List<string> fileList, Func<bool> cancelRequest)
        {
            if (!Directory.Exists(rootDestDir))
                Directory.CreateDirectory(rootDestDir);

            // Holds the relative folder of the most recent directory entry, so the files that
            // follow are placed under it; a directory must appear in the list before its files.
            string destDir = "";
            foreach (var file in fileList)
            {
                // Checked before each entry; on cancel, files already moved stay at their
                // destination.
                if (cancelRequest != null && cancelRequest())
                    throw new TaskCanceledException();

                // The subDir name loses its extension, so "pack.zip" reads from
                // zipSourceDir/pack/entry.
                var sourcePath = Path.Combine(zipSourceDir, Path.GetFileNameWithoutExtension(subDir), file);
                // Only the file name is kept, so with entries "logs/" then "logs/a.txt" the file
                // lands at rootDestDir/logs/a.txt.
                var destinationPath = Path.Combine(rootDestDir, destDir, Path.GetFileName(file));

                // An existing target is removed first because File.Move does not overwrite.
                if (File.Exists(destinationPath))
                    File.Delete(destinationPath);

                if (File.Exists(sourcePath))
                    File.Move(sourcePath, destinationPath);
                else
                {
                    // A path that is neither a file nor a directory is skipped without error.
                    if (Directory.Exists(sourcePath))
                    {
                        destDir = Path.GetDirectoryName(file);
                        if (!Directory.Exists(Path.Combine(rootDestDir, destDir)))
                            Directory.CreateDirectory(Path.Combine(rootDestDir, destDir));
                    }
                }
            }
        }

        /// <summary>
        /// Struct that contains zip exclusion filter
        /// </summary>
        public struct ZipItemFilter
        {
            /// <summary>
            /// Compared against each entry's path inside the archive.
            /// </summary>
            public string Filter { get; set; }
            /// <summary>
            /// True matches the path's start, false matches its end.
            /// </summary>
            public bool IsStartFilter { get; set; }

        }
    }
}
