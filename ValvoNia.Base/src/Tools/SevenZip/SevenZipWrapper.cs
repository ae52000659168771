/*
 * Collects files into a map from path inside the archive to path on disk, then writes them as one
 * LZMA2 7z archive through SharpSevenZip and relays the compressor's start, progress and finish
 * events as its own. AddFile and AddDirectory fill the map before CompressFileDictionary runs.
 * That method drops entries whose disk file is missing and compresses only if any remain. The
 * constructor sets the native library path before it creates the compressor.
 */
using SharpSevenZip;
using SharpSevenZip.EventArguments;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValvoNia.Base.Tools.SevenZip
{
    public class SevenZipWrapper : IDisposable
    {
        public event EventHandler<WrapperFileNameEventArgs> FileCompressionStarted;

        public event EventHandler<WrapperProgressEventArgs> Compressing;

        public event EventHandler<EventArgs> CompressionFinished;

        private SharpSevenZipCompressor Compressor;

        /// <summary>
        /// Keys are archive paths and values are disk paths; adding the same archive path again
        /// replaces the earlier disk file instead of throwing.
        /// </summary>
        private Dictionary<string, string> files = new Dictionary<string, string>();

        public SevenZipWrapper()
        {
            // The 7z library is loaded from the executable's folder, and its path is set before
            // the compressor is created.
            SharpSevenZipBase.SetLibraryPath(Path.Combine(Variables.ExecutableFolder, @"7zxa.dll"));

            Compressor = new SharpSevenZipCompressor
            {
                CompressionMethod = CompressionMethod.Lzma2,
                CompressionLevel = CompressionLevel.Normal,
                CompressionMode = CompressionMode.Create,
                DirectoryStructure = true,
                PreserveDirectoryRoot = false,
                ArchiveFormat = OutArchiveFormat.SevenZip
            };

            Compressor.FileCompressionStarted += SevenZipWrapper_FileCompressionStarted;

            Compressor.Compressing += SevenZipWrapper_Compressing;

            Compressor.CompressionFinished += SevenZipWrapper_CompressionFinished;
        }

        /// <summary>
        /// Each forwarding handler reports this wrapper as sender and copies only the values its
        /// own event args carry.
        /// </summary>
        private void SevenZipWrapper_Compressing(object sender, ProgressEventArgs e)
        {
            if (Compressing != null)
            {
                Compressing(this, new WrapperProgressEventArgs(e.PercentDone));
            }
        }

        private void SevenZipWrapper_FileCompressionStarted(object sender, FileNameEventArgs e)
        {
            if (FileCompressionStarted != null)
            {
                FileCompressionStarted(this, new WrapperFileNameEventArgs(e.PercentDone, e.FileName));
            }
        }

        private void SevenZipWrapper_CompressionFinished(object sender, EventArgs e)
        {
            if (CompressionFinished != null)
            {
                CompressionFinished(this, e);
            }
        }

        public void CompressFileDictionary(string archiveFileName)
        {
            // Existing entries are first copied to a new dictionary and then written back, so
            // files is not modified while it is being enumerated. The filtered map stays in files
            // after the call.
            var existingFiles = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> keyValueFile in files)
            {
                if (File.Exists(keyValueFile.Value))
                {
                    existingFiles.Add(keyValueFile.Key, keyValueFile.Value);
                }
            }
            files.Clear();
            setFilesWhereFileExists(existingFiles);
            doCompressIfFilesExist(archiveFileName);
            void setFilesWhereFileExists(Dictionary<string, string> existing)
            {
                foreach (KeyValuePair<string, string> keyValueFile in existing)
                {
                    files.Add(keyValueFile.Key, keyValueFile.Value);
                }
            }
            void doCompressIfFilesExist(string file)
            {
                // With no existing files, no archive is written and the compressor raises none of
                // its events.
                if (files.Count > 0)
                {
                    Compressor.CompressFileDictionary(files, file);
                }
            }
        }

        public void AddFile(string file, string locationInArchive)
        {
            // Example: AddFile(@"C:\data\a.txt", "docs") maps "docs\a.txt" to that disk path.
            files[Path.Combine(locationInArchive, Path.GetFileName(file))] = file;
        }

        public string[] AddDirectory(string pathToDirectory, string locationInArchive, string[] excludedExtension = null)
        {
            DirectoryInfo dir = new DirectoryInfo(pathToDirectory);
            List<string> addedFileNames = new List<string>();
            FileInfo[] fileInfos = dir.GetFiles("*.*", System.IO.SearchOption.AllDirectories);
            for (int i = 0; i < fileInfos.Length; i++)
            {
	            FileInfo file = fileInfos[i];
	            if (excludedExtension != null)
	            {
		            // The comparison ignores case and includes the dot, as FileInfo.Extension
		            // does, so ".LOG" excludes "x.log".
		            if (excludedExtension.Any((string item) => item.ToUpper() == file.Extension.ToUpper()))
		            {
			            continue;
		            }
	            }
	            // Replace removes the directory text returned by
	            // StringFunctions.AddSlashToDirectory wherever it occurs in the full name, and the
	            // rest is joined under locationInArchive.
	            string fullFileName = file.FullName.Replace(StringFunctions.AddSlashToDirectory(dir.FullName), string.Empty);
	            fullFileName = Path.Combine(locationInArchive, fullFileName);
	            files[fullFileName] = file.FullName;
	            addedFileNames.Add(fullFileName);
            }
            return addedFileNames.ToArray();
        }

        public void Dispose()
        {
        }
    }
}
