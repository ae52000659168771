/*
 * Base request type, tagged CommandTest until a subclass sets its own command.
 */
using System;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    [Serializable]
    public class MessageCommandArgs
    {
        public MessageCommand MessageCommandType { get; set; } = MessageCommand.CommandTest;
    }
}
