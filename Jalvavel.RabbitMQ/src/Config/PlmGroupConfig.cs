/*
 * Builds the shared group topology on top of the base config: Init first runs the base Init, then
 * adds five durable exchanges, four durable lazy queues with message TTLs, and the bindings
 * between them. Messages published to the default topic exchange reach the fanout exchange, which
 * feeds the shared FanoutQueue. The retry and WsAlarm retry queues hold messages until their TTL
 * expires and then dead-letter them back into the fanout exchange, forming a delayed redelivery
 * loop. The error queue has no dead-letter target, so its messages are dropped when they expire.
 * The customer configs call this Init before adding their own items.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class PlmGroupConfig : PlmBaseConfig
    {
        internal const string PlmSharedQueueName = "FanoutQueue";

        internal const string PlmSharedQueueRetryName = "FanoutRetryQueue";

        internal const string PlmSharedQueueErrorName = "FanoutErrorQueue";

        internal const string PlmSharedQueueWsAlarmRetry = "WsAlarmRetryQueue";

        public PlmGroupConfig(string cnxName)
            : base(cnxName)
        {

        }

        internal override void Init()
        {
            // Runs the base Init first so its items are added before the group ones.
            base.Init();

            // ===== Exchange ===== //

            ModelExchange e = new ModelExchange
            {
                Name = "0plm.Group.Exchange",
                Type = "topic",
                Durable = true,
                AutoDelete = false,
                IsDefaultItem = true,
            };
            ModelBaseConfig.AddExchange(e);

            // The common target of the group: both retry queues dead-letter into it, and it copies
            // every message to all bound queues regardless of routing key.
            e = new ModelExchange
            {
                Name = "0plm.Group.Fanout.Exchange",
                Type = "fanout",
                Durable = true,
                AutoDelete = false,
            };
            ModelBaseConfig.AddExchange(e);

            e = new ModelExchange
            {
                Name = "0plm.Group.Retry.Exchange",
                Type = "fanout",
                Durable = true,
                AutoDelete = false,
            };
            ModelBaseConfig.AddExchange(e);

            e = new ModelExchange
            {
                Name = "0plm.Group.Error.Exchange",
                Type = "fanout",
                Durable = true,
                AutoDelete = false,
            };
            ModelBaseConfig.AddExchange(e);

            // Fanout exchange whose only bound queue is the WsAlarm retry queue, so anything
            // published here waits out that queue's TTL before reaching the fanout exchange.
            e = new ModelExchange
            {
                Name = "0plm.Group.Exchange.Wsalarm",
                Type = "fanout",
                Durable = true,
                AutoDelete = false,
            };
            ModelBaseConfig.AddExchange(e);

            // ===== Queue ===== //
            Dictionary<string, object> dic = new Dictionary<string, object>
            {
                { "x-message-ttl", 86400000 },
                { "x-queue-mode", "lazy" },
            };

            // x-message-ttl is in milliseconds, so 86400000 keeps an unconsumed message for 24
            // hours; lazy mode keeps messages on disk rather than in memory.
            ModelQueue queue = new ModelQueue
            {
                Name = PlmSharedQueueName,
                Durable = true,
                Exclusive = false,
                AutoDelete = false,
                Arguments = dic,
                IsDefaultItem = true,
            };
            ModelBaseConfig.AddQueue(queue);

            // 300000 ms is 5 minutes: a message parked here expires after that and is
            // dead-lettered to the fanout exchange, which routes it back into FanoutQueue for
            // another attempt.
            dic = new Dictionary<string, object>
            {
                { "x-queue-mode", "lazy" },
                { "x-message-ttl", 300000 },
                { "x-dead-letter-exchange", "0plm.Group.Fanout.Exchange" },
            };

            queue = new ModelQueue
            {
                Name = PlmSharedQueueRetryName,
                Durable = true,
                Exclusive = false,
                AutoDelete = false,
                Arguments = dic,
            };
            ModelBaseConfig.AddQueue(queue);

            // 432000000 ms is 5 days; with no dead-letter exchange, messages expiring from this
            // queue are discarded.
            dic = new Dictionary<string, object>
            {
                { "x-queue-mode", "lazy" },
                { "x-message-ttl", 432000000 },
            };

            queue = new ModelQueue
            {
                Name = "0plm.Group.Error.Queue",
                Durable = true,
                Exclusive = false,
                AutoDelete = false,
                Arguments = dic,
            };
            ModelBaseConfig.AddQueue(queue);

            // Same delayed-retry loop as the fanout retry queue, but with a 45000 ms (45 second)
            // delay.
            dic = new Dictionary<string, object>
            {
                { "x-queue-mode", "lazy" },
                { "x-message-ttl", 45000 },
                { "x-dead-letter-exchange", "0plm.Group.Fanout.Exchange" },
            };

            queue = new ModelQueue
            {
                Name = PlmSharedQueueWsAlarmRetry,
                Durable = true,
                Exclusive = false,
                AutoDelete = false,
                Arguments = dic,
            };
            ModelBaseConfig.AddQueue(queue);

            // ===== Binding ===== //
            ModelBinding b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = "0plm.Group.Fanout.Exchange",
                DestinationName = PlmSharedQueueName,
                RoutingKey = "*",
            };
            // The "*" keys on bindings from fanout exchanges have no effect, since those exchanges
            // ignore routing keys.
            ModelBaseConfig.AddBinding(b);

            b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = "0plm.Group.Retry.Exchange",
                DestinationName = PlmSharedQueueRetryName,
                RoutingKey = "*",
            };
            ModelBaseConfig.AddBinding(b);

            b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = "0plm.Group.Error.Exchange",
                DestinationName = "0plm.Group.Error.Queue",
                RoutingKey = "*",
            };
            ModelBaseConfig.AddBinding(b);

            b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = "0plm.Group.Exchange.Wsalarm",
                DestinationName = PlmSharedQueueWsAlarmRetry,
                RoutingKey = "*",
            };
            ModelBaseConfig.AddBinding(b);

            // The only topic-to-fanout link: "*" matches routing keys of exactly one word, so a
            // key such as "a" is forwarded to the fanout exchange while "a.b" is not.
            b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = "0plm.Group.Exchange",
                DestinationName = "0plm.Group.Fanout.Exchange",
                RoutingKey = "*",
            };
            ModelBaseConfig.AddBinding(b);
        }
    }
}
