/*
 * Queue description whose Exclusive flag is passed to QueueDeclareAsync together with the
 * inherited settings.
 */
namespace Jalvavel.RabbitMQ.Config
{
    public class ModelQueue : ModelBase
    {
        /// <summary>
        /// exclusive is for  queue
        /// </summary>
        private bool _exclusive;
        public bool Exclusive
        {
            get { return this._exclusive; }
            internal set { this._exclusive = value; }
        }
    }
}
