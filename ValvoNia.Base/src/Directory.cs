/*
 * Static helpers for file-system chores: archiving a file by moving it into a subfolder under a
 * timestamped name, purging archived files older than a given age, listing, deleting, copying and
 * sizing directory contents, checking write permission, testing directory nesting, and picking the
 * next free numbered export file name. ArchiveFile writes names of the form "<timestamp>-<original
 * name>", and RemoveOldArchiveFile reads the timestamp back from that same form using
 * ArchDateTimeFormat and ArchFileNameSeparator, so the two must keep the same format and
 * separator. Delete builds on GetFiles, and the nesting tests build on each other down to
 * IsStrictSubDirectoryOf. The only mutable shared state is the archive folder name used by the
 * one-argument ArchiveFile.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ValvoNia.Base
{
    public class Directory
    {
        /// <summary>File-name prefix of an export with no name of its own (166's Ralnenex export; value chosen).</summary>
        public const string Afficheur = "Afficheur";

        /// <summary>
        /// Holds the archive subfolder name used by ArchiveFile(string). It starts as
        /// ArchSubdirName and can be replaced through ArchiveFolderName, which changes where later
        /// one-argument calls move files.
        /// </summary>
        private static string archiveFolderName = ArchSubdirName;
        private const string DefaultArchSubdirName = "arch";
        private const string DefaultArchDateTimeFormat = "yyyy_MM_dd-HH_mm_ss_fff";
        private const string DefaultArchFileNameSeparator = "-";

        public static string ArchiveFolderName { get => archiveFolderName; set => archiveFolderName = value; }
        /// <summary>
        /// RemoveOldArchiveFile parses archived names with this separator and the format below, so
        /// both must match the literal format that ArchiveFile(string, string) writes into names.
        /// </summary>
        public static string ArchFileNameSeparator => "-";
        public static string ArchDateTimeFormat => "yyyy_MM_dd-HH_mm_ss_fff";
        public static string ArchSubdirName => "arch";

        public static void ArchiveFile(string filePath)
        {
            // The archive folder is a subfolder of the file's own directory. The destination path
            // returned by the two-argument overload is discarded here.
            ArchiveFile(filePath, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), archiveFolderName));
        }

        /// <summary>
        /// Deletes files in archiveFolder whose names carry an archive timestamp older than now
        /// minus maxDuration. Files without a parsable timestamp are logged and kept. A missing
        /// folder is not an error: nothing is deleted and only the summary is logged. Exceptions
        /// from FileInfo.Delete are not caught here and propagate to the caller.
        /// </summary>
        public static void RemoveOldArchiveFile(string archiveFolder, TimeSpan maxDuration)
        {
            if (archiveFolder == null)
            {
                throw new System.ArgumentNullException(nameof(archiveFolder));
            }

            int processedFilesCount = 0;
            int fileDeletedCount = 0;
            int notFoundOrUnreachableCount = 0;
            int unprocessedFiles = 0;
            DirectoryInfo directoryInfo = new DirectoryInfo(archiveFolder);
            if (directoryInfo.Exists)
            {
                DateTime now = System.DateTime.Now;
                // Only the folder's top level is scanned, and *.* matches any file there.
                FileInfo[] files = directoryInfo.GetFiles("*.*");
                for (int a = 0; a < files.Length; a++)
                {
                    FileInfo file = files[a];
                    Log.WriteLog(LogEventType.Trace, string.Format("Checking archive file {0}", file.FullName), "", "");
                    processedFilesCount++;
                    // The name is split at its last separator, and the text before it must be
                    // exactly the timestamp. For "<timestamp>-report.txt" the extensionless name
                    // is "<timestamp>-report", so the prefix is the timestamp and parsing
                    // succeeds. For "<timestamp>-my-report.txt" the prefix becomes
                    // "<timestamp>-my", so parsing fails and the file is kept as not matched. The
                    // hyphen inside the timestamp itself does no harm because the last hyphen is
                    // used.
                    string fileName = Path.GetFileNameWithoutExtension(file.FullName);
                    int separatorIndex = fileName.LastIndexOf(ArchFileNameSeparator);
                    // An index of 0 (the name starts with the separator) or -1 (no separator)
                    // leaves no timestamp to read, so the file is counted as unprocessed.
                    if (separatorIndex > 0)
                    {
                        string dateTimeString = fileName.Substring(0, separatorIndex);
                        DateTime fileDate = System.DateTime.MaxValue;
                        // The invariant culture and exact format make parsing independent of the
                        // machine's regional settings. The parsed value is local time and is
                        // compared with DateTime.Now.
                        if (System.DateTime.TryParseExact(dateTimeString, ArchDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out fileDate))
                        {
                            // Example: with a maxDuration of 7 days, a file stamped 8 days ago is
                            // older than the cutoff and is removed, while one stamped 6 days ago
                            // stays.
                            if (fileDate < now - maxDuration)
                            {
                                file.Delete();
                                if (!System.IO.Directory.Exists(file.FullName))
                                {
                                    fileDeletedCount++;
                                }
                                else
                                {
                                    notFoundOrUnreachableCount++;
                                    Log.WriteLog(LogEventType.Error, string.Format("File {0} culd not be deleted", file.FullName), "", "");
                                }
                            }
                        }
                        else
                        {
                            unprocessedFiles++;
                            Log.WriteLog(LogEventType.Error, string.Format("File {0} not matched, do not process", file.FullName), "", "");
                        }
                    }
                    else
                    {
                        unprocessedFiles++;
                        Log.WriteLog(LogEventType.Error, string.Format("File {0} not matched, do not process", file.FullName), "", "");
                    }
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Info, string.Format("Remove old archive completed: {0} files deleted", fileDeletedCount), "", "");
            }

            Log.WriteLog(LogEventType.Info, string.Format("Remove old archive completed: {0} files deleted", fileDeletedCount, processedFilesCount), "", "");

            if (notFoundOrUnreachableCount > 0)
            {
                Log.WriteLog(LogEventType.Info, string.Format("Error deleting file: {0}", notFoundOrUnreachableCount), "", "");
            }

            if (unprocessedFiles > 0)
            {
                Log.WriteLog(LogEventType.Info, string.Format("Delete skipped, file not found: {0}", unprocessedFiles), "", "");
            }
        }

        /// <summary>
        /// Moves filePath into archiveFolder, creating the folder when needed, under the name
        /// "&lt;current local timestamp&gt;-&lt;original file name&gt;", and returns the new full
        /// path. If the source file does not exist, nothing happens and null is returned. The
        /// timestamp has millisecond resolution. If a file with the resulting name already exists,
        /// FileInfo.MoveTo throws.
        /// </summary>
        public static string ArchiveFile(string filePath, string archiveFolder)
        {
            string destinationPath = null;
            FileInfo file = new System.IO.FileInfo(filePath);
            if (file.Exists)
            {
                DirectoryInfo directory = new DirectoryInfo(archiveFolder);
                if (!directory.Exists)
                {
                    directory.Create();
                }
                // This format literal must stay in step with ArchDateTimeFormat and
                // ArchFileNameSeparator, which RemoveOldArchiveFile uses to read the age back.
                string subFileName = string.Format("{0:yyyy_MM_dd-HH_mm_ss_fff}-{1}", System.DateTime.Now, Path.GetFileName(filePath));
                destinationPath = Path.Combine(directory.FullName, subFileName);
                file.MoveTo(destinationPath);
            }

            return destinationPath;
        }

        /// <summary>
        /// Deletes the files in sourceFolder that match filter, a '|'-separated list of patterns as
        /// in GetFiles. Returns true only when at least one file matched and every deletion
        /// succeeded. A missing folder or no matches gives false. Once one deletion fails, the
        /// result stays false while the remaining files are still attempted. Failures are logged,
        /// not thrown.
        /// </summary>
        public static bool Delete(string sourceFolder, string filter, System.IO.SearchOption searchOption)
        {
            var itemsDeleted = false;
            if (filter == null)
            {
                filter = "*.*";
            }

            if (System.IO.Directory.Exists(sourceFolder))
            {
                // Deletion needs no particular order, so the unsorted listing is requested.
                string[] files = GetFiles(sourceFolder, filter, searchOption, orderByCreationDate: false, orderAscending: true);
                if (files.Length > 0)
                {
                    itemsDeleted = true;
                    for (int c = 0; c < files.Length; c++)
                    {
                        string file = files[c];
                        try
                        {
                            System.IO.File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "Problem while deleting file", "", false);
                            itemsDeleted = false;
                        }
                    }
                }
            }

            return itemsDeleted;
        }

        /// <summary>
        /// Returns the distinct paths of files in SourceFolder that match any of the '|'-separated
        /// patterns in Filter; a null Filter means *.*. Example: "*.csv|*.txt" runs two searches
        /// and merges them, and a file matching both patterns appears once. Errors from
        /// DirectoryInfo.GetFiles, such as a missing folder, propagate to the caller.
        /// </summary>
        public static string[] GetFiles(string SourceFolder, string Filter, System.IO.SearchOption searchOption, bool orderByCreationDate = false, bool orderAscending = true)
        {
            string[] filterTokens = null;
            int tokenIndex = 0;
            string filter = Filter;
            if (Filter == null)
            {
                filter = "*.*";
            }

            HashSet<string> itemsCollection = new System.Collections.Generic.HashSet<string>();
            filterTokens = filter.Split('|');

            while (tokenIndex < filterTokens.Length)
            {
                string token = filterTokens[tokenIndex];
                DirectoryInfo directory = new DirectoryInfo(SourceFolder);
                FileInfo[] filesInfo = null;
                // When requested, each pattern's results are sorted by creation time before they
                // are merged.
                if (orderByCreationDate)
                {
                    if (orderAscending)
                    {
                        filesInfo = directory.GetFiles(token, searchOption).OrderBy(p => p.CreationTime).ToArray();
                    }
                    else
                    {
                        filesInfo = directory.GetFiles(token, searchOption).OrderByDescending(p => p.CreationTime).ToArray();
                    }
                }
                else
                {
                    filesInfo = directory.GetFiles(token, searchOption);
                }
                for (int a = 0; a < filesInfo.Length; a++)
                {
                    FileInfo file = filesInfo[a];
                    // Recursive searches keep the full path. Top-level searches rebuild the path
                    // from SourceFolder as passed, so a relative SourceFolder gives relative
                    // paths.
                    if (searchOption == System.IO.SearchOption.AllDirectories)
                    {
                        itemsCollection.Add(file.FullName);
                    }
                    else
                    {
                        string filePath = Path.Combine(SourceFolder, file.Name);
                        if (!itemsCollection.Contains(filePath))
                        {
                            itemsCollection.Add(filePath);
                        }
                    }
                }
                tokenIndex++;
            }
            return itemsCollection.ToArray();
        }

        /// <summary>
        /// Works like GetFiles but returns FileInfo objects, without ordering, and tolerates
        /// errors. If a pattern's search throws, for example because the folder is missing, that
        /// pattern contributes nothing, so a missing folder yields an empty array. Duplicates
        /// across patterns are removed by full path, keeping the first FileInfo found.
        /// </summary>
        public static FileInfo[] GetFilesInfo(string SourceFolder, string Filter, System.IO.SearchOption searchOption)
        {
            string[] filterTokens = null;
            int tokenIndex = 0;
            string filter = Filter;
            if (Filter == null)
            {
                filter = "*.*";
            }

            Dictionary<string, FileInfo> itemsCollection = new Dictionary<string, FileInfo>();
            filterTokens = filter.Split('|');

            while (tokenIndex < filterTokens.Length)
            {
                string token = filterTokens[tokenIndex];
                DirectoryInfo directory = new System.IO.DirectoryInfo(SourceFolder);
                FileInfo[] filesInfo = null;
                try
                {
                    filesInfo = directory.GetFiles(token, searchOption);
                }
                catch 
                {
                }
                
                if (filesInfo != null && filesInfo.Length > 0)
                {
                    for (int a = 0; a < filesInfo.Length; a++)
                    {
                        FileInfo file = filesInfo[a];
                        if (!itemsCollection.ContainsKey(file.FullName))
                        {
                            itemsCollection.Add(file.FullName, file);
                        }
                    }
                }
                tokenIndex++;
            }
            return itemsCollection.Values.ToArray();
        }

        /// <summary>
        /// Returns the total size in bytes of all files under the directory, including every
        /// subdirectory, by recursing through DirSize. Errors such as a missing or unreadable
        /// folder propagate to the caller.
        /// </summary>
        public static long DirectorySize(string directory)
        {
            return DirSize(new DirectoryInfo(directory));
        }

        private static long DirSize(DirectoryInfo d)
        {
            long Size = 0;
            // Add file sizes.
            System.IO.FileInfo[] fis = d.GetFiles();
            for (int a = 0; a < fis.Length; a++)
            {
                FileInfo fi = fis[a];
                Size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            for (int a = 0; a < dis.Length; a++)
            {
                DirectoryInfo di = dis[a];
                // Each subdirectory's total is computed by the same method, so the recursion goes
                // as deep as the directory tree.
                Size += DirSize(di);
            }
            return (Size);
        }

        /// <summary>
        /// Reports whether the current Windows user, directly or through a group, appears in an
        /// Allow rule granting WriteData in the directory's access list, and stops at the first
        /// such rule. Only Allow rules are examined. Any exception, including a missing path or no
        /// permission to read the access list, yields false.
        /// </summary>
        public static bool HasWriteAccess(string path)
        {
            var result = false;
            try
            {
                var wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                // The arguments true, true include both explicit and inherited rules, and
                // NTAccount turns the identities into account names that IsInRole can check.
                foreach (FileSystemAccessRule fsAccessRule in System.IO.Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(NTAccount)))
                {
                    if (fsAccessRule.AccessControlType != AccessControlType.Allow)
                        continue;

                    if ((fsAccessRule.FileSystemRights & FileSystemRights.WriteData) == 0)
                        continue;

                    var ntAccount = fsAccessRule.IdentityReference as NTAccount;
                    if (ntAccount == null)
                        continue;

                    if (!wp.IsInRole(ntAccount.Value))
                        continue;

                    result = true;
                    if (result)
                        break;
                }
            }
            catch (UnauthorizedAccessException) { result = false; }
            catch (Exception) { result = false; }

            return result;
        }

        /// <summary>
        /// Copies all files of sourceDirName into destDirName, creating it if absent. With
        /// copySubDirs set, it repeats the same for each subdirectory recursively. With overwrite
        /// false, an existing destination file makes FileInfo.CopyTo throw, which stops the copy
        /// partway and leaves the files already copied in place.
        /// </summary>
        public static void Copy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite = false)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dirInfo.GetDirectories();

            if (!dirInfo.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!System.IO.Directory.Exists(destDirName))
            {
                System.IO.Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dirInfo.GetFiles();
            for (int a = 0; a < files.Length; a++)
            {
                FileInfo file = files[a];
                string filePath = System.IO.Path.Combine(destDirName, file.Name);
                file.CopyTo(filePath, overwrite);
            }

            if (copySubDirs)
            {
                DirectoryInfo[] children = dirs;
                for (int a = 0; a < children.Length; a++)
                {
                    DirectoryInfo childDir = children[a];
                    // Each child keeps its own name under the destination, so source subfolder b
                    // is copied to destDirName\b.
                    string childFullPath = Path.Combine(destDirName, childDir.Name);
                    Copy(childDir.FullName, childFullPath, copySubDirs, overwrite);
                }
            }
        }

        /// <summary>
        /// Check if a directory is the same as another directory or a subdirectory of it
        /// </summary>
        /// <param name="path">Full path of the directory to check if is contained by or the same as potentialParent parameter</param>
        /// <param name="pathParent">Full path of the directory to check if contains the other directory</param>
        /// <returns>true if the path is the same as pathParent or path contains pathParent as a parent (at any level)</returns>
        public static bool IsSubDirectoryOfOrSame(string path, string pathParent)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            if (pathParent == null)
            {
                throw new ArgumentNullException(nameof(pathParent));
            }
            return Directory.IsSubDirectoryOfOrSame(new DirectoryInfo(path), new DirectoryInfo(pathParent));
        }

        /// <summary>
        /// Check if a directory is the same as another directory or a subdirectory of it
        /// </summary>
        /// <param name="directoryInfo">The directory to check if is contained by or the same as potentialParent parameter</param>
        /// <param name="potentialParent">The directory to check if contains the other directory</param>
        /// <returns>true if the path is the same as pathParent or path contains pathParent as a parent (at any level)</returns>
        public static bool IsSubDirectoryOfOrSame(DirectoryInfo directoryInfo, DirectoryInfo potentialParent)
        {
            if (directoryInfo == null)
            {
                throw new ArgumentNullException(nameof(directoryInfo));
            }
            if (potentialParent == null)
            {
                throw new ArgumentNullException(nameof(potentialParent));
            }

            // Equality is decided by DirectoryInfoComparer.Default, the same comparer used for
            // each ancestor step in IsStrictSubDirectoryOf.
            if (DirectoryInfoComparer.Default.Equals(directoryInfo, potentialParent))
            {
                return true;
            }
            return Directory.IsStrictSubDirectoryOf(directoryInfo, potentialParent);
        }

        public static bool IsStrictSubDirectoryOf(string path, string pathParent)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            if (pathParent == null)
            {
                throw new ArgumentNullException(nameof(pathParent));
            }
            return Directory.IsStrictSubDirectoryOf(new DirectoryInfo(path), new DirectoryInfo(pathParent));
        }

        /// <summary>
        /// Walks up from directoryInfo through its parents and returns true as soon as one equals
        /// potentialParent. The directory itself is never compared, so a path is not its own strict
        /// subdirectory. Example: for root\a\b\c and root\a, c's parent b does not match but b's
        /// parent a does, giving true. Reaching the root without a match gives false.
        /// </summary>
        public static bool IsStrictSubDirectoryOf(DirectoryInfo directoryInfo, DirectoryInfo potentialParent)
        {
            for (DirectoryInfo parent = directoryInfo; parent.Parent != null; parent = parent.Parent)
            {
                if (DirectoryInfoComparer.Default.Equals(parent.Parent, potentialParent))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a path in folderPath for an export named prefix_N, choosing N as the smallest
        /// positive number not already used by an existing export file, capped at 9999. With no
        /// existing exports, N is 1. All three arguments must be non-blank, and the extension must
        /// start with a point.
        /// </summary>
        public static string GetExportFilePath(string folderPath, string prefixFileName, string extension)
        {
            int index = 1;
            // Null, empty and whitespace-only values all raise ArgumentNullException.
            if (string.IsNullOrEmpty(folderPath) || string.IsNullOrWhiteSpace(folderPath))
            {
                throw new ArgumentNullException(nameof(folderPath));
            }

            if (string.IsNullOrEmpty(prefixFileName) || string.IsNullOrWhiteSpace(prefixFileName))
            {
                throw new ArgumentNullException(nameof(prefixFileName));
            }

            if (string.IsNullOrEmpty(extension) || string.IsNullOrWhiteSpace(extension))
            {
                throw new ArgumentNullException(nameof(extension));
            }

            folderPath = folderPath.Trim();
            prefixFileName = prefixFileName.Trim();
            extension = extension.Trim();
            if (!extension.StartsWith("."))
            {
                throw new ArgumentException("File extension must start with point");
            }

            // Only files whose names start with the prefix and an underscore are candidates for
            // the set of used numbers.
            string[] existingItems = System.IO.Directory.GetFiles(folderPath, prefixFileName + "_*." + extension);
            SortedDictionary<int, string> existingFiles = new SortedDictionary<int, string>();
            if (existingItems != null && existingItems.Length > 0)
            {
                foreach (string item in existingItems)
                {
                    string fileName = Path.GetFileNameWithoutExtension(item);
                    // Only extensionless names of exactly eight characters are read. The four
                    // characters from position 4 are parsed as the number, and any value that
                    // cannot be parsed or is not positive is ignored.
                    if (fileName.Length != 8)
                    {
                        continue;
                    }

                    int currentIndex = 0;
                    if (!int.TryParse(fileName.Substring(4, 4), out currentIndex))
                    {
                        currentIndex = 0;
                    }

                    if (currentIndex > 0)
                    {
                        existingFiles.Add(currentIndex, item);
                    }
                }
            }

            if (existingFiles.Count > 0)
            {
                bool indexSearchRequested = true;
                // Counts up from 1 until it finds a number missing from the set or reaches 9999.
                // Example: used numbers 1, 2 and 4 give 3. If every number from 1 to 9999 is used,
                // 9999 is returned even though it is taken.
                for (index = 1; indexSearchRequested; )
                {
                    if (!existingFiles.ContainsKey(index) || index == 9999)
                    {
                        indexSearchRequested = false;
                    }
                    else
                    {
                        index++;
                    }
                }
            }

            return Path.Combine(folderPath, String.Format("{0}_{1}.{2}", prefixFileName, index, extension));
        }
    }
}
