/*
 * Listens on one configured command endpoint and re-raises each delivery as a CommandReceived
 * event. A delivery is acknowledged only after the event handlers return without throwing.
 * RegisterConsumer can be called again to switch endpoints. It drops the previous consumer before
 * it creates and starts the new one.
 */
using Jalvavel.RabbitMQ.Config;
using System;

namespace Jalvavel.RabbitMQ.Helper
{
    public class ServiceMessageConsumer : IDisposable
    {
        private Consumer Consumer;

        public event EventHandler CommandReceived;
        private readonly string PlmVHostAppName = "";

        public ServiceMessageConsumer(string plmVHostAppName)
        {
            PlmVHostAppName = plmVHostAppName;
        }

        /// <summary>
        /// Returns false when the endpoint is not configured or the consumer fails to start. A
        /// previous consumer is already disposed at that point, so a failed re-registration leaves
        /// nothing listening.
        /// </summary>
        public bool RegisterConsumer(MessageCommandCategory endpointCategory, string endpointName)
        {
            bool result = false;

            var endpoint = MessageHelper.GetPlmCommandConfig(PlmVHostAppName, endpointCategory, endpointName);
            if (endpoint != null)
            {
                // A new registration unsubscribes and disposes any earlier consumer first.
                if (Consumer != null)
                {
                    Consumer.MessageReceived -= OnMessageReceived;
                    Consumer.Dispose();
                }
                Consumer = new Consumer(endpoint, false);
                Consumer.MessageReceived += OnMessageReceived;
                if (Consumer.RegisterConsummer())
                {
                    result = true;
                }
                else
                {
                    // A consumer that failed to register is disposed and cleared, so Dispose has
                    // nothing left to release.
                    Consumer.Dispose();
                    Consumer = null;
                }
            }
            return result;
        }

        private void OnMessageReceived(object sender, EventArgs e)
        {
            // Without subscribers the delivery is neither processed nor acknowledged.
            if (CommandReceived == null) return;
            RabbitMQMessageEvent data = e as RabbitMQMessageEvent;
            try
            {
                // If a handler throws, the acknowledgement below is skipped and the exception is
                // only logged. The event's sender is used for the acknowledgement, falling back to
                // the current consumer.
                CommandReceived.Invoke(this, data);
                ((sender as Consumer) ?? Consumer).MessageAcknowledge(data.DeliveryTag, true);
            }
            catch(Exception ex)
            { 
                ValvoNia.Base.Log.WriteLog(ex, "Exception in send Message received Event", "", false);
            }
        }

        /// <summary>
        /// The consumer reference is not cleared here.
        /// </summary>
        public void Dispose()
        {
            if (Consumer != null)
            {
                Consumer.MessageReceived -= OnMessageReceived;
                Consumer.Dispose();
            }
        }
    }
}
