/*
 * Handles the handling-zone message command. It finds the workstation by ID, switches the shared
 * current company when needed, looks up the part by project and piece names, builds assembly
 * export parameters and runs the export set on the workstation's link. The exporter comes from a
 * link DLL loaded from the interface folder and is picked by link type and order. A command of the
 * wrong type, an unknown part or any exception sets the result status to Error. Exception messages
 * are also copied into the result.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using System;
using System.Xml.Serialization;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.InterfaceService.MessageServiceRequest
{
    public class ServiceRequestProcessHandlingZone : ServiceRequest
    {
        public ServiceRequestProcessHandlingZone() : base()
        {
        }
        /// <summary>
        /// Returns a result tagged CommandProcessHandlingZone in every case. Errors are reported
        /// through Status and Result instead of being thrown.
        /// </summary>
        public override MessageCommandResult ProcessCommand(MessageCommandArgs serviceCommand, int wsId)
        {
            Ws_Table wsTable = null;
            var result = new MessageCommandResult() { MessageCommand = MessageCommand.CommandProcessHandlingZone };
            try
            {
                if (serviceCommand is MessageCommandProcessHandlingZone commandProcessHandlingZone)
                {
                    int linkId = 0;
                    Log.WriteLog(LogEventType.Information, $"Start export project : {commandProcessHandlingZone.Project}, piece : {commandProcessHandlingZone.Piece}");


                    wsTable = Ws_Factory.GetById(wsId);

                    // CurrentCompany is shared static state, so it is reloaded only when the
                    // workstation belongs to another company. For example, with CurrentCompany.ID
                    // 3 and a workstation row whose CPY_ID is 5, the ID becomes 5 and tooling and
                    // company parameters are reloaded. A second command from company 5 then skips
                    // this block. The tooling lookups receive the new ID.
                    if (wsTable != null && !wsTable.IsNull() && CurrentCompany.ID != wsTable[0].CPY_ID.ToInt32())
                    {
                        CurrentCompany.ID = wsTable[0].CPY_ID.ToInt32();
                        CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting);
                        CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline);
                        Param_Factory.InitParamCompany();
                        Param_Factory.InitParamCompany_Winsteel(true);
                    }

                    if (wsTable != null && !wsTable.IsNull())
                    {
                        // Without a workstation row, linkId stays 0 and is passed on as it is.
                        linkId = wsTable[0].LNK_ID.ToInt32();
                    }

                    Part_Row partRow = Part_Factory.GetByPceNamAndComNam(commandProcessHandlingZone.Project, commandProcessHandlingZone.Piece).GetFirst();

                    if (partRow is not null)
                    {
                        // Drawing and assembly are looked up within the part's project. When
                        // either is missing, 0 is passed in its place to the master-part assembly
                        // query.
                        var drawRow =  Drawing_Factory.GetByProjectIdAndNam((int)partRow.COM_ID, commandProcessHandlingZone.Drawing);
                        var assemblyRows = Assembly_Factory.GetByAssNamAndComId(commandProcessHandlingZone.Assembly, (int)partRow.COM_ID);
                        var assemblyRow = assemblyRows.IsNull() ? null : assemblyRows.GetFirst();
                        var ass = new AssemblyExportParameters();
                            ass.AssTable = Assembly_Factory.GetByMasterPart((int)partRow.PCE_ID, drawRow.IsNull() ? 0 : (int)drawRow.DWG_ID, assemblyRow.IsNull() ? 0 : (int)assemblyRow.ASS_ID);
                    LaunchExport(linkId,ass);

                    }
                    else
                    {
                        result.Status = MessageCommandStatus.Error;
                        Log.WriteLog(LogEventType.Trace, $"Can Export current piece");
                    }
                }
                else
                {
                    result.Status = MessageCommandStatus.Error;
                    Log.WriteLog(LogEventType.Trace, $"Command is not of type {nameof(MessageCommandProcessHandlingZone)}");
                }
            }
            catch (Exception e)
            {
                result.Result = e.Message;
                result.Status = MessageCommandStatus.Error;
                Log.WriteLog(e, "Start export failed", "ServiceRequestProcessHandlingZone.cs");
            }
            return result;
        }

        /// <summary>
        /// Loads the link row, resolves an exporter from the link's DLL and runs it with the given
        /// parameters. It returns null on every path, and the caller ignores the value.
        /// </summary>
        private ILinkExport LaunchExport(int linkId, ILinkExportParameters linkExportParameters = null)
        {
            var linkTable = Link_Factory.GetById(linkId);
            if (linkTable != null && !linkTable.IsNull())
            {
                Link_Row linkRow = linkTable.GetFirst();
                // Link type values that cannot be converted fall back to LinkType.None.
                LinkType linkType = (LinkType)linkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.None);

                // The switch has only a default branch, so every link type takes the DLL path.
                switch (linkType)
                {

                    default:
                        string assemblyFolder = Variables.InterfaceFolder;
                        LinkDllLoader linkDllLoader = LinkDllLoader.GetDllLoader(assemblyFolder.AddSlashToDirectory() + linkRow.LNK_DLL);

                        if (linkDllLoader != null)
                        {
                            ILinkExport linkExport = null;

                            // Only the first object registered for this link type and DLL order is
                            // used.
                            LinkTypeObject[] linkTypeObjects = linkDllLoader.LinkObjectCollection.GetItems(linkType, linkRow.LNK_DLL_ORD.ToInt32());
                            if (linkTypeObjects != null)
                                if (linkTypeObjects.Length > 0)
                                {
                                    linkExport = linkTypeObjects[0].GetInstance() as ILinkExport;
                                    if (linkExport != null)
                                    {
                                        // Options are applied only when the row holds a value that
                                        // is neither null nor DBNull.
                                        if (!((object)linkRow.LNK_OPT).NullOrDbNull())
                                            linkExport.DeserializeOptions(linkRow.LNK_OPT.ToString());

                                        // Exporters that do not implement IProjectExport are
                                        // created and configured but not run. Each run gets a new
                                        // threading manager.
                                        if (linkExport is IProjectExport)
                                        {
                                            var exportThreadingManager = new ExportThreadingManager();
                                            linkExport.Run(linkRow, exportThreadingManager, assemblyFolder, linkExportParameters);

                                        }
                                    }
                                }
                        }
                        break;
                }
            }
            return null;
        }

    }
}
