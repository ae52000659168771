namespace Jalvavel.RabbitMQ.Config
{
    /// <summary>
    /// Adds the exchange type passed to ExchangeDeclareAsync.
    /// </summary>
    public class ModelExchange:ModelBase
    {
        private string _type;

        /// <summary>
        /// type is fanout for exchange
        /// </summary>
        public string Type
        {
            get { return _type; }
            internal set { _type = value; }
        }
    }
}
