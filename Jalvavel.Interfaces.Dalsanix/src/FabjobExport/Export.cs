/*
 * Exports one fabrication job as an XML file in a given folder. Run checks the license, loads the
 * job named by the export parameters, and reads two tables for it: parts and their production
 * steps. It joins the tables on FAD_ID and builds a Fabjob holding one Part per part row, each
 * carrying its steps. It then serializes the Fabjob and writes it to a UTF-8 file named after the
 * job. The constructor reads the license state once, and CheckLicense gates both Run and
 * ShowDialogOptions; the remaining members hold an ExportOptions instance that adds nothing of its
 * own.
 */
using System;
using System.Text;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using Jalvavel.Processes.Base;
using System.IO;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Dalsanix.FabjobExport.File;
using ValvoNia.Base;
using VelviLor;
using Licensing = VelviLor;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport
{
    [LinkObjectInfo(1)]
    public class Export : IFabricationJobExport
    {

        #region fields
        /// <summary>
        /// License feature entry, looked up once in the constructor; it stays null when the
        /// licensing manager is not initialized, and CheckLicense then always returns false.
        /// </summary>
        private FeatureInfo softProtect;

        /// <summary>
        /// Never null after construction: the constructor creates it, SetOptions ignores null, and
        /// DeserializeOptions falls back to a new instance.
        /// </summary>
        private ExportOptions options;

        /// <summary>
        /// Replaced on every Run call and used only to build the output file path.
        /// </summary>
        private string exportFolderPath;
        private bool readOnly;
        #endregion

        #region properties
        /// <summary>
        /// Reports no configurable options, matching ShowDialogOptions, which only shows a message.
        /// </summary>
        public bool HasOptions => false;

        public string Name => "Dalsanix - xml";
        #endregion

        #region construtors
        public Export()
        {
            if (Licensing.Manager.Initialized)
            {
                softProtect = Licensing.Manager.CompleteFeatureInfoList[Features.CustomInterface];
            };

            options = new ExportOptions();

        }
        #endregion

        #region methods
        public void Run(Processes.Api.Model.Link.ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, Processes.Api.Model.Link.ILinkExportParameters parameters)
        {
            // The license is checked before any data access, so a failed check throws
            // ProtectException and no file is written.
            if (!CheckLicense())
                throw new ProtectException();

            this.exportFolderPath = exportFolderPath;

            // The cast means any other parameter type throws InvalidCastException here; MefId
            // selects the job.
            Fabjob_Table fabjob_Table = Fabjob_Factory.GetById(((FabricationJobExportParameters)parameters).MefId);
            // A missing or empty result ends Run without writing a file; when rows exist, only the
            // first one is used.
            if (fabjob_Table != null && fabjob_Table.Count > 0)
            {
                Fabjob_Row fabjob_Row = fabjob_Table[0];

                //remplit les listes
                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Data.DataTable parts = NormeLin.Plm.Fabdet.Fabdet_Factory.GetFabDetInfoForDalsanixMefExport(fabjob_Row.MEF_ID.ToInt32(-1));
                dataSet.Tables.Add(parts);

                System.Data.DataTable path = NormeLin.Plm.Fabdet.Fabdet_Factory.GetFabDetPathInfoForDalsanixMefExport(fabjob_Row.MEF_ID.ToInt32(-1));
                dataSet.Tables.Add(path);

                string relationName = "fabdet_path";
                // The relation lets GetChildRows fetch each part's steps. Adding it with
                // constraints means each FAD_ID must appear once in parts and every path row's
                // FAD_ID must exist in parts, otherwise Add throws.
                dataSet.Relations.Add(relationName, parts.Columns["FAD_ID"], path.Columns["FAD_ID"]);

                // TimeStamp is the moment of export, which Fabjob writes as separate Date and
                // Heure elements.
                var temp = new Fabjob() { Name = fabjob_Row.MEF_NAM.ToString(), TimeStamp = DateTime.Now };

                foreach (System.Data.DataRow partRow in parts.Rows)
                {
                    Part part = new Part();
                    part.ProjectName = partRow["PRO_NAM"].ToStringValue(string.Empty);
                    part.DrawingName = partRow["DWG_NAM"].ToStringValue(string.Empty);
                    part.PartName = partRow["FAD_NAM"].ToStringValue(string.Empty);
                    part.PartDim1 = partRow["FAD_DIM1"].ToDouble(0d);
                    part.PartDim2 = partRow["FAD_DIM2"].ToDouble(0d);
                    part.PartLength = partRow["FAD_LEN"].ToDouble(0d);
                    part.PartState = partRow["FAD_STA"].ToEnumType<PartState>();
                    part.PartQuantity = partRow["FAD_QTY"].ToInt32(0);
                    part.PartWeight = partRow["FAD_WEI"].ToDouble(0d);
                    part.PartArea = partRow["FAD_ARE"].ToDouble(0d);
                    part.PartCommentary = partRow["FAD_COM"].ToStringValue(string.Empty);
                    part.PartProfileName = partRow["FAB_NAM"].ToStringValue(string.Empty);
                    part.PartMaterialName = partRow["MAT_NAM"].ToStringValue(string.Empty);
                    // The painting name is given "Aucun" where the other text columns are given an
                    // empty string.
                    part.PartPaintingName = partRow["FIN_NAM"].ToStringValue("Aucun");
                    // The treatment name is not read from the row and is always empty.
                    part.PartTreatmentName = string.Empty;
                    part.AssemblyName = partRow["FAD_MOD"].ToStringValue(string.Empty);
                    part.AssemblyDescription = partRow["FAD_MORD"].ToStringValue(string.Empty);
                    part.AssemblyQuantity = partRow["FAD_MOQ"].ToInt32(0);
                    part.AssemblyWeight = partRow["FAD_MOW"].ToDouble(0d);
                    part.AssemblyArea = partRow["FAD_MOA"].ToDouble(0d);
                    temp.PartList.Add(part);

                    // GetChildRows returns an empty array for a part with no path rows, which
                    // gives a part with no workflow steps.
                    System.Data.DataRow[] fabdetpaths = partRow.GetChildRows(relationName);

                    for (int i = 0; i < fabdetpaths.Length; i++)
                    {
                        System.Data.DataRow fabdetpath = fabdetpaths[i];

                        ProductionWorkflowEntity productionWorkflow = new ProductionWorkflowEntity();
                        productionWorkflow.ToolingName = fabdetpath["TOO_NAM"].ToStringValue(string.Empty);
                        productionWorkflow.WorkstationName = fabdetpath["WOR_NAM"].ToStringValue(string.Empty);
                        productionWorkflow.WorkstationType = fabdetpath["WOR_NET"].ToStringValue(string.Empty);
                        // Math.Round uses banker's rounding by default, so 2.5 becomes 2, 3.5
                        // becomes 4 and 2.6 becomes 3.
                        productionWorkflow.ProductionTime = (int)Math.Round(fabdetpath["FPA_TIM"].ToDouble(0d));
                        part.ProductionWorkflow.Add(productionWorkflow);
                    }
                }

                var result = Fabjob.Serialize(temp);
                // The file is named after the job plus ".xml", so a job named J1 gives J1.xml in
                // the export folder.
                var fileName = System.IO.Path.Combine(this.exportFolderPath, string.Format("{0}.xml", fabjob_Row.MEF_NAM));

                // Passing false for append overwrites any existing file, and Encoding.UTF8 makes
                // the writer emit a byte order mark.
                using (StreamWriter objStreamReader = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    objStreamReader.Write(result);
                }
            }
        }

        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();


            // Only shows a translated warning that the export has no options; the returned 0
            // converts to DialogResult.None.
            MessageBox.Show(Traduction.TradWord("MessageBoxInterfaceNoOption"), Traduction.TradWord("OptionsExportDalsanixXml"), SP_Message_Image.Warning);

            int res = 0;

            return (System.Windows.Forms.DialogResult)res;
        }

        public void SetOptions(Processes.Api.Model.Link.LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions opt = options as ExportOptions;
                // A non-null value of another LinkOptions type throws ArgumentOutOfRangeException,
                // while null leaves the current options untouched.
                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = opt;
            }
        }

        public Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return (string)Processes.Api.Link.LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // When the loader returns null or something other than ExportOptions, a new default
            // instance replaces it.
            options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            // Valid only when the feature was found at construction and reports IsValid.
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        #endregion

    }
}
