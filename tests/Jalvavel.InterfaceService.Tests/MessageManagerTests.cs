using System.Collections.Generic;
using Jalvavel.InterfaceService.MessageServiceCommand;
using Jalvavel.InterfaceService.MessageServiceRequest;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using Xunit;

namespace Jalvavel.InterfaceService.Tests
{
    public class MessageManagerTests
    {
        private static MessageContent Request(string command, string args) =>
            new MessageContent { Issuer = "WS7", IssuerId = 7, Stamp = "12:00", Message = command, Args = args };

        // The service-request consumer's job: each message gets one reply that echoes its issuer and stamp; a known
        // request runs its handler and carries the handler's result, a name that is no command or has no handler is refused.
        [Fact]
        public void RequestManagerRoutesEachMessageToItsHandler()
        {
            var replies = new ServiceRequestManager(null).ManageCommandList(new List<MessageContent>
            {
                Request("ReturnTransmission", MessageHelper.Serialize(new MessageSendTransmission())),
                Request("NoSuchCommand", null),
                Request("CommandPing", null),
            });

            Assert.Equal(3, replies.Count);
            Assert.All(replies, r => { Assert.Equal("WS7", r.Issuer); Assert.Equal(7, r.IssuerId); Assert.Equal("12:00", r.Stamp); });
            MessageCommandResult handled = MessageCommandResult.Deserialize(replies[0].Message);
            Assert.Equal(MessageCommand.ReturnTransmission, handled.MessageCommand);
            Assert.NotNull(replies[0].Args);
            Assert.Equal("MessageCommandNotSupported", replies[1].Message);
            Assert.Equal("MessageCommandNotSupported", replies[2].Message);
        }

        // The bar CAM request: when the bar cannot be built, the
        // reply is an error that carries the reason (no PLM database here), and the request's arguments are sent back.
        [Fact]
        public void CamBarRequestAnswersAnErrorWhenTheBarCannotBeBuilt()
        {
            var args = new MessageCommandGetCamBar { NesBon = 12, BarIdt = 3 };
            var replies = new ServiceRequestManager(null).ManageCommandList(new List<MessageContent>
            {
                Request("CommandGetCamBar", MessageHelper.Serialize(args)),
            });

            MessageCommandResult result = MessageCommandResult.Deserialize(Assert.Single(replies).Message);
            Assert.Equal(MessageCommand.CommandGetCamBar, result.MessageCommand);
            Assert.Equal(MessageCommandStatus.Error, result.Status);
            Assert.False(string.IsNullOrEmpty(result.Result as string));
            Assert.Equal(3, MessageHelper.Deserialize<MessageCommandGetCamBar>(replies[0].Args).BarIdt);
        }

        // The service-command consumer's job: a command other than Ping gets the echo-only reply (issuer, stamp, an empty message).
        [Fact]
        public void CommandManagerEchoesCommandsItDoesNotAnswer()
        {
            MessageContent reply = Assert.Single(new ServiceCommandManager(null).ManageCommandList(new List<MessageContent>
            {
                Request("CommandTest", null),
            }));

            Assert.Equal("WS7", reply.Issuer);
            Assert.Equal("12:00", reply.Stamp);
            Assert.True(string.IsNullOrEmpty(reply.Message));
        }
    }
}
