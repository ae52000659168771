/*
 * Consumes one queue over the channel that a BaseConfig provides, with at most one unacknowledged
 * message held at a time. RegisterConsummer attaches an async consumer, applies QoS and starts
 * consuming with broker auto-ack turned off. Each delivery is raised to MessageReceived
 * subscribers as a RabbitMQMessageEvent. When the autoAck flag is set, the handler acks after the
 * subscribers return; otherwise the caller settles each delivery through MessageAcknowledge.
 * Dispose detaches the handler and then disposes the BaseConfig.
 */
using RabbitMQ.Client.Events;

namespace Jalvavel.RabbitMQ.Helper
{
    using System;
    using System.Threading.Tasks;
    using global::RabbitMQ.Client;
    using global::RabbitMQ.Client.Events;
    using Jalvavel.RabbitMQ.Config;
    public class Consumer : IDisposable
    {
        /// <summary>
        /// With a prefetch count of one, the broker holds back the next delivery until the current
        /// one is acked or nacked.
        /// </summary>
        private const ushort PREFETCHCOUNT = 1;
        /// <summary>
        /// Zero sets no byte-size limit on prefetched messages.
        /// </summary>
        private const uint PREFETCHSIZE = 0;
        private readonly BaseConfig _BaseConfig;
        private AsyncEventingBasicConsumer? _AsyncEventingBasicConsumer;
        private string? _ConsumeTag;
        /// <summary>
        /// When false, every delivery stays unacknowledged until the caller passes its delivery tag
        /// to MessageAcknowledge.
        /// </summary>
        private bool _AutoAck = true;
        internal IChannel Model
        {
            get
            {
                return _BaseConfig.Model;
            }
        }
        public Consumer(BaseConfig baseConfig, bool autoAck = true)
        {
            _BaseConfig = baseConfig;
            _AutoAck = autoAck;
        }
        public bool RegisterConsummer()
        {
            if (Model == null) return false;
            if (null == _AsyncEventingBasicConsumer)
                _AsyncEventingBasicConsumer = new AsyncEventingBasicConsumer(Model);

            // The handler is attached before consuming starts, so no delivery arrives without it.
            _AsyncEventingBasicConsumer.ReceivedAsync += ReceivedHandler;
            try
            {
                // The QoS request is started here and its result is collected after BasicConsume;
                // GetResult blocks and rethrows any failure into the catch.
                var basicQos = Model
                               .BasicQosAsync(PREFETCHSIZE, PREFETCHCOUNT, false)
                               .GetAwaiter();


                // Passing false as autoAck keeps deliveries unacknowledged on the broker until
                // ReceivedHandler or MessageAcknowledge settles them.
                _ConsumeTag = Model!
                              .BasicConsumeAsync(_BaseConfig.QueueName, false, _AsyncEventingBasicConsumer)
                              .GetAwaiter()
                              .GetResult();

                basicQos.GetResult();
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex,"RegisterConsummer_error");
                return false;
            }

            return true;
        }
        /// <summary>
        /// The method returns true whenever no exception occurs, including when Model is null and
        /// nothing is sent.
        /// </summary>
        public bool MessageAcknowledge(ulong deliveryTag, bool commit)
        {
            var isSuccess = false;

            try
            {
                if (commit)
                {
                    if (Model != null)
                    {
                        var result = Model.BasicAckAsync(deliveryTag, false);
                        result.GetAwaiter().GetResult();
                    }
                }
                else
                {
                    if (Model != null)
                    {
                        // The nack covers this single delivery, and requeue true returns the
                        // message to the queue.
                        var result = Model.BasicNackAsync(deliveryTag, false, true);
                        result.GetAwaiter().GetResult();
                    }
                }

                isSuccess = true;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex,"MessageAcknowledge_error"); 
            }

            return isSuccess;
        }
        public event EventHandler? MessageReceived;
        private async Task ReceivedHandler(object o, BasicDeliverEventArgs @event)
        {
            // With no subscribers, a delivery is neither raised nor acked here, so it stays
            // unacknowledged.
            if (MessageReceived != null)
            {
                var message = new RabbitMQMessageEvent(@event);
                MessageReceived.Invoke(this, message);
                // Invoke is synchronous, so the ack goes out only after every subscriber has
                // returned.
                if (_AutoAck)
                {
                    await Model.BasicAckAsync(@event.DeliveryTag, false);
                } 
            }
        }

        public void Dispose()
        {
            RemoveConsummer();
            _BaseConfig?.Dispose();
        }
        private bool RemoveConsummer()
        {
            if (_AsyncEventingBasicConsumer != null)
            {
                _AsyncEventingBasicConsumer.ReceivedAsync -= ReceivedHandler;
                _AsyncEventingBasicConsumer = null;
            }
            return true;
        }
    }
}
