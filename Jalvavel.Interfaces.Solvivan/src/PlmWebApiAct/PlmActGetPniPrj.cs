/*
 * Exports one project, found by name within a company, as PNI XML and returns it to the web API
 * caller. ExecuteCommand first has ParseInternalCommand read the request parameters into the
 * fields. It then prepares the company data and looks up the project. It runs the PNI project
 * exporter into the temp folder, reloads the written file, and serializes it again as XML into the
 * single output result under "PniPrj". Every failure is logged and reported as false.
 */
using System;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using NormeLin;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    internal class PlmActGetPniPrj : IPlmActBaseItf
    {
        /// <summary>
        /// Filled by ParseInternalCommand from the required "prjName" parameter; trimmed, and must
        /// not end up empty.
        /// </summary>
        private string prjName = null;
        private int cpyId = 0;
        private Jalvavel.Pni.PartExportFormat exportFormat = Jalvavel.Pni.PartExportFormat.Float;
        /// <summary>
        /// Applies only when the request has no "enctype" parameter, because an unrecognised value
        /// there maps to EncodedString instead.
        /// </summary>
        private PlmWebApiParam.ParamType exportType = PlmWebApiParam.ParamType.EscapedString;

        private PlmWebApiStream eo = null;
        #region local class properties
        public PlmWebApiStream prcData
        {
            get { return eo; }
            set { eo = value; }
        }
        #endregion

        #region global intrface functions
        /// <summary>
        /// Returns true only once the output result has been written. Any exception inside the
        /// export block is logged with its message and turned into false.
        /// </summary>
        public bool ExecuteCommand(PlmWebApiStream prc)
        {
            // set param
            prcData = prc;

            // run internal command to read xml notation
            if (ParseInternalCommand() == false)
                return false;

            // init company database (project and material)
            if (PlmWebApiActHelper.InitCompanyData(cpyId) == false)
                return false;

            #region search project in database
            // Only the first matching row is used below when several projects share the name.
            Project_Table prjTab = Project_Factory.GetProjectByName(cpyId, prjName);
            if (prjTab == null || prjTab.Count == 0)
            {
                #region exit code 1
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Project not found: " + prjName, "", "");
                return false;
                #endregion
            }
            #endregion search project in database

            #region analog PNI call in PrjSender
            try
            {
                // The exporter is disposed at the end of the using block, after the temp file has
                // already been deleted in the inner finally.
                using (Jalvavel.Processes.Plm.Pni.PniPrjExporter exporter = new Processes.Plm.Pni.PniPrjExporter())
                {
                    // set export args
                    int prjId = ((Project_Row)prjTab[0]).DataRow["ID"].ToInt32();
                    PniPrjExporterArgs args = new PniPrjExporterArgs();
                    args.BradavanPrjId.Add(prjId);
                    args.PartExportFormat = exportFormat;
                    // The export file is written to the temp folder and deleted below once it has
                    // been read, also when serialization throws.
                    args.ExportFolderPath = Path.GetTempPath();

                    // run PNI project exporter process
                    // get export files for project
                    PniPrjExporterResult result = exporter.Run(args);
                    // An empty or missing result is turned into an exception so that the catch
                    // logs it and returns false.
                    if (result == null || result.dctResult == null || !result.dctResult.ContainsKey(prjId))
                        throw new Exception("No export result for project: " + prjName);
                    if (result != null && result.dctResult.Count > 0)
                    {
                        if (result.dctResult.ContainsKey(prjId))
                        {
                            // read file content
                            bool success = true;
                            // The finally removes the temp file whether it was opened and
                            // serialized successfully or an exception was thrown.
                            try
                            {
                                // Open reports failure through the ref flag rather than by
                                // returning null. A false flag leads to the message-less exception
                                // below, so the log entry has an empty or default message.
                                Jalvavel.Pni.ProductionNestingIntegration pni = Jalvavel.Pni.Serialization.PniSerializer.Open(result.dctResult[prjId], ref success);
                                if (success)
                                {

                                    // convert PNI data structure to xml notation (NOT success from above)
                                    Jalvavel.Pni.Serialization.PniSerializer pniSer = new Jalvavel.Pni.Serialization.PniSerializer();

                                    // The single output slot must be created here before
                                    // OutputResults[0] is accessed in the switch.
                                    prcData.SetInitialOutParam(1); // set output parameters!!!
                                    PlmWebApiParam.ParamType t = exportType;
                                    switch (t)
                                    {
                                        // Any type not listed falls through to the escaped XML
                                        // form, the same as the field's initial value.
                                        default:
                                        case PlmWebApiParam.ParamType.EscapedString:
                                            prcData.OutputResults[0].SetEscapedXmlString("PniPrj", pniSer.Serialize(pni));
                                            break;
                                        case PlmWebApiParam.ParamType.EncodedString:
                                            prcData.OutputResults[0].SetEncoded("PniPrj", pniSer.Serialize(pni));
                                            break;
                                        case PlmWebApiParam.ParamType.MultiByte:
                                            prcData.OutputResults[0].SetMultiByte("PniPrj", pniSer.Serialize(pni));
                                            break;
                                    }
                                }
                                else
                                    throw new Exception();
                            }
                            finally
                            {
                                // delete temporary files
                                if (File.Exists(result.dctResult[prjId]) == true)
                                    File.Delete(result.dctResult[prjId]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, ex.Message, "", ""); return false; }
            #endregion analog PNI call in PrjSender

            return true;
        }

        /// <summary>
        /// Required parameters are "prjName" (string) and "cpyId" (int), and a missing one returns
        /// false at once. Optional "enctype" and "format" leave the fields unchanged when absent.
        /// Value matching trims and upper-cases the input, so " mbc " selects MultiByte.
        /// </summary>
        public bool ParseInternalCommand()
        {
            if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
                return false;

            PlmWebApiParam param = null;

            #region check project name
            param = prcData.HasInputParam("prjName", PlmWebApiParam.ParamType.String);
            if (param == null)
                return false;
            prjName = param.ToString().Trim();
            #endregion check project name

            #region check company id
            param = prcData.HasInputParam("cpyId", PlmWebApiParam.ParamType.Int);
            if (param == null)
                return false;
            cpyId = param.ToInt();
            #endregion check company id

            #region check export type
            param = prcData.HasInputParam("enctype", PlmWebApiParam.ParamType.String);
            if (param != null)
            {
                switch (param.ToString().Trim().ToUpper())
                {
                    // An unrecognised code such as "XYZ" selects EncodedString, which differs from
                    // the field's initial EscapedString.
                    default:
                    case "ENC":
                        exportType = PlmWebApiParam.ParamType.EncodedString;
                        break;
                    case "BUS":
                        exportType = PlmWebApiParam.ParamType.EscapedString;
                        break;
                    case "MBC":
                        exportType = PlmWebApiParam.ParamType.MultiByte;
                        break;
                }
            }
            #endregion check export type

            #region check export format
            param = prcData.HasInputParam("format", PlmWebApiParam.ParamType.String);
            if (param != null)
            {
                switch (param.ToString().Trim().ToUpper())
                {
                    // Unrecognised format codes fall back to Float, the same as the field's
                    // initial value.
                    default:
                    case "FLT":
                        exportFormat = Jalvavel.Pni.PartExportFormat.Float;
                        break;
                    case "DEC":
                        exportFormat = Jalvavel.Pni.PartExportFormat.Decimal;
                        break;
                    case "RND":
                        exportFormat = Jalvavel.Pni.PartExportFormat.Round;
                        break;
                }
            }
            #endregion check export format

            // This is checked after all lookups, so a name made only of spaces is rejected here
            // once Trim has emptied it.
            if (String.IsNullOrEmpty(prjName) == true)
                return false;

            // Zero and negative company IDs are rejected, even when the parameter was present and
            // parsed.
            if (cpyId <= 0)
                return false;

            return true;
        }

        #endregion global interface functions
    }
}
