using System;

namespace Jalvavel.Processes.Plm.BaseMessageCommand
{
    /// <summary>
    /// The piece of the message-command base that did not come with the commit: the class is the common base of the
    /// command processes (each gives its own Name and OnRun), and its reply handler, which RegisterCommunicationConsumer
    /// hooks to the consumer and the command processes override. A reply ends the wait of SendCommand.
    /// </summary>
    public abstract partial class BaseMessageCommand
    {
        internal virtual void SvcCommunicationConsumerCommandReceived(object sender, EventArgs e)
        {
            if (Cancel)
                return;

            Result = true;
        }
    }
}
