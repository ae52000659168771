/*
 * Collects the exchange, queue and binding descriptions that BaseConfig declares on the broker.
 * Each list stays null until its first Add call creates it. Only code in the same assembly can
 * replace a list wholesale.
 */
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class ModelBaseConfig
    {
        private List<ModelExchange> _exchanges;
        private List<ModelQueue> _queues;
        private List<ModelBinding> _binding;
        public List<ModelExchange> Exchanges
        {
            get { return _exchanges; }
            internal set { _exchanges = value; }
        }
        public List<ModelQueue> Queues
        {
            get { return _queues; }
            internal set { _queues = value; }
        }
        public List<ModelBinding> Bindings
        {
            get { return _binding; }
            internal set { _binding = value; }
        }

        /// <summary>
        /// Appends without checking for duplicates. Adding the same name twice means it is declared
        /// twice during initialization.
        /// </summary>
        public void AddExchange(ModelExchange modelExchange)
        {
            if (Exchanges == null) Exchanges = new List<ModelExchange>();
            Exchanges.Add(modelExchange);
        }
        public void AddQueue(ModelQueue modelQueue)
        {
            if (Queues == null) Queues = new List<ModelQueue>();
            Queues.Add(modelQueue);
        }
        public void AddBinding(ModelBinding modelBinding)
        {
            if (Bindings == null) Bindings = new List<ModelBinding>();
            Bindings.Add(modelBinding);
        }
    }
}
