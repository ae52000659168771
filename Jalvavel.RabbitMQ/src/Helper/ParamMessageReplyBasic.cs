/*
 * Holds the routing key, reply route, message GUID and conversation ID that are needed to answer a
 * received RabbitMQMessageEvent. The copying constructor takes these values from a received event.
 * RabbitMQMessageEvent's second constructor turns an instance back into an event that carries only
 * these values. RoutingKey and MessageGuid have internal setters, so code outside the assembly can
 * get them only through the copying constructor.
 */
using System;

namespace Jalvavel.RabbitMQ.Helper
{
    public class ParamMessageReplyBasic
    {
        private string _routingKey;
        private string _routeReply;
        private Guid _messageGuid;
        private int _conversationId;

        /// <summary>
        /// 消息路由，客户端提供，路由为指定路由。<para>路由格式： :parentEvent:level:devipTypeId:feedbackLevelId:feedbackObject:feedbackRangeId:messageState:preRoute</para>
        /// </summary>
        public string RoutingKey
        {
            get => _routingKey;
            internal set => _routingKey = value;
        }

        /// <summary>
        /// 回复路由
        /// </summary>
        public string RouteReply
        {
            get => _routeReply;
            set => _routeReply = value;
        }

        /// <summary>
        /// 消息 ID
        /// </summary>
        public Guid MessageGuid
        {
            get
            {
                return _messageGuid;
            }

            internal set
            {
                _messageGuid = value;
            }
        }

        /// <summary>
        /// 会话 ID
        /// </summary>
        public int ConversationId
        {
            get
            {
                return _conversationId;
            }

            set
            {
                _conversationId = value;
            }
        }

        /// <summary>
        /// Reads the event's header-backed properties, so an event without those headers gives an
        /// empty RouteReply, Guid.Empty and a ConversationId of -1.
        /// </summary>
        public ParamMessageReplyBasic(RabbitMQMessageEvent message)
        {
            RoutingKey = message.RoutingKey;
            RouteReply = message.RouteReply;
            MessageGuid = message.MessageGuid;
            ConversationId = message.ConversationId;
        }

        /// <summary>
        /// All fields keep their defaults: null strings, Guid.Empty and 0.
        /// </summary>
        public ParamMessageReplyBasic() { }
    }
}
