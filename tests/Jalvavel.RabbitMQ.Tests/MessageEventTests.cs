using System;
using System.Collections.Generic;
using System.Text;
using Jalvavel.RabbitMQ.Helper;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.RabbitMQ.Tests
{
    public class MessageEventTests
    {
        [Fact]
        public void A_delivered_message_gives_its_contents_and_only_its_byte_headers()
        {
            string longText = new string('x', 300);
            string body = MessageListContent.MessageContentToString(new List<MessageContent>
            {
                new MessageContent { IssuerId = 4, IssuerType = MessageTypeEx.Workstation, Message = "first" },
                new MessageContent { Key = "K1", Message = longText, Status = MessageStatus.Temporary },
            });
            Guid guid = Guid.NewGuid();
            BasicProperties properties = new BasicProperties
            {
                Headers = new Dictionary<string, object>
                {
                    { "ConversationId", Encoding.UTF8.GetBytes("42") },
                    { "MessageGuid", Encoding.UTF8.GetBytes(guid.ToString()) },
                    { "Type", "Warning" },
                }
            };
            var delivery = new BasicDeliverEventArgs("tag", 7UL, false, "Pub.Top", "Workstation.4", properties, Encoding.UTF8.GetBytes(body));

            RabbitMQMessageEvent message = new RabbitMQMessageEvent(delivery);

            Assert.Equal(2, message.MessageContents.Count);
            Assert.Equal(MessageTypeEx.Workstation, message.MessageContents[0].IssuerType);
            Assert.Equal(255, message.Message.Length);
            Assert.Equal("K1", message.MessageKey);
            Assert.Equal(MessageStatus.Temporary, message.MessageStatus);
            Assert.Equal(7UL, message.DeliveryTag);
            Assert.Equal("Workstation.4", message.RoutingKey);
            Assert.Equal(42, message.ConversationId);
            Assert.Equal(guid, message.MessageGuid);
            // A header that is not a byte array is dropped, so the type falls back.
            Assert.Equal(MessageType.Troubles, message.Type);
            Assert.Null(MessageListContent.MessageToContentList("not json"));
        }
    }
}
