/*
 * Routes a PlmWebApiStream to the handler named by its Command text, runs it, and can record the
 * serialized request and response through Link_Web_Data_Helper. Execute serializes the input
 * before dispatch, so the record holds the request as it was received. A handler returning false
 * sets the Error status and action code 400; otherwise the code stays 200. A blank or unknown
 * command, or any exception from a handler, is caught, written onto the stream as an error,
 * recorded with 400, and ends the call early. After a normal run, a final status pass decides what
 * status the caller sees.
 */
using System;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    public class PlmWebApiActMainRouter : IDisposable
    {
        PlmWebApiStream prcData = null;
        private bool createLinkWebData = true;
        /// <summary>
        /// Forwarded unchanged as the defaultActionCode argument of CreateWebDataFeedback.
        /// </summary>
        private int defaultActionCode = 8;
        public PlmWebApiActMainRouter(PlmWebApiStream inpStream, bool createLinkWebData = true, int defaultActionCode = 8)
        {
            prcData = inpStream;
            this.createLinkWebData = createLinkWebData;
            this.defaultActionCode = defaultActionCode;
        }

        /// <summary>
        /// Dispose only drops the stream reference; it does not dispose the stream.
        /// </summary>
        public void Dispose()
        {
            prcData = null;
        }

        public void Execute()
        {
            string feedback;
            var serializer = new PlmWebApiStreamSerializer();
            string inp = serializer.Serialize(prcData);
            int actionCode = 200;

            try
            {
                var s = prcData.Command;
                IPlmActBaseItf comd = null;
                // A blank command throws here, so it reaches the catch block and is answered with
                // 400.
                if ((string.IsNullOrEmpty(s)) || (string.IsNullOrWhiteSpace(s)))
                    throw new Exception("Unable to find requested command");

                // Matching ignores case and surrounding spaces, so " setpniprj " becomes
                // "SETPNIPRJ" and selects PlmActSetPniPrj.
                s = s.Trim().ToUpper();
                switch (s)
                {
                    case "GUID":
                        comd = new PlmActGuid2Info();
                        break;
                    case "GETPNI":
                        comd = new PlmActGetPni();
                        break;
                    case "SETPNI":
                        comd = new PlmActSetPni();
                        break;
                    case "SETPNIPRJ":
                        comd = new PlmActSetPniPrj();
                        break;
                    case "GETPNIPRJ":
                        comd = new PlmActGetPniPrj();
                        break;
                    // Both project-info commands share one handler.
                    case "GETPNI_PRJINFO":
                    case "SETPNI_PRJINFO":
                        comd = new PlmActPrjStatus();
                        break;
                    case "EXISTMEF":
                        comd = new PlmActExistMef();
                        break;
                    case "MAKEUNIQUEPRJNAME":
                        comd = new PlmActMakeUniquePrjName();
                        break;
                    case "GETCPYID":
                        comd = new PlmActGetCpyId();
                        break;
                    case "EXISTS_DATA":
                        comd = new PlmActExistData();
                        break;
                    // TEST and SIMPLETEST are aliases for the same handler.
                    case "TEST":
                    case "SIMPLETEST":
                        comd = new PlmActSimpleTest();
                        break;
                    default:
                        throw new Exception("Unrecognized command");
                }

                if (comd != null)
                {
                    if (!comd.ExecuteCommand(prcData))
                    {
                        prcData.ErrorStatus = PlmWebApiStream.ErrorStatusType.Error;
                        actionCode = 400;
                    }

                    // The feedback is serialized before the final status pass, so the recorded
                    // response shows the status the handler left.
                    feedback = serializer.Serialize(prcData);

                    if (createLinkWebData)
                    {
                        NormeLin.Base.Link_Web_Data.Link_Web_Data_Helper.CreateWebDataFeedback(
                           inp,
                           feedback,
                           actionCode,
                            NormeLin.Base.Link_Web_Data.Link_Web_Data_Helper.GetCallingParam(prcData.Command, true),
                           defaultActionCode,
                           1 // LWD_UPDATED = 1
                           );
                    }
                }


            }
            catch (Exception eee)
            {

                // The exception message becomes the stream's error text.
                Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiHelper.SetObjectAsError(prcData, eee.Message, null, null);

                actionCode = 400;
                feedback = serializer.Serialize(prcData);

                if (createLinkWebData) 
                    {
                NormeLin.Base.Link_Web_Data.Link_Web_Data_Helper.CreateWebDataFeedback(
                        inp,
                        feedback,
                        actionCode,
                        NormeLin.Base.Link_Web_Data.Link_Web_Data_Helper.GetCallingParam(prcData.Command, true),
                        defaultActionCode,
                           1 // LWD_UPDATED = 1
                           );

                }
                // Returning here skips the final status pass, so the error status set in this
                // block stays as it is.
                return;
            }

            //treatment that cannot be overriden.
            switch (prcData.ErrorStatus)
            {
                // A Processing status becomes Ok; every other status, whether listed here or not,
                // is passed to SetObjectAsError with no message.
                case PlmWebApiStream.ErrorStatusType.Processing:
                    prcData.ErrorStatus = PlmWebApiStream.ErrorStatusType.Ok;
                    break;
                case PlmWebApiStream.ErrorStatusType.Undefined:
                case PlmWebApiStream.ErrorStatusType.Error:
                default:
                    PlmWebApiHelper.SetObjectAsError(prcData, null, null, null);
                    break;
            }
        }
    }
}
