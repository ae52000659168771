/*
 * Exports the nested parts of a project or fabrication job into a part-program table and an
 * attribute table, then saves both through a database connection built from the export options.
 * Run is the entry point. After a license check it loads the nesting parts for the given
 * parameters and reports log lines and progress through the threading manager. For each new code
 * and chassis pair it builds one program row and three attribute rows, then saves everything in
 * one call. Serialization, SetOptions, the options dialog and Run all share one options object, so
 * replacing it before Run changes the connection used. Failures after the license check are logged
 * rather than passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Nesting;
using Jalvavel.Interfaces.Alnelix.Base;
using Jalvavel.Interfaces.Alnelix.Data;
using Jalvavel.Interfaces.Alnelix.ProjectImport;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Alnelix.JobExport
{
    public class Export : IFabricationJobExport, ILinkExport
    {
        #region Private Accessor

        /// <summary>
        /// Looked up only when the Manager is initialized and left null otherwise, which makes
        /// CheckLicense fail and blocks both Run and the options dialog.
        /// </summary>
        private FeatureInfo softProtect = null;

        /// <summary>
        /// Handed to the options form; it changes only through SetReadOnly.
        /// </summary>
        private bool readOnly = false;
        private ExportOptions options = null;
        private string exportFolderPath = null;
        /// <summary>
        /// Cleared at the start of each Run and filled from the nesting factory; a null or empty
        /// table means nothing is exported.
        /// </summary>
        private DataTable nestingPartsTable = null;
        /// <summary>
        /// Assigned by Run, and GetImportOptions logs through it, so that method must only be
        /// called after Run has set this field.
        /// </summary>
        private IExportThreadingManager exportThreading = null;

        #endregion

        #region ILinkObject

        public bool HasOptions
        {
            get { return true; }
        }

        public string Name { get { return "Sp.Interfaces.Alnelix.JobExport.Export"; } }

        #endregion

        #region Constructor
        public Export()
        {
            // Without an initialized Manager the license entry stays null and every licensed call
            // throws ProtectException.
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            // These defaults stay in place until DeserializeOptions or SetOptions replaces them.
            this.options = new ExportOptions();
        }
        #endregion


        /// <summary>
        /// Reads the stored import options for the current company and this assembly's file name,
        /// deserializing the option string of the first link entry. No table, no rows or a blank
        /// string leave the result null, and any exception is logged; in each case the finally
        /// block supplies a new ImportOptions, so the caller never receives null.
        /// </summary>
        private ImportOptions GetImportOptions()
        {
            string optionsString = null;
            ImportOptions options = null;
            try
            {
                // Find the link options.
                Link_Table table = Link_Factory.GetByAssembly(
                    CurrentCompany.ID,
                    Path.GetFileName(Assembly.GetExecutingAssembly().Location),
                    LinkType.ProjectImport);

                if (table != null && table.Count > 0)
                {
                    optionsString = table.GetFirst().LNK_OPT.ToStringValue();

                    if (!string.IsNullOrWhiteSpace(optionsString))
                    {
                        options = LinkDllLoader.Deserialize(optionsString, typeof(ImportOptions)) as ImportOptions;
                    }
                }
            }
            catch (Exception ex)
            {
                this.exportThreading.AddLogMessage(ex);
            }
            finally
            {
                if (options == null)
                {
                    options = new ImportOptions();
                }
            }

            return options;
        }

        /// <summary>
        /// Null id lists are handed to the factory unchanged; Run passes null workstation ids for
        /// fabrication jobs.
        /// </summary>
        private DataTable GetNestingParts(int mefId, List<int> wsIdList = null, List<int> nestingIdList = null)
        {
            return Nesting_Factory.GetNestingParts(mefId, wsIdList, nestingIdList);
        }

        #region ILinkObject Members

        public bool CheckLicense()
        {
            // False when the feature entry was never loaded or is no longer valid.
            return softProtect != null && softProtect.IsValid;
        }

        public void DeserializeOptions(string xml)
        {
            // A string that deserializes to null or to another type falls back to default options,
            // so this.options is never left null.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // Thrown before the try block, so a missing license reaches the caller instead of
            // being logged.
            if (!CheckLicense())
                throw new ProtectException();

            this.exportThreading = exportThreading;
            this.exportFolderPath = exportFolderPath;

            int mefId = -1;
            // Reset so that a parts table from an earlier Run is never exported again.
            this.nestingPartsTable = null;

            try
            {
                // Any other parameter type leaves the parts table empty, since the field is
                // cleared above.
                if (parameters is ProjectExportParameters)
                {
                    ProjectExportParameters exportParameters = (ProjectExportParameters)parameters;

                    // An id of -1 or below leaves the table null, which sends Run to the final
                    // else branch that only logs a message.
                    if (exportParameters.MefId > -1)
                    {
                        mefId = exportParameters.MefId;

                        if (mefId > -1)
                        {
                            nestingPartsTable = GetNestingParts(mefId, exportParameters.WsIdList, exportParameters.NestingIdList);
                        }
                    }
                }
                else if (parameters is FabricationJobExportParameters)
                {
                    FabricationJobExportParameters exportOptions = parameters as FabricationJobExportParameters;
                    if (exportOptions != null)
                    {
                        // Fabrication jobs filter by nesting ids only, with no workstation list.
                        mefId = exportOptions.MefId;
                        nestingPartsTable = GetNestingParts(mefId, null, exportOptions.NestingIdList);
                    }
                }

                // Progress starts at zero and the log opens with a start marker before any parts
                // are read.
                this.exportThreading.ReportProgress(0);
                this.exportThreading.ShowLog(false);
                this.exportThreading.AddLogMessage(Traduction.TradWord("DÉBUT DE L'EXPORTATION"));
                this.exportThreading.AddLogMessage("");

                // Only a non-empty parts table leads to export; otherwise a message is logged and
                // nothing is saved.
                if (nestingPartsTable != null && nestingPartsTable.Rows.Count > 0)
                {
                    this.GetImportOptions();

                    // Sets the static current connection from the connection settings of the
                    // export options, replacing whatever connection was current before.
                    ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(this.options.ConnectionOptions);

                    SinglePartProgram_Table table = SinglePartProgram_Factory.GetEmptyTable();
                    SinglePartProgramAttribute_Table attributeTable = SinglePartProgramAttribute_Factory.GetEmptyTable();

                    // Counts every processed row, duplicates included, so progress reaches 100 on
                    // the last row.
                    int rowCount = 0;

                    // Parcours de chaque enregistrement (cf. nestingPartsTable)
                    foreach (DataRow row in nestingPartsTable.Rows)
                    {
                        // SinglePartProgram : On récupère les valeurs de la ligne, on crée le nom de la Piece Mère d'après les infos,
                        // On instancie chaque SinglePartProgram pour chaque ligne, et on l'ajoute si il n'existe pas déjà, dans la table avec son type Attribut
                        string code = row[Constants.PartCode].ToStringValue(string.Empty).ToTrim();
                        string chassisNumber = row[Constants.PartPosition].ToStringValue(string.Empty).ToTrim();
                        string workOrder = row[Constants.PartJob].ToStringValue(string.Empty).ToTrim();
                        string expedirFralsaPath = row[Constants.PartExpandFralsaPath].ToStringValue(string.Empty).ToTrim();
                        // M-CODE
                        string mCode = row[ExportConstants.Planning_CodeM].ToStringValue(string.Empty).ToTrim();
                        // The display name is used only in the log messages below.
                        string name = StringFunctions.GetPartDisplayName(chassisNumber, null, null, code);

                        this.exportThreading.AddLogMessage(" LA PIÊCE : " + name + " - A UN COMPORTEMENT DE NIVEAU ! ");

                        // A program row already found under this code and chassis number makes the
                        // whole input row a duplicate: it is logged and gets neither a program row
                        // nor attribute rows.
                        if (table.FindPrimaryKey(code, chassisNumber) != null)
                        {
                            this.exportThreading.AddLogMessage("LE CODE DE LA PIÊCE " + name + " - EXITE DÉJÀ ! ");
                        }
                        else
                        {
                            // Each new part gets three attribute rows sharing its code and work
                            // order: the chassis number, the M-CODE value, and the expanded path
                            // stored under the sequence number code.
                            SinglePartProgramAttribute_Row name_partial = new SinglePartProgramAttribute_Row(attributeTable.GetTable());
                            name_partial.PartCode = code;
                            name_partial.WorkOrder = workOrder;
                            name_partial.Code = AlnelixHelper.WorkOrderCode.ChassisNumber.ToString();
                            name_partial.ValueString = chassisNumber;
                            attributeTable.NewRow(name_partial);

                            SinglePartProgramAttribute_Row row_M_CODE = new SinglePartProgramAttribute_Row(attributeTable.GetTable());
                            row_M_CODE.PartCode = code;
                            row_M_CODE.WorkOrder = workOrder;
                            row_M_CODE.Code = "M-CODE";
                            row_M_CODE.ValueString = mCode;
                            attributeTable.NewRow(row_M_CODE);

                            // SinglePartProgramAttribute : On récupère les valeurs et on instancie le type "1-Work_Order" - "Job N°"
                            SinglePartProgramAttribute_Row job = new SinglePartProgramAttribute_Row(attributeTable.GetTable());
                            job.PartCode = code;
                            job.WorkOrder = workOrder;
                            job.Code = AlnelixHelper.WorkOrderCode.SequenceNumber.ToString();
                            job.ValueString = expedirFralsaPath;
                            attributeTable.NewRow(job);

                            // Code and work order are copied from the first attribute row, so
                            // program and attribute rows match; a missing work center falls back
                            // to G-CUT, and quantity and weight to zero.
                            SinglePartProgram_Row singlePartProgram = new SinglePartProgram_Row(table.GetTable());
                            singlePartProgram.PartCode = name_partial.PartCode;
                            singlePartProgram.WorkOrder = name_partial.WorkOrder;
                            singlePartProgram.WorkCenter = row[Constants.PartWorkCenter].ToStringValue("G-CUT");
                            singlePartProgram.Quantity = row[Constants.PartQteJob].ToInt32(0);
                            singlePartProgram.Weight = row[Constants.PartWeight].ToDouble(0);
                            table.NewRow(singlePartProgram);

                            this.exportThreading.AddLogMessage("PIÊCE AJOUTÉE");
                        }

                        // Integer percentage computed by multiplying before dividing: with 3 rows
                        // this reports 1*100/3=33, then 66, then 100, whereas dividing first would
                        // report 0 until the end.
                        this.exportThreading.ReportProgress((++rowCount) * 100 / nestingPartsTable.Rows.Count);
                    }

                    // Skips the database entirely when every row was a duplicate.
                    if (table.Count > 0 || attributeTable.Count > 0)
                    {
                        using (SP_Database database = new SP_Database(null) { UseListConnectionsForDbcExec = true })
                        {
                            try
                            {
                                // Attribute rows are added before program rows, and a single Save
                                // writes both.
                                if (attributeTable.Count > 0)
                                {
                                    database.Add(attributeTable);
                                }

                                if (table.Count > 0)
                                {
                                    database.Add(table);
                                }

                                database.Save();
                            }
                            catch (Exception ex)
                            {
                                this.exportThreading.AddLogMessage(ex);
                                // Rethrown, so the outer catch logs the error a second time and
                                // the finally block still writes the closing lines.
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    this.exportThreading.AddLogMessage("LE PROJET N'EST PAS BRIQUÉ, VOUS DEVEZ LE BRIQUER AVANT DE EFFECTUER L'EXPORTATION");
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so Run returns normally even when the export failed.
                this.exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // A blank line and an end marker are written whether the export succeeded or not.
                this.exportThreading.AddLogMessage("");
                this.exportThreading.AddLogMessage(Traduction.TradWord("FIN DE L'EXPORTATION"));
            }
        }

        public string SerializeOptions()
        {
            // Serializes whatever options are current, including the defaults when none were
            // loaded.
            return LinkDllLoader.Serialize(this.options);
        }

        public void SetOptions(LinkOptions options)
        {
            // Null is ignored and keeps the current options, while any object that is not
            // ExportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {
                ExportOptions exportOptions = options as ExportOptions;
                if (exportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = exportOptions;
            }
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;
            // The form receives the current options object and the read-only flag, and it is
            // disposed once the dialog returns.
            using (var manager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        #endregion  

        /// <summary>
        /// Takes effect for dialogs opened afterwards, because the flag is read when the form is
        /// created.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }
}
