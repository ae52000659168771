/*
 * Exports a fabrication job as a text file. After a license check, Run loads a DataSet for the
 * job's MefId and writes one '#'-separated line per NEST_ITEM row, then one per NEST_SCRAP row,
 * into a new UTF-8 file in the export folder. GetLine builds each line from its row, the
 * PANEL_PIECE references linked to that row and scrap data. Options live in one ExportOptions
 * instance; SetOptions and DeserializeOptions replace its Unit with Param.Unite when
 * Param.UniteDefaut is false. The license entry is read only in the constructor, so an instance
 * built before Manager is initialized never passes CheckLicense.
 */
namespace Jalvavel.Interfaces.Job.Jalnevia.Exp1
{
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.NestItem;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Plm.Link;

    [LinkObjectInfo(0)]
    public class Export : IFabricationJobExport
    {
        public string Name => "JALNEVIA Line Meser [EXP]";
        public bool HasOptions => false;

        /// <summary>
        /// Set in the constructor only when Manager is initialized; while null, CheckLicense
        /// returns false and both ShowDialogOptions and Run throw ProtectException.
        /// </summary>
        private FeatureInfo softProtect;

        private bool readOnly;

        private ExportOptions options;

        public Export()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            options = new ExportOptions();
        }

        #region Options

        /// <summary>
        /// No dialog is shown. With a valid license this shows an error message and returns
        /// DialogResult.None, which matches HasOptions being false.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            const DialogResult retVal = DialogResult.None;
            ElnoRa.MessageBox.Show(Traduction.TradWord("No options available. Abort export ..."), Traduction.TradWord("Error"), SP_Message_Image.Error);

