/*
 * Runs a spreadsheet stock import by handing file reading and row import to an inner Excel
 * importer, and adds license checks, option handling and a per-row post-treatment of its own.
 * Options come from SetOptions, from deserialized XML or from the options dialog, and in each path
 * the unit and contract filter are overwritten from Param. When the background worker runs, the
 * current options and ModifyRow are passed to the inner importer before it reads the file.
 * ModifyRow then rewrites each row's location or assigns it to a project.
 */
namespace Jalvavel.Interfaces.Sysaro.Import
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Neststk;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using Jalvavel.Forms.Data.Link.Exceptions;
    using Jalvavel.Forms.Plm.Import.Objects;
    using Jalvavel.Interfaces.Stock.Excel.Import;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;

    public class Import : NestDorrevikImport, INestDorrevikImport
    {
        private bool readOnly;
        protected ImportOptions options;

        /// <summary>
        /// These stay null when Manager is not initialized, and CheckLicense then returns false.
        /// </summary>
        private FeatureInfo softProtect;
        private FeatureInfo softProtectStd;
        private Stock.Excel.Import.Import excelImport;

        public override bool HasOptions
        {
            get { return excelImport.HasOptions; }
        }

        public override string Name
        {
            get { return "Acier"; }
        }

        public override bool SingleFile
        {
            get { return excelImport.SingleFile; }
        }

        public override bool LookInSubFolders
        {
            get { return excelImport.LookInSubFolders; }
        }

        public Import()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.EXCELStockImport];
                softProtectStd = Manager.CompleteFeatureInfoList[Features.StandardERPInterface];
            }
            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
            options = new ImportOptions();
            excelImport = new Stock.Excel.Import.Import();
        }

        /// <summary>
        /// Only the older Excel format gets the *.xls filter; every other format, and null options,
        /// fall back to *.xlsx.
        /// </summary>
        public override string GetFileFilter()
        {
            if (options != null)
            {
                switch (options.Format)
                {
                    case InterfaceFileFormat.XLSX:
                        return "Fichier Excel (*.xlsx)|*.xlsx";
                    case InterfaceFileFormat.Excel:
                        return "Fichier Excel (*.xls)|*.xls";
                    default:
                        return "Fichier Excel (*.xlsx)|*.xlsx";
                }
            }
            return "Fichier Excel (*.xlsx)|*.xlsx";
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            var result = DialogResult.None;
            using (var formManager = new FormImportOptionsManager(options, readOnly))
            {
                formManager.Load();
                result = formManager.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // Null input is ignored and the current options stay in place; options of any
                // other type are rejected.
                if (!(options is ImportOptions opts))
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = opts;

                // The unit is overridden only when UniteDefaut is set, but the contract filter is
                // always taken from Param.
                if (Param.UniteDefaut)
                    this.options.Unit = Param.Unite;

                this.options.FilterByContract = Param.Contract;
            }
        }
        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            // When deserialization does not produce an ImportOptions, a fresh default object is
            // used instead of null.
            if (options == null)
                options = new ImportOptions();

            // When the number of stored stock type entries differs from the number of StockType
            // values, the options are reset to defaults.
            if (options.StockTypeInfos.Count != Enum.GetValues(typeof(StockType)).Length)
            {
                options.SetDefaultValues();
            }

            if (Param.UniteDefaut)
                options.Unit = Param.Unite;

            options.FilterByContract = Param.Contract;
        }

        public override bool CheckLicense()
        {
            if ((softProtect != null) && softProtect.IsValid)
                return true;

            return (softProtectStd != null) && softProtectStd.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (excelImport != null)
            {
                // The delegate and the options must be set before Run, so every row the inner
                // importer reads goes through ModifyRow with the current settings.
                excelImport.SetDelegate(new Stock.Excel.Import.Import.PostTreatment(ModifyRow));
                excelImport.SetOptions(options);

                bgwImport.InvokMethod(() =>
                {
                    excelImport.Run(filePath, parameters);
                });
            }
        }

        /// <summary>
        /// Returns false only when a project lookup fails. Examples: "P-123" becomes location
        /// "123"; "P-AB12" clears the location and looks up project "AB12"; "X1" clears the
        /// location.
        /// </summary>
        public bool ModifyRow(NestDorrevikImp nestDorrevikImp, Project_Table projectTable, HashSet<string> bradavanProjectName)
        {
            var ret = true;

            if (nestDorrevikImp.NST_LOC.ToString().StartsWith("P-"))
            {
                // Strips the two-character prefix and trims, so "P- 45 " gives "45". A bare "P-"
                // gives an empty string, which has no non-digit characters and is stored as an
                // empty location.
                var loc = nestDorrevikImp.NST_LOC.ToString().Substring(2, nestDorrevikImp.NST_LOC.ToString().Length - 2).Trim();
                if (loc.Any(c => !char.IsDigit(c)))
                {
                    nestDorrevikImp.NST_LOC = String.Empty;
                    string newProject = null;
                    // On success the row becomes project-reserved stock, and the returned project
                    // name is added to the set shared across rows.
                    if (excelImport.SetProjectId(nestDorrevikImp, loc, projectTable, out newProject))
                    {
                        nestDorrevikImp.NST_TYP = (int)StockType.Stock_reserve_affaire;
                        bradavanProjectName.Add(newProject);
                    }
                    else
                    {
                        // The row keeps its cleared location and its original type.
                        ret = false;
                    }
                }
                else
                {
                    nestDorrevikImp.NST_LOC = loc;
                }
            }
            else
            {
                nestDorrevikImp.NST_LOC = String.Empty;
            }

            return ret;
        }
    }
}
