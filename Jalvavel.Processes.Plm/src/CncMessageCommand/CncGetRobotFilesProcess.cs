/*
 * Pulls a batch of files and directories from the CNC server of one workstation. OnRun accepts
 * only a CncGetRobotFilesProcessArgs whose WsId is not -1 and then calls CheckCncService. When
 * Result is true it builds eight messages: four CommandGetFiles requests followed by four
 * CommandGetDirectory requests that share one destination folder under Param.sBaseFolder. Before
 * the batch is sent, the WsTelsazoRootDir of the arguments is copied onto the process. Exceptions
 * are logged and not rethrown, the consumer is unregistered in finally, and a set Cancel flag
 * becomes a UserCanceledOperationException after cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cn;
using Jalvavel.Processes.Plm.BaseMessageCommand;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using Newtonsoft.Json;
using ValvoNia.Services.Cad;

namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    /// <summary>
    /// Process de get to robot files (efixtool , etc)
    /// </summary>
    public class CncGetRobotFilesProcess : CncBaseMessageCommandProcess
    {
        public override string Name => abc.n145(); //Processo le dados do cnc

        public override string Text => abc.n146();//Ler dados do cnc

        public CncGetRobotFilesProcess()
        {}

        protected override void OnRun(RunParam<BaseMessageCommandProcessArgs, BaseMessageCommandProcessResult> param)
        {
            OnLog(LogEventType.Information, string.Concat(Traduction.TradWord(Text), abc.n19(), Traduction.TradWord(abc.n18())));

            OnStarted(abc.n121());
            try
            {
                // The as cast gives null for any other type, and the short-circuiting || keeps
                // args.WsId from being read in that case.
                var args = param.Args as CncGetRobotFilesProcessArgs;
                // Only WsId is validated here, so no local path has to exist before the run.
                if (param.Args==null ||
                    !(param.Args is CncGetRobotFilesProcessArgs) ||
                    args.WsId==-1
                    )
                {
                    OnLog(LogEventType.Error, abc.n132());
                    OnCancelled(abc.n84());
                }
                else
                {
                    CheckCncService(args.WsId);

                    if (Result == true)
                    {
                        OnProgressChanged(-1, abc.n147());
                        OnLog(LogEventType.Information, Traduction.TradWord(abc.n147()));
                        // Every message added below goes into this one list, so all eight requests
                        // reach SendCommand in a single call, in the order they are added.
                        var msgbHeader = new List<MessageContent>();
                        var timeout = 0;
                        
                        // msgbArgs is reused: each request's Args takes the string at the moment
                        // its MessageContent is created, so the next Serialize call can overwrite
                        // the variable without touching earlier messages.
                        string msgbArgs = MessageHelper.Serialize(new MessageCommandGetFilesArgs
                        {FilePath = abc.n148(), FileFilter = ".*" }, false);
                        // File requests use the current user's ID cast to int as IssuerId, while
                        // the directory requests below use a fixed 1; each message gets its own
                        // Guid Stamp.
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetFiles.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = (int)CurrentUser.ID, Issuer = abc.lch(85235), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetFilesArgs { FilePath = abc.n149(), FileFilter = ".*" }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetFiles.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = (int)CurrentUser.ID, Issuer = abc.lch(83556), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetFilesArgs { FilePath = abc.lch(85290), FileFilter = ".*" }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetFiles.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = (int)CurrentUser.ID, Issuer = abc.lch(85219), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetFilesArgs { FilePath = abc.lch(85152), FileFilter = ".*" }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetFiles.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = (int)CurrentUser.ID, Issuer = abc.lch(85180), IssuerType = MessageTypeEx.User });

                        // Computed once, so all four directory requests have the same
                        // DestinationDirectory, a subfolder of Param.sBaseFolder.
                        var destDir = Path.Combine(Param.sBaseFolder, abc.n151());
                        // SubDir is true for every directory request, and none of them sets
                        // ZipItemFilters.
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetDirectoryArgs { DirectoryPath = abc.n150(), SubDir = true, DestinationDirectory = destDir }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetDirectory.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = 1, Issuer = abc.lch(82116), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetDirectoryArgs { DirectoryPath = abc.lch(85123), SubDir = true, DestinationDirectory = destDir }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetDirectory.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = 1, Issuer = abc.lch(85086), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetDirectoryArgs { DirectoryPath = abc.lch(85301), SubDir = true, DestinationDirectory = destDir }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetDirectory.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = 1, Issuer = abc.lch(85190), IssuerType = MessageTypeEx.User });
                        msgbArgs = MessageHelper.Serialize(new MessageCommandGetDirectoryArgs { DirectoryPath = abc.lch(83573), SubDir = true, DestinationDirectory = destDir }, false);
                        msgbHeader.Add(new MessageContent { Message = MessageCommand.CommandGetDirectory.ToString(), Stamp = Guid.NewGuid().ToString(), Args = msgbArgs, IssuerId = 1, Issuer = abc.lch(85204), IssuerType = MessageTypeEx.User });

                        // Assigned before SendCommand, so the process already holds the caller's
                        // root folder when the batch goes out; param.Args is the same object as
                        // args.
                        WsTelsazoRootDir = ((CncGetRobotFilesProcessArgs)param.Args).WsTelsazoRootDir;

                        SendCommand(MessageCommandCategory.CncServer, args.WsId, msgbHeader, timeout);

                        // After the send, Cancel alone decides between the cancel message and the
                        // completion message.
                        if (Cancel == true)
                        {
                            OnProgressChanged(-1, abc.n152());
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.n152()));
                        }
                        else
                        {
                            OnProgressChanged(-1, abc.lch(83445));
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.lch(83445)));
                        }
                    }
                    else if (Cancel == true)
                    {
                        OnProgressChanged(-1, abc.n152());
                        OnLog(LogEventType.Information, Traduction.TradWord(abc.n152()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only, so the run continues to cleanup and the Cancel check instead of
                // propagating the exception.
                OnLog(ex, ex.Message);
            }
            finally
            {
                UnregisterCommunicationConsumer();
            }

            // se o processo for cancelado , atira uma excepçao
            if (Cancel == true)
                throw new UserCanceledOperationException();
        }
    }

    /// <summary>
    /// Classe argumentos
    /// </summary>
    public class CncGetRobotFilesProcessArgs : CncBaseMessageCommandProcessArgs
    {
        /// <summary>
        /// Get or set  ws root backup path dos files do fixtools
        /// </summary>
        private string _wsTelsazoRootDir = Path.Combine(Param.sBaseFolder, abc.n153());
        /// <summary>
        /// The default comes from a field initializer that combines Param.sBaseFolder with a fixed
        /// subfolder each time an arguments object is created; callers that never set the property
        /// get that path.
        /// </summary>
        public string WsTelsazoRootDir
        {
            get { return _wsTelsazoRootDir; }
            set { _wsTelsazoRootDir = value; }
        }
    }

    /// <summary>
    /// Classe para resultado do processo
    /// </summary>
    public class CncGetRobotFilesProcessResult : CncBaseMessageCommandProcessResult
    { }
}
