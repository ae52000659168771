/*
 * Describes one broker binding. Type decides whether BaseConfig binds a queue or an exchange to
 * the source exchange.
 */
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    public class ModelBinding
    {
        /// <summary>
        /// Queue bindings are declared through QueueBindAsync and Exchange bindings through
        /// ExchangeBindAsync. Queue bindings are processed first.
        /// </summary>
        public enum BindingType
        {
            Queue,
            Exchange
        }
        private BindingType _type;
        /// <summary>
        /// The bound queue or exchange, depending on Type.
        /// </summary>
        private string _destinationName;
        private string _sourceName;
        /// <summary>
        /// This value is what BaseConfig.RoutingKey returns when it is the only binding.
        /// </summary>
        private string _routingKey;
        private IDictionary<string, object> _arguments;

        public BindingType Type
        {
            get { return _type; }
            internal set { _type = value; }
        }
        public string DestinationName
        {
            get { return _destinationName; }
            internal set { _destinationName = value; }
        }
        public string SourceName
        {
            get { return _sourceName; }
            internal set { _sourceName = value; }
        }
        public string RoutingKey
        {
            get { return _routingKey; }
            internal set { _routingKey = value; }
        }
        public IDictionary<string, object> Arguments
        {
            get { return _arguments; }
            internal set { _arguments = value; }
        }

    }
}
