/*
 * Copies messages received from a backup RabbitMQ consumer into database tables, except messages
 * routed as WAMobile. Each delivery is first re-raised through MessageReceived. A queued task then
 * converts it with MessageConverter into lazily loaded tables that share one SP_Database, saves
 * them and acknowledges the delivery. If any step throws, the message is republished with one
 * fewer retry left. RegisterConsummer must run before anything arrives, and Dispose releases the
 * consumer and the database.
 */
using NormeLin;
using NormeLin.Base.Messagerie;
using System;

namespace Jalvavel.RabbitMQ.Helper
{
    public class BackupConsumer : IDisposable
    {
        /// <summary>
        /// Set only by RegisterConsummer; until then MessageAcknowledge returns false and Dispose
        /// skips it.
        /// </summary>
        private Consumer _backupConsumer;

        protected SP_Database spDatabase;
        private MessageEndpoint_Table _tblMessageEndpoint_Table;
        private MessageConversation_Table _tblMessageConversation;
        private MessageConversationEndpoint_Table _tblMessageConversationEndpoint;
        private Message_Table _tblMessage;
        private MessageRoute_Table _tblMessageRoute_Table;

        public event EventHandler MessageReceived;

        /// <summary>
        /// Creates the shared database on first use; after Dispose clears spDatabase, the next
        /// access builds a new one.
        /// </summary>
        SP_Database db
        {
            get
            {
                if (spDatabase == null)
                {
                    spDatabase = new SP_Database();
                    spDatabase.DataSetMode = true;
                }
                return spDatabase;
            }
        }

        /// <summary>
        /// Each table getter loads its whole table once through its factory and registers it with
        /// db, so one db.Save persists changes made to any of them.
        /// </summary>
        MessageEndpoint_Table tblMessageEndpoint_Table
        {
            get
            {
                if (_tblMessageEndpoint_Table == null)
                {
                    _tblMessageEndpoint_Table = MessageEndpoint_Factory.GetAll();
                    db.Add(_tblMessageEndpoint_Table);
                }
                return _tblMessageEndpoint_Table;
            }
        }

        MessageConversation_Table tblMessageConversation
        {
            get
            {
                if (_tblMessageConversation == null)
                {
                    _tblMessageConversation = MessageConversation_Factory.GetAll();
                    db.Add(_tblMessageConversation);
                }
                return _tblMessageConversation;
            }
        }

        /// <summary>
        /// Reads the conversation and endpoint backing fields directly to set up the links, so
        /// those tables must already be loaded.
        /// </summary>
        MessageConversationEndpoint_Table tblMessageConversationEndpoint
        {
            get
            {
                if (_tblMessageConversationEndpoint == null)
                {
                    _tblMessageConversationEndpoint = MessageConversationEndpoint_Factory.GetAll();
                    db.Add(_tblMessageConversationEndpoint);
                    db.AddDependency(_tblMessageConversationEndpoint, new string[] { "MessageConversationEndpointFromId" }, _tblMessageConversation, new string[] { "MessageConversationEndpointFromId" });
                    db.AddDependency(_tblMessageConversationEndpoint, new string[] { "MessageConversationEndpointFromId" }, _tblMessageEndpoint_Table, new string[] { "MessageEndpointId" });
                }

                return _tblMessageConversationEndpoint;
            }
        }

        Message_Table tblMessage
        {
            get
            {
                if (_tblMessage == null)
                {
                    _tblMessage = Message_Factory.GetAll();
                    db.Add(_tblMessage);
                }

                return _tblMessage;
            }
        }

        /// <summary>
        /// Links to _tblMessage through the field, so the message table must be loaded first.
        /// </summary>
        MessageRoute_Table tblMessageRoute_Table
        {
            get
            {
                if (_tblMessageRoute_Table == null)
                {
                    _tblMessageRoute_Table = MessageRoute_Factory.GetAll();
                    db.Add(_tblMessageRoute_Table);
                    db.AddDependency(_tblMessageRoute_Table, new string[] { "MessageRouteMessageId" }, _tblMessage, new string[] { "MessageRouteMessageId" });
                }

                return _tblMessageRoute_Table;
            }
        }

