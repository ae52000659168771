/*
 * Extends the group topology with a per-instance subscription to one customer category. Init runs
 * the group Init, then adds a topic exchange named after the category, a GUID-named exclusive
 * auto-delete queue, and bindings. The queue receives messages keyed with the bare category name
 * or with Category.DESTNAME, and the category exchange also receives messages from the plm.wsalarm
 * exchange.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class PlmTopicCustomerConfig : PlmGroupConfig
    {
        private readonly string _queueName = Guid.NewGuid().ToString();

        private readonly string _destName;

        private readonly MessageCustomerCategory _messageCustomerCategory;

        public override string QueueName
        {
            get { return _queueName; }
        }
        public string DestName => _destName;
        public MessageCustomerCategory Category => _messageCustomerCategory;

        public PlmTopicCustomerConfig(MessageCustomerCategory category, string name, string cnxName)
            : base(cnxName)
        {
            this._messageCustomerCategory = category;
            // Trimmed and uppercased, so " abc " yields "ABC" in the Category.DESTNAME key; a null
            // name throws here.
            this._destName = name.Trim().ToUpper();
        }

        internal override void Init()
        {
            base.Init();

            ModelExchange e = new ModelExchange
            {
                Name = Category.ToString(),
                Type = "topic",
                Durable = true,
                AutoDelete = false,
            };

            ModelQueue queue = new ModelQueue
            {
                Name = QueueName,
                Durable = false,
                Exclusive = true,
                AutoDelete = true,
            };

            // This queue has two bindings on the same exchange: this one matches only the bare
            // category name and the other only Category.DESTNAME, so a key like Category.OTHER
            // reaches neither.
            ModelBinding b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = Category.ToString(),
                DestinationName = QueueName,
                RoutingKey = Category.ToString()
            };

            ModelBinding b2 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Exchange,
                SourceName = "plm.wsalarm",
                DestinationName = Category.ToString(),
                RoutingKey = string.Format("err.#", Category.ToString())
            };

            // 只有部分規格要訂閱, 所以需特別規劃接收 exchange 的 binding
            // route 的格式, 就是只有某些模組會去接到某些特別的 exchange routing key 
            ModelBinding b3 = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = Category.ToString(),
                DestinationName = QueueName,
                RoutingKey = $"{Category}.{DestName}"
            };

            ModelBaseConfig.AddExchange(e);
            ModelBaseConfig.AddQueue(queue);
            ModelBaseConfig.AddBinding(b);
            ModelBaseConfig.AddBinding(b2);
            ModelBaseConfig.AddBinding(b3);
        }

    }
}
