/*
 * Defines request types for fetching a directory or files, each setting its command tag in its
 * constructor.
 */
using System.Collections.Generic;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandGetDirectoryArgs : MessageCommandArgs
    {
        public string DirectoryPath { get; set; }
        public bool SubDir { get; set; }
        public string DestinationDirectory { get; set; }
        /// <summary>
        /// Filters of the result's ZipItemFilter type that apply to the zipped directory contents.
        /// </summary>
        public List<MessageCommandGetFileResult.ZipItemFilter> ZipItemFilters { get; set; }

        public MessageCommandGetDirectoryArgs()
        {
            MessageCommandType = MessageCommand.CommandGetDirectory;
        }
    }

    public class MessageCommandGetFilesArgs : MessageCommandArgs
    {
        public string FilePath { get; set; }
        public string FileFilter { get; set; }
        public string FileInformation { get; set; }
        public bool FileContent { get; set; }

        public MessageCommandGetFilesArgs()
        {
            MessageCommandType = MessageCommand.CommandGetFiles;
            // File content is requested by default, so a caller must set this to false to get
            // information only.
            FileContent = true;
        }
    }
}
