/*
 * Adds a private subscriber queue to the group topology: Init runs the group Init, then adds an
 * exclusive, auto-delete queue named by a per-instance GUID. It binds that queue to the group
 * topic exchange with "*", so each instance receives its own copy of single-word-keyed messages
 * alongside the shared fanout route.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class PlmGroupCustomerConfig : PlmGroupConfig
    {
        private readonly string _queueName = Guid.NewGuid().ToString();

        public override string QueueName
        {
            get { return _queueName; }
        }

        public PlmGroupCustomerConfig(string cnxName)
            : base(cnxName)
        {

        }

        internal override void Init()
        {
            base.Init();

            ModelQueue queue = new ModelQueue
            {
                Name = QueueName,
                Durable = false,
                Exclusive = true,
                AutoDelete = true,
            };

            ModelBinding b = new ModelBinding
            {
                Type = ModelBinding.BindingType.Queue,
                SourceName = "0plm.Group.Exchange",
                DestinationName = QueueName,
                RoutingKey = "*",
            };

            ModelBaseConfig.AddQueue(queue);
            ModelBaseConfig.AddBinding(b);
        }
    }
}
