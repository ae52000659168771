/*
 * Handles a workstation's report that a transmission came back. For each pair in the arguments,
 * the handling value is set to zero for the issuing workstation and a verbose line is logged. An
 * exception stops the loop, leaving the pairs already updated as they are, and puts its message
 * into Result with status Error. Arguments of another type give an Error status without touching
 * any pcs.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Param;
using NormeLin.Plm.Handling;
using NormeLin.Plm.Ws;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using System;

namespace Jalvavel.InterfaceService.MessageServiceRequest
{
    public class ServiceRequestReturnTransmission : ServiceRequest
    {
        #region Constructor

        public ServiceRequestReturnTransmission()
        { }
        #endregion

        #region Override functions

        public override MessageCommandResult ProcessCommand(MessageCommandArgs serviceCommand, int wsId)
        {
            MessageCommandResult result = new MessageCommandResult { MessageCommand = MessageCommand.ReturnTransmission};
            try
            {
                // A null serviceCommand fails the type test and takes the error branch. An empty
                // pcsIdList updates nothing, and a null one throws into the catch below.
                if (serviceCommand is MessageSendTransmission && serviceCommand is MessageSendTransmission commandArgs)
                {
                    //certify pcs as no longer in handling
                    foreach (var pcs in commandArgs.pcsIdList)
                    {
                        // The two tuple items are passed in order, followed by the workstation id
                        // from the request's IssuerId and 0. The log line below labels the items
                        // ws and j.
                        NormeLin.Plm.Handling.Handling_Factory.UpdateHandlingVal(pcs.Item1, pcs.Item2, wsId, 0);
                        Log.WriteLog(LogEventType.Verbose, string.Format("Transmission send ws return received & processed ws{0} - j{1}", pcs.Item1, pcs.Item2), "", "");
                    }
                }
                else
                {
                    result.Status = MessageCommandStatus.Error; // Failed in another version of 151
                    Log.WriteLog(LogEventType.Warning, "MessageRequest sent to ServiceRequestReturnTransmission not of type MessageSendTransmission", "", "");
                }
            }
            catch (Exception ex)
            {
                result.Result = ex.Message;
                result.Status = MessageCommandStatus.Error; // Failed in another version of 151
                Log.WriteLog(ex, "Erreur", "Une erreur s'est produite dans la requête de retour de transmission", false);
            }
            return result;
        }
        #endregion
    }
}
