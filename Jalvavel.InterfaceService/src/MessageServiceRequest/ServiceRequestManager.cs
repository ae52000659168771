/*
 * Dispatches a batch of incoming request messages to handlers by the command name in each Message
 * and returns one reply per request. For the cam-bar and return-transmission commands, Args is
 * deserialized and handed, with the issuer id as the workstation id, to a fresh handler. Both the
 * serialized result and the re-serialized arguments go back in that reply. The handling-zone
 * command is run, but its reply carries only the copied issuer fields. Unknown commands are logged
 * as a warning and answered with a not-supported marker.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using TeldaRia;
using Jalvavel.RabbitMQ;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;

namespace Jalvavel.InterfaceService.MessageServiceRequest
{
    public class ServiceRequestManager
    {
        #region Constructor / Destructor
        public ServiceRequestManager(InterfaceService parent)
        {

        }

        #endregion

        #region Template functions

        internal  List<MessageContent> ManageCommandList(List<MessageContent> messageContents)
        {
            List<MessageContent> responseMessageContent = new List<MessageContent>();

            foreach (MessageContent messageContent in messageContents)
            {
                MessageContent responseMessage = ProcessCommand(messageContent);
                // The ProcessCommand below never returns null, so each request yields exactly one
                // reply, in input order.
                if (responseMessage != null)
                    responseMessageContent.Add(responseMessage);
            }

            return responseMessageContent;
        }

        private MessageContent ProcessCommand(MessageContent serviceCommand)
        {
            // The reply starts with the request's issuer fields and stamp. Message and Args are
            // then set per command below, and every path returns this same object.
            MessageContent response = new MessageContent() { Issuer = serviceCommand.Issuer, IssuerId = serviceCommand.IssuerId, IssuerType = serviceCommand.IssuerType, Stamp = serviceCommand.Stamp };

            // TryParse matches the Message text against the enum names, and a numeric string also
            // parses. Text that matches nothing goes to the else branch below.
            if (Enum.TryParse(serviceCommand.Message.ToString(), out MessageCommand command))
            {
                switch (command)
                {
                    case MessageCommand.CommandGetCamBar:
                        {
                            var command1 = MessageHelper.Deserialize<MessageCommandGetCamBar>(serviceCommand.Args);
                            // IssuerId is passed as the workstation id; the handler uses it to
                            // pick the company and the child pcs. It catches its own exceptions
                            // and reports them in the result's Status and Result.
                            var result = new ServiceRequestGetCamBar().ProcessCommand(command1, serviceCommand.IssuerId);
                            response.Message = MessageCommandResult.Serialize(result);
                            // The deserialized arguments are serialized back into Args, so the
                            // reply carries the request's arguments next to the result.
                            response.Args = MessageHelper.Serialize<MessageCommandGetCamBar>(command1, false);

                            break;
                        }

                    case MessageCommand.ReturnTransmission:
                        {
                            var command1 = MessageHelper.Deserialize<MessageSendTransmission>(serviceCommand.Args);
                            var result = new ServiceRequestReturnTransmission().ProcessCommand(command1, serviceCommand.IssuerId);
                            response.Message = MessageCommandResult.Serialize(result);
                            response.Args = MessageHelper.Serialize<MessageSendTransmission>(command1, false);
                            break;
                        }
                    case MessageCommand.CommandProcessHandlingZone:
                        {
                            var command1 = MessageHelper.Deserialize<MessageCommandProcessHandlingZone>(serviceCommand.Args);
                            // The handler's return value is not kept, so Message and Args stay
                            // unset in this reply.
                            new ServiceRequestProcessHandlingZone().ProcessCommand(command1, serviceCommand.IssuerId);
                            
                            break;
                        }

                    // A parsed name with no case here, such as CommandPing, which
                    // ServiceCommandManager answers, gets the same not-supported reply and warning
                    // as unparsable text.
                    default:
                        {
                            response.Message = "MessageCommandNotSupported";
                            Log.WriteLog(LogEventType.Warning, "Command unknown by the server. No command processed", "", "");
                            break;
                        }
                }
            }
            else
            {
                response.Message = "MessageCommandNotSupported";
                Log.WriteLog(LogEventType.Warning, "Command unknown by the server. No command processed", "", "");
            }  

            return response;
        }
        #endregion
    }
}
