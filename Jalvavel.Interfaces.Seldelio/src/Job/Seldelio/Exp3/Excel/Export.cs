/*
 * Exports the tooling list of one MEF to a spreadsheet with one header row and one data row, saved
 * as XLSX or CSV in the export folder. The MEF id and name come from
 * FabricationJobExportParameters, and the tooling rows come from Fabjob_Factory. Export options
 * live in one ExportOptions instance, which can be set, returned, serialized, deserialized or
 * edited through a dialog. SetOptions and DeserializeOptions force the unit to
 * ValvoNia.Base.Param.Unite when Param.UniteDefaut is set. ShowDialogOptions and Run throw
 * ProtectException unless CheckLicense passes, and that needs the feature info the constructor
 * read.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using SmartXLS;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Plm.Fabjob;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Job.Seldelio.Exp3.Excel
{
    [LinkObjectInfo(1)]
    public class Export : IFabricationJobExport
    {
        /// <summary>
        /// Feature info for Features.CustomInterface. It stays null when Manager was not
        /// initialized at construction, and then CheckLicense returns false for the object's whole
        /// lifetime.
        /// </summary>
        private FeatureInfo softProtect;
        private string exportFolderPath;
        /// <summary>
        /// Set by SetReadOnly and passed to the options dialog manager, so it must be set before
        /// ShowDialogOptions to take effect there.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Never null: the constructor creates defaults, SetOptions ignores null, and
        /// DeserializeOptions falls back to new defaults.
        /// </summary>
        private ExportOptions options;

        /// <summary>
        /// Gets a value indicating whether has options
        /// </summary>
        [Browsable(false)]
        public bool HasOptions => true;

        /// <summary>
        /// Gets name value format
        /// </summary>
        public string Name => $"Export Excel Job";

        public Export()
        {
            // The license feature is read only at construction. An Export built before Manager is
            // initialized can never pass CheckLicense.
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            this.options = new ExportOptions();
        }

        /// <summary>
        /// Whole values keep their plain ToString form, so 12.0 gives "12". Values with a
        /// fractional part go through DoubleToString with two decimals and a "." separator, so the
        /// cell text does not depend on the culture's decimal separator.
        /// </summary>
        private string GetMeasureString(double doubleValue)
        {
            string value = doubleValue.ToString();
            // A remainder modulo 1 other than zero means there is a fractional part. This also
            // holds for negatives, since -2.5 % 1 is -0.5.
            if (doubleValue % 1 != 0)
            {
                value = ConversionFunctions.DoubleToString(doubleValue, Decimal: 2, Decimals_Separators: ".");
            }

            return value;
        }

        /// <summary>
        /// Montrer la boite de dialogue des options
        /// </summary>
        /// <returns>
        /// resultat de l'appel de la boite de dialogue
        /// </returns>
        [Browsable(false)]
        public DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;

            // The manager binds the form to this same options instance, so edits are written
            // straight into this.options. The using block disposes the manager once the dialog
            // closes.
            using (FormExportOptionsManager formOptionsManager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                formOptionsManager.Load();

                result = formOptionsManager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Initialiser les options d'export
        /// </summary>
        /// <param name="options">Options d'export</param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options unchanged.
            if (options is not null)
            {
                ExportOptions exportOptions = options as ExportOptions;

                // Any LinkOptions that is not an ExportOptions is rejected, not ignored.
                if (exportOptions is null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = exportOptions;
                // When the UniteDefaut flag is set, the global unit replaces any unit carried by
                // the incoming options.
                if (Param.UniteDefaut)
                {
                    this.options.Unit = ValvoNia.Base.Param.Unite;
                }
            }
        }

        /// <summary>
        /// Retourner les options d'export
        /// </summary>
        /// <returns>options d'export</returns>
        public LinkOptions GetOptions()
        {
            // Returns the live instance, not a copy, so changes made by the caller affect later
            // exports.
            return this.options;
        }

        /// <summary>
        /// Serializer les options d'export
        /// </summary>
        /// <returns>string XML contenant les options</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Deserializer les options
        /// </summary>
        /// <param name="xml">string XML contenant les options</param>
        public void DeserializeOptions(string xml)
        {
            // If deserialization yields null or an object of another type, the 'as' cast gives
            // null, which is replaced by defaults below.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (this.options is null)
            {
                this.options = new ExportOptions();
            }

            if (Param.UniteDefaut)
            {
                this.options.Unit = ValvoNia.Base.Param.Unite;
            }
        }

        /// <summary>
        /// Check si le produit avec les fonctionnalités est valide
        /// </summary>
        /// <returns>si le produit avec les fonctionnalités est valide</returns>
        public bool CheckLicense()
        {
            // Both conditions are required, so a missing feature entry counts as unlicensed.
            return this.softProtect is not null && this.softProtect.IsValid;
        }

        /// <summary>
        /// Lancer l'export
        /// </summary>
        /// <param name="linkData">contient les items à importer/exporter</param>
        /// <param name="exportThreading">classe contenant le suivie d'import/export nécessaire pour la mise a jour de la progression</param>
        /// <param name="exportFolderPath">chemin de dossier d'export</param>
        /// <param name="parameters">parameters d'export</param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            this.exportFolderPath = exportFolderPath;

            // Direct cast: parameters of any other type throw InvalidCastException here.
            FabricationJobExportParameters jobParameters = (FabricationJobExportParameters)parameters;

            string mefName = jobParameters.MefName;

            // One row per tool or hole of the MEF. Each row supplies a diameter, a quantity to
            // cut, a geometry code and, optionally, a tooling icon name.
            SP_DataTable viewTools = Fabjob_Factory.GetViewToolingForMEF(jobParameters.MefId);

            // With no tooling rows, no file is written and no error is raised.
            if (viewTools.Rows.Count == 0)
            {
                return;
            }

            // Row 0 holds headers and row 1 holds data. headerCellIndex and cellIndex advance
            // separately but stay aligned, because each starts at 1 after the first column and
            // each gains two per tooling row.
            WorkBook workbook = new WorkBook();
            int rowIndex = 0;
            int headerCellIndex = 0;
            int cellIndex = 0;
            int index = 1;

            // Cell (0,0) gets "MEF". After this call rowIndex is 1 and headerCellIndex is 1.
            workbook.setText(rowIndex++, headerCellIndex++, "MEF");

            for (int i = 0; i < viewTools.Rows.Count; i++)
            {
                // The MEF name is written once, in (1,0), under the "MEF" header.
                if (i == 0)
                {
                    workbook.setText(rowIndex, cellIndex++, mefName);
                }

                string holeOperations = string.Empty;
                string diameter = this.GetMeasureString(viewTools.Rows[i][MEF.Hole_Diameter].ToDouble());

                // The icon name column is optional. When it is present and not blank, its
                // translated text becomes the operation label.
                if (viewTools.Columns.Contains(MEF.Tooling_Icon_Name))
                {
                    holeOperations = viewTools.Rows[i][MEF.Tooling_Icon_Name].ToStringValue();
                    if (!string.IsNullOrWhiteSpace(holeOperations))
                    {
                        holeOperations = Traduction.TradWord(holeOperations);
                    }
                }

                // Without a label, the geometry enum name is used. A rectangle shows "width x
                // height", a slot shows "diameter x width", and other shapes keep the diameter
                // alone.
                if (string.IsNullOrWhiteSpace(holeOperations))
                {
                    PartHoleGeometry geometry = (PartHoleGeometry)viewTools.Rows[i][MEF.Hole_Geometry].ToInt32();
                    holeOperations = geometry.ToString();

                    switch (geometry)
                    {
                        case PartHoleGeometry.rectangle:
                            diameter = string.Format("{0}x{1}", this.GetMeasureString(viewTools.Rows[i][MEF.Hole_Width].ToDouble()), this.GetMeasureString(viewTools.Rows[i][MEF.Hole_Height].ToDouble()));
                            break;

                        case PartHoleGeometry.slot:
                            diameter = string.Format("{0}x{1}", diameter, this.GetMeasureString(viewTools.Rows[i][MEF.Hole_Width].ToDouble()));
                            break;

                        default:
                            break;
                    }
                }

                // Label and size are joined with no separator. A slot of diameter 10 and width
                // 20.5 gives "slot10x20.5".
                string diameters = holeOperations + diameter;

                // For tooling row i (from 0), the "HEAD i+1" header goes to column 2i+1 and "QTY"
                // to column 2i+2. With two tools, the header row reads MEF, HEAD 1, QTY, HEAD 2,
                // QTY.
                workbook.setText(0, headerCellIndex++, string.Format("HEAD {0}", index++));
                workbook.setText(0, headerCellIndex++, "QTY");

                workbook.setText(rowIndex, cellIndex++, diameters);
                // The quantity is the Hole_To_Cut value, written as integer text.
                workbook.setText(rowIndex, cellIndex++, viewTools.Rows[i][MEF.Hole_To_Cut].ToInt32().ToString());
            }

            // The file is named after the MEF. The extension is then set by the format chosen
            // below.
            string filePathName = Path.Combine(exportFolderPath, string.Format("{0}.csv", mefName));

            // For any format other than XLSX or CSV, the method returns without writing a file.
            switch (this.options.Format)
            {
                case InterfaceFileFormat.XLSX:
                    filePathName = Path.ChangeExtension(filePathName, ".xlsx");
                    workbook.writeXLSX(filePathName);
                    break;
                case InterfaceFileFormat.CSV:
                    filePathName = Path.ChangeExtension(filePathName, ".csv");
                    // Only the first character of CSVSeparator is used. A null or empty separator
                    // falls back to ';'.
                    char separator = string.IsNullOrEmpty(this.options.CSVSeparator) ? ';' : this.options.CSVSeparator[0];
                    workbook.WriteCSV(filePathName, separator, false);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Initialiser si le mode est de type readonly
        /// </summary>
        /// <param name="value">mode readonly value</param>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }
}
