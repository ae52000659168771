/*
 * Handles a command that carries a company id and a serialized PNI object: it imports the object's
 * parts, then checks that the project named by its first order part exists for that company.
 * ExecuteCommand stores the stream, and ParseInternalCommand fills the cpyId and pniObj fields. It
 * then switches the global company context, runs PniPartsImporter, saves any imported parts and
 * looks up the project. The local abortProcedure flag is shared with the importer's Log handler,
 * and any failing stage sets it. The method returns false once the flag is set, and no output
 * parameters are written.
 */
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using System;
using System.Linq;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    class PlmActSetPniPrj : IPlmActBaseItf
    {
        PlmWebApiStream _prcData;
        public PlmWebApiStream prcData
        {
            get
            {
                return _prcData;
            }
            set
            {
                _prcData = value;
            }
        }
        /// <summary>
        /// Both fields are set only by ParseInternalCommand, which ExecuteCommand calls before
        /// using them.
        /// </summary>
        int cpyId;
        ProductionNestingIntegration pniObj;
        public bool ExecuteCommand(PlmWebApiStream prc)
        {
            prcData = prc;

            if (!ParseInternalCommand()) return false;

            //load company.
            if (!PlmWebApiActHelper.InitCompanyData(cpyId)) return false;

            PniPartsImporterResult importerResult = null;



            bool abortProcedure = false;
            {
                PniSerializer serPni = new PniSerializer();
                // The deserialized object goes through PniCheckData before it is handed to the
                // importer.
                serPni.PniCheckData(pniObj);
                serPni.Serialize(pniObj);
            }

            using (PniPartsImporter importer = new PniPartsImporter())
            {
                PniPartsImporterArgs args = new PniPartsImporterArgs();
                args.NoDeleteTmpCamFileBefore = true;
                args.CreatePartsIfNoDSTV = true;
                args.Pni = pniObj;

                // The handler captures abortProcedure, so any exception the importer logs marks
                // the whole command as failed, although the importer run itself still finishes.
                importer.Log += delegate (object obj, LogEventArgs logArgs)
                {
                    if (logArgs.Exception != null)
                    {
                        abortProcedure = true;
                        return;
                    }
                };

                importerResult = importer.Run(args);
                // Exceptions collected in the result abort the command too, even when none was
                // logged.
                if ((importerResult.Exceptions != null) && (importerResult.Exceptions.Count > 0))
                    abortProcedure = true;
            }

            if (!abortProcedure)
            {
                //... save the result ... !

                if ((importerResult != null) && (importerResult.Parts != null) && (importerResult.Parts.Count > 0))
                {
                    var taskDisplay = (importerResult.Cam3D != null);
                    // Parts are saved only when the result has 3D CAM data or the temporary import
                    // CAM file exists in the temp directory.
                    if ((taskDisplay || System.IO.File.Exists(System.IO.Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempImportCamFileName))) || taskDisplay)
                    {
                        // GetLinkIdForPniOperations also sets CurrentUser.ID from the link row
                        // before the import uses it.
                        var newParts = Jalvavel.Interfaces.Plm.PartImport.PartImportHelper.ImportPartAndRefreshGeometries(
                                     null,
                                     PlmWebApiActHelper.GetLinkIdForPniOperations(),  //web api link instance must be defined in link table
                                     null,
                                     importerResult);

                        // A count of zero or less means nothing was saved, which counts as
                        // failure.
                        if (newParts <= 0)
                        {
                            abortProcedure = true;
                        }

                    }
                }
            }

            // An empty OrderParts list fails the command, and it also keeps the [0] index below
            // from running on an empty list.
            if (!abortProcedure && !pniObj.OrderParts.Any())
                abortProcedure = true;

            if (!abortProcedure)
            {
                // Only the first order part's project name is checked, and the lookup is scoped to
                // cpyId; a null or empty result fails.
                string prjName = pniObj.OrderParts[0].Project;
                var prj = NormeLin.Base.Project.Project_Factory.GetProjectByName(cpyId, prjName);
                if ((prj == null) || (prj.Count == 0))
                {
                    abortProcedure = true;
                }
            }



            return !abortProcedure;
        }

        /// <summary>
        /// Returns false when the stream has no parameters, when CompanyId (int) or PniObject
        /// (string) is missing, when deserialization yields null, or when the id is not positive.
        /// For CompanyId=0, cpyId is stored as 0 and the PNI object is still deserialized before
        /// the final check rejects it.
        /// </summary>
        public bool ParseInternalCommand()
        {
            if ((prcData == null) || (prcData.InputParams == null) || (prcData.InputParams.Count == 0)) { return false; }

            Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiParam pr = null;

            pr = prcData.HasInputParam("CompanyId", Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiParam.ParamType.Int);
            if (pr == null) return false; else cpyId = pr.ToInt();
            pr = prcData.HasInputParam("PniObject", Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiParam.ParamType.String);
            if (pr == null) return false;
            {
                var serPni = new PniSerializer();
                pniObj = serPni.Deserialize(pr.ToString());
                if (pniObj == null) return false;
            }

            if (cpyId <= 0) return false;
            return true;
        }
    }
}
