/*
 * Builds a publishable message by serializing a list of MessageContent to UTF-8 bytes and by
 * creating AMQP properties. These properties hold the priority and a header dictionary of string
 * values. When the config has no channel, both constructors return early and leave Message and
 * Properties null, which Publisher treats as nothing to send or fails on. SetMessageGuid lets a
 * caller swap in a new MessageGuid after construction.
 */
using RabbitMQ.Client;
using ValvoNia.Base.Enums;
using Jalvavel.RabbitMQ.Config;
using System;
using System.Collections.Generic;
using System.Text;

namespace Jalvavel.RabbitMQ.Helper
{
    public class RabbitMQMessage
    {
        private readonly byte[] _serializeMessage;
        public byte[] Message => _serializeMessage;


        private readonly BasicProperties _basicProperties;
        public BasicProperties Properties => _basicProperties;


        public RabbitMQMessage(BaseConfig baseConfig, int conversationId, string title, List<MessageContent> messageContents, MessagePriority messagePriority, MessageType type, MessageColor color,
                    int duration, string routeReply,int messageTypeId = -1, int messageGroupId = -1, int retryLeft = -1)
        {
            // With no channel, the message is left empty rather than throwing.
            if (baseConfig.Model == null)
                return;

            var tmpMessage = MessageListContent.MessageContentToString(messageContents);
            _serializeMessage = Encoding.UTF8.GetBytes(tmpMessage);
            _basicProperties = new BasicProperties();
            if (Properties == null)
                return;

            // The enum's numeric value becomes the AMQP priority byte.
            Properties.Priority = (byte)messagePriority;
            Properties.Headers = GetProperties(conversationId, title, type, color, duration, routeReply,
                                                messageTypeId, messageGroupId, retryLeft);
        }

        /// <summary>
        /// Short form for replies: no title, display type, color or duration headers are set; an
        /// empty guid gets a fresh MessageGuid.
        /// </summary>
        public RabbitMQMessage(BaseConfig baseConfig, int conversationId, List<MessageContent> messageContents, MessagePriority messagePriority, string routeReply, Guid guid = new Guid())
        {
            if (baseConfig.Model == null)
                return;

            var tmpMessage = MessageListContent.MessageContentToString(messageContents);
            _serializeMessage = Encoding.UTF8.GetBytes(tmpMessage);
            _basicProperties = new BasicProperties();
            if (Properties == null)
                return;

            Properties.Priority = (byte)messagePriority;
            // Because the title is empty, the Failed type and Default color passed here never
            // reach the headers. Only ConversationId, an optional RouteReply, MessageGuid and
            // TimeStamp are written.
            Properties.Headers = GetProperties(conversationId, "", MessageType.Failed, MessageColor.Default, -1, routeReply, -1, -1, -1, guid);
        }

        /// <summary>
        /// Builds headers where -1 or an empty string means "omit". For example, conversationId 7,
        /// no title, duration -1 and retryLeft 3 yield ConversationId "7", MessageGuid, TimeStamp
        /// and RetryLeftCount "3".
        /// </summary>
        private IDictionary<string, object> GetProperties(int conversationId, string title = "", MessageType type = MessageType.Failed, MessageColor color = MessageColor.Default, int duration = -1
                                                      , string routeReply = "", int messageTypeId = -1, int messageGroupId = -1, int retryLeft = -1, Guid guid = new Guid())
        {
            var properties = new Dictionary<string, object>();
            // ConversationId is always present, even when it is 0 or -1.
            properties.Add("ConversationId", conversationId.ToString());

            // Type and Color are tied to the title, so a message without a title carries neither.
            if (!string.IsNullOrEmpty(title))
            {
                properties.Add("Title", title);
                properties.Add("Type", type.ToString());
                properties.Add("Color", color.ToString());
            }

            if (duration != -1)
            {
                properties.Add("Duration", duration.ToString());
            }

            if (!string.IsNullOrEmpty(routeReply))
            {
                properties.Add("RouteReply", routeReply);
            }

            if (messageTypeId != -1)
            {
                properties.Add("MessageTypeId", messageTypeId.ToString());
            }

            if (messageGroupId != -1)
            {
                properties.Add("MessageGroupId", messageGroupId.ToString());
            }

            // Every message gets a MessageGuid header, generated when none is given.
            if (guid == Guid.Empty)
            {
                properties.Add("MessageGuid", Guid.NewGuid().ToString());
            }
            else
            {
                properties.Add("MessageGuid", guid.ToString());
            }

            // The timestamp is the local clock in ticks, written as a decimal string.
            properties.Add("TimeStamp", DateTime.Now.Ticks.ToString());

            if (retryLeft != -1)
            {
                properties.Add("RetryLeftCount", retryLeft.ToString());
            }

            return properties;
        }

        /// <summary>
        /// Replaces the MessageGuid only when one is present; headers without one stay unchanged.
        /// </summary>
        internal void SetMessageGuid(Guid messageGuid)
        {
            // The remove-then-add step is needed because Add would throw on a key that already
            // exists.
            if (Properties != null && Properties.Headers?.Count > 0)
            {
                if (Properties.Headers.TryGetValue("MessageGuid", out var guid))
                {
                    Properties.Headers.Remove("MessageGuid");
                    Properties.Headers.Add("MessageGuid", messageGuid.ToString());
                }
            }
        }
    }
}
