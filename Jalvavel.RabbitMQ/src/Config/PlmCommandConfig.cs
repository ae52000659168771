/*
 * Describes the RabbitMQ topology for sending and receiving commands of one category and
 * destination. The constructor fixes the category and a normalized destination name, and Init then
 * adds to ModelBaseConfig a durable topic root exchange, several target topic exchanges, one
 * private queue and the bindings between them. Messages published to the root exchange are
 * forwarded by exchange-to-exchange bindings according to the last word of their routing key. The
 * category exchange then delivers keys of the form Category.DESTNAME to this instance's queue.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class PlmCommandConfig : BaseConfig
    {
        internal const string PlmCommonAppName = "PriroBex";

        internal const string PlmAppName = "PriroBex.Command";

        internal const string PlmCommandRootExchangeName = "PublishCommand";

        internal const string PlmCommandReplyExchangeName = "Result";

        internal const string PlmCommandDestExchangeRetryName = "PublishCommandRetry";

        internal const string PlmCommandDestExchangeErrorName = "PublishCommandError";

        internal const string CncCommandRequestExchangeName = "ServiceRequest";

        internal const string CncCommandResponseExchangeName = "ServiceResponse";

        private readonly string _commonAppName = PlmAppName;

        /// <summary>
        /// A new GUID per instance, so every PlmCommandConfig gets its own queue name and two
        /// instances never share a queue.
        /// </summary>
        private readonly string _queueName = Guid.NewGuid().ToString();

        private readonly string _destName;

        private readonly MessageCommandCategory _messageCommandCategory;

        public string CommonAppName
        {
            get { return _commonAppName; }
        }
        /// <summary>
        /// Overrides the base queue name with the per-instance GUID, which Init uses for both the
        /// queue and its binding.
        /// </summary>
        public override string QueueName
        {
            get { return _queueName; }
        }
        public string DestName => _destName;
        public MessageCommandCategory Category => _messageCommandCategory;

        public PlmCommandConfig(string plmVHostAppName, MessageCommandCategory category, string name, string cnxName)
            : base(plmVHostAppName, cnxName)
        {
            this._messageCommandCategory = category;
            // Trimmed and uppercased so the routing key is case-normalized: a name of " abc "
            // becomes "ABC". A null name throws here.
            this._destName = name.Trim().ToUpper();
        }


        internal override void Init()
        {
            ModelExchange e = new ModelExchange
            {
                Name = PlmCommandRootExchangeName,
                Type = "topic",
                Durable = true,
                AutoDelete = false,
                IsDefaultItem = true,
            };

            // Exclusive and auto-delete, so the broker ties the queue to the declaring connection
            // and removes it when it is no longer in use; being non-durable, it does not survive a
            // broker restart.
            ModelQueue queue = new ModelQueue
            {
                Name = QueueName,
                Durable = false,
                Exclusive = true,
                AutoDelete = true,
            };

            // Delivers to this instance only keys exactly equal to Category.DESTNAME; a
            // destination "ABC" gives "<category>.ABC". The source is the category exchange built
            // below.
            ModelBinding b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = Category.ToString(),
                DestinationName = QueueName,
                RoutingKey = $"{Category}.{DestName}"
            };

            // Keys ending in ".PriroBex" go to the app exchange; because "#" also matches zero
            // words, the bare key "PriroBex" matches too.
            ModelBinding b2 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = PlmCommandRootExchangeName,
                DestinationName = PlmCommonAppName,
                RoutingKey = $"#.{PlmCommonAppName}"
            };

            // Same suffix rule as the app binding: keys ending in .ServiceResponse, or the bare
            // word, are forwarded to the response exchange.
            ModelBinding b3 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = PlmCommandRootExchangeName,
                DestinationName = CncCommandResponseExchangeName,
                RoutingKey = $"#.{CncCommandResponseExchangeName}"
            };

            ModelExchange ex = new ModelExchange
            {
                Name = PlmCommonAppName,
                Type = "topic",
                Durable = true,
                AutoDelete = false,
            };

            ModelExchange ex2 = new ModelExchange
            {
                Name = CncCommandResponseExchangeName,
                Type = "topic",
                Durable = true,
                AutoDelete = false,
            };

            // Named after the category, so all command configs with the same category share this
            // exchange.
            ModelExchange ex3 = new ModelExchange
            {
                Name = Category.ToString(),
                Type = "topic",
                Durable = true,
                AutoDelete = false,
            };

            // 讓內部所有團隊都要可以直接送 command 
            ModelBinding b4 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = PlmCommandRootExchangeName,
                DestinationName = Category.ToString(),
                RoutingKey = $"#.{Category}"
            };

            ModelBaseConfig.AddExchange(e);
            ModelBaseConfig.AddExchange(ex);
            ModelBaseConfig.AddExchange(ex3);

            // CNC service request and response queue for cross vhost
            ex = new ModelExchange
            {
                Name = CncCommandRequestExchangeName,
                Type = "topic",
                Durable = true,
                AutoDelete = false,
            };

            ModelBinding b5 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = PlmCommandRootExchangeName,
                DestinationName = CncCommandRequestExchangeName,
                RoutingKey = $"#.{CncCommandRequestExchangeName}"
            };

            // ex was reassigned only after the app exchange had been added, so this adds the
            // request exchange as a separate item.
            ModelBaseConfig.AddExchange(ex);
            ModelBaseConfig.AddExchange(ex2);

            ModelBaseConfig.AddQueue(queue);
            ModelBaseConfig.AddBinding(b);

            // Keys whose last word is the category name reach the category exchange, which then
            // applies the Category.DESTNAME queue binding.
            ModelBaseConfig.AddBinding(b4);
            ModelBaseConfig.AddBinding(b2);
            ModelBaseConfig.AddBinding(b5);
            ModelBaseConfig.AddBinding(b3);
        }
    }
}
