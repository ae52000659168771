/*
 * Sends workstation parameters to the CNC server in two steps. OnRun validates the arguments and
 * registers a communication consumer for the User category and the workstation. It then sends a
 * Clear message. Only if Result is true afterwards does it send CommandSetPPCParam with
 * PrefixPack, SecPos, IpAddress, NumDB and WsType copied from the arguments. Failures are logged
 * and swallowed, the consumer is unregistered in finally, and a set Cancel flag becomes a
 * UserCanceledOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cn;
using Jalvavel.Processes.Plm.BaseMessageCommand;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using Jalvavel.RabbitMQ.Config;

namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    /// <summary>
    /// Process que envia para o CNC parametros (prefix pack, sec pos ) de forma a que os macros possam usar estes dados para definir a pasta dos fixtools de acordo com a prefix pack e sec pos da plate
    /// </summary>
    public class CncSetPPCParamsProcess : CncBaseMessageCommandProcess
    {
        public override string Name => abc.o299(); //Envia para o Cnc 'Prefix Pack'

        public override string Text => abc.n163();//Enviar para o Cnc 'Prefix Pack'

        public CncSetPPCParamsProcess()
        { }
        protected override void OnRun(RunParam<BaseMessageCommandProcessArgs, BaseMessageCommandProcessResult> param)
        {
            OnLog(LogEventType.Information, string.Concat(Traduction.TradWord(Text), abc.n19(), Traduction.TradWord(abc.n18())));

            OnStarted(abc.n122());
            try
            {
                var args = param.Args as CncSetPPCParamsProcessArgs;
                // A null or foreign argument object short-circuits the check before args.WsId is
                // read.
                if (param.Args == null ||
                    !(param.Args is CncSetPPCParamsProcessArgs) ||
                    args.WsId==-1)
                {
                    OnLog(LogEventType.Error, abc.n137());
                    OnCancelled(abc.n137());
                }
                else
                {
                    OnLog(LogEventType.Information, Traduction.TradWord(abc.n164()));
                    // This process registers its consumer itself instead of calling
                    // CheckCncService; a false return throws, which the catch below logs, and the
                    // finally still unregisters.
                    if (RegisterCommunicationConsumer(MessageCommandCategory.User, args.WsId, true) == false)
                        throw new Exception(Traduction.TradWord(abc.n165()));

                    var msgbHeader = new List<MessageContent>();                    
                    var timeout = 10000;

                    // Clear goes out with the current user as issuer and no Args; the same object
                    // is reused for the second step.
                    var msgc = new MessageContent { Message = MessageCommand.Clear.ToString(), Stamp = Guid.NewGuid().ToString(), IssuerId = CurrentUser.ID, Issuer = CurrentUser.Name, IssuerType = MessageTypeEx.User };
                    msgbHeader.Add(msgc);

                    // The Clear step gets a timeout of 10000, and Result read after this call
                    // gates the parameter step.
                    SendCommand(MessageCommandCategory.CncServer, args.WsId, msgbHeader, timeout, Traduction.TradWord(abc.n166()));

                    if (Result == true)
                    {
                        OnInitializing(abc.lch(89085));
                        // Emptying the list leaves the second SendCommand carrying only the
                        // parameter message.
                        msgbHeader.Clear();

                        var args_PPCParams = new MessageCommandSetPPCParamsArgs
                        {
                            PrefixPack = args.PrefixPack,
                            SecPos = args.SecPos,
                            IpAddress = args.IpAddress,
                            NumDB = args.NumDB,
                            WsType = args.WsType
                        };
                        // msgc keeps its Stamp and issuer fields from the Clear step; only Message
                        // and Args change before it is added again.
                        msgc.Message = MessageCommand.CommandSetPPCParam.ToString();
                        msgc.Args = MessageHelper.Serialize<MessageCommandSetPPCParamsArgs>(args_PPCParams, false);
                        msgbHeader.Add(msgc);

                        // The parameter step is sent with timeout -1 instead of 10000.
                        timeout = -1;
                        SendCommand(MessageCommandCategory.CncServer, args.WsId, msgbHeader, timeout, Traduction.TradWord(abc.n166()));

                        // Here the test is on Cancel being false, so the completion message is in
                        // the first branch and the cancel message in the else branch.
                        if (Cancel == false)
                        {
                            OnProgressChanged(-1, abc.n167());
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.n167()));
                        }
                        else
                        {
                            OnProgressChanged(-1, abc.lch(88972));
                            OnLog(LogEventType.Information, Traduction.TradWord(abc.lch(88972)));
                        }
                    }
                    else if (Cancel == true)
                    {
                        OnProgressChanged(-1, abc.lch(88972));
                        OnLog(LogEventType.Information, Traduction.TradWord(abc.lch(88972)));
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including the one for a failed registration, are logged but not
                // rethrown.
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
}
