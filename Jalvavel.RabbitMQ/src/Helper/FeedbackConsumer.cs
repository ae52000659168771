/*
 * Publishes batches of cam-bar processing commands to a workstation and consumes the feedback
 * replies from a feedback queue. RegisterConsumer must run first: it builds the consumer from the
 * vhost's feedback configuration and hooks its delivery event. Each delivery is queued onto the
 * shared TaskQueueManager queue, where ProcessCommandResult raises MessageReceived for
 * ProcessCamBar results and the outcome is then passed to MessageAcknowledge. PostHandling turns
 * each cam entry into one command message and sends the batch through SendCommand, while Dispose
 * unhooks the handler and disposes the consumer.
 */
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TaskQueue;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.RabbitMQ.Helper
{
    public class FeedbackConsumer : IDisposable
    {
        /// <summary>
        /// Stays null until RegisterConsumer finds a configuration, which is why Dispose checks it
        /// before use.
        /// </summary>
        private Consumer consummer;
        public event EventHandler MessageReceived; //重新commander的event

        public FeedbackConsumer()
        {

        }

        //注册consumer
        public bool RegisterConsumer(string vhostName)
        {
            bool registerResult = false;

            var setting = MessageHelper.GetPlmCommandConfig(vhostName, MessageCommandCategory.Feedback, "[FEEDBACK]");
            if (setting != null)
            {
                consummer = new Consumer(setting, false);
                // The handler is attached before registration starts consuming. It returns false when
                // no configuration is found for the vhost or when registration fails.
                consummer.MessageReceived += consummer_MessageReceived;
                if (consummer.RegisterConsummer() == true)
                {
                    registerResult = true;
                }
            }
            return registerResult;
        }

        //dispose消費者
        public void Dispose()
        {
            if (consummer != null)
            {
                consummer.MessageReceived -= consummer_MessageReceived;
                consummer.Dispose();
            }
        }

        //PostHandling清洗
        public bool PostHandling(
            string vhostName,
            int wsId,
            List<Tuple<int, int>> pcsIdList,
            List<string> camList,
            string dllPpc,
            string iniPpc,
            string dllCom,
            string iniCom,
            CodePage codePage, Guid guidBatch)
        {

            // camList and pcsIdList are paired by position, so pcsIdList needs at least as many
            // entries as camList or the indexing below throws.
            int camCount = camList.Count;   // CAM PROCESSING 1 / CAM PROCESSING 2 / CAM PROCESSING 3
            int i = 0;
            // Counts down, so Index runs in reverse: with three cams the messages carry Index 3,
            // 2, 1, each with Total 3.
            int count = camCount;

            //封送此次清洗內容
            List<MessageContent> messageContents = new List<MessageContent>();
            foreach (string cam in camList)
            {
                MessageContent messageBody = new MessageContent()
                {

                    Message = MessageCommand.ProcessCamBar.ToString(), // new message command
                    Stamp = Guid.NewGuid().ToString(),

                    Args = MessageHelper.Serialize(
                        new MessageCommandProcessHandlingArgs()
                        {
                            PcsId = pcsIdList[i].Item1,
                            BarPcsId = pcsIdList[i].Item2,
                            CamBar = cam,
                            DllPpc = dllPpc,
                            DllCom = dllCom,
                            IniPpc = iniPpc,
                            IniCom = iniCom,

                            Index = count,
                            Total = camCount,

                            CodePage = codePage,
                            GuidBatch = guidBatch,

                        }, false),

                    IssuerId = 0,
                    IssuerType = MessageTypeEx.Server
                };
                messageContents.Add(messageBody);

                count--;
                i++;
            }

            //送出Command
            return this.SendCommand(vhostName, wsId, messageContents);

        }

        //收到MessageCommander event
        void consummer_MessageReceived(object sender, EventArgs e)
        {
            // Event args of any other type are dropped here and never reach the queue or
            // MessageAcknowledge.
            RabbitMQMessageEvent messageResult = e as RabbitMQMessageEvent;

            if (messageResult != null)
            {
                //加入task queue順序進行
                TaskQueueManager.Queue.AddToQueue((o) =>
                {
                    // Runs on the task queue, so feedback deliveries are handled one after another
                    // in queue order rather than on the consumer's callback thread.
                    // ProcessCommandResult returns true on every path, so the acknowledgement is
                    // sent with true even after a logged exception.
                    bool isProcessSucceeded = this.ProcessCommandResult(messageResult);

                    //3. MessageAcknowledge
                    this.consummer.MessageAcknowledge(messageResult.DeliveryTag, isProcessSucceeded);
                }, null);
            }
        }



        //////////////////////////////////////////////////As Producer////////////////////////////////////////////////////////////////////////////
        internal bool SendCommand(string vhostName, int wsId, List<MessageContent> messageContents)
        {
            // The batch goes to the Workstation category addressed by wsId, with Feedback given as
            // the category the replies come back on. On failure a warning naming the vhost and
            // workstation is logged and false is returned.
            if (!MessageHelper.PublishCommandRequest(vhostName, MessageCommandCategory.Workstation, wsId, messageContents, MessageCommandCategory.Feedback))
            {
                // 其他診斷

                string errorLine = string.Format(@"vhost '{0}'  !  Workstation {1} - ", vhostName, wsId);

                // Set logger
                Log.WriteLog(LogEventType.Warning, Traduction.TradWord("Send command error") + ". " + errorLine, "", "");

                return false;
            }
            return true;
        }

        //////////////////////////////////////////////////As Consumer////////////////////////////////////////////////////////////////////////////
        //處理清洗結果
        internal bool ProcessCommandResult(RabbitMQMessageEvent messageResult)
        {
            bool isProcessSucceeded = true;

            try
            {
                // 3. Process commad result


                // Deserialize message content

                foreach (var content in messageResult.MessageContents)
                {
                    // An exception from deserializing any content ends the loop, and the catch
                    // below logs it.
                    MessageCommandResult result = Model.MessageCommandResult.Deserialize(content.Message);
                    if (result.MessageCommand == MessageCommand.ProcessCamBar)
                    {
                        // The whole delivery, not the single matching content, is passed to
                        // subscribers. The break means the event fires at most once per delivery,
                        // and only when a handler is attached; with no handler the loop keeps
                        // scanning without raising anything.
                        if (this.MessageReceived != null)
                        {
                            this.MessageReceived(this, messageResult);
                            break;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "清洗結果回饋的MessageContent訊息異常", "", false);
            }

            return isProcessSucceeded;
        }
    }
}
