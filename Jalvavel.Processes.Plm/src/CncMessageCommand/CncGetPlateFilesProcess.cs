/*
 * Fetches one directory from the CNC server of one workstation into a local folder. OnRun first
 * validates the arguments and then calls CheckCncService. Only when Result is true afterwards does
 * it serialize a single CommandGetDirectory request with three zip item filters and pass it to
 * SendCommand. After the send, Cancel decides which progress and log message is reported.
 * Exceptions are logged and swallowed, the communication consumer is unregistered in every case,
 * and a cancelled run ends with UserCanceledOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cn;
using Jalvavel.Processes.Plm.BaseMessageCommand;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;

namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    /// <summary>
    /// Process de get os files de uma plate para ficip
    /// </summary>
    public class CncGetPlateFilesProcess : CncBaseMessageCommandProcess
    {
        public override string Name => abc.n142(); //Processo le dados de uma plate

        public override string Text => abc.n143();//Ler dados de uma plate

        public CncGetPlateFilesProcess()
        { }

        protected override void OnRun(RunParam<BaseMessageCommandProcessArgs, BaseMessageCommandProcessResult> param)
        {
            OnLog(LogEventType.Information, string.Concat(Traduction.TradWord(Text), abc.n19(), Traduction.TradWord(abc.n18())));

            OnStarted(abc.n120());
            try
            {
                // The as cast gives null for any other type, and the || tests on param.Args come
                // first, so args is only dereferenced once it is known to be a
                // CncGetPlateFilesProcessArgs.
                var args = param.Args as CncGetPlateFilesProcessArgs;
                // The run goes on only when WsId is not -1, GetPegaso is true and DestPath names
                // an existing directory; with GetPegaso false the run is always cancelled before
                // any message is built.
                if (param.Args is null ||
                    !(param.Args is CncGetPlateFilesProcessArgs) ||
                    (args.WsId==-1 || !(args.GetPegaso && System.IO.Directory.Exists(args.DestPath))))
                {
                    OnLog(LogEventType.Error, abc.n134());
                    OnCancelled(abc.n134());
                }
                else
                {
                    CheckCncService(args.WsId);

                    // Result is read right after CheckCncService; when it is false the request is
                    // never built or sent.
                    if (Result == true)
                    {
                        OnInitializing(abc.n144());
                        var msgbHeader = new List<MessageContent>();
                        var timeout = 60000;

                        // These three filters go into ZipItemFilters: the "outputs" entry has
                        // IsStartFilter false, while "RES" and "TRK" have it true.
                        var zif = new List<MessageCommandGetFileResult.ZipItemFilter>
                        {
                            new MessageCommandGetFileResult.ZipItemFilter{IsStartFilter=false, Filter="outputs"},
                            new MessageCommandGetFileResult.ZipItemFilter{IsStartFilter=true, Filter="RES"},
                            new MessageCommandGetFileResult.ZipItemFilter{IsStartFilter=true, Filter="TRK"},
                        };
                        string dir = MessageHelper.Serialize(new MessageCommandGetDirectoryArgs
                        {

                            DirectoryPath = abc.n60(),
                            SubDir = true,
                            DestinationDirectory = args.DestPath,
                            ZipItemFilters = zif
                        }, false);

                        // The request gets a fresh Guid as Stamp, a fixed IssuerId of 1 and the
                        // serialized directory arguments as Args.
                        var msgcItem = new MessageContent { Message = MessageCommand.CommandGetDirectory.ToString(), Stamp = Guid.NewGuid().ToString(), Args = dir, IssuerId = 1, Issuer = abc.lch(88463), IssuerType = MessageTypeEx.User };
                        msgbHeader.Add(msgcItem);

                        SendCommand(MessageCommandCategory.CncServer, args.WsId, msgbHeader, timeout);

                        if (Cancel == true)
                        {
                            OnProgressChanged(-1, abc.n153());
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.n153()));
                        }
                        else
                        {
                            OnProgressChanged(-1, abc.lch(90007));
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.lch(90007)));
                        }
                    }
                    else if (Cancel == true)
                    {
                        OnProgressChanged(-1, abc.n153());
                        OnLog(LogEventType.Information, Traduction.TradWord(abc.n153()));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so a failure ends the run normally unless Cancel
                // is set.
                OnLog(ex, ex.Message);
            }
            finally
            {
                // Being in finally, this also runs after a validation cancel or an exception.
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
    public class CncGetPlateFilesProcessArgs : CncBaseMessageCommandProcessArgs
    {
        /// <summary>
        /// Get or set  se pretende os ficheiros para a pasta do pegaso
        /// </summary>
        private bool _getPegaso;
        public bool GetPegaso
        {
            get { return _getPegaso; }
            set { _getPegaso = value; }
        }

        /// <summary>
        ///  Get or Set DestPath
        /// </summary>
        private string _destPath = "";
        /// <summary>
        /// Checked with Directory.Exists in OnRun and sent as the DestinationDirectory of the
        /// request, so it must name an existing folder before the run.
        /// </summary>
        public string DestPath
        {
            get { return _destPath; }
            set { _destPath = value; }
        }
    }

    /// <summary>
    /// Classe para resultado do processo
    /// </summary>
    public class CncGetPlateFilesProcessResult : CncBaseMessageCommandProcessResult
    { }
}