        public BackupConsumer()
        {

        }

        /// <summary>
        /// Returns false when no backup configuration exists or the underlying consumer fails to
        /// register; the handler is attached before consuming starts.
        /// </summary>
        public bool RegisterConsummer()
        {
            bool result = false;

            var config = MessageHelper.GetPlmBackupConfig();

            if (config != null)
            {
                _backupConsumer = new Consumer(config, false);
                _backupConsumer.MessageReceived += OnBackupMessageReceived;

                if (_backupConsumer.RegisterConsummer())
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Subscribers are notified of every delivery before any filtering, including messages that
        /// are not stored.
        /// </summary>
        private void OnBackupMessageReceived(object s, EventArgs e)
        {
            MessageReceived?.Invoke(this, e);

            // WAMobile messages are only forwarded to subscribers; this handler neither stores nor
            // acknowledges them, and the public MessageAcknowledge can do so.
            if ((e as RabbitMQMessageEvent).RoutingKey != Config.MessageCustomerCategory.WAMobile.ToString())
            {
                System.Action<ValvoNia.Base.TaskQueue.TaskQueueItem> act = new System.Action<ValvoNia.Base.TaskQueue.TaskQueueItem>((o) =>
                {
                    try
                    {
                        // Arguments are evaluated left to right, so the endpoint, conversation and
                        // message tables load before the dependent getters read their fields. Save
                        // runs only when the converter returns true, but the delivery is
                        // acknowledged either way.
                        if (MessageConverter.RabbitMessageToDatabase(e as RabbitMQMessageEvent, tblMessageEndpoint_Table, tblMessageConversation, tblMessageConversationEndpoint, tblMessage, tblMessageRoute_Table))
                        {
                            db.Save();
                        }
                        _backupConsumer.MessageAcknowledge((e as RabbitMQMessageEvent).DeliveryTag, true);
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, "", "", false);
                        // A failure in conversion, saving or acknowledging sends the message down
                        // the retry path.
                        ReTryWriteMessageInDBAndNacknowledge((e as RabbitMQMessageEvent));
                    }
                });

                // The database work runs as a queued task, not inside the receive callback.
                ValvoNia.Base.TaskQueue.TaskQueueManager.Queue.AddToQueue(act, null, -1);
            }
        }

        /// <summary>
        /// Unsubscribes before disposing so no later delivery reaches the handler.
        /// </summary>
        public void Dispose()
        {
            if (_backupConsumer != null)
            {
                _backupConsumer.MessageReceived -= OnBackupMessageReceived;
                _backupConsumer.Dispose();
            }

            if (spDatabase != null)
            {
                spDatabase.Dispose();
                spDatabase = null;
            }
        }

        /// <summary>
        /// Returns false when no consumer has been created.
        /// </summary>
        public bool MessageAcknowledge(ulong deliveryTag, bool commit)
        {
            return _backupConsumer != null && _backupConsumer.MessageAcknowledge(deliveryTag, commit);
        }

        void ReTryWriteMessageInDBAndNacknowledge(RabbitMQMessageEvent message)
        {
            try
            {
                // With no retries left, the message is republished with a count of zero, which the
                // log text calls the error queue. Otherwise it goes out with one less, so a count
                // of 3 is published as 2.
                if (message.RetryLeftCount == 0)
                {
                    ValvoNia.Base.Log.WriteLog(new Exception("Message (" + message.DeliveryTag + ") pass to the error Queue"));

                    MessageHelper.Publish("txt.Message", message, 0);

                }
                else
                {
                    ValvoNia.Base.Log.WriteLog(new Exception("Message (" + message.DeliveryTag + ") pass to the retry Queue , retry is = " + (message.RetryLeftCount - 1).ToString()));

                    MessageHelper.Publish("txt.Message", message, message.RetryLeftCount - 1);
                }
                // The original delivery is acknowledged only after publishing succeeds; if
                // publishing throws, the error is logged and the delivery stays unacknowledged.
                _backupConsumer.MessageAcknowledge((message as RabbitMQMessageEvent).DeliveryTag, true);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "ReTryWriteMessageInDBAndNacknowledge Error", "", false);
            }
        }
    }
}
