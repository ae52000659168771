using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Param;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Production;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using NormeLin.Plm.Ws;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.InterfaceService.MessageServiceRequest
{
    /// <summary>
    /// Builds the machine file for one bar identified by its bon and bar identifiers and returns
    /// its content to the requesting workstation.
    /// </summary>
    public class ServiceRequestGetCamBar : ServiceRequest
    {
        #region Constructor

        public ServiceRequestGetCamBar()
        { }
        #endregion

        #region Override functions

        public override MessageCommandResult ProcessCommand(MessageCommandArgs serviceCommand, int wsId)
        {
            MessageCommandResult result = new MessageCommandResult { MessageCommand = MessageCommand.CommandGetCamBar };

            try
            {
                if (serviceCommand is MessageCommandGetCamBar && serviceCommand is MessageCommandGetCamBar commandArgs)
                {
                    Log.WriteLog(LogEventType.Verbose, string.Format("Demande du cambuild pour Bon {0} et Bar {1}", commandArgs.NesBon, commandArgs.BarIdt), "", "");

                    //get the workstation requesting the cambuild
                    Ws_Table dtWs = NormeLin.Plm.Ws.Ws_Factory.GetById(wsId, null);

                    //on change l'id de l'entreprise si elle est différente de celle demandée par le WS
                    if (dtWs != null && dtWs.Count>0 && CurrentCompany.ID != dtWs[0].CPY_ID.ToInt32())
                    {
                        // The company context is shared state, so it is switched to the
                        // workstation's company before tooling and parameters are reloaded; the
                        // later lookups and build use that context. An unknown workstation keeps
                        // the current company.
                        CurrentCompany.ID = dtWs[0].CPY_ID.ToInt32();
                        CurrentCompany.UsiCutting = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting);
                        CurrentCompany.UsiOutline = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline);
                        // Parameters are reloaded after the company ID and tooling change, so they
                        // are read for the new company.
                        Param_Factory.InitParamCompany();
                        Param_Factory.InitParamCompany_Winsteel(true);
                    }

                    #region Find the pcs with the same nesBon & barIdt : 

                    // A result of zero or less means no pcs matched; the build is then skipped and
                    // a failure is returned.
                    // No workstation filter (0), as the other version's three-argument form read it; the workstation's child pcs is
                    // looked up below.
                    int pcsId = Processing_Factory.GetIdFromBonAndBar(commandArgs.NesBon, commandArgs.BarIdt, null, 0);

                    if (pcsId > 0)
                    {
                        // If a child pcs belongs to this workstation (INT_ID equals wsId), its
                        // CcsId value replaces the parent id; with no match the parent id is kept.
                        var result1 = Processing_Factory.GetChildPcsByPcsId(pcsId, null).Select("INT_ID=" + wsId.ToString());
                        // ToInt32(0) turns a missing value into 0, which the next check then
                        // treats as not found.
                        if (result1.Length > 0)
                            pcsId = result1[0]["Proct_Id"].ToInt32(0); // the child pcs id (P_Int.CcsId of another version): Proct_Id in this tree's child table
                    }

                    if (pcsId > 0 )
                    {

                        // One pcs is built for this workstation, with the max bar length, copy
                        // count and max-length-item values given here.
                        // This tree's builder takes no maximum bar length or copy count (another version's maxBarLengthUsed,
                        // nbCopies, useMaxLengthItems): one bar, no forced bar, as the service's own handling build calls it.
                        CamBuilderProcessing camAssembly = new CamBuilderProcessing(pcsIdList: new System.Collections.Generic.List<int>() { pcsId },
                            qty: 1,
                            barPcsId: 0,
                            plateOffcuts: false,
                            wsId: wsId);

                        // Sets the file encoding before Build runs.
                        camAssembly.FileEncoding = Encoding.UTF8;

                        //build the file
                        camAssembly.Build();
                        // The built file's presence on disk is the only success test; when it is
                        // missing, the warning logs the selected path that was checked.
                        if (File.Exists(camAssembly.GetSelectedCamPath()))
                        {
                            result.Result = MessageCommandGetCamBarResult.ConvertToString(camAssembly.GetSelectedCamPath());
                            result.Status = MessageCommandStatus.Ok;
                            Log.WriteLog(LogEventType.Verbose, string.Format("Génération et envoi de la cambuild effectué"), "", "");

                        }
                        else
                        {
                            result.Result = string.Empty;
                            result.Status = MessageCommandStatus.Error;
                            Log.WriteLog(LogEventType.Warning, string.Format("La demande du camBuild n'a pas pu aboutir, le chemin {0} n'existe pas.", camAssembly.GetSelectedCamPath()), "", "");
                        }
                    }
                    else
                    {
                        result.Result = string.Empty;
                        result.Status = MessageCommandStatus.Error;
                        // Reported when neither the bon and bar lookup nor the child lookup gives
                        // a positive id.
                        Log.WriteLog(LogEventType.Warning, string.Format("La demande du camBuild n'a pas pu aboutir, le bar {0} n'a pas été trouvé dans les jobs", commandArgs.BarIdt), "", "");                        
                    }
                    #endregion
                }
                else
                {
                    result.Status = MessageCommandStatus.Error;
                    Log.WriteLog(LogEventType.Warning, "MessageRequest sent to ServiceRequestGetCamBar not of type MessageCommandGetCamBar", "", "");
                }
            }
            catch (Exception ex)
            {
                // The exception message goes back to the workstation as the result text.
                result.Result = ex.Message;
                result.Status = MessageCommandStatus.Error;
                Log.WriteLog(ex, "Erreur", "Une erreur s'est produite dans la requête d'envoi du camBuild", false);
            }


            return result;
        }
        #endregion
    }
}
