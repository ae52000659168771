/*
 * Carries a command's outcome and turns a Base64-encoded zip payload back into files on disk.
 * ExtractResultToRootDirectory first writes Result to a temporary file and then calls
 * ExtractZipToRootDirectory. That method decodes the Base64 file into a zip, deletes the input,
 * checks that every entry stays inside the target folder, and extracts. It checks the cancel
 * callback after decoding, during extraction and after extraction, and throws
 * TaskCanceledException when it returns true.
 */
using System;
using System.Collections.Generic;
using Ionic.Zip;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    [Serializable]
    public class MessageCommandResult
    {
        public MessageCommandStatus Status { get; set; }
        public MessageCommand MessageCommand { get; set; }
        public object Result { get; set; }
        public string Args { get; set; }
        public string ResultFileName { get; set; }

        public MessageCommandResult()
        {
            MessageCommand = MessageCommand.CommandTest;
        }

        public static string Serialize(MessageCommandResult commandResult)
        {
            return MessageHelper.Serialize<MessageCommandResult>(commandResult, false);
        }

        public static MessageCommandResult Deserialize(string value)
        {
            return MessageHelper.Deserialize<MessageCommandResult>(value);
        }

        /// <summary>
        /// Result must be non-null, because its ToString text is written as the Base64 payload
        /// using the same encoding ConvertToString used to produce it.
        /// </summary>
        public static List<string> ExtractResultToRootDirectory(MessageCommandResult commandResult, string rootZipDirectory, string zipFileName, Func<bool> cancelRequest = null)
        {
            var tempFileName = Path.GetTempFileName();
            var stream = new StreamWriter(tempFileName, false, ZipFile.DefaultEncoding);
            stream.Write(commandResult.Result.ToString());
            stream.Close();

            return ExtractZipToRootDirectory(rootZipDirectory, zipFileName, tempFileName, cancelRequest);
        }

        /// <summary>
        /// For example, with root "C:\out" and zip "bar.zip", the zip is written to
        /// "C:\out\bar.zip", any existing file there is replaced, and the contents are extracted
        /// into "C:\out\bar". The method returns the archive's entry names.
        /// </summary>
        public static List<string> ExtractZipToRootDirectory(string rootZipDirectory, string zipFileName, string resultFileName, Func<bool> cancelRequest = null)
        {
            List<string> result;

            Log.WriteLog(LogEventType.Information, string.Format("{0}", Traduction.TradWord("Extraction")), "", "");

            var sourceFileName = Path.Combine(rootZipDirectory, zipFileName);

            // The streams are disposed in reverse order, so the CryptoStream finishes the last
            // Base64 block before the zip file closes.
            using (var resultStream = new FileStream(resultFileName, FileMode.Open))
            using (FileStream zipStream = new FileStream(sourceFileName, FileMode.Create))
            using (var base64Transform = new FromBase64Transform())
            using (CryptoStream cs = new CryptoStream(zipStream, base64Transform, CryptoStreamMode.Write))
                resultStream.CopyTo(cs);

            // Vérifier si l'utilisateur a demandé l'annulation, si oui notifier l'appelant
            if (cancelRequest != null && cancelRequest.Invoke())
                throw new TaskCanceledException();
            
            // This step is reached only when the call was not cancelled, so a cancelled call
            // leaves the input file in place. A failed delete is ignored.
            try
            {
                File.Delete(resultFileName);
            }
            catch 
            {
                // ignored
            }
                

            // Setting e.Cancel during progress events stops ExtractAll partway, and the check
            // after it then throws.
            EventHandler<ExtractProgressEventArgs> progresHandler = (sender, e) =>
            {
                // Vérifier si l'utilisateur a demandé l'annulation extraction
                if (cancelRequest != null && cancelRequest())
                    e.Cancel = true;
            };

            
            using (ZipFile zip = new ZipFile(sourceFileName))
            {
                zip.UseZip64WhenSaving = Zip64Option.Always;

                var path = Path.Combine(rootZipDirectory, Path.GetFileNameWithoutExtension(zipFileName));

                // Every entry is validated before anything is written, so one escaping entry
                // aborts the whole extraction.
                foreach (var entry in zip.Entries)
                {
                    if (!IsInsideDirectory(path, entry.FileName))
                        throw new InvalidDataException(string.Format("Invalid zip entry path: {0}", entry.FileName));
                }

                zip.ExtractProgress += progresHandler;
                // Existing files with the same names are overwritten without prompting.
                zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);

                // Vérifier si l'utilisateur a demandé l'annulation extraction
                if (cancelRequest != null && cancelRequest())
                    throw new TaskCanceledException();

                result = new List<string>();

                // The names are returned as stored in the archive, relative to the extraction
                // folder.
                foreach (var oneEntry in zip.Entries)
                    result.Add(oneEntry.FileName);
            }

            return result;
        }

        /// <summary>
        /// For example, with base "C:\out\bar", entry "sub/a.txt" resolves to
        /// "C:\out\bar\sub\a.txt" and passes. Entry "../x.txt" resolves to "C:\out\x.txt" and
        /// fails. The comparison ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string entryName)
        {
            // The trailing separator stops a sibling such as "C:\out\barX" from matching the
            // prefix "C:\out\bar".
            var basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var relative = entryName.Replace('/', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(relative))
                return false;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relative));
            // The second test accepts an entry like "." that resolves to the base folder itself.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
                || string.Equals(fullPath + Path.DirectorySeparatorChar, basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
