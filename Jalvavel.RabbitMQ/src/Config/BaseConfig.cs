/*
 * Holds the settings and the lazily built connection and channel for one RabbitMQ application, and
 * declares that application's exchanges, queues and bindings on the broker. Callers reach the
 * broker through the Model property. Model asks Connection for a connection. Connection builds it
 * through PlmConnectionFactory on first use. Model then opens a channel and runs
 * InitializationInfrasctructure, which first calls the overridable Init and then declares every
 * item in ModelBaseConfig. ExchangeName, RoutingKey and QueueName each pick a single item out of
 * those lists. Dispose closes the channel before the connection.
 */
using System.Linq;
using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;
using ValvoNia.Base;
using NormeLin;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using static ValvoNia.Base.Variables;

namespace Jalvavel.RabbitMQ.Config
{
    public class BaseConfig : IDisposable
    {
        private ModelBaseConfig _modelBaseConfig;
        /// <summary>
        /// Cached after first access, so HostName, UserName or Password set later never reach this
        /// factory.
        /// </summary>
        private ConnectionFactory _plmCnxFactory;
        private global::RabbitMQ.Client.IConnection _cnx;
        private IChannel _channel;
        private readonly string _appName;
        /// <summary>
        /// Guards only the creation of _cnx, so that concurrent first reads of Connection open a
        /// single connection.
        /// </summary>
        private readonly object _lockCnx = new object();
        public string AppName { get { return _appName; } }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        private readonly string _cnxName;
        public string CnxName { get { return _cnxName; } }
        public ModelBaseConfig ModelBaseConfig { get { if (_modelBaseConfig == null) _modelBaseConfig = new ModelBaseConfig(); return _modelBaseConfig; } }

        public ConnectionFactory PlmConnectionFactory
        {
            get
            {
                if (_plmCnxFactory == null)
                {
                    _plmCnxFactory = new ConnectionFactory
                    {
                        VirtualHost = AppName,
                        HostName = HostName,
                        UserName = UserName,
                        Password = Password,
                    };
                }
                // Runs on every read, so the heartbeat stays at 30 seconds even if a caller
                // changes it on the returned factory.
                _plmCnxFactory.RequestedHeartbeat = TimeSpan.FromSeconds(30);
                return this._plmCnxFactory;
            }
        }

        public global::RabbitMQ.Client.IConnection Connection
        {
            get
            {
                lock (_lockCnx)
                {
                    if (_cnx == null)
                    {
                        try
                        {
                            // A non-null CnxName is passed to the broker as the client-provided
                            // connection name.
                            _cnx = CnxName != null ? PlmConnectionFactory.CreateConnectionAsync(CnxName).GetAwaiter().GetResult() : PlmConnectionFactory.CreateConnectionAsync().GetAwaiter().GetResult();
                        }
                        catch (BrokerUnreachableException e)
                        {
                            // On an unreachable broker the error is logged and null is returned,
                            // and _cnx stays null so the next read tries again. Other exceptions
                            // reach the caller.
                            Log.WriteLog(LogEventType.Information, e.Message, true.TrUi(), PlmConnectionFactory?.Endpoint?.ToString());
                            return null;
                        }
                    }
                }
                return _cnx;
            }
        }
        public IChannel Model
        {
            get
            {
                if (_channel == null)
                {
                    // A null Connection leaves _channel null, and Model returns null without
                    // declaring anything.
                    _channel = Connection?.CreateChannelAsync().GetAwaiter().GetResult();
                    if (_channel != null)
                    {
                        try
                        {
                            // Runs after _channel is assigned, because
                            // InitializationInfrasctructure reads Model again and must get this
                            // channel back instead of opening another one.
                            InitializationInfrasctructure();
                        }
                        catch
                        {
                            // Clears the half-initialized channel before disposing it, so the next
                            // read of Model starts over and the original exception still reaches
                            // the caller.
                            var failedChannel = _channel;
                            _channel = null;
                            try
                            {
                                failedChannel.Dispose();
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(e);
                            }
                            throw;
                        }
                    }
                }
                return this._channel;
            }
        }


