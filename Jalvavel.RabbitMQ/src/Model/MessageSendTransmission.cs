/*
 * Request and result types tagged ReturnTransmission; the request carries a list of integer pairs.
 */
using System;
using System.Collections.Generic;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageSendTransmission : MessageCommandArgs
    {
        public List<Tuple<int, int>> pcsIdList { get; set; }
        public MessageSendTransmission()
        {
            // The list starts empty, so callers can add pairs without a null check.
            pcsIdList = new List<Tuple<int, int>>();

            MessageCommandType = MessageCommand.ReturnTransmission;
        }
    }

    public class MessageSendTransmissionResult : MessageCommandResult
    {        

        public MessageSendTransmissionResult()
        {
            MessageCommand = MessageCommand.ReturnTransmission;
        }
    }
}
