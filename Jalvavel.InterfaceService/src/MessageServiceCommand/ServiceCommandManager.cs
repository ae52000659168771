/*
 * Turns a batch of incoming messages into replies. Each message is parsed as a MessageCommand
 * name, and a ping is answered with a serialized result carrying status Ok. Every reply copies the
 * issuer fields and stamp of its request. The parent service is kept only to read its identity
 * when answering a ping.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using Jalvavel.RabbitMQ;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using TeldaRia;

namespace Jalvavel.InterfaceService.MessageServiceCommand
{
    public class ServiceCommandManager
    {
        #region Constructor / Destructor

        /// <summary>
        /// Set once by the constructor; read through GetIdentity when a ping is answered.
        /// </summary>
        private readonly InterfaceService _service;
        public ServiceCommandManager(InterfaceService parent)
        {
            _service = parent;
        }

        #endregion

        #region Template functions

        internal List<MessageContent> ManageCommandList(List<MessageContent> messageContents)
        {
            List<MessageContent> responseMessageContent = new List<MessageContent>();

            foreach (MessageContent messageContent in messageContents)
            {
                MessageContent responseMessage = ProcessCommand(messageContent);
                // Null replies are dropped, so the output could be shorter than the input; the
                // ProcessCommand below always returns a reply, so each input currently gets one.
                if (responseMessage != null)
                    responseMessageContent.Add(responseMessage);
            }

            return responseMessageContent;
        }

        private MessageContent ProcessCommand(MessageContent serviceCommand)
        {
            MessageContent response = new MessageContent() { Issuer = serviceCommand.Issuer, IssuerId = serviceCommand.IssuerId, IssuerType = serviceCommand.IssuerType, Stamp = serviceCommand.Stamp };

            // Message is matched by its text against the MessageCommand names, and a numeric
            // string also parses. Text that matches no name, or any command other than
            // CommandPing, leaves Message unset on the reply, which is still returned.
            if (Enum.TryParse(serviceCommand.Message.ToString(), out MessageCommand command))
            {
                switch (command)
                {
                    case MessageCommand.CommandPing:
                        MessageCommandResult pingresult = new MessageCommandResult { MessageCommand = MessageCommand.CommandPing, Result = string.Format("MessageCommandAlivePing", _service.GetIdentity().ServerName, DateTime.Now.ToLongTimeString()), Status = MessageCommandStatus.Ok };

                        // send the result
                        response.Message = MessageCommandResult.Serialize(pingresult);
                        break;
                }
            }

            return response;
        }

        #endregion
    }
}