        /// <summary>
        /// For application publish only one exchange. It's FanOut Exchange
        /// </summary>
        public string ExchangeName
        {
            get
            {
                // With exactly one exchange, that exchange's name is returned whether or not it is
                // flagged as the default.
                if (ModelBaseConfig?.Exchanges?.Count == 1)
                    return ModelBaseConfig?.Exchanges?.ElementAt(0).Name;

                // With zero exchanges or a null list the result is empty. With several, the first
                // one flagged IsDefaultItem wins. For example, with three exchanges where only the
                // second is flagged, its name is returned, and with none flagged the result is
                // empty.
                return ModelBaseConfig?.Exchanges?.Count <= 1 ? string.Empty : ModelBaseConfig?.Exchanges?.Where(item => item.IsDefaultItem)?.FirstOrDefault()?.Name??string.Empty;
            }
        }
        
        /// <summary>
        /// Only exactly one binding gives a key. A null list, zero bindings or two or more bindings
        /// all give string.Empty.
        /// </summary>
        public string RoutingKey => ModelBaseConfig?.Bindings?.Count != 1 ? string.Empty : ModelBaseConfig?.Bindings?.ElementAt(0).RoutingKey;

        /// <summary>
        /// Picks the queue with the same rules as ExchangeName: the only queue, else the first
        /// queue flagged as default, else empty.
        /// </summary>
        public virtual string QueueName => ModelBaseConfig?.Queues?.Count == 1 ? ModelBaseConfig.Queues.ElementAt(0).Name : ModelBaseConfig?.Queues?.Count <= 1 ? string.Empty : ModelBaseConfig?.Queues?.Where(item => item.IsDefaultItem)?.FirstOrDefault()?.Name ?? string.Empty;

        public BaseConfig(string appName,string cnxName)
        {
            this._appName = appName;
            this._cnxName = cnxName;
        }

        private bool InitializationInfrasctructure()
        {
            Init();
            // Rejects a configuration in which any of the three lists exists but is empty.
            if (ModelBaseConfig == null || ModelBaseConfig.Bindings?.Any() == false || ModelBaseConfig.Exchanges?.Any() == false || ModelBaseConfig.Queues?.Any() == false)
                throw new ArgumentException("ExchangeName,QueueName and RoutingKey must be initialized.");
            if (!Model.IsOpen)
            {
                throw new InvalidOperationException("RabbitMQ Channel must be opened.");
            }

            // Exchanges and queues are declared before any binding, because a bind needs both of
            // its ends to exist on the broker.
            foreach (var m in ModelBaseConfig.Exchanges)
            {
                Model.ExchangeDeclareAsync(
                    exchange: m.Name,
                    type: m.Type,
                    durable: m.Durable,
                    autoDelete: m.AutoDelete,
                    arguments: m.Arguments).GetAwaiter().GetResult();
            }

            foreach (var item in ModelBaseConfig.Queues)
            {
                var queueEvent = Model?.QueueDeclareAsync(
                    queue: item.Name,
                    durable: item.Durable,
                    exclusive: item.Exclusive,
                    autoDelete: item.AutoDelete,
                    arguments: item.Arguments);
                queueEvent.GetAwaiter().GetResult();
            }

            // Queue bindings link an exchange (SourceName) to a queue (DestinationName). They are
            // declared before the exchange-to-exchange bindings.
            foreach (var binding in ModelBaseConfig.Bindings.Where(binding => binding.Type == ModelBinding.BindingType.Queue))
            {
                Model?.QueueBindAsync(queue: binding.DestinationName,
                                   exchange: binding.SourceName,
                                   routingKey: binding.RoutingKey,
                                   arguments: binding.Arguments).GetAwaiter().GetResult();
            }
            foreach (var binding in ModelBaseConfig.Bindings.Where(binding => binding.Type == ModelBinding.BindingType.Exchange))
            {
                Model?.ExchangeBindAsync(
                    destination: binding.DestinationName,
                    source: binding.SourceName,
                    routingKey: binding.RoutingKey,
                    arguments: binding.Arguments).GetAwaiter().GetResult();
            }

            return true;
        }

        internal virtual void Init()
        {
            // Derived classes must override this. Otherwise the first read of Model fails and the
            // channel is discarded.
            throw new NotImplementedException("Method must be abstract.");
        }

        #region IDisposable Support
        private bool _disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // Each close has its own try block, so a failure to close the channel is
                        // logged and the connection is still closed.
                        this._channel?.CloseAsync().GetAwaiter().GetResult();
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                    }
                    try
                    {
                        this._cnx?.CloseAsync().GetAwaiter().GetResult();
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                    }
                    _modelBaseConfig = null;
                }
                // Set even when disposing is false, so any later call does nothing.
                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
