/*
 * Describes the spreadsheet column layout used when importing suppliers. The constructor fills the
 * base collection with eleven entries. Each entry is built from an internal key, a French caption
 * shown to the user and a flag, and only the first entry, "SupplierId", sets that flag to true.
 * The eleven properties give typed access to entries through the base GetColumnInfo and
 * SetColumnInfo, each keyed by a literal string. Each property name and its key must therefore be
 * kept in step by hand.
 */
using System;
using System.Windows.Forms;
namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    /// <summary>
    /// Marked serializable while declaring no fields of its own, so its serialized state is only
    /// what the base class holds.
    /// </summary>
    [Serializable()]
    public class SupplierExcelImportColumnsInfo : ElnoRa.ExcelImportColumnsInfo
    {
        /// <summary>
        /// The getter and setter share one literal key. Changing the key in only one accessor would
        /// make reads and writes address different entries.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo SupplierNameColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierNameColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierNameColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierDescriptionColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierDescriptionColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierDescriptionColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierCodeColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierCodeColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierCodeColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierComment1ColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierComment1ColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierComment1ColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierComment2ColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierComment2ColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierComment2ColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierTypeColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierTypeColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierTypeColumnNumber", value);
            }
        }

        /// <summary>
        /// The three SubContractor properties each have their own key, so each one is read and
        /// written independently of the other two.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo SupplierSubContractorCompanyIdColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierSubContractorCompanyIdColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierSubContractorCompanyIdColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierSubContractorIsDetailedFeedbackColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierSubContractorIsDetailedFeedbackColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierSubContractorIsDetailedFeedbackColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierSubContractorIsAutoFeedbackColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierSubContractorIsAutoFeedbackColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierSubContractorIsAutoFeedbackColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo SupplierExternalIdColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierExternalIdColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierExternalIdColumnNumber", value);
            }
        }

        /// <summary>
        /// This is the last typed accessor. Like the others, it adds no validation and passes value
        /// straight to SetColumnInfo.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo SupplierUnitSystemColumnNumber
        {
            get
            {
                return GetColumnInfo("SupplierUnitSystemColumnNumber");
            }

            set
            {
                SetColumnInfo("SupplierUnitSystemColumnNumber", value);
            }
        }

        /// <summary>
        /// Add is called in a fixed sequence: identifier, type, name, code, description, external
        /// code, two comments, CompanyId, subcontractor and unit. This sequence differs from the
        /// order of the properties above.
        /// </summary>
        public SupplierExcelImportColumnsInfo() : base()
        {
            // This is the only entry built with true as its third argument; every other Add here
            // passes false.
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierId", "Données Fournisseur", true));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierType", "Type Supplier", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierName", "Raison Sociale", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierCode", "Code", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierDescription", "Description", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierExternalId", "Code externe", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierComment1", "Comment1", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierComment2", "Comment2", false));
            Add(new ElnoRa.ExcelImportColumnInfo("CompanyId", "Envoi Par", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierSubContractorCompanyId", "Sous Traitant", false));
            // This is the last of the eleven entries. Adding a column means another Add call here,
            // plus a property only if callers need typed access to it.
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierUnitSystem", "Unité", false));
        }
    }
}
