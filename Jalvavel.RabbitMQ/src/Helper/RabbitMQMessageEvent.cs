/*
 * Wraps one RabbitMQ delivery as event arguments, or builds a reply-only instance from
 * ParamMessageReplyBasic. The delivery constructor decodes the body as UTF-8 and splits it through
 * MessageListContent into a content list, whose last entry becomes the current content. It also
 * decodes the byte-array headers into a string dictionary. Most properties parse that dictionary
 * on every read and fall back to a fixed default when a key is missing or does not parse. Stamp,
 * key and status come from the current content instead.
 */
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.RabbitMQ.Model.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Jalvavel.RabbitMQ.Helper
{
    public class RabbitMQMessageEvent : EventArgs
    {
        /// <summary>
        /// Serves as RetryLeftCount's value when the header is missing, and is also the argument
        /// passed to ToInt32.
        /// </summary>
        private const int defalutRetryDeep = 3;

        /// <summary>
        /// Stays null when the content list is null or empty, and for reply instances, so every
        /// property that reads it has a null fallback.
        /// </summary>
        private MessageContent messageContent;

        private string message;
        public string Message
        {
            get { return message; }
            internal set
            {
                message = value;
            }
        }

        private readonly UInt64 deliveryTag;
        public UInt64 DeliveryTag => deliveryTag;

        private readonly string routingKey;
        public string RoutingKey => routingKey;

        private readonly List<MessageContent> messageContents;
        /// <summary>
        /// For reply instances this stays null, and DeliveryTag stays 0.
        /// </summary>
        public List<MessageContent> MessageContents => messageContents;

        /// <summary>
        /// Stays null when the delivery had no headers, and the null-conditional Count checks below
        /// cover that case.
        /// </summary>
        private readonly Dictionary<string, string> basicPropertiesHeaders;
        private Dictionary<string, string> BasicPropertiesHeaders => basicPropertiesHeaders;

        #region 消息参数属性集
        /// <summary>
        /// 消息类型
        /// </summary>
        public MessageType Type
        {
            get
            {
                // A null dictionary makes `?.Count > 0` false, so the getter goes straight to the
                // default.
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("Type", out string val))
                    {
                        // Enum.TryParse accepts a case-sensitive member name or a numeric string;
                        // for example, "5" parses even if no member has that value.
                        if (Enum.TryParse(val, out MessageType messageType))
                            return messageType;
                    }
                }
                // Troubles is returned both for a missing header and for text that does not parse.
                return MessageType.Troubles;
            }

        }

        /// <summary>
        /// 消息方案级别，即单点消息展示的颜色
        /// </summary>
        public MessageColor Color
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("Color", out string val))
                    {
                        if (Enum.TryParse(val, out MessageColor messageColor))
                            return messageColor;
                    }
                }
                return MessageColor.Blue;
            }

        }

        /// <summary>
        /// 持续时间
        /// </summary>
        public int Duration
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("Duration", out string val))
                    {
                        // For example, "30" gives 30, while "abc" or a missing header gives 0.
                        if (int.TryParse(val, out int duration))
                            return duration;
                    }
                }
                return 0;
            }

        }

        /// <summary>
        /// 消息 Title 一般为告警类型
        /// </summary>
        public string Title
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("Title", out string val))
                    {
                        return val;
                    }
                }
                return string.Empty;
            }

        }

        /// <summary>
        /// 客户端需要进行回复的路由
        /// </summary>
        public string RouteReply
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("RouteReply", out string val))
                    {
                        return val;
                    }
                }
                return string.Empty;
            }

        }

        /// <summary>
        /// 消息发送时的唯一时间戳字符串，（服务端要判断是否是同一个消息，消息池，消息是否重复判定）。
        /// 客户端需要根据消息总线传来的这个字段值反馈消息池，判断这个消息是否成功得到解决并从消息池清除。<para>读后出队</para>
        /// </summary>
        public string MessageStamp => messageContent?.Stamp ?? string.Empty;

        /// <summary>
        /// DE端传回字符串，客户端消息处理程序用不着自己处理。<para>读后出队</para>
        /// </summary>
        public string MessageKey => messageContent?.Key ?? string.Empty;

        /// <summary>
        /// DE端传回字符串，客户端消息处理程序用不着自己处理。<para>读后出队</para>
        /// </summary>
        public MessageStatus MessageStatus
        {
            // Reply instances have no content, so they report Ready.
            get => messageContent?.Status ?? MessageStatus.Ready;
            set
            {
                // MessageContent is a reference type here, so this change also shows in the
                // matching entry of MessageContents. With no content, the assignment is dropped.
                if (messageContent != null)
                    messageContent.Status = value;
            }
        }

        /// <summary>
        /// 消息标记的标准平台指定的异常 ID ，告警 ID 等，用于快速在平台定位并查看消息详情。
        /// </summary>
        public int MessageTypeId
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("MessageTypeId", out string val))
                    {
                        // Passes -1 to ToInt32, and a missing header also yields -1.
                        return val.ToInt32(-1);
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 消息标记的标准平台指定的异常（电量不足，在线率等）的 ID 
        /// </summary>
        public int MessageGroupId
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("MessageGroupId", out string val))
                    {
                        return val.ToInt32(-1);
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 消息的唯一 GUID
        /// </summary>
        public Guid MessageGuid
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("MessageGuid", out string val))
                    {
                        // Text that is not a valid GUID gives Guid.Empty, the same as a missing
                        // header.
                        if (Guid.TryParse(val, out Guid guid))
                            return guid;
                    }
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// 会话 ID
        /// </summary>
        public int ConversationId
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("ConversationId", out string val))
                    {
                        return val.ToInt32(-1);
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 消息产生的时间
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                // Without the header, each read returns the current local time, so two reads can
                // differ.
                DateTime timeStamp = DateTime.Now;
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("TimeStamp", out string val))
                    {
                        // The header holds a tick count that is passed straight to the
                        // DateTime(long) constructor, so the result's Kind is Unspecified.
                        long.TryParse(val, out long datetime);
                        timeStamp = new DateTime(datetime);
                    }
                }
                return timeStamp;
            }
        }

        /// <summary>
        /// 每次消息已尝试重试发送的次数
        /// </summary>
        public int RetryLeftCount
        {
            get
            {
                if (BasicPropertiesHeaders?.Count > 0)
                {
                    if (BasicPropertiesHeaders.TryGetValue("RetryLeftCount", out string val))
                    {
                        // A missing header gives 3 retries.
                        return val.ToInt32(defalutRetryDeep);
                    }
                }
                return defalutRetryDeep;
            }
        }
        #endregion

        /// <summary>
        /// 消息内容包含以下消息参数码<para></para>
        /// public const string Type = "Type";<para></para>
        /// public const string Color = "Color";<para></para>
        /// public const string Duration = "Duration";<para></para>
        /// public const string Title = "Title";<para></para>
        /// public const string RouteReply = "RouteReply";<para></para>
        /// public const string MessageStamp = "MessageStamp";<para></para>
        /// public const string MessageKey = "MessageKey";<para></para>
        /// public const string MessageStatus = "MessageStatus";<para></para>
        /// public const string MessageTypeId = "MessageTypeId";<para></para>
        /// public const string MessageGroupId = "MessageGroupId";<para></para>
        /// public const string MessageGuid = "MessageGuid";<para></para>
        /// public const string TimeStamp = "TimeStamp";<para></para>
        /// public const string RetryLeftCount = "RetryLeftCount";<para></para>
        /// public const string ConversationId = "ConversationId";<para></para>
        /// </summary>
        /// <param name="message"></param>
        public RabbitMQMessageEvent(BasicDeliverEventArgs message)
        {
            // ToArray copies the body out of the delivery buffer before it is decoded as UTF-8.
            string messageString = Encoding.UTF8.GetString(message.Body.ToArray());
            messageContents = MessageListContent.MessageToContentList(messageString);
            // Only the last parsed content drives the stamp, key and status; for example, with
            // three entries the third is used.
            messageContent = messageContents?.LastOrDefault();
            // Keeps at most 255 characters; for example, a 300-character message is cut to its
            // first 255, and a 10-character message is kept whole.
            Message = messageContent?.Message.Substring(0, Math.Min(messageContent.Message.Length, 255));
            routingKey = message.RoutingKey;
            deliveryTag = message.DeliveryTag;
            if (message != null)
            {
                if (message.BasicProperties?.Headers?.Count > 0)
                {
                    // The dictionary is created only when at least one header exists, so a
                    // delivery without headers leaves every header property at its default.
                    basicPropertiesHeaders = new Dictionary<string, string>();
                    foreach (var item in message.BasicProperties.Headers)
                    {
                        // The check is an exact type match, so headers whose values are numbers,
                        // tables or other types are skipped, and their properties fall back to
                        // defaults.
                        if (item.Value.GetType() == typeof(byte[]))
                        {
                            basicPropertiesHeaders.Add(item.Key, Encoding.UTF8.GetString((byte[])item.Value));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 通过 MessageReplyParam 方法创建消息，供消息回复
        /// </summary>
        /// <param name="paramMessage"></param>
        public RabbitMQMessageEvent(ParamMessageReplyBasic paramMessage)
        {
            // Builds a header-only instance: Message is null, stamp and key are empty, status is
            // Ready, and Type, Color and the other headers use their defaults.
            routingKey = paramMessage.RoutingKey;
            // Values are stored as text so the getters parse them back; for example, a
            // ConversationId of 12 becomes "12", and the GUID's default string form round-trips
            // through Guid.TryParse.
            basicPropertiesHeaders = new Dictionary<string, string>()
            {
                { "RouteReply", paramMessage.RouteReply },
                { "MessageGuid", paramMessage.MessageGuid.ToString() },
                { "ConversationId", paramMessage.ConversationId.ToString() },
            };
        }
    }
}
