using ValvoNia.Base.Enums;
using Jalvavel.Processes.Enums;
using Jalvavel.Processes.MessagesJobs;

namespace ElnoRa.Messages
{
    /// <summary>
    /// Raised when a message collection is updated.
    /// </summary>
    public delegate void UpdateMessageCollectionEventHandler(object sender, UpdateMessageCollectionEventArgs e);
}
