using RabbitMQ.Client;
using ValvoNia.Base.Enums;
using Jalvavel.RabbitMQ.Config;
using System;
using System.Collections.Generic;
using System.Text;

namespace Jalvavel.RabbitMQ.Helper
{
    /// <summary>
    /// Holds a UTF-8 body and broker properties whose headers carry conversation, display and
    /// routing data.
    /// </summary>
    public class RabbitMQMessage
    {
        private readonly byte[] _serializeMessage;
        public byte[] Message => _serializeMessage;


        private readonly BasicProperties _basicProperties;
        public BasicProperties Properties => _basicProperties;


        public RabbitMQMessage(BaseConfig baseConfig, int conversationId, string title, List<MessageContent> messageContents, MessagePriority messagePriority, MessageType type, MessageColor color,
                    int duration, string routeReply,int messageTypeId = -1, int messageGroupId = -1, int retryLeft = -1)
        {
            // With no channel, Message and Properties stay null and Publisher treats the body as
            // not empty.
            if (baseConfig.Model == null)
                return;

            var tmpMessage = MessageListContent.MessageContentToString(messageContents);
            _serializeMessage = Encoding.UTF8.GetBytes(tmpMessage);
            _basicProperties = new BasicProperties();
            if (Properties == null)
                return;

            // The enum value is cast to a byte, so values above 255 wrap.
            Properties.Priority = (byte)messagePriority;
            Properties.Headers = GetProperties(conversationId, title, type, color, duration, routeReply,
                                                messageTypeId, messageGroupId, retryLeft);
        }

        /// <summary>
        /// Short form for replies: no title, display type, color or duration headers are set; an
        /// empty guid gets a fresh Id.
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
            Properties.Headers = GetProperties(conversationId, "", MessageType.Failed, MessageColor.Default, -1, routeReply, -1, -1, -1, guid);
        }

        /// <summary>
        /// Header values are stored as strings; -1 and empty strings mean "omit this header".
        /// </summary>
        private IDictionary<string, object> GetProperties(int conversationId, string title = "", MessageType type = MessageType.Failed, MessageColor color = MessageColor.Default, int duration = -1
                                                      , string routeReply = "", int messageTypeId = -1, int messageGroupId = -1, int retryLeft = -1, Guid guid = new Guid())
        {
            var properties = new Dictionary<string, object>();
            properties.Add("ConversationId", conversationId.ToString());

            // Type and color are only sent alongside a title, so a titleless message carries
            // neither.
            if (!string.IsNullOrEmpty(title))
            {
                properties.Add("title", title);
                properties.Add("type", type.ToString());
                properties.Add("color", color.ToString());
            }

            if (duration != -1)
            {
                properties.Add("duration", duration.ToString());
            }

            if (!string.IsNullOrEmpty(routeReply))
            {
                properties.Add("replyTo", routeReply);
            }

            if (messageTypeId != -1)
            {
                properties.Add("messageTypeId", messageTypeId.ToString());
            }

            if (messageGroupId != -1)
            {
                properties.Add("messageGroupId", messageGroupId.ToString());
            }

            // Every message gets an Id header, generated when none is given.
            if (guid == Guid.Empty)
            {
                properties.Add("Id", Guid.NewGuid().ToString());
            }
            else
            {
                properties.Add("Id", guid.ToString());
            }

            // Local-time ticks, so readers in other time zones see a shifted send time.
            properties.Add("SentDate", DateTime.Now.Ticks.ToString());

            if (retryLeft != -1)
            {
                properties.Add("retryLeft", retryLeft.ToString());
            }

            return properties;
        }

        /// <summary>
        /// Replaces the Id only when one is present; headers without an Id stay unchanged.
        /// </summary>
        internal void SetMessageGuid(Guid messageGuid)
        {
            if (Properties != null && Properties.Headers?.Count > 0)
            {
                if (Properties.Headers.TryGetValue("Id", out var guid))
                {
                    Properties.Headers.Remove("Id");
                    Properties.Headers.Add("Id", messageGuid.ToString());
                }
            }
        }
    }
}