            return retVal;
        }

        /// <summary>
        /// A null argument leaves the current options in place. Any LinkOptions that is not an
        /// ExportOptions throws ArgumentOutOfRangeException, so the stored options always stay an
        /// ExportOptions.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var opt = options as ExportOptions;

                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = opt;

                if (!Param.UniteDefaut)
                    this.options.Unit = Param.Unite;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // The 'as' cast yields null when the XML does not produce an ExportOptions, and
            // defaults are then used.
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
            if (!Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }
        #endregion
        #region Protect

        public bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }
        #endregion
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            // The parameters must be FabricationJobExportParameters, or the cast throws
            // InvalidCastException.
            var dataset = NestItem_Factory.GetDataForJalneviaFabJobExport(((FabricationJobExportParameters)parameters).MefId);

            // With no ELEMENT rows, no file is created. This check also guards the Rows[0] read
            // that builds the file name.
            if (dataset.Tables["ELEMENT"].Rows.Count == 0)
            {
                return;
            }

            // The file name starts with the current local time as yyMMdd_HHmmss, then the first
            // ELEMENT row's REF_NESTTM, so each run writes a new file.
            var filename = string.Format("{1:yyMMdd_HHmmss}_exportJalnevia_{0}.txt", dataset.Tables["ELEMENT"].Rows[0]["REF_NESTTM"].ToString().Trim(), DateTime.Now);

            StreamWriter writer;
            UTF8Encoding encoding;
            // Passing false for append means an existing file with the same name is overwritten.
            using (writer = new StreamWriter(Path.Combine(exportFolderPath, filename), false, encoding = new UTF8Encoding()))
            {
                // All NEST_ITEM lines come before all NEST_SCRAP lines, and both kinds go through
                // the same GetLine.
                foreach (DataRow row in dataset.Tables["NEST_ITEM"].Rows)
                {
                    writer.WriteLine(GetLine(dataset, row));
                }
                foreach (DataRow row in dataset.Tables["NEST_SCRAP"].Rows)
                {
                    writer.WriteLine(GetLine(dataset, row));
                }
                writer.Close();
            }
            writer.Dispose();
        }

        private string GetLine(DataSet dataset, DataRow item)
        {
            int counter;
            var barcode = string.Empty;
            // Finds the PANEL_PIECE rows whose ID_NESTITEM equals this row's ID_NESTITEMINFO.
            // Their trimmed REF_PANEL_PIECE values are joined with '#', so pieces A, B and C give
            // "A#B#C" and no pieces give an empty last field.
            var linkingPlate = dataset.Tables["PANEL_PIECE"].Select(string.Format("ID_NESTITEM = {0}", item["ID_NESTITEMINFO"]));

            for (counter = 0; counter < linkingPlate.Length; counter++)
            {
                if (barcode != string.Empty)
                {
                    barcode += "#";
                }

                barcode += linkingPlate[counter]["REF_PANEL_PIECE"].ToString().Trim();
            }
            var quantity = 0d;
            string nestScheme = "", scrapItemRef = "", wastedMaterial = "";
            // A positive NEST_SCRAP_ID_NESTITEM means the row carries its own scrap data.
            // Otherwise the first NEST_SCRAP row with the same ID_NESTITEMINFO supplies that data;
            // if there is no match, the quantity stays 0 and the three texts stay empty.
            if (item["NEST_SCRAP_ID_NESTITEM"].ToInt32(0) > 0)
            {
                quantity = item["NB_CUT"].ToDouble(0);
                nestScheme = item["NESTSCHEMEREF"].ToStringValue(string.Empty).Trim();
                scrapItemRef = item["NEST_SCRAP_ID_NESTITEM"].ToStringValue(string.Empty).Trim();
                wastedMaterial = item["NEST_SCRAP_MATERIAL_REF"].ToStringValue(string.Empty).Trim();
            }
            else
            {
                var nestScrapInfo = dataset.Tables["NEST_SCRAP"].Select(string.Format("ID_NESTITEMINFO = {0}", item["ID_NESTITEMINFO"]));
                if (nestScrapInfo != null && nestScrapInfo.Length > 0)
                {
                    quantity = nestScrapInfo[0]["NB_CUT"].ToDouble(0);
                    nestScheme = nestScrapInfo[0]["NESTSCHEMEREF"].ToStringValue(string.Empty).Trim();
                    scrapItemRef = nestScrapInfo[0]["NEST_SCRAP_ID_NESTITEM"].ToStringValue(string.Empty).Trim();
                    wastedMaterial = nestScrapInfo[0]["NEST_SCRAP_MATERIAL_REF"].ToStringValue(string.Empty).Trim();
                }
            }

            // There are eighteen fields after the fixed prefix. The wasted material sits between
            // NEST_WIDTH and NEST_LENGHT, and the barcode is last. For example, scheme "S1", scrap
            // item 12 and quantity 2 begin "LM00S1#1#12#air#2#". The quantity is formatted with
            // the current culture.
            return String.Format("LM00{0}#1#{1}#air#{2}#{3}#{4}#{5}#{6}#{7}#{8}#{9}#{10}#{11}#{12}#{13}#{14}#{15}#{16}#{17}",
                nestScheme,
                scrapItemRef,
                quantity,
                item["MACHINE_NEST_REF"],
                item["REF_MATIERE"].ToStringValue(string.Empty).Trim(),
                item["NomMatiere"].ToStringValue(string.Empty).Trim(),
                item["WIDTH"].ToStringValue(string.Empty).Trim(),
                item["LENGHT"].ToStringValue(string.Empty).Trim(),
                item["THICKNESS"].ToStringValue(string.Empty).Trim(),
                item["NEST_WIDTH"].ToStringValue(string.Empty).Trim(),
                wastedMaterial,
                item["NEST_LENGHT"].ToStringValue(string.Empty).Trim(),
                item["COMPO_ORDER_Plate_REF"].ToStringValue(string.Empty).Trim(),
                item["REF_LINE"].ToStringValue(string.Empty).Trim(),
                item["REF_BLOCK"].ToStringValue(string.Empty).Trim(),
                item["COMPO_ORDER_INFO"].ToStringValue(string.Empty).Trim(),
                item["NEST_THICKNESS"].ToStringValue(string.Empty).Trim(),
                barcode);
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
