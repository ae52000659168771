/*
 * Publishes one prepared RabbitMQMessage to one or more routing keys over the channel held by a
 * BaseConfig. The exchange is resolved in order: the argument, then the configured ExchangeName,
 * then a configured exchange named "default". Publishing blocks until each send completes, and
 * disposing the publisher disposes the BaseConfig it was given.
 */
using RabbitMQ.Client;
using Jalvavel.RabbitMQ.Config;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.RabbitMQ.Helper
{
    public class Publisher : IDisposable
    {
        internal IChannel Model => _baseConfig.Model;


        private readonly BaseConfig _baseConfig;



        public Publisher(BaseConfig baseConfig)
        {
            _baseConfig = baseConfig;
        }



        /// <summary>
        /// Returns true when all sends complete or when there is nothing to send, and false when
        /// there is no channel, no exchange resolves, or a send throws.
        /// </summary>
        public bool Publish(List<string> routingKeys, RabbitMQMessage message, string exchange = "")
        {
            // An empty payload or an empty key list counts as success without touching the
            // channel.
            if (message.Message?.Length == 0 || routingKeys?.Count == 0) return true;
            if (Model == null) return false;

            bool result = false;
            if (string.IsNullOrEmpty(exchange))
            {
                exchange = _baseConfig.ExchangeName;
                if (string.IsNullOrEmpty(exchange))
                {
                    // When no exchange is named "default", exchange stays null and Publish
                    // returns false.
                    exchange = _baseConfig.ModelBaseConfig.Exchanges?.FirstOrDefault(item => item.Name == "default")?.Name;
                }
            }

            if (!string.IsNullOrEmpty(exchange))
            {
                try
                {
                    foreach (var routingKey in routingKeys)
                    {
                        // Each send is awaited synchronously with the mandatory flag set. If a
                        // later key throws, the sends already made stay published, yet the call
                        // returns false.
                        Model.BasicPublishAsync(exchange, routingKey, true, message.Properties, message.Message).GetAwaiter().GetResult();
                    }
                    result = true;
                }
                catch (Exception exp)
                {
                    // The exception is logged and not rethrown, so callers see only the false
                    // result.
                    ValvoNia.Base.Log.WriteLog(exp, "Exception in publish Message", "", false); return false;
                }
            }
            return result;
        }



        public void Dispose()
        {
            // The publisher owns the BaseConfig's lifetime, so another object sharing that config
            // loses its channel too.
            _baseConfig?.Dispose();
        }
    }
}
