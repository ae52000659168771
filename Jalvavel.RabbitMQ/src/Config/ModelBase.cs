using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Config
{
    /// <summary>
    /// Shared settings for exchanges and queues, passed as-is to the declare calls.
    /// </summary>
    public class ModelBase
    {
        private string _name;
        private bool _durable;
        private bool _autoDelete;
        private IDictionary<string, object> _arguments;
        private bool _isDefaultItem;
        /// <summary>
        /// Exchange name for exchanges
        /// </summary>
        public string Name
        {
            get { return _name; }
            internal set { _name = value; }
        }
        /// <summary>
        /// durable is true (Exchange will survive server restarts)
        /// </summary>
        public bool Durable
        {
            get { return _durable; }
            internal set { _durable = value; }
        }
        /// <summary>
        /// autodelete is true (queue will be deleted when last consumer unsubscribes)
        /// </summary>
        public bool AutoDelete
        {
            get { return _autoDelete; }
            internal set { _autoDelete = value; }
        }
        /// <summary>
        /// Optional broker arguments; null is passed through unchanged.
        /// </summary>
        public IDictionary<string, object> Arguments
        {
            get { return _arguments; }
            internal set { _arguments = value; }
        }

        /// <summary>
        /// Used to choose the default name only when more than one item of its kind is configured.
        /// </summary>
        public bool IsDefaultItem { get => _isDefaultItem; internal set => _isDefaultItem = value; }
    }
    
}
