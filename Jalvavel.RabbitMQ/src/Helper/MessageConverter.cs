/*
 * Turns one RabbitMQ message event into rows in the messaging tables, adding whichever endpoint,
 * conversation, conversation link, message or route rows are still missing.
 * RabbitMessageToDatabase is the only public entry point. It resolves a consumer group, a consumer
 * and a producer into EndPoint objects through AddEndpointIfNotExist. When the event carries
 * message contents, it then finds or creates the conversation. Finally it stores either the
 * message itself or, for an event with a GUID but no contents, a delivery route for a message
 * stored earlier. The private EndPoint and MessageConversation objects carry ids between these
 * steps, with -1 meaning not yet resolved, and IsValid reports whether a message or route was
 * recorded.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Users;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Model.Feedback;
using System;
using System.Linq;

namespace Jalvavel.RabbitMQ.Helper
{
    public static class MessageConverter
    {
        #region Member

        /// <summary>
        /// Mutable holder for one endpoint while it is being resolved. Id is the endpoint row id
        /// (MEP_ID) and PlmId is the id of the user, employee, group or web service it stands for.
        /// Name is the login, badge number, group name or service name matched for its Type.
        /// </summary>
        private class EndPoint
        {
            #region Member

            private int _id;
            private MessageTypeEx _type;
            private int _plmId;
            private string _name;

            #endregion Member
            #region Property

            public int Id
            {
                get => _id;
                set => _id = value;
            }

            public MessageTypeEx Type
            {
                get => _type;
                set => _type = value;
            }

            public int PlmId
            {
                get => _plmId;
                set => _plmId = value;
            }

            public string Name
            {
                get => _name;
                set => _name = value;
            }

            #endregion Property

            #region Constructeurs

            /// <summary>
            /// -1 in Id and PlmId marks an unresolved value, and every check in this class tests
            /// for it. The MessageGroupe default type is what lets a group endpoint built from
            /// PlmId alone match group endpoint rows.
            /// </summary>
            public EndPoint()
            {
                #region statement(s)

                _plmId = -1;
                _id = -1;
                _type = MessageTypeEx.MessageGroupe;
                _name = string.Empty;

                #endregion statement(s)
            }

            #endregion Constructeurs
        }

        /// <summary>
        /// Collects the endpoints and ids of the conversation one event belongs to. IdGroup ends up
        /// as the group item id or -1, and IsValid is set only once a message or route row exists.
        /// </summary>
        private class MessageConversation
        {
            #region Member

            private int _id;
            private int _idGroup;
            private EndPoint _consumerGroup;
            private EndPoint _consumer;
            private EndPoint _producer;
            private bool _isValid;

            #endregion Member

            #region Property

            public int Id
            {
                get => _id;
                set => _id = value;
            }
            public int IdGroup
            {
                get => _idGroup;
                set => _idGroup = value;
            }

            public EndPoint ConsumerGroup
            {
                get => _consumerGroup;
                set => _consumerGroup = value;
            }

            public EndPoint Consumer
            {
                get => _consumer;
                set => _consumer = value;
            }

            public EndPoint Producer
            {
                get => _producer;
                set => _producer = value;
            }
            public bool IsValid
            {
                get => _isValid;
                set => _isValid = value;
            }

            #endregion Property

            #region Constructeurs

            /// <summary>
            /// Endpoints start null and IdGroup at 0, and Id -1 means no conversation is known yet.
            /// </summary>
            public MessageConversation()
            {
                #region statement(s)

                _id = -1;
                _isValid = false;

                #endregion statement(s)
            }

            #endregion Constructeurs
        }

        #endregion Member

        #region static Method

        /// <summary>
        /// Returns true only when AddMessageIfNotExist or AddRoute recorded something. False means
        /// the event was processed but nothing was stored, for example contents with no
        /// conversation resolved. Failures to resolve an endpoint, or a missing message for a
        /// route, surface as exceptions, not as false.
        /// </summary>
        public static bool RabbitMessageToDatabase(
            RabbitMQMessageEvent rabbitMQMessage,
            MessageEndpoint_Table tbMessageEndPoints,
            MessageConversation_Table tbMessageConversations,
            MessageConversationEndpoint_Table tbMessageConversationsEndPoints,
            Message_Table tbMessages,
            MessageRoute_Table tbRoutes)
        {
            #region statement(s)

            EndPoint consumerGroup;
            EndPoint consumer;
            EndPoint producer;
            MessageConversation messageConversation;

            // A ConversationId other than -1 makes AddMessageConversationIfNotExist keep it
            // unchanged, so the event's own conversation wins over any lookup.
            messageConversation = new MessageConversation
            {
                Id = rabbitMQMessage.ConversationId
            };

            #endregion statement(s)

            #region AddConsumerGroup

            // -1 means the event targets no group. ConsumerGroup then stays null, and the
            // conversation is handled as a direct one between producer and consumer.
            if (rabbitMQMessage.MessageGroupId != -1)
            {
                // Only PlmId is set, so the EndPoint keeps its default MessageGroupe type and
                // AddEndpointIfNotExist matches it by item id and that type.
                consumerGroup = new EndPoint {PlmId = rabbitMQMessage.MessageGroupId};

                #region AddEndPoint

                // AddEndpointIfNotExist either returns true or throws, so this assignment always
                // happens when reached.
                if (AddEndpointIfNotExist(consumerGroup, tbMessageEndPoints))
                {
                    messageConversation.ConsumerGroup = consumerGroup;
                }

                #endregion AddEndPoint
            }
            
            #endregion AddConsumerGroup

            #region AddConsumer

            // The routing key must have the form Type.Name, for example Employee.1234, which
            // AddEndpointIfNotExist splits and resolves to an item id; any other shape throws.
            consumer = new EndPoint {Name = rabbitMQMessage.RoutingKey};

            #region AddEndPoint

            if (AddEndpointIfNotExist(consumer, tbMessageEndPoints))
            {
                messageConversation.Consumer = consumer;
            }

            #endregion AddEndPoint

            #endregion AddConsumer

            #region AddProducer

            // Events with contents take their producer from the last content entry, and only this
            // path looks up or creates the conversation.
            if (rabbitMQMessage.MessageContents is {Count: > 0})
            {
                #region statement(s)

                var lastMessageContent = rabbitMQMessage.MessageContents.Last();

                producer = new EndPoint
                {
                    PlmId = lastMessageContent.IssuerId,
                    Name = lastMessageContent.Issuer,
                    Type = lastMessageContent.IssuerType
                };

                #endregion statement(s)

                #region AddEndPoint

                if (AddEndpointIfNotExist(producer, tbMessageEndPoints))
                {
                    messageConversation.Producer = producer;
                }

                #endregion AddEndPoint

                // When this declines because of missing endpoint ids, Id stays -1, so
                // AddMessageIfNotExist stores nothing and IsValid stays false.
                AddMessageConversationIfNotExist(messageConversation,
                    tbMessageConversations,
                    tbMessageConversationsEndPoints);
            }
            else
            {
                // An event without contents is handled as a delivery notice. The routing key
                // resolves the producer to the same endpoint as the consumer, the conversation
                // step is skipped, and the GUID must name a stored message.
                if (rabbitMQMessage.MessageGuid != Guid.Empty &&
                    !string.IsNullOrEmpty(rabbitMQMessage.RoutingKey))
                {
                    #region statement(s)

                    producer = new EndPoint {Name = rabbitMQMessage.RoutingKey};

                    #endregion statement(s)

                    #region AddEndPoint

                    if (AddEndpointIfNotExist(producer, tbMessageEndPoints))
                    {
                        messageConversation.Producer = producer;
                    }

                    #endregion AddEndPoint
                }
                else
                    throw new Exception(
                        "L'identifiant de conversation est inférieur à 0 !");
            }

            #endregion AddProducer

            #region Message

            AddMessageIfNotExist(rabbitMQMessage,
                messageConversation,
                tbMessages,
                tbRoutes);

            #endregion Message

            return messageConversation.IsValid;
        }

        #region EndPoint

        /// <summary>
        /// Fills in the missing ids and name of an endpoint and inserts an endpoint row when none
        /// matches. It resolves by row Id if known, otherwise by item id and type in the table,
        /// otherwise by parsing a Type.Name string. It always returns true and every failure
        /// throws, so callers can rely on Id being set afterwards.
        /// </summary>
        private static bool AddEndpointIfNotExist(
            EndPoint messageEndPoint, 
            MessageEndpoint_Table tb)
        {
            #region statement(s)

            MessageEndpoint_Row tbEndPointRow = default;

            #endregion statement(s)

            #region Get

            // Endpoints built in RabbitMessageToDatabase always start with Id -1, so they never
            // enter this branch.
            if (messageEndPoint.Id != -1)
            {
                tbEndPointRow = tb.Where(item =>
                    item.MEP_ID.ToInt32(-1) == messageEndPoint.Id).FirstOrDefault();

                // If the row id is not in the table and no item id is known, the item id is
                // resolved from Name and Type so that a new row can be inserted below.
                if (tbEndPointRow == null &&
                    messageEndPoint.PlmId == -1)
                    UpdateMessageEndPointId(messageEndPoint);
            }
            else
            {
                if (messageEndPoint.PlmId != -1)
                {
                    // Both item id and type must match, so a user and an employee with the same
                    // numeric id map to separate endpoint rows.
                    tbEndPointRow = tb.Where(item =>
                        item.MEP_ID_ITEM.ToInt32(-1) == messageEndPoint.PlmId &&
                        item.MEP_TYPE.ToInt32() == (int) messageEndPoint.Type).FirstOrDefault();

                    // Only MessageGroupe endpoints get a name this way; other types keep an empty
                    // name.
                    if (tbEndPointRow == null &&
                        string.IsNullOrEmpty(messageEndPoint.Name))
                        UpdateMessageEndPointName(messageEndPoint);
                }
                else
                {
                    // Example: "WebServices.Orders" yields Type WebServices and Name Orders. A
                    // name with no dot or with two dots splits into one or three parts and throws.
                    var splitName = messageEndPoint.Name.Split('.');

                    if (splitName.Count() == 2)
                    {
                        messageEndPoint.Type = splitName[0].ToEnumType<MessageTypeEx>();
                        messageEndPoint.Name = splitName[1];

                        // When no item matches, PlmId stays -1, no row is looked up, and the
                        // insertion step below throws.
                        UpdateMessageEndPointId(messageEndPoint);

                        // Unlike the other branches, this lookup goes through
                        // MessageEndpoint_Factory instead of the passed table.
                        if (messageEndPoint.PlmId != -1)
                            tbEndPointRow = MessageEndpoint_Factory
                                .GetFromTypeAndId(messageEndPoint.Type, messageEndPoint.PlmId).FirstOrDefault();
                    }
                    else 
                        throw new Exception("Le nom du point d'extrémité ne correspond aucun format défini !");
                }
            }

            #endregion Get
            #region EndPointRow

            // With no matching row, an item id is required to create one, so an endpoint whose
            // item could not be resolved throws here.
            if (tbEndPointRow == null)
            {
                if (messageEndPoint.PlmId != -1)
                {
                    tbEndPointRow = new MessageEndpoint_Row(tb.GetTable())
                    {

                        MEP_TYPE = messageEndPoint.Type,
                        MEP_ID_ITEM = messageEndPoint.PlmId
                    };

                    tb.NewRow(tbEndPointRow);

                    // MEP_ID is read back right after NewRow and becomes the endpoint id used as
                    // the foreign key in conversation link, message and route rows.
                    messageEndPoint.Id = tbEndPointRow.MEP_ID.ToInt32();
                }
                else
                    throw new Exception("Type invalide !");
            }
            else
            {
                // With an existing row, only values that are still unknown are copied from it, so
                // values the caller supplied are kept.
                if (string.IsNullOrEmpty(messageEndPoint.Name))
                {
                    UpdateMessageEndPointName(messageEndPoint);
                }

                if (messageEndPoint.PlmId == -1)
                {
                    messageEndPoint.PlmId = tbEndPointRow.MEP_ID_ITEM.ToInt32();
                }

                if (messageEndPoint.Id == -1)
                {
                    messageEndPoint.Id = tbEndPointRow.MEP_ID.ToInt32();
                }
            }

            #endregion EndPointRow

            return true;
        }

        /// <summary>
        /// Sets Name to the group name for MessageGroupe endpoints whose group exists. For any
        /// other type, or an unknown group, Name is left unchanged.
        /// </summary>
        private static void UpdateMessageEndPointName(EndPoint messageEndPoint)
        {
            #region Statement(s)

            if (messageEndPoint.Type == MessageTypeEx.MessageGroupe)
            {
                var messageGroup = MessageGroup_Factory.GetById(messageEndPoint.PlmId).FirstOrDefault();

                if (messageGroup != null)
                    messageEndPoint.Name = messageGroup.MGP_NAM.ToString();
            }

            #endregion Statement(s)
        }
        
        /// <summary>
        /// Resolves PlmId from Name according to Type. When nothing matches, PlmId keeps its value,
        /// which for a new endpoint is -1, and types without a case throw.
        /// </summary>
        private static void UpdateMessageEndPointId(EndPoint messageEndPoint)
        {
            #region statement(s)

            MessageTypeEx endPointType;

            #endregion statement(s)

            endPointType = messageEndPoint.Type;

            switch (endPointType)
            {
                case MessageTypeEx.Utilisateurs:
                    // Loads every user and takes the first whose login equals Name with ordinary
                    // string equality, so case matters here, unlike the employee and web service
                    // cases.
                    var users = Users_Factory.GetAll(null).Where(usr => usr.USR_LOG.ToString() == messageEndPoint.Name).FirstOrDefault();

                    if (users != null)
                    {
                        messageEndPoint.PlmId = users.USR_ID.ToInt32();
                        return;
                    }
                    break;
                case MessageTypeEx.Employee:
                    // Badge numbers are compared case-insensitively under the current culture.
                    var employee = Employee_Factory.GetAll(null).Where(emp => messageEndPoint.Name.Equals(emp.EMP_BADGE_NUM.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    if (employee != null)
                    {
                        messageEndPoint.PlmId = employee.EMP_ID.ToInt32();
                        return;
                    }
                    break;
                case MessageTypeEx.MessageGroupe:
                    var messageGroup = MessageGroup_Factory.GetById(messageEndPoint.Id).FirstOrDefault();

                    if (messageGroup != null)
                    {
                        messageEndPoint.PlmId = messageGroup.MGP_ID.ToInt32();
                        return;
                    }
                    break;
                case MessageTypeEx.WebServices:
                    // Only web services of the current company are considered, and a null list
                    // gives no match.
                    var wsList = MessageWS_Factory.GetByEmployeeIdAndCompanyId(-1, CurrentCompany.ID,false,null,false,false);
                    var ws = wsList != null ? wsList.Where(item => messageEndPoint.Name.Equals(item.WsName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() : null;

                    if (ws != null)
                    {
                        messageEndPoint.PlmId = ws.WsId;
                        return;
                    }
                    break;
                case MessageTypeEx.OperationGroup:
                case MessageTypeEx.ElectronicProject:
                default:
                    throw new Exception("Le type de famille d'élément d'EndPoint n'est pas encore géré !");
            }
        }

        #endregion EndPoint
        #region MessageConversation

        /// <summary>
        /// Finds or creates the conversation between producer and consumer (or consumer group) and
        /// the link rows that tie endpoints to it. It then stores the conversation id and group id
        /// on messageConversation. Returns false only when required endpoint ids are missing.
        /// </summary>
        private static bool AddMessageConversationIfNotExist(
            MessageConversation messageConversation, 
            MessageConversation_Table tbConversations, 
            MessageConversationEndpoint_Table tb)
        {
            #region statement(s)

            int conversationId = -1;
            MessageConversation_Row tbConversationRow;
            MessageConversationEndpoint_Row conversationEndpointRow = null;

            #endregion statement(s)

            #region Validation

            // A conversation id supplied by the event short-circuits everything, without checking
            // that the conversation or its links exist.
            if (messageConversation.Id != -1)
                return true;

            // The group is optional, but when present it must be resolved just like producer and
            // consumer.
            if (messageConversation.Producer == null || messageConversation.Producer.Id == -1 ||
                messageConversation.Consumer == null || messageConversation.Consumer.Id == -1 ||
                messageConversation.ConsumerGroup != null &&
                messageConversation.ConsumerGroup.Id == -1)
                return false;

            #endregion Validation

            #region GetIdConversation

            conversationEndpointRow = null;
            conversationId = -1;

            // With a group, the link sought is the group's own row. If it is missing, any link row
            // carrying the group's item id gives the conversation that the group already uses.
            if (messageConversation.ConsumerGroup != null)
            {
                conversationEndpointRow = GetConversationEndpoint(messageConversation.Producer, messageConversation.ConsumerGroup, tb);

                if (conversationEndpointRow == null)
                {
                    conversationId = GetConversationIdByConsumerGroup(messageConversation.ConsumerGroup, tb);
                }
            }
            else
            {
                // A producer writing to itself is looked up as an auto-conversation of that single
                // endpoint.
                if (messageConversation.Producer.Id == messageConversation.Consumer.Id)
                    conversationEndpointRow = MessageConversationEndpoint_Factory.GetFromEndPointsIdAutoConversation(messageConversation.Producer.Id, false).FirstOrDefault();
                else
                {
                    // The pair is tried both ways, so a reply from the consumer reuses the
                    // conversation that was opened in the other direction.
                    conversationEndpointRow = GetConversationEndpoint(messageConversation.Producer, messageConversation.Consumer, tb);

                    if (conversationEndpointRow == null)
                    {
                        conversationEndpointRow = GetConversationEndpoint(messageConversation.Consumer, messageConversation.Producer, tb);
                    }
                }
            }

            // With no existing link, a conversation row is reused when the group search gave an id
            // present in tbConversations; otherwise a new one is created.
            if (conversationEndpointRow == null)
            {
                #region statement(s)

                tbConversationRow = null;

                if (conversationId != -1)
                    tbConversationRow = tbConversations.Where(item => item.MCN_ID.ToInt32(-1) == conversationId).FirstOrDefault();

                #endregion statement(s)

                // If the group search gave an id missing from tbConversations, a new conversation
                // is created but conversationId stays set, so the group row and the producer row
                // below are skipped.
                if (conversationId == -1 || tbConversationRow == null)
                {
                    tbConversationRow = new MessageConversation_Row(tbConversations.GetTable()){};

                    tbConversations.NewRow(tbConversationRow);
                }

                #region InsertConversationEndpoint

                EndPoint consumer;

                // -1 marks a link row that belongs to no group.
                int consumerGroupId = messageConversation.ConsumerGroup?.PlmId ?? -1;

                // MCN_ID is read after NewRow for a new row, and every link added below uses the
                // same MCN_ID.
                messageConversation.Id = tbConversationRow.MCN_ID.ToInt32(-1);
                messageConversation.IdGroup = consumerGroupId;

                // The group's own link row is added only for a new conversation. When the
                // conversation came from the group search, a row with the group's item id already
                // exists there.
                if (messageConversation.ConsumerGroup != null &&
                    conversationId == -1)
                {
                    consumer = messageConversation.ConsumerGroup;
                    
                    conversationEndpointRow = 
                        new MessageConversationEndpoint_Row(tb.GetTable())
                        {
                            MCN_ID = tbConversationRow.MCN_ID,
                            MEP_ID = consumer.Id,
                            MGP_ID = consumer.PlmId
                        };

                    tb.NewRow(conversationEndpointRow);
                }

                // The consumer is always linked with the group item id, which is what
                // GetConversationIdByConsumerGroup later matches on.
                consumer = messageConversation.Consumer;

                conversationEndpointRow = 
                    new MessageConversationEndpoint_Row(tb.GetTable())
                    {
                        MCN_ID = tbConversationRow.MCN_ID,
                        MEP_ID = consumer.Id,
                        MGP_ID = consumerGroupId
                    };

                tb.NewRow(conversationEndpointRow);

                // Joining an existing group conversation adds only the consumer link; the producer
                // is not linked.
                if (conversationId != -1)
                    return true;

                // A self-conversation needs a single link, the one just added.
                if (messageConversation.Consumer.Id == messageConversation.Producer.Id)
                    return true;

                // Example: producer endpoint 5 writing to consumer endpoint 8 without a group
                // gives a new conversation with links (MEP 8, MGP -1) and (MEP 5, MGP -1).
                consumer = messageConversation.Producer;

                conversationEndpointRow = 
                    new MessageConversationEndpoint_Row(tb.GetTable())
                    {
                        MCN_ID = tbConversationRow.MCN_ID,
                        MEP_ID = consumer.Id,
                        MGP_ID = consumerGroupId
                    };

                tb.NewRow(conversationEndpointRow);

                return true;

                #endregion
            }
            else
            {
                #region InsertConsumerGroupRelation

                // conversationId only changes when no link was found, so in this branch it is
                // always -1 and the test reduces to whether a group exists.
                if (messageConversation.ConsumerGroup != null && conversationId == -1)
                {
                    // The consumer is linked to the found conversation only if it has no row there
                    // yet, copying the group item id from the found row, so each group member gets
                    // one link.
                    var tbConsumerRow = tb.Where(item => item.MCN_ID.ToInt32(0) == conversationEndpointRow.MCN_ID.ToInt32(-1) &&
                                                         item.MEP_ID.ToInt32(0) == messageConversation.Consumer.Id).FirstOrDefault();

                    if (tbConsumerRow == null)
                    {
                        var consumer = messageConversation.Consumer;

                        conversationEndpointRow = new MessageConversationEndpoint_Row(tb.GetTable())
                        {
                            MCN_ID = conversationEndpointRow.MCN_ID.ToInt32(-1),
                            MEP_ID = consumer.Id,
                            MGP_ID = conversationEndpointRow.MGP_ID.ToInt32(-1)
                        };

                        tb.NewRow(conversationEndpointRow);
                    }
                }

                #endregion InsertConsumerGroupRelation
            }

            // Only reached when a link was found. New conversations return earlier, after setting
            // the id.
            messageConversation.Id = conversationEndpointRow.MCN_ID.ToInt32(-1);
            messageConversation.IdGroup  = conversationEndpointRow.MGP_ID.ToInt32(-1);

            
            #endregion GetIdConversation

            return true;
        }

        /// <summary>
        /// Returns the conversation id of the first link row carrying the group's item id, or -1
        /// when the table has none. With several matches, the table order decides which
        /// conversation is returned.
        /// </summary>
        private static int GetConversationIdByConsumerGroup(
            EndPoint consumerGroup, 
            MessageConversationEndpoint_Table tb)
        {
            #region statement(s)

            var tbConversationEndPointRow =
                    tb.Where(item =>
                        item.MGP_ID_Int == consumerGroup.PlmId).FirstOrDefault();

            #endregion statement(s)

            if (tbConversationEndPointRow == null)
                    return -1;

                return tbConversationEndPointRow.MCN_ID.ToInt32(-1);
        }

        private static MessageConversationEndpoint_Row GetConversationEndpoint(
            EndPoint producer,
            EndPoint consumer,
            MessageConversationEndpoint_Table tb)
        {
            // For a group consumer, the producer is ignored and the passed table is searched for
            // the group's own row. Other consumers are looked up by the endpoint pair through
            // MessageConversationEndpoint_Factory instead of the passed table.
            if (consumer.Type == MessageTypeEx.MessageGroupe)
            {
                return tb.Where(item =>
                    item.MEP_ID.ToInt32(0) == consumer.Id &&
                    item.MGP_ID_Int == consumer.PlmId).FirstOrDefault();
            }
            else
            {
                return MessageConversationEndpoint_Factory
                    .GetFromEndPointsId(producer.Id, consumer.Id, false).FirstOrDefault();
            }
        }
        
        #endregion MessageConversation

        #region Message

        /// <summary>
        /// Stores the message for events with contents, or a route for events without, and marks
        /// the conversation valid when either exists. Events with contents but no conversation id,
        /// and events with contents but an empty GUID, store nothing.
        /// </summary>
        private static void AddMessageIfNotExist(RabbitMQMessageEvent rabbitMQMessage, 
            MessageConversation messageConversation, 
            Message_Table tb,
            MessageRoute_Table tbRoutes)
        {
            // Without a conversation id there is nothing to attach a message row to, so content
            // events stop here, while delivery events without contents continue.
            if (messageConversation.Id == -1)
            {
                if (rabbitMQMessage.MessageContents is { Count: > 0 })
                    return;
            }

            if (rabbitMQMessage.MessageGuid != Guid.Empty)
            {
                if (rabbitMQMessage.MessageContents is { Count: > 0 })
                {
                    Message_Row tbMessageRow = null;

                    #region Message

                    // The GUID string in MSG_STAMP identifies the message, so a redelivered event
                    // finds its row and adds no duplicate.
                    tbMessageRow =
                        tb.Where(item => item.MSG_STAMP.ToString().Equals(rabbitMQMessage.MessageGuid.ToString())).
                           FirstOrDefault();

                    if (tbMessageRow == null)
                    {
                        // Only the last content entry's text is stored, the same entry that
                        // supplied the producer in RabbitMessageToDatabase.
                        var lastMessageContent = rabbitMQMessage.MessageContents.Last();

                        tbMessageRow = new Message_Row(tb.GetTable())
                        {
                            MCN_ID = messageConversation.Id,
                            MEP_ID = messageConversation.Producer.Id,
                            MTP_ID = rabbitMQMessage.MessageTypeId,
                            MSG_DATE_EMIS = rabbitMQMessage.TimeStamp,
                            MSG_STAMP = rabbitMQMessage.MessageGuid.ToString(),
                            MSG_MESSAGE = lastMessageContent.Message
                        };

                        tb.NewRow(tbMessageRow);
                    }

                    // Set even when the row already existed, so processing the same event again
                    // still reports success.
                    messageConversation.IsValid = true;

                    #endregion Message

                    return;
                }
            }

            // Events with contents and a GUID have already returned, so only events without
            // contents reach the route step here.
            if (rabbitMQMessage.MessageGuid != Guid.Empty)
            {
                var tbMessageRow = tb.Where(item => item.MSG_STAMP.ToString().Equals(rabbitMQMessage.MessageGuid.ToString())).FirstOrDefault();

                // A delivery notice for a message that was never stored throws rather than being
                // ignored.
                if (tbMessageRow != null)
                    AddRoute(rabbitMQMessage,
                        messageConversation,
                        tbMessageRow.MSG_ID.ToInt32(),
                        tbRoutes);
                else
                    throw new Exception("Le message n'a pas été ajouté dans la base de données de gestion des messages !");
            }
        }

        /// <summary>
        /// Records that the message reached the consumer endpoint, once per consumer and message,
        /// dated with the event timestamp.
        /// </summary>
        private static void AddRoute(
            RabbitMQMessageEvent rabbitMQMessage,
            MessageConversation messageConversation,
            long messageId,
            MessageRoute_Table tbRoute)
        {
            #region statement(s)

            var consumer = messageConversation.Consumer;

            // An unresolved consumer leaves IsValid false, so RabbitMessageToDatabase returns
            // false.
            if (consumer == null ||
                consumer.Id == -1)
                return;

            #endregion statement(s)

            // An existing route is reused, so a duplicate delivery event adds no second row but
            // still marks the conversation valid.
            var tbRoutesRow = tbRoute
                .Where(item => item.MEP_ID.ToInt32() == messageConversation.Consumer.Id &&
                               item.MSG_ID.ToInt32() == messageId).FirstOrDefault();

            if (tbRoutesRow == null)
            {
                tbRoutesRow = 
                    new MessageRoute_Row(tbRoute.GetTable())
                    {
                        MSG_ID = messageId,
                        MEP_ID = messageConversation.Consumer.Id,
                        MRE_DATE = rabbitMQMessage.TimeStamp
                    };
                tbRoute.NewRow(tbRoutesRow);
            }
            messageConversation.IsValid = true;
        }
        #endregion Message

        #endregion static Method
    }
}
