/*
 * Sends command messages through RabbitMQ and blocks the calling thread, polling every 500 ms,
 * until a completion flag is set, cancellation is requested or a timeout expires.
 * RegisterCommunicationConsumer creates the single consumer and hooks it to the command-received
 * handler. If registration fails, it can ask ActivateRabbitMQServer to restart the broker service
 * and then retry once. SendCommand clears Result, publishes the request and waits for Result to
 * become true. Both waits share one stopwatch. UnregisterCommunicationConsumer detaches and
 * disposes the consumer so a later registration starts fresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager.Params;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Processes.Plm.BaseMessageCommand
{
    public partial class BaseMessageCommand : ApplicationProcess<BaseMessageCommandProcessArgs, BaseMessageCommandProcessResult>
    {
        /// <summary>
        /// Restarted at the start of each wait in ActivateRabbitMQServer and SendCommand, so two
        /// overlapping waits would reset each other's timer.
        /// </summary>
        private readonly Stopwatch swWaitingForResponse = new Stopwatch();

        /// <summary>
        /// SendCommand sets this to false before publishing, and its wait loop ends normally only
        /// once it becomes true.
        /// </summary>
        internal bool Result { get; set; }
        /// <summary>
        /// Set by ActivateSvcProcess_Completed and polled by the wait loop in
        /// ActivateRabbitMQServer.
        /// </summary>
        private bool svcEnded;
        /// <summary>
        /// Null whenever no consumer is registered, which is the only state in which
        /// RegisterCommunicationConsumer builds one.
        /// </summary>
        private ServiceMessageConsumer tmpSvcMessageConsumerCmd;

        public BackgroundWorker Worker { get; internal set; }
        public BaseMessageCommand()
        {

        }

        /// <summary>
        /// Returns true only when a new consumer is created and registers successfully. A wsId of 0
        /// returns false. An already existing consumer is left as is, and the call returns false.
        /// Passing tryActivateCncService as false limits the recursion to one retry.
        /// </summary>
        internal bool RegisterCommunicationConsumer(MessageCommandCategory messageCommandCategory, int wsId, bool tryActivateCncService = true)
        {
            bool reassemblied = false;
            if (wsId != 0)
            {
                if (tmpSvcMessageConsumerCmd == null)
                {
                    tmpSvcMessageConsumerCmd = new ServiceMessageConsumer("WebAPI");
                    tmpSvcMessageConsumerCmd.CommandReceived += SvcCommunicationConsumerCommandReceived;

                    if (tmpSvcMessageConsumerCmd.RegisterConsumer(messageCommandCategory, wsId.ToString()))
                    {
                        reassemblied = true;
                    }
                    else if(tryActivateCncService)
                    {
                        OnLog(LogEventType.Message, string.Format("...{0}", Traduction.TradWord("La W&S cnc ne communique plus avec RabbitMQ")), "");
                        // After a successful restart, the failed consumer is disposed and cleared
                        // so the recursive call builds a new one. Passing false there prevents a
                        // second restart attempt.
                        if (ActivateRabbitMQServer("WebAPI"))
                        {
                            OnLog(LogEventType.Message, string.Format("...{0}", Traduction.TradWord("RabbitMQ est rdmr")), "");
                            tmpSvcMessageConsumerCmd.Dispose();
                            tmpSvcMessageConsumerCmd = null;
                            return RegisterCommunicationConsumer(messageCommandCategory, wsId, false);
                        }
                    }
                }
                return reassemblied;
            }
            return false;
        }

        /// <summary>
        /// Returns false when the configuration cannot be loaded, when the reported state is null
        /// or not empty, or when the wait is left through Cancel. If the activation does not
        /// complete within 60000 ms, it throws TimeoutException instead.
        /// </summary>
        private bool ActivateRabbitMQServer(string appVHost)
        {
            var result = false;
            var connConfig = new Dictionary<string, string> {
                {ConfigurationHelper.KEY_RABBITMQ_SERVERNAME, null}, 
                {ConfigurationHelper.KEY_RABBITMQ_USERNAME, null}, 
                {ConfigurationHelper.KEY_RABBITMQ_PASSWORD, null}
                };
            if (ConfigurationHelper.LoadServiceDatabaseConfiguration(ConfigurationHelper.HOSTSERVICE_SPSP, connConfig))
            {
                string serverName = string.Empty,userName = string.Empty, password = string.Empty;
                if (connConfig.TryGetValue(ConfigurationHelper.KEY_RABBITMQ_SERVERNAME, out var theResult))
                {
                    serverName = theResult;
                }

                if (connConfig.TryGetValue(ConfigurationHelper.KEY_RABBITMQ_USERNAME, out theResult))
                {
                    userName = theResult;
                }

                if (connConfig.TryGetValue(ConfigurationHelper.KEY_RABBITMQ_PASSWORD, out theResult))
                {
                    password = theResult;
                }
                var apiState = ServiceManager.ServerIsActive(appVHost, serverName, userName, password);

                // With `?.`, a null state compares as not equal to 0, so a null state skips the
                // restart just like an active one.
                if (apiState?.Count == 0)
                {//API isn't running  : try to restart API
                    var activateSvcProcess = new RabbitMQServiceActivationProcess((int)Variables.SoftStyle);
                    var parms = new ActivateRabbitMQServiceArgs { ServerName = connConfig[ConfigurationHelper.KEY_RABBITMQ_SERVERNAME], UserName = connConfig[ConfigurationHelper.KEY_RABBITMQ_USERNAME], Password = connConfig[ConfigurationHelper.KEY_RABBITMQ_PASSWORD] };
                    parms.AppVHosts.Add(appVHost);
                    // Cleared before Run so that only this activation's Completed event can end
                    // the loop below.
                    svcEnded = false;
                    activateSvcProcess.Completed += ActivateSvcProcess_Completed;
                    activateSvcProcess.Log += ActivateSvcProcess_Log;
                    activateSvcProcess.Run(parms);
                    swWaitingForResponse.Restart();
                    // At 500 ms per sleep, this allows roughly 120 polls before the
                    // TimeoutException.
                    var svcTimeOutInMsec = 60000;
                    while (!svcEnded && !Cancel)
                    {
                        Thread.Sleep(500);
                        if ((svcTimeOutInMsec > 0) && (swWaitingForResponse.Elapsed.TotalMilliseconds > svcTimeOutInMsec))
                        {
                            throw new TimeoutException(Traduction.TradWord("Timeout du service Aze RabbitMQ"));
                        }
                    }

                    activateSvcProcess.Completed -= ActivateSvcProcess_Completed;
                    activateSvcProcess.Log -= ActivateSvcProcess_Log;
                    Thread.Sleep(500);
                    // This is true only if Completed fired; it is false when the loop ended
                    // because Cancel was set.
                    result = svcEnded;
                }
            }
            return result;
        }

        private void ActivateSvcProcess_Log(object sender, LogEventArgs args)
        {
            OnLog(args.Type, args.Message, args.Value);
        }

        private void ActivateSvcProcess_Completed(object p, CompletedEventArgs args)
        {
            svcEnded = true;
        }

        /// <summary>
        /// Does nothing when no consumer exists. Otherwise the handler is detached before disposal.
        /// </summary>
        internal void UnregisterCommunicationConsumer()
        {
            if (tmpSvcMessageConsumerCmd != null)
            {
                tmpSvcMessageConsumerCmd.CommandReceived -= SvcCommunicationConsumerCommandReceived;
                tmpSvcMessageConsumerCmd.Dispose();
                tmpSvcMessageConsumerCmd = null;
            }
        }
    
        /// <summary>
        /// A timeout of -1 publishes without waiting. A positive timeout waits that many
        /// milliseconds, so 5000 throws TimeoutException after about 5 s without Result, using
        /// timeoutErrorMessage or the default text. Zero or other negative values wait with no time
        /// limit. A failed publish throws at once.
        /// </summary>
        internal void SendCommand(MessageCommandCategory messageCommandCategory, int wsId, List<MessageContent> messageContents, int timeout, string timeoutErrorMessage = null, MessageCommandCategory? categoryResponse = null)
        {
            const string ServerName = "APP42";
            // Cleared first so that a true left over from an earlier command cannot end this wait
            // immediately.
            Result = false;
            if (!MessageHelper.PublishCommandRequest(ServerName, messageCommandCategory, wsId, messageContents, categoryResponse))
            {
                throw new Exception(Traduction.TradWord("La commande n'a pas pu être envoyée."));
            }
            else if (timeout != -1)
            {
                swWaitingForResponse.Restart();
                // When Worker is null, `?.` yields null, which counts as not cancelled.
                while (!Result && !Cancel && Worker?.CancellationPending != true)
                {
                    Thread.Sleep(500);
                    if (timeout > 0)
                    {
                        if (swWaitingForResponse.Elapsed.TotalMilliseconds > timeout)
                        {
                            string s = timeoutErrorMessage;
                            if (s == null)
                                s = Traduction.TradWord("Timeout de communication avec le service");
                            throw new TimeoutException(s);
                        }
                    }
                }
            }
        }
    }
}
