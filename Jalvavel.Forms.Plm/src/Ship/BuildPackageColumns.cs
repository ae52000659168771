/*
 * Builds the DataGridView column layouts for the shipping and packaging screens: assemblies,
 * parts, bars, packages, carriages, shipments, vehicles, status summaries and several filter
 * grids. Each builder appends columns to the grid it is given in a fixed order and sets that
 * grid's Function and editing flags; nothing is returned. Weight headers, and whether
 * unitized-weight and coefficient columns exist, depend on Param.ShpWeightType, read through
 * GetWeightHeader, GetWeightCoeffHeader and AddCoeffColumn at build time. CarriageShipments runs
 * Shipments first and then inserts before its "SHP_WEIGHT" column. ShipmentComposition runs
 * PackageComposition first and then reshapes the result by column name and position, so it expects
 * a grid that starts empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Builds the column sets for the shipping and packaging grids. Column Names and
    /// DataPropertyNames here are matched by the data loaders and by other builders, for example
    /// ShipmentComposition and CarriageShipments, so renaming one breaks those lookups.
    /// </summary>
    internal static class BuildPackageColumns
    {
        /// <summary>
        /// Names shared by progress monitor columns and their progress data properties, so code
        /// filling the progress values can find the columns by name.
        /// </summary>
        internal const string pmcProjectWeightName = "pmcProjectWeight";
        /// <summary>
        /// Used as both Name and ProgressDataPropertyName of the customer progress column built by
        /// CustomerFilter.
        /// </summary>
        internal const string pmcCustomerWeightName = "pmcCustomerWeight";
        /// <summary>
        /// Used by MefFilter for its progress column, in the same dual role as the other weight
        /// names.
        /// </summary>
        internal const string pmcMefWeightName = "pmcMefWeight";
        /// <summary>
        /// Used by SubcontractorFilter, where the progress column also shows the subcontractor
        /// name.
        /// </summary>
        internal const string pmcSubcontractorWeightName = "pmcSubcontractorWeight";
        /// <summary>
        /// Assemblies uses this for its hidden progress column, and Parts uses pmcPartProdName the
        /// same way.
        /// </summary>
        internal const string pmcAssemblyProdName = "pmcAssemblyProd";
        internal const string pmcPartProdName = "pmcPartProd";
        internal const string pmcPdProdName = "pmcPdProd";
        internal const string pmcSdProdName = "pmcSdProd";
        /// <summary>
        /// Get weight based on Base.Param.ShpWeightType
        /// </summary>
        public static string GetWeightHeader()
        {
            // Maps each weight mode to a translation key, and any mode other than the three listed
            // falls through to the full-weight header. The header text is fixed when a builder
            // runs, so changing ShpWeightType later does not relabel columns that already exist.
            // For example, with UnitizedWeightKg the weight column of Packages, Shipments or
            // Carriages gets the "Header_UnitizedWeight" text.
            switch (ValvoNia.Base.Param.ShpWeightType)
            {
                case WeightType.kg:
                    return ValvoNia.Base.Traduction.TradWord("header_Weight");
                case WeightType.UnitizedWeightKg:
                    return ValvoNia.Base.Traduction.TradWord("Header_UnitizedWeight");
                case WeightType.Modular_Weight:
                    return ValvoNia.Base.Traduction.TradWord("header_Mod_Weight");
                default:
                    return ValvoNia.Base.Traduction.TradWord("Header_FullWeight");
            }
        }
        /// <summary>
        /// Get Weight coeff based on Base.Param.ShpWeightType
        /// </summary>
        public static string GetWeightCoeffHeader()
        {
            // Mirrors GetWeightHeader case for case, returning the coefficient label for the same
            // mode. Carriages, Packages and Shipments use it for their "Coeff" columns, while
            // AddCoeffColumn uses the fixed "Header_Coefficient" key instead.
            switch (ValvoNia.Base.Param.ShpWeightType)
            {
                case WeightType.kg:
                    return ValvoNia.Base.Traduction.TradWord("header_Coeff");
                case WeightType.UnitizedWeightKg:
                    return ValvoNia.Base.Traduction.TradWord("header_CoeffUW");
                case WeightType.Modular_Weight:
                    return ValvoNia.Base.Traduction.TradWord("header_CoeffModWg");
                default:
                    return ValvoNia.Base.Traduction.TradWord("Header_CoeffFW");
            }
        }

        /// <summary>
        /// Adds a read-only coefficient column bound to "Coeff", but only when the shipping weight
        /// type is not plain kilograms. With WeightKg no column is added at all, so callers must
        /// not look up "Coeff" in that mode.
        /// </summary>
        private static void AddCoeffColumn(ElnoRa.SP_DataGridView _grd, string linkedColumn)
        {
            // Assemblies, Parts and PackageComposition call this right after their weight column.
            // In kg mode the early return leaves the grid one column shorter, so every column
            // added afterwards sits one index lower than in the other modes.
            if (ValvoNia.Base.Param.ShpWeightType == WeightType.kg)
                return;
            // The factory result is then given Name and DataPropertyName "Coeff" explicitly below,
            // so a lookup by "Coeff" finds this column whatever name the factory assigned.
            SPTextBoxMesureColumn _col = SP_DataGridViewColumn.AddTextBoxMesureColumn("Coeff", linkedColumn);
            // VideSiZero, Unite, Type and AffichageUnite are set in this same pattern on every
            // measure column in the file. Mostly only Type varies: Poids for weights, Distance for
            // lengths, Volume for cubature and Unitaire for counts.
            _col.VideSiZero = false;
            _col.Unite = Param.Unite;
            _col.Type = MeasurementType.Poids;
            _col.AffichageUnite = true;
            _col.ReadOnly = true;
            _col.Name = "Coeff";
            _col.DataPropertyName = "Coeff";
            _col.HeaderText = Traduction.TradWord("Header_Coefficient");
            // This is always true when reached, because the WeightKg case has already returned.
            _col.Visible = Param.ShpWeightType != WeightType.kg;
            // Appended at the end, so the column lands directly after whatever the caller added
            // last, which in every caller here is the weight column.
            _grd.Columns.Add(_col);
        }
        /// <summary>
        /// Sets up the read-only assemblies grid. Row add, delete, resize and drop are disabled,
        /// while the print check column stays editable.
        /// </summary>
        internal static void Assemblies(ElnoRa.SP_DataGridView dgv, System.Windows.Forms.ImageList ImagesStatutPieces)
        {
            // The read-only Function and the row flags are set before any column is added. The
            // print check column later sets its own ReadOnly to false, and that column-level
            // setting is what leaves it editable.
            dgv.Function = Function.ReadOnlyFunction();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowDrop = false;
            // The project code and mark columns are frozen so they stay visible while the user
            // scrolls horizontally.
            DataGridViewColumn col_ProjectCode = SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_PCT_CODE", "Assemblies.ISHP_PHASE", true);
            // In a WinForms DataGridView, freezing a column also freezes every column to its left,
            // so the frozen block here is the project code and mark columns.
            col_ProjectCode.Frozen = true;
            dgv.Columns.Add(col_ProjectCode);
            DataGridViewColumn col_mark = SP_DataGridViewColumn.AddTextBoxColumn("PstPack.PST_NAME", "Assemblies.ISHP_MARK", true);
            col_mark.Frozen = true;
            dgv.Columns.Add(col_mark);
            // Name and DataPropertyName are both "AsmQty", so the loader's AsmQty field fills the
            // cells and other code can find the column by the same string. MinValue 0 allows an
            // empty quantity.
            var col_qty = new ElnoRa.IntegerInputColumn();
            col_qty.MinValue = 0;
            col_qty.Name = "AsmQty";
            col_qty.DataPropertyName = "AsmQty";
            col_qty.HeaderText = Traduction.TradWord("h_Quantity");
            dgv.Columns.Add(col_qty);
            // The progress column starts hidden. It is registered below in the hide-column context
            // menu so the user can show it.
            var col_progress = new ProgressMonitorColumn();
            // Name and progress property share pmcAssemblyProdName, while the cell's
            // DataPropertyName is "ISHP_MARK". The same column therefore draws its text from the
            // mark and its progress from the pmc property.
            col_progress.Name = pmcAssemblyProdName;
            col_progress.ProgressDataPropertyName = pmcAssemblyProdName;
            col_progress.DataPropertyName = "ISHP_MARK";
            col_progress.HeaderText = Traduction.TradWord("Header_Progress");
            col_progress.Visible = false;
            dgv.Columns.Add(col_progress);
            DataGridViewColumn col_libelle = SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_NAME", "Assemblies.ISHP_LIBELLE", true);
            dgv.Columns.Add(col_libelle);
            // The Name and DataPropertyName from the factory are overwritten below with
            // "Assemblies.AsmWeight". The header text comes from GetWeightHeader, so it follows
            // the shipping weight mode.
            SPTextBoxMesureColumn col_weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("Assemblies.ISHP_WEIGHT", "PstPack.PST_NAME");
            col_weight.VideSiZero = false;
            col_weight.Unite = Param.Unite;
            col_weight.Type = MeasurementType.Poids;
            col_weight.AffichageUnite = true;
            col_weight.ReadOnly = true;
            col_weight.Name = "Assemblies.AsmWeight";
            col_weight.DataPropertyName = "Assemblies.AsmWeight";
            col_weight.HeaderText = GetWeightHeader();
            dgv.Columns.Add(col_weight);
            // Linked to the same "PstPack.PST_NAME" value as the weight column. In kg mode nothing
            // is added here, and the dimension column follows the weight directly.
            AddCoeffColumn(dgv, "PstPack.PST_NAME");
            // The three distance columns keep the prefixed "Assemblies." string as their first
            // argument but bind to unprefixed fields such as "ISHP_DIM", so their data comes from
            // the plain field names.
            SPTextBoxMesureColumn col_dim = SP_DataGridViewColumn.AddTextBoxMesureColumn("Assemblies.ISHP_DIM", "");
            col_dim.VideSiZero = false;
            col_dim.Unite = Param.Unite;
            col_dim.Type = MeasurementType.Distance;
            col_dim.AffichageUnite = true;
            col_dim.ReadOnly = true;
            col_dim.DataPropertyName = "ISHP_DIM";
            dgv.Columns.Add(col_dim);
            SPTextBoxMesureColumn col_width = SP_DataGridViewColumn.AddTextBoxMesureColumn("Assemblies.ISHP_WIDTH", "");
            col_width.VideSiZero = false;
            col_width.Unite = Param.Unite;
            col_width.Type = MeasurementType.Distance;
            col_width.AffichageUnite = true;
            col_width.ReadOnly = true;
            col_width.DataPropertyName = "ISHP_WIDTH";
            dgv.Columns.Add(col_width);
            SPTextBoxMesureColumn col_height = SP_DataGridViewColumn.AddTextBoxMesureColumn("Assemblies.ISHP_HEIGHT", "");
            col_height.VideSiZero = false;
            col_height.Unite = Param.Unite;
            col_height.Type = MeasurementType.Distance;
            col_height.AffichageUnite = true;
            col_height.ReadOnly = true;
            col_height.DataPropertyName = "ISHP_HEIGHT";
            dgv.Columns.Add(col_height);
            var col_numLot = SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_NUM_LOT", "", true);
            dgv.Columns.Add(col_numLot);
            var col_isho_num_affaire = SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_NUM_AFFAIRE", "", true);
            dgv.Columns.Add(col_isho_num_affaire);
            // Unlike the dimension columns just above, this volume column does not set ReadOnly,
            // so it keeps whatever the factory gives it.
            SPTextBoxMesureColumn col_cubature = SP_DataGridViewColumn.AddTextBoxMesureColumn("Assemblies.ISHP_CUBATURE", "");
            col_cubature.VideSiZero = false;
            col_cubature.Unite = Param.Unite;
            col_cubature.Type = MeasurementType.Volume;
            col_cubature.AffichageUnite = true;
            dgv.Columns.Add(col_cubature);
            // The start and finish columns carry Tag "Date" and share the same CustomFormat
            // expression. The format is built from the culture once, at build time.
            var col_start = SP_DataGridViewColumn.AddDateTimeColumn("Assemblies.ISHP_START", "Assemblies.ISHP_PHASE", true);
            // The format string places the culture's short date pattern between the d, MM and yyyy
            // parts as the separator.
            col_start.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_start.HeaderText = Traduction.TradWord("Header_StartDate");
            col_start.Tag = "Date";
            dgv.Columns.Add(col_start);
            var col_finish = SP_DataGridViewColumn.AddDateTimeColumn("Assemblies.ISHP_FINISH", "Assemblies.ISHP_MARK", true);
            col_finish.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_finish.HeaderText = Traduction.TradWord("Header_FinishDate");
            col_finish.Tag = "Date";
            dgv.Columns.Add(col_finish);
            // Phase and job columns are only shown when phase management is on.
            if (Param.bPhase)
            {
                var col_l = SP_DataGridViewColumn.AddTextBoxColumn("Phase.PHA_NAME", "Phase.PHA_CODE", true);
                dgv.Columns.Add(col_l);
                var col_ln = SP_DataGridViewColumn.AddTextBoxColumn("Job.JOB_NAME", "Job.JOB_CODE", true);
                dgv.Columns.Add(col_ln);
            }
            // The revision column is bound to "Rev", not to the revision table field.
            if (Param.GestionRevision)
            {
                // The header and factory arguments come from the revision table names, but the
                // cells read "Rev". A loader must supply a "Rev" field, or the column stays empty.
                var col_lr = SP_DataGridViewColumn.AddTextBoxColumn("Revision.REV_NAME", "Assemblies.ISHP_MARK");
                col_lr.DataPropertyName = "Rev";
                dgv.Columns.Add(col_lr);
            }
            // These three reference and order columns pass false as the third argument, unlike
            // most text columns above, which pass true.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_REF", "Assemblies.ISHP_EXTERNALREF", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("_t1.ISHP_ORDER_N1", "_t2.ISHP_ORDER_N2", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("_t3.ISHP_ORDER_N3", "_t4.ISHP_ORDER_N4", false));
            {
                // A three-state print marker. The stored values are 0 for unchecked, 1 for
                // indeterminate and 2 for checked, and each state has its own image from
                // ImagesStatutPieces.
                var col = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                col.ThreeState = true;
                col.Checked = false;
                col.CheckState = CheckState.Unchecked;
                col.CheckValueChecked = 2;
                // Images are fetched by key from ImagesStatutPieces. A key not found in the
                // ImageList gives null for that state's image. Parts and Bars use the same three
                // keys.
                col.CheckBoxImageChecked = ImagesStatutPieces.Images["printer"];
                col.CheckValueIndeterminate = 1;
                col.CheckBoxImageIndeterminate = ImagesStatutPieces.Images["printer_parc"];
                col.CheckValueUnchecked = 0;
                col.CheckBoxImageUnChecked = ImagesStatutPieces.Images["printer_diffpc"];
                col.HeaderText = "";
                col.DataPropertyName = "ISHP_CHECKED";
                // Parts and Bars name their equivalent columns "PartChecked" and "BarChecked" and
                // bind them to the same ISHP_CHECKED field. Code that looks up the check column
                // must use the name that matches the grid.
                col.Name = "AsmChecked";
                col.ReadOnly = false;
                // Kept narrow because the header is empty and the cell only shows an icon.
                col.Width = 20;
                dgv.Columns.Add(col);
            }

            // A link column rather than a text column, with visited-state tracking off so the link
            // look does not change after it is clicked.
            var col_ProjectWarningImage = new DataGridViewLinkColumn();
            col_ProjectWarningImage.HeaderText = ValvoNia.Base.Traduction.TradWord("Col_Header_ImageWarningPro");
            // Name and DataPropertyName are both "AsmWarningSolved", so the warning value loaded
            // for the assembly shows as link text in this column.
            col_ProjectWarningImage.DataPropertyName = "AsmWarningSolved";
            col_ProjectWarningImage.Name = "AsmWarningSolved";
            col_ProjectWarningImage.ReadOnly = true;
            col_ProjectWarningImage.TrackVisitedState = false;
            dgv.Columns.Add(col_ProjectWarningImage);
            // The comment column passes two extra false arguments to the factory, and just below
            // it is registered as one the user can hide.
            var col_cmt = SP_DataGridViewColumn.AddTextBoxColumn("Assemblies.ISHP_CMT", "Assemblies.ISHP_MARK", true, false, false);
            dgv.Columns.Add(col_cmt);
            // Each call registers one column with the column context menu. The comment column and
            // the progress column are registered separately, one call each.
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_cmt });
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_progress });
            // The mark column, not the frozen project code, is the one handed to
            // SetColumnRecherche.
            dgv.SetColumnRecherche(col_mark);
        }

        /// <summary>
        /// Builds the carriage grid. The optional tables feed the tractor and vehicle class search
        /// columns, and null is passed through as is.
        /// </summary>
        internal static void Carriages(ElnoRa.SP_DataGridView dgv, Vehicle_Table vehicleTable = null, VehicleClass_Table vehicleClsTable = null)
        {
            // The four status image columns are frozen after being added. Setting Frozen after Add
            // also works, because the grid applies it to the column's current position.
            SP_ImageColumn col_transport = SP_DataGridViewColumn.AddImageColumn("Vehicle.VEH_ID", SP_ImageColumnType.CarriageType, true, ValvoNia.Base.Traduction.TradWord("Car_Header_PictureSC"));
            dgv.Columns.Add(col_transport);
            // Only the transport image column gets Tag "Image"; the other image columns keep an
            // untagged Tag.
            col_transport.Tag = "Image";
            col_transport.Frozen = true;
            SP_ImageColumn col_security = SP_DataGridViewColumn.AddImageColumn("Vehicle.VEH_SECURITY", SP_ImageColumnType.Security, true, ValvoNia.Base.Traduction.TradWord("Car_Header_AccessRequired"));
            dgv.Columns.Add(col_security);
            col_security.Frozen = true;
            SP_ImageColumn col_inspection = SP_DataGridViewColumn.AddImageColumn("Vehicle.VEH_INSPECTION", SP_ImageColumnType.PackageInspection, true, ValvoNia.Base.Traduction.TradWord("Car_Header_Inspection"));
            dgv.Columns.Add(col_inspection);
            col_inspection.Frozen = true;
            SP_ImageColumn col_status = SP_DataGridViewColumn.AddImageColumn("Vehicle.VEH_STATUS", SP_ImageColumnType.CarriageStatus, true, ValvoNia.Base.Traduction.TradWord("Car_Header_Status"));
            dgv.Columns.Add(col_status);
            col_status.Frozen = true;

            // The document attachment column only exists when electronic document management is
            // enabled.
            if (ValvoNia.Base.Param.ElectronicDocumentManagement)
            {
                // When present, this column is frozen and sits between the status images and the
                // name column, so the name and code columns that follow move one place right.
                SP_ImageColumn _col_Vehicle = SP_DataGridViewColumn.AddImageColumn("Vehicle.VEH_EDM", SP_ImageColumnType.Attachment, true, ValvoNia.Base.Traduction.TradWord("Car_Header_SpDocEdm"));
                _col_Vehicle.Frozen = true;
                dgv.Columns.Add(_col_Vehicle);
            }

            // CharacterCasing.Upper turns typed vehicle names into upper case as the user enters
            // them, and automatic sort mode lets clicking the header sort by name.
            var col_name = SP_DataGridViewColumn.AddSPTextBoxColumn("Vehicle.VEH_NAME", "Vehicle");
            col_name.CharacterCasing = CharacterCasing.Upper;
            col_name.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(col_name);
            col_name.Frozen = true;
            // Code and registration are frozen right after the name, so the frozen block ends at
            // registration and the tractor column is the first that scrolls.
            DataGridViewColumn col_code = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_CODE", "Vehicle");
            dgv.Columns.Add(col_code);
            col_code.Frozen = true;
            DataGridViewColumn col_registration = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_REGISTRATION", "Vehicle");
            dgv.Columns.Add(col_registration);
            col_registration.Frozen = true;
            // Tractor name and code use the "Tractor" alias of the vehicle table, and vehicleTable
            // is the optional preloaded list passed to the search column, null included.
            var col_tractor = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Tractor.VEH_NAME", "Tractor.VEH_CODE", "Tractor", vehicleTable);
            dgv.Columns.Add(col_tractor);
            var col_class = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("VehicleClass.VTC_NAME", "VehicleClass.VTC_CODE", "VehicleClass", vehicleClsTable);
            dgv.Columns.Add(col_class);
            // Maximum load is a weight measure linked to "VehicleClass", which sets it apart from
            // the other vehicle measure columns, which link to "Vehicle".
            SPTextBoxMesureColumn col_maxload = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_MAX_WEIGHT", "VehicleClass");
            col_maxload.VideSiZero = false;
            col_maxload.Unite = Param.Unite;
            col_maxload.Type = MeasurementType.Poids;
            col_maxload.AffichageUnite = true;
            dgv.Columns.Add(col_maxload);
            DataGridViewColumn col_supplier = SP_DataGridViewColumn.AddTextBoxColumn("Supplier.SUP_CODE", "Vehicle");
            dgv.Columns.Add(col_supplier);
            var col_date = SP_DataGridViewColumn.AddDateTimeColumn("Vehicle.VEH_DATE", "Vehicle", true);
            col_date.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_date.HeaderText = Traduction.TradWord("Header_Date");
            dgv.Columns.Add(col_date);
            DataGridViewColumn col_onstock = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_ONSTOCK", "Vehicle");
            dgv.Columns.Add(col_onstock);
            DataGridViewColumn col_comment = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_COMMENT", "Vehicle");
            dgv.Columns.Add(col_comment);
            DataGridViewColumn col_customs = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_CUSTOMS_MARK", "Vehicle");
            dgv.Columns.Add(col_customs);
            // Package count uses the Unitaire measure type and, as the existing note says, no
            // decimals, so a count of 12 shows as a whole number with its unit.
            SPTextBoxMesureColumn col_pkgCount = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_PKG_COUNT", "Vehicle");
            col_pkgCount.VideSiZero = false;
            col_pkgCount.Unite = Param.Unite;
            col_pkgCount.Type = MeasurementType.Unitaire;
            col_pkgCount.AffichageUnite = true;
            // Package counts are shown with no decimals.
            col_pkgCount.NbDecimale = 0;
            dgv.Columns.Add(col_pkgCount);
            // The load weight header follows the weight mode. In kg mode the CTNW column comes
            // right after it, and in other modes the unitized weight and coefficient come between.
            SPTextBoxMesureColumn col_weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_LOAD_WEIGHT", "Vehicle");
            col_weight.VideSiZero = false;
            col_weight.Unite = Param.Unite;
            col_weight.Type = MeasurementType.Poids;
            col_weight.AffichageUnite = true;
            col_weight.HeaderText = GetWeightHeader();
            dgv.Columns.Add(col_weight);
            // Unitized weight and coefficient columns only exist when the weight type is not
            // kilograms. The Visible test inside this block is therefore always true.
            if (ValvoNia.Base.Param.ShpWeightType != WeightType.kg)
            {
                var col_UnitizedWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_MODULE_WEIGHT", "Vehicle");
                col_UnitizedWeight.VideSiZero = false;
                col_UnitizedWeight.Unite = Param.Unite;
                col_UnitizedWeight.Type = MeasurementType.Poids;
                col_UnitizedWeight.AffichageUnite = true;
                col_UnitizedWeight.HeaderText = Traduction.TradWord("Header_UnitizedWeight");
                col_UnitizedWeight.Visible = !(ValvoNia.Base.Param.ShpWeightType == WeightType.kg);
                dgv.Columns.Add(col_UnitizedWeight);
                // This coefficient column takes its header from GetWeightCoeffHeader and does not
                // set ReadOnly, unlike the one AddCoeffColumn builds for the read-only grids.
                var col_Coeff = SP_DataGridViewColumn.AddTextBoxMesureColumn("Coeff", "Vehicle");
                col_Coeff.HeaderText = GetWeightCoeffHeader();
                col_Coeff.VideSiZero = false;
                col_Coeff.Unite = Param.Unite;
                col_Coeff.Type = MeasurementType.Poids;
                col_Coeff.AffichageUnite = true;
                dgv.Columns.Add(col_Coeff);
            }

            // CTNW and maximum wood are weight measures with translated headers. They are added in
            // every weight mode.
            SPTextBoxMesureColumn col_Ctnw = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_CTNW", "Vehicle");
            col_Ctnw.HeaderText = Traduction.TradWord("Header_Ctnw");
            col_Ctnw.VideSiZero = false;
            col_Ctnw.Unite = Param.Unite;
            col_Ctnw.Type = MeasurementType.Poids;
            col_Ctnw.AffichageUnite = true;
            dgv.Columns.Add(col_Ctnw);
            SPTextBoxMesureColumn col_Maxwood = SP_DataGridViewColumn.AddTextBoxMesureColumn("Vehicle.VEH_MAXWOOD", "Vehicle");
            col_Maxwood.HeaderText = Traduction.TradWord("Header_MaxWood");
            col_Maxwood.VideSiZero = false;
            col_Maxwood.Unite = Param.Unite;
            col_Maxwood.Type = MeasurementType.Poids;
            col_Maxwood.AffichageUnite = true;
            dgv.Columns.Add(col_Maxwood);
            // The owner name comes from an "OnStockOwner" alias field, with a header from its own
            // translation key.
            DataGridViewColumn col_onstockowner = SP_DataGridViewColumn.AddTextBoxColumn("OnStockOwner.OwnerName", "Vehicle");
            col_onstockowner.HeaderText = Traduction.TradWord("Header_OnStockOwner");
            dgv.Columns.Add(col_onstockowner);
            // Editing rights come from the shipping manager function assigned to the current user.
            dgv.Function = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainShippingManager");
            // Both HTML file columns are linked to "Vehicle.VEH_ID" and pass true as the third
            // argument.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_HTML_FILE", "Vehicle.VEH_ID", true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_DPL_HTMLFILE", "Vehicle.VEH_ID", true));
            // The uppercase name column is registered for search, and the column context menu is
            // enabled once all columns exist.
            dgv.SetColumnRecherche(col_name);
            dgv.ShowColumnContextMenu = true;
        }
        /// <summary>
        /// Builds the carriage shipment grid: a shipments grid without the optional detail, check
        /// and carriage columns, plus carriage, warehouse and country columns placed before the
        /// weight.
        /// </summary>
        internal static void CarriageShipments(SP_DataGridView dgv)
        {
            // Arguments: with comments, set Function, with project column, and without detail
            // quantity, shipment check, carriage status or carriage name columns.
            Shipments(dgv, true, true, true, false, false, false, false);
            // Shipments must have run first, because the "SHP_WEIGHT" column it adds is the
            // anchor. The carriage columns are inserted just before the weight, in order, by
            // incrementing the index after each insert.
            int index = dgv.Columns["SHP_WEIGHT"].Index;
            // Worked example with electronic document management off: Shipments leaves status 0,
            // inspection 1, name 2, project 3 and weight 4. The six inserts then fill indexes 4 to
            // 9 in order, and SHP_WEIGHT ends at index 10. With that option on, the attachment
            // column moves everything one place right.
            DataGridViewColumn col_carName = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_NAME", "Vehicle");
            dgv.Columns.Insert(index++, col_carName);
            DataGridViewColumn col_carCode = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_CODE", "Vehicle");
            dgv.Columns.Insert(index++, col_carCode);
            DataGridViewColumn col_registration = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_REGISTRATION", "Vehicle");
            dgv.Columns.Insert(index++, col_registration);
            // Source and destination warehouses both read STP_NAME, through separate aliases, so
            // the loader must supply both aliased fields.
            DataGridViewColumn col_SrcWarehouse = SP_DataGridViewColumn.AddTextBoxColumn("SrcWarehouse.STP_NAME", "Vehicle");
            dgv.Columns.Insert(index++, col_SrcWarehouse);
            DataGridViewColumn col_DestWarehouse = SP_DataGridViewColumn.AddTextBoxColumn("DestWarehouse.STP_NAME", "Vehicle");
            dgv.Columns.Insert(index++, col_DestWarehouse);
            // countryTable stays null, so the search column gets no preloaded lookup table.
            NormeLin.Base.Country.Country_Table countryTable = null;
            // Country name and code come from the "Country" table, and the search column is built
            // without a preloaded list.
            var col_country = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Country.CTR_NAME", "Country.CTR_CODE", "Country", countryTable);
            dgv.Columns.Insert(index++, col_country);
        }
        /// <summary>
        /// Builds a status summary grid for carriages. The columns are bound to computed status
        /// fields.
        /// </summary>
        internal static void CarriageStatus(ElnoRa.SP_DataGridView dgv)
        {
            // Builds a status summary for carriages. The header is taken from "header_Carriage"
            // rather than from the field name.
            var col_num = SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_NAME", "Vehicle.VEH_CODE");
            col_num.HeaderText = Traduction.TradWord("header_Carriage");
            dgv.Columns.Add(col_num);

            {
                // The project column gets a fixed width of 120. PackageStatus and ShipmentStatus
                // do the same for their project columns.
                DataGridViewColumn col = SP_DataGridViewColumn.AddTextBoxColumn("ProjectInShipment", "Vehicle.VEH_CODE");
                col.Width = 120;
                dgv.Columns.Add(col);
            }

            // The full weight, unitized weight and weight status columns share "CarriageWeight" as
            // their second argument, while the package status pairs with "CurPackageDate".
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FullCarriageWeight", "CarriageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CarriageUnitizedWeight", "CarriageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurWeightStatus", "CarriageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurPackageStatus", "CurPackageDate"));
            // The final status column is bound to "StatusCarriage" and gets the shared "h_Status"
            // header, as the package and shipment status grids do.
            var col_status = SP_DataGridViewColumn.AddTextBoxColumn("StatusCarriage", "CarriagePackageRuleTolerance");
            col_status.HeaderText = Traduction.TradWord("h_Status");
            dgv.Columns.Add(col_status);
        }
        /// <summary>
        /// Builds the packages grid. isPackageCreation and addDetQty choose which quantity column
        /// appears: the creation quantity with a minimum of 1, the detail quantity, or the packing
        /// item quantity with a minimum of 0. isPackageCreation takes precedence.
        /// </summary>
        internal static void Packages(SP_DataGridView dgv, PackageType_Table packageTypeTable = null, bool isPackageCreation = true, bool addDetQty = false)
        {
            // The first two image columns both use the PackageStatus image type, one bound to the
            // package ID with a progress header and one bound to PKG_STATUS.
            var col_statut = SP_DataGridViewColumn.AddImageColumn("PACKAGES.PKG_ID", SP_ImageColumnType.PackageStatus, true, ValvoNia.Base.Traduction.TradWord("header_Progress"));
            dgv.Columns.Add(col_statut);
            col_statut.Frozen = true;
            var col_pkgStatus = SP_DataGridViewColumn.AddImageColumn("PACKAGES.PKG_STATUS", SP_ImageColumnType.PackageStatus, true, Traduction.TradWord("Header_PackageStatus"));
            dgv.Columns.Add(col_pkgStatus);
            col_pkgStatus.Frozen = true;
            var col_inspection = SP_DataGridViewColumn.AddImageColumn("PACKAGES.PKG_INSPECTION", SP_ImageColumnType.PackageInspection, true, Traduction.TradWord("Header_QualityCode"));
            dgv.Columns.Add(col_inspection);
            col_inspection.Frozen = true;
            // The package picture uses the BinaryImage type, so the cells render image data from
            // PKG_IMAGE. It is the last always-present frozen image column.
            var col_Image = SP_DataGridViewColumn.AddImageColumn("PACKAGES.PKG_IMAGE", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("header_picturePl"));
            dgv.Columns.Add(col_Image);
            col_Image.Frozen = true;
            // The attachment column is only added when no package type table is supplied.
            if (packageTypeTable is null)
            {
                // The attachment column appears only when no package type table is given and
                // electronic document management is on. In that case it is frozen between the
                // picture and the mark.
                if (Param.ElectronicDocumentManagement)
                {
                    var col = SP_DataGridViewColumn.AddImageColumn("PACKAGES.PKG_EDM", SP_ImageColumnType.Attachment, true, Traduction.TradWord("Header_SpDocEdm"));
                    col.Frozen = true;
                    dgv.Columns.Add(col);
                }
            }

            // The mark is frozen and is the column later passed to SetColumnRecherche. The
            // quantity column chosen below may extend the frozen block.
            DataGridViewColumn col_mark = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_MARK", "PKG_DISPLAY_NAME");
            dgv.Columns.Add(col_mark);
            col_mark.Frozen = true;

            // part quantity associated to packaging or director for items available
            if (isPackageCreation)
            {
                // Example: Packages(dgv) adds the frozen PKG_QTY input with minimum 1.
                // Packages(dgv, null, false, true) adds the frozen PKG_DET_QTY text column.
                // Packages(dgv, null, false, false) adds PLITEM.PLM_QTY_NB with minimum 0, which
                // is not frozen, so in that mode the frozen block ends at the mark.
                var col_qte = new ElnoRa.IntegerInputColumn();
                col_qte.MinValue = 1;
                col_qte.Name = "PACKAGES.PKG_QTY";
                col_qte.DataPropertyName = "PACKAGES.PKG_QTY";
                col_qte.HeaderText = ValvoNia.Base.Traduction.TradWord("h_Quantity");
                col_qte.Frozen = true;
                dgv.Columns.Add(col_qte);
            }
            else if (addDetQty)
            {
                // The detail quantity is a plain text column frozen after being added, so it stays
                // visible beside the mark.
                var col_detQty = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_DET_QTY", "PKG_DET_QTY");
                dgv.Columns.Add(col_detQty);
                col_detQty.Frozen = true;
            }
            else
            {
                // Name and DataPropertyName are both "PLITEM.PLM_QTY_NB", so the column binds to
                // the packing item quantity rather than the package quantity.
                var col_pLmode = new ElnoRa.IntegerInputColumn();
                col_pLmode.MinValue = 0;
                col_pLmode.Name = "PLITEM.PLM_QTY_NB";
                col_pLmode.DataPropertyName = "PLITEM.PLM_QTY_NB";
                col_pLmode.HeaderText = ValvoNia.Base.Traduction.TradWord("h_Quantity");
                dgv.Columns.Add(col_pLmode);
            }

            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DPS.DPS_NAME", "PKG_DISPLAY_NAME"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ORS.ORS_NAME", "PKG_DISPLAY_NAME"));
            // Package type search is limited to the types of the current company.
            var col_packagetypename = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PackageType.PT_NAME", "PackageType.PT_CODE", "PackageType.PT_NAME", PackageType_Factory.sRequetePackageTypeForCompany(CurrentCompany.ID), packageTypeTable, 0);
            // packageTypeTable, possibly null, is handed to the search column here as well, so the
            // same argument that suppresses the attachment column also supplies this lookup list.
            dgv.Columns.Add(col_packagetypename);
            // The weight header follows the weight mode. In kg mode the total weight column comes
            // right after it.
            SPTextBoxMesureColumn col_weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_WEIGHT", "PKG_DISPLAY_NAME");
            col_weight.VideSiZero = false;
            col_weight.Unite = Param.Unite;
            col_weight.Type = MeasurementType.Poids;
            col_weight.AffichageUnite = true;
            col_weight.HeaderText = GetWeightHeader();
            dgv.Columns.Add(col_weight);
            if (ValvoNia.Base.Param.ShpWeightType != WeightType.kg)
            {
                var col_UnitizedWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_MODULE_WEIGHT", "PKG_DISPLAY_NAME");
                col_UnitizedWeight.VideSiZero = false;
                col_UnitizedWeight.Unite = Param.Unite;
                col_UnitizedWeight.Type = MeasurementType.Poids;
                col_UnitizedWeight.AffichageUnite = true;
                col_UnitizedWeight.HeaderText = Traduction.TradWord("Header_UnitizedWeight");
                col_UnitizedWeight.Visible = !(ValvoNia.Base.Param.ShpWeightType == WeightType.kg);
                dgv.Columns.Add(col_UnitizedWeight);
                // The coefficient here is bound to "Coeff" like the other grids' coefficient
                // columns, with a mode-dependent header and no ReadOnly setting.
                var col_Coeff = SP_DataGridViewColumn.AddTextBoxMesureColumn("Coeff", "PKG_DISPLAY_NAME");
                col_Coeff.HeaderText = GetWeightCoeffHeader();
                col_Coeff.VideSiZero = false;
                col_Coeff.Unite = Param.Unite;
                col_Coeff.Type = MeasurementType.Poids;
                col_Coeff.AffichageUnite = true;
                dgv.Columns.Add(col_Coeff);
            }

            // Total weight has its own translated header in every mode, while the tare weight
            // below keeps the factory's default header.
            SPTextBoxMesureColumn col_totalWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_TOTALWEIGHT", "PKG_DISPLAY_NAME");
            col_totalWeight.HeaderText = Traduction.TradWord("Header_TotalWeight");
            col_totalWeight.VideSiZero = false;
            col_totalWeight.Unite = Param.Unite;
            col_totalWeight.Type = MeasurementType.Poids;
            col_totalWeight.AffichageUnite = true;
            dgv.Columns.Add(col_totalWeight);
            SPTextBoxMesureColumn col_tareWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_TARE_WEIGHT", "PKG_DISPLAY_NAME");
            col_tareWeight.VideSiZero = false;
            col_tareWeight.Unite = Param.Unite;
            col_tareWeight.Type = MeasurementType.Poids;
            col_tareWeight.AffichageUnite = true;
            dgv.Columns.Add(col_tareWeight);
            // Width, length and height are distance measures. Note the order here is width,
            // length, height, while PackageComposition uses the same order with different link
            // arguments.
            SPTextBoxMesureColumn col_width = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_WIDTH", "PKG_DISPLAY_NAME");
            col_width.VideSiZero = false;
            col_width.Unite = Param.Unite;
            col_width.Type = MeasurementType.Distance;
            col_width.AffichageUnite = true;
            dgv.Columns.Add(col_width);
            SPTextBoxMesureColumn col_length = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_LENGTH", "PKG_DISPLAY_NAME");
            col_length.VideSiZero = false;
            col_length.Unite = Param.Unite;
            col_length.Type = MeasurementType.Distance;
            col_length.AffichageUnite = true;
            dgv.Columns.Add(col_length);
            SPTextBoxMesureColumn col_height = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_HEIGHT", "PKG_DISPLAY_NAME");
            col_height.VideSiZero = false;
            col_height.Unite = Param.Unite;
            col_height.Type = MeasurementType.Distance;
            col_height.AffichageUnite = true;
            dgv.Columns.Add(col_height);
            // The package date shares the day-month-year format built from the culture, as every
            // date column in this file does.
            var col_date = SP_DataGridViewColumn.AddDateTimeColumn("PACKAGES.PKG_DATE", "PKG_DISPLAY_NAME", true);
            col_date.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_date.HeaderText = Traduction.TradWord("Header_PackageDate");
            dgv.Columns.Add(col_date);
            // Creator and modifier are both tagged "User". Their second arguments point at the
            // user name and the user login respectively.
            DataGridViewColumn col_creator = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_CREATOR", "Users.USR_NAME", true);
            col_creator.HeaderText = Traduction.TradWord("Header_CreatedBy");
            col_creator.Tag = "User";
            dgv.Columns.Add(col_creator);
            DataGridViewColumn col_modifier = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_MODIFIER", "Users.USR_LOGIN", true);
            col_modifier.HeaderText = Traduction.TradWord("Header_ModifiedBy");
            col_modifier.Tag = "User";
            dgv.Columns.Add(col_modifier);
            var col_Comment = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_COMMENT", "PKG_DISPLAY_NAME");
            // Comment lengths are capped at the package table's comment length.
            col_Comment.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(col_Comment);
            var col_AppName = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_APPNAME", "PKG_DISPLAY_NAME");
            // The application name and the second comment reuse PKG_CMT_LENGTH, so all three text
            // columns share one input limit.
            col_AppName.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(col_AppName);
            var col_Comment2 = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_COMMENT2", "PKG_DISPLAY_NAME");
            col_Comment2.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(col_Comment2);
            // This name column passes the two extra false arguments that the assemblies comment
            // column also uses.
            var col_zonefabsyracuse = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_NAME_SYRACUSE", "PKG_DISPLAY_NAME", true, false, false);
            dgv.Columns.Add(col_zonefabsyracuse);
            // If both lookups return null, Function stays null. The two ID columns below are then
            // added in either case.
            dgv.Function = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainShippingManager");
            // Falls back to the packaging manager function when the user has no shipping manager
            // function.
            if (dgv.Function is null)
                dgv.Function = ValvoNia.Base.CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainPackagingManager");
            // The order and project ID columns are added after the Function and pass true as the
            // third argument.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DptsOrders.DORS_ID", "PACKAGES", true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Projects.PCT_ID", "PACKAGES", true));
            dgv.SetColumnRecherche(col_mark);
            dgv.ShowColumnContextMenu = true;
        }
        /// <summary>
        /// Builds the package status summary, laid out like CarriageStatus but with package fields
        /// and a "h_Package" header on the first column.
        /// </summary>
        internal static void PackageStatus(ElnoRa.SP_DataGridView dgv)
        {
            var col_num = SP_DataGridViewColumn.AddTextBoxColumn("Packages.PKG_MARK", "Packages.PKG_ID");
            col_num.HeaderText = Traduction.TradWord("h_Package");
            dgv.Columns.Add(col_num);

            {
                DataGridViewColumn col = SP_DataGridViewColumn.AddTextBoxColumn("ProjectInShipment", "Packages.PKG_ID");
                col.Width = 120;
                dgv.Columns.Add(col);
            }

            // Unlike the carriage and shipment status grids there is no full weight column, and a
            // "PackageCoeff" column follows the unitized weight.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurWeightStatus", "PackageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PackageUnitizedWeight", "PackageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PackageCoeff", "PackageWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurPackageStatus", "CurPackageDate"));
            var col_status = SP_DataGridViewColumn.AddTextBoxColumn("StatusPackage", "PackageRuleTolerance");
            col_status.HeaderText = Traduction.TradWord("h_Status");
            dgv.Columns.Add(col_status);
        }
        /// <summary>
        /// Describes a progress monitor column to be created later. Each new instance takes the
        /// next value of a static counter as its Order, so instances are numbered in creation order
        /// across the whole process.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Order={Order}, Name={Name}")]
        internal class ProgressMonitorColumnDescriptor
        {
            /// <summary>
            /// Shared by all descriptors and never reset, so Order keeps rising across every screen
            /// that creates descriptors during the process lifetime.
            /// </summary>
            private static int orderCounter;
            private Func<int, int, DataView> getPMDataHandler;

            /// <summary>
            /// A caller-supplied delegate that takes two int arguments and returns a DataView.
            /// Create does not read it.
            /// </summary>
            public Func<int, int, DataView> GetPMDataHandler
            {
                get
                {
                    return getPMDataHandler;
                }

                set
                {
                    getPMDataHandler = value;
                }
            }

            private string headerText;

            public string HeaderText
            {
                get
                {
                    return headerText;
                }

                set
                {
                    headerText = value;
                }
            }

            private string name;

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            private int order;

            public int Order
            {
                get
                {
                    return order;
                }

                set
                {
                    order = value;
                }
            }

            /// <summary>
            /// orderCounter starts at 0 and the compound assignment yields the new value, so the
            /// first descriptor gets Order 1, the second Order 2, and so on.
            /// </summary>
            public ProgressMonitorColumnDescriptor()
            {
                // The counter is static and is not synchronized.
                Order = orderCounter += 1;
            }

            /// <summary>
            /// Creates the column bound to ISHP_MARK. Name is used both as the column name and as
            /// the progress data property.
            /// </summary>
            public ProgressMonitorColumn Create()
            {
                // Each call returns a new column. Order and GetPMDataHandler are not copied onto
                // it; only HeaderText and Name carry over.
                var col = new ProgressMonitorColumn();
                {
                    col.HeaderText = HeaderText;
                    col.DataPropertyName = "ISHP_MARK";
                    col.ProgressDataPropertyName = Name;
                    col.Name = Name;
                }

                return col;
            }
        }

        /// <summary>
        /// Builds the read-only parts grid. Its layout follows the assemblies grid.
        /// </summary>
        internal static void Parts(SP_DataGridView dgv, System.Windows.Forms.ImageList ImagesStatutPieces)
        {
            // The Function and row flags match Assemblies. The part check column below is the one
            // cell type that stays editable.
            dgv.Function = Function.ReadOnlyFunction();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowDrop = false;
            if (ValvoNia.Base.Param.GestionProduit)
            {
                // With product management on, the status image becomes the leftmost frozen column.
                // Without it, the hidden PD code column is first.
                var col_statut = ElnoRa.SP_DataGridViewColumn.AddImageColumn("DptsOrders.DORS_ID", SP_ImageColumnType.Status, true, ValvoNia.Base.Traduction.TradWord("header_Progress"));
                col_statut.Frozen = true;
                dgv.Columns.Add(col_statut);
            }

            // The PD and SD code columns are frozen but hidden.
            DataGridViewColumn col_pd = SP_DataGridViewColumn.AddTextBoxColumn("PD_CODE", "PST_PART.PST_CODE", true);
            col_pd.Frozen = true;
            col_pd.Visible = false;
            dgv.Columns.Add(col_pd);
            // The assembly column, linked to "PIECES.ISHP_ID", stays frozen and visible, so the
            // frozen block runs through the hidden SD code column.
            DataGridViewColumn col_asm = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_ASSEMBLY", "PIECES.ISHP_ID", true);
            col_asm.Frozen = true;
            dgv.Columns.Add(col_asm);
            DataGridViewColumn col_statutd = SP_DataGridViewColumn.AddTextBoxColumn("PST_PART.PST_NAME", "PST_PART.PST_CODE", true);
            col_statutd.Frozen = true;
            dgv.Columns.Add(col_statutd);
            DataGridViewColumn col_mark = SP_DataGridViewColumn.AddTextBoxColumn("PIECES.ISHP_MARK", "PST_PART.PST_NAME", true);
            col_mark.Frozen = true;
            dgv.Columns.Add(col_mark);
            DataGridViewColumn col_sd = SP_DataGridViewColumn.AddTextBoxColumn("SD_CODE", "PIECES.ISHP_SD", true);
            col_sd.Frozen = true;
            col_sd.Visible = false;
            dgv.Columns.Add(col_sd);
            // Parts quantity binds to "PIECES.ISHP_QTY" with minimum 0. Its Name matches so it can
            // be found by that string.
            var col_qty = new ElnoRa.IntegerInputColumn();
            col_qty.MinValue = 0;
            col_qty.Name = "PIECES.ISHP_QTY";
            col_qty.DataPropertyName = "PIECES.ISHP_QTY";
            col_qty.HeaderText = Traduction.TradWord("h_Quantity");
            dgv.Columns.Add(col_qty);
            // Same pattern as the assemblies progress column but keyed by pmcPartProdName. It
            // starts hidden and is opened through the hide-column menu registered at the end.
            var col_progress = new ProgressMonitorColumn();
            col_progress.Name = pmcPartProdName;
            col_progress.ProgressDataPropertyName = pmcPartProdName;
            col_progress.DataPropertyName = "ISHP_MARK";
            col_progress.HeaderText = Traduction.TradWord("Header_Progress");
            col_progress.Visible = false;
            dgv.Columns.Add(col_progress);
            // Barcode and order number columns are linked to their "PIECES." fields and pass true
            // as the third argument.
            DataGridViewColumn col_ref = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_BARCODE", "PIECES.ISHP_BARCODE", true);
            dgv.Columns.Add(col_ref);
            DataGridViewColumn col_numOf = SP_DataGridViewColumn.AddTextBoxColumn("Pieces.ISHP_NUM_OF", "PIECES.ISHP_OF", true);
            dgv.Columns.Add(col_numOf);
            {
                // Names are empty here. Name and DataPropertyName are set explicitly just below.
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Poids;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                col.Name = "ISHP_WEIGHT";
                col.DataPropertyName = "ISHP_WEIGHT";
                col.HeaderText = GetWeightHeader();
                dgv.Columns.Add(col);
                // Called inside the weight block, so in modes other than kg the coefficient sits
                // right after the part weight, linked to the part status name.
                AddCoeffColumn(dgv, "PST_PART.PST_NAME");
            }

            {
                // Parts have length and width measure columns only, bound to unprefixed field
                // names.
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("PIECES.ISHP_LENGTH", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Distance;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                col.DataPropertyName = "ISHP_LENGTH";
                dgv.Columns.Add(col);
            }

            {
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("PIECES.ISHP_WIDTH", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Distance;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                col.DataPropertyName = "ISHP_WIDTH";
                dgv.Columns.Add(col);
            }

            var col_numLot = SP_DataGridViewColumn.AddTextBoxColumn("PIECES.ISHP_NUM_LOT", "", true);
            dgv.Columns.Add(col_numLot);
            var col_PartEx = SP_DataGridViewColumn.AddTextBoxColumn("PIECES.ISHP_EXTERNALREF", "", true);
            dgv.Columns.Add(col_PartEx);
            {
                // The part volume column, like the assembly one, leaves ReadOnly at the factory
                // setting.
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("PIECES.ISHP_CUBATURE", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Volume;
                col.AffichageUnite = true;
                dgv.Columns.Add(col);
            }

            // The start date links to the part ID and the finish date to the part status code.
            // Both carry Tag "Date".
            var col_start = SP_DataGridViewColumn.AddDateTimeColumn("PIECES.ISHP_START", "PIECES.ISHP_ID", true);
            col_start.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_start.HeaderText = Traduction.TradWord("Header_StartDate");
            col_start.Tag = "Date";
            dgv.Columns.Add(col_start);
            var col_finish = SP_DataGridViewColumn.AddDateTimeColumn("PIECES.ISHP_FINISH", "PST_PART.PST_CODE", true);
            col_finish.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_finish.HeaderText = Traduction.TradWord("Header_FinishDate");
            col_finish.Tag = "Date";
            dgv.Columns.Add(col_finish);
            // The file name column uses the two extra false arguments and is the column later
            // registered as hideable.
            var col_PartTrf = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_BILLET_FILENAME", "PST_PART.PST_NAME", true, false, false);
            dgv.Columns.Add(col_PartTrf);
            if (Param.bPhase)
            {
                var col_phase = SP_DataGridViewColumn.AddTextBoxColumn("Phase.PHA_NAME", "Phase.PHA_CODE", true);
                dgv.Columns.Add(col_phase);
                var col_job = SP_DataGridViewColumn.AddTextBoxColumn("Job.JOB_NAME", "Job.JOB_CODE", true);
                dgv.Columns.Add(col_job);
            }

            if (Param.GestionRevision)
            {
                // As in Assemblies, the revision column reads "Rev" rather than the revision table
                // field.
                var col_rev = SP_DataGridViewColumn.AddTextBoxColumn("Revision.REV_NAME", "PST_PART.PST_NAME");
                col_rev.DataPropertyName = "Rev";
                dgv.Columns.Add(col_rev);
            }

            // Three custom fields pass false as the third argument. Their first arguments differ
            // from the field names in their second arguments.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ISHP_MESFAB_DFF1", "PIECES.ISHP_DFF1", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ISHP_MESFAB_DFF2", "PIECES.ISHP_DFF2", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ISHP_MESFAB_DFF3", "PIECES.ISHP_DFF3", false));
            {
                // The same three-state print column as in Assemblies, with identical values and
                // image keys, differing only in its Name.
                var col = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                col.ThreeState = true;
                col.Checked = false;
                col.CheckState = CheckState.Unchecked;
                col.CheckValueChecked = 2;
                col.CheckBoxImageChecked = ImagesStatutPieces.Images["printer"];
                col.CheckValueIndeterminate = 1;
                col.CheckBoxImageIndeterminate = ImagesStatutPieces.Images["printer_parc"];
                col.CheckValueUnchecked = 0;
                col.CheckBoxImageUnChecked = ImagesStatutPieces.Images["printer_diffpc"];
                col.HeaderText = "";
                col.DataPropertyName = "ISHP_CHECKED";
                col.Name = "PartChecked";
                col.ReadOnly = false;
                col.Width = 20;
                dgv.Columns.Add(col);
            }

            // The warning link column is bound to "PartWarningSolved" and named the same, so part
            // warnings load into it by that name.
            var col_ProjectWarningImage = new DataGridViewLinkColumn();
            col_ProjectWarningImage.HeaderText = ValvoNia.Base.Traduction.TradWord("Col_Header_ImageWarningPro");
            col_ProjectWarningImage.DataPropertyName = "PartWarningSolved";
            col_ProjectWarningImage.Name = "PartWarningSolved";
            col_ProjectWarningImage.ReadOnly = true;
            col_ProjectWarningImage.TrackVisitedState = false;
            dgv.Columns.Add(col_ProjectWarningImage);
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_PartTrf });
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_progress });
            // The part mark, not the frozen assembly or code columns, is the search column.
            dgv.SetColumnRecherche(col_mark);
        }
        /// <summary>
        /// Builds the read-only bars grid.
        /// </summary>
        internal static void Bars(SP_DataGridView dgv, System.Windows.Forms.ImageList ImagesStatutPieces)
        {
            // Bars share the read-only setup of Assemblies and Parts, with no optional status
            // image column.
            dgv.Function = Function.ReadOnlyFunction();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowDrop = false;
            // INS_NUM and ISHP_MARK are frozen, and the mark gets explicit Name and
            // DataPropertyName "ISHP_MARK" after creation.
            DataGridViewColumn col_asm = SP_DataGridViewColumn.AddTextBoxColumn("INS_NUM", "INS_ID", true);
            col_asm.Frozen = true;
            dgv.Columns.Add(col_asm);
            DataGridViewColumn col_mark = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_MARK", "ISHP_ID", true);
            col_mark.Name = "ISHP_MARK";
            col_mark.DataPropertyName = "ISHP_MARK";
            col_mark.Frozen = true;
            dgv.Columns.Add(col_mark);
            // The bar quantity is named and bound as "ISHP_QTY", without a table prefix.
            var col_qty = new ElnoRa.IntegerInputColumn();
            col_qty.MinValue = 0;
            col_qty.Name = "ISHP_QTY";
            col_qty.DataPropertyName = "ISHP_QTY";
            col_qty.HeaderText = Traduction.TradWord("h_Quantity");
            dgv.Columns.Add(col_qty);
            DataGridViewColumn col_numOf = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_NUM_OF", "ISHP_OF", true);
            dgv.Columns.Add(col_numOf);
            // The color column is linked to "ISHP_OPERATION_COLOR" and passes true as the third
            // argument.
            DataGridViewColumn col_colorl = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_COLOR", "ISHP_OPERATION_COLOR", true);
            dgv.Columns.Add(col_colorl);
            {
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("ISHP_BARLENGTH", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Distance;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                // The length column shows "TotalL", not the bar length field its header is taken
                // from.
                col.DataPropertyName = "TotalL";
                dgv.Columns.Add(col);
            }

            {
                // The nest length binds directly to "ISHP_NEST_L", the field its own first
                // argument names.
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("ISHP_NEST_L", "");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Distance;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                col.DataPropertyName = "ISHP_NEST_L";
                dgv.Columns.Add(col);
            }

            DataGridViewColumn col_material = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_NEST_MATERIAL", "", true);
            dgv.Columns.Add(col_material);
            // The nesting date has its own header key and Tag "Date".
            var col_nestDate = SP_DataGridViewColumn.AddDateTimeColumn("ISHP_NEST_DATE", "ISHP_NEST", true);
            col_nestDate.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_nestDate.HeaderText = Traduction.TradWord("Header_NestingDate");
            col_nestDate.Tag = "Date";
            dgv.Columns.Add(col_nestDate);
            {
                // The weight is named and bound as "TotItWg". In Bars no coefficient column
                // follows it in any mode.
                var col = SP_DataGridViewColumn.AddTextBoxMesureColumn("ISHP_WEIGHT", "ISHP_ITEMS");
                col.VideSiZero = false;
                col.Unite = Param.Unite;
                col.Type = MeasurementType.Poids;
                col.AffichageUnite = true;
                col.ReadOnly = true;
                col.Name = "TotItWg";
                col.DataPropertyName = "TotItWg";
                col.HeaderText = GetWeightHeader();
                dgv.Columns.Add(col);
            }

            // The file name column uses the two extra false arguments and is the one registered as
            // hideable at the end.
            var col_PartShtfer = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_EPURE_FILENAME", "ISHP_ID", true, false, false);
            dgv.Columns.Add(col_PartShtfer);
            if (Param.GestionRevision)
            {
                var col_rev = SP_DataGridViewColumn.AddTextBoxColumn("Revision.REV_NAME", "ISHP_ID");
                col_rev.DataPropertyName = "Rev";
                dgv.Columns.Add(col_rev);
            }

            {
                // The third print column uses the same values and images and is named
                // "BarChecked".
                var col = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                col.ThreeState = true;
                col.Checked = false;
                col.CheckState = CheckState.Unchecked;
                col.CheckValueChecked = 2;
                col.CheckBoxImageChecked = ImagesStatutPieces.Images["printer"];
                col.CheckValueIndeterminate = 1;
                col.CheckBoxImageIndeterminate = ImagesStatutPieces.Images["printer_parc"];
                col.CheckValueUnchecked = 0;
                col.CheckBoxImageUnChecked = ImagesStatutPieces.Images["printer_diffpc"];
                col.HeaderText = "";
                col.DataPropertyName = "ISHP_CHECKED";
                col.Name = "BarChecked";
                col.ReadOnly = false;
                col.Width = 20;
                dgv.Columns.Add(col);
            }

            // The bar warning link is bound and named "BarWarningSolved".
            var col_ProjectWarningImage = new DataGridViewLinkColumn();
            col_ProjectWarningImage.HeaderText = ValvoNia.Base.Traduction.TradWord("Col_Header_ImageWarningPro");
            col_ProjectWarningImage.DataPropertyName = "BarWarningSolved";
            col_ProjectWarningImage.Name = "BarWarningSolved";
            col_ProjectWarningImage.ReadOnly = true;
            col_ProjectWarningImage.TrackVisitedState = false;
            dgv.Columns.Add(col_ProjectWarningImage);
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_PartShtfer });
        }
        /// <summary>
        /// Builds the read-only project filter grid, with filtering and a saved layout.
        /// </summary>
        internal static void ProjectFilter(SP_DataGridView dgv)
        {
            // A read-only filter grid. The project type image is frozen as the first column.
            dgv.Function = Function.ReadOnlyFunction();
            SP_ImageColumn col_projectType = SP_DataGridViewColumn.AddImageColumn("ProjectType.PCT_TYPE_ID", SP_ImageColumnType.StdProject, true, ValvoNia.Base.Traduction.TradWord("header_TypeProject"));
            dgv.Columns.Add(col_projectType);
            col_projectType.Frozen = true;
            // Name, number and delay are plain text columns linked to project code or ID.
            DataGridViewColumn col_name = SP_DataGridViewColumn.AddTextBoxColumn("PCT_NAME", "PCT_CODE");
            dgv.Columns.Add(col_name);
            DataGridViewColumn col_num = SP_DataGridViewColumn.AddTextBoxColumn("PCT_NUMBER", "PCT_ID");
            dgv.Columns.Add(col_num);
            DataGridViewColumn col_delai = SP_DataGridViewColumn.AddTextBoxColumn("ISHP_DELAI", "PCT_CODE");
            dgv.Columns.Add(col_delai);
            // The drawing column only exists when shipment drawing info is enabled, and it sits
            // before the progress column.
            if (Param.ShipementDrawingInfo)
            {
                DataGridViewColumn col_drawing = SP_DataGridViewColumn.AddTextBoxColumn("PCT_DRAWING_INFO", "PCT_DRAWING", true);
                col_drawing.HeaderText = Traduction.TradWord("Header_DrawingInfo");
                dgv.Columns.Add(col_drawing);
            }

            {
                // Shows the project code together with its weight progress bar.
                var colPC = new ProgressMonitorColumn();
                colPC.HeaderText = Traduction.TradWord("headercode");
                colPC.DataPropertyName = "PCT_CODE";
                // The progress value is read from pmcProjectWeightName, which is also the column
                // Name, so code filling progress finds it under that constant.
                colPC.ProgressDataPropertyName = pmcProjectWeightName;
                colPC.Name = pmcProjectWeightName;
                dgv.Columns.Add(colPC);
            }

            {
                // "PROGRESS" is a read-only weight measure column. Name and DataPropertyName are
                // set explicitly after the three-argument factory call.
                var colPC = SP_DataGridViewColumn.AddTextBoxMesureColumn("PROGRESS", "PCT_CODE", true);
                colPC.VideSiZero = false;
                colPC.Unite = Param.Unite;
                colPC.Type = MeasurementType.Poids;
                colPC.AffichageUnite = true;
                colPC.ReadOnly = true;
                colPC.Name = "PROGRESS";
                colPC.DataPropertyName = "PROGRESS";
                dgv.Columns.Add(colPC);
            }

            // Filtering, saved layout and the column menu are switched on only after all columns
            // exist. AllowUserToAddRows is set last.
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Builds the shipment composition grid by building a package composition grid with the
        /// project column and then rebinding, inserting, renaming and replacing columns.
        /// </summary>
        internal static void ShipmentComposition(SP_DataGridView dgv, Project_Table projectTable = null)
        {
            // addProject is passed as true, so a frozen project name column always follows the
            // first status column and the optional icon.
            PackageComposition(dgv, true, projectTable);
            // Rebinds the first column, the package status image, to the shipment name, because
            // the composition grid is reused for shipments.
            dgv.Columns[0].DataPropertyName = "SHP_NAME";
            var col_statut = dgv.Columns["Pkg_Status"] as SP_ImageColumn;
            if (col_statut is null)
            {
                // No "Pkg_Status" column is ever named by PackageComposition, so this branch is
                // the usual path: a shipment status image is inserted at index 1, just after the
                // first status column, whose data property was switched to SHP_NAME above.
                col_statut = SP_DataGridViewColumn.AddImageColumn("SHP_ID", SP_ImageColumnType.ShipmentStatus, true, Traduction.TradWord("header_ProgressS"));
                col_statut.Frozen = true;
                dgv.Columns.Insert(1, col_statut);
            }
            else
            {
                // This branch rebinds an existing "Pkg_Status" column to SHP_ID with the shipment
                // status image type instead of inserting a new one.
                col_statut.DataPropertyName = "SHP_ID";
                col_statut.TypeColumn = SP_ImageColumnType.ShipmentStatus;
            }

            // Example with product management off: after the insert at index 1, the shipment
            // status is at 1. Inserting this quality image at index 1 puts it at 1 and moves the
            // status to 2, ahead of the project column. With product management on, the package
            // icon ends at 3.
            var col_shpcode = SP_DataGridViewColumn.AddImageColumn("SHP_NAME", SP_ImageColumnType.PackageInspection, true, ValvoNia.Base.Traduction.TradWord("Header_QualityCodeS"));
            col_shpcode.Frozen = true;
            // Inserting at col_statut.Index pushes the status column one place to the right, so
            // the quality code image sits just before it.
            dgv.Columns.Insert(col_statut.Index, col_shpcode);
            // Found by name, so it depends on the department column in PackageComposition being
            // named "DPS.DPS_NAME". If the lookup returns null, the next line throws.
            var col_depart = dgv.Columns["DPS.DPS_NAME"];
            col_depart.HeaderText = Traduction.TradWord("Header_DepartManufact");
            // The relabelled column shows the manufacturing department order name, "DORS_NAME", in
            // place of the DPS name.
            col_depart.DataPropertyName = "DORS_NAME";
            {
                // Renames the progress column that PackageComposition created as "PkgPartAvg". If
                // that name changes there, the cast returns null and this throws a
                // NullReferenceException.
                var withBlock = dgv.Columns["PkgPartAvg"] as ElnoRa.ProgressMonitorColumn;
                withBlock.Name = "ShpPartAvg";
                withBlock.ProgressDataPropertyName = "ShpPartAvg";
            }

            {
                // "PKG_QTY" is the Name given to the quantity column in PackageComposition. The
                // lookup relies on that name, not on the data property, so renaming the column
                // there breaks this line.
                var withBlock = dgv.Columns["PKG_QTY"] as IntegerInputColumn;
                // The quantity column now shows the number of packages in the shipment, and its
                // minimum stays 1.
                withBlock.DataPropertyName = "NB_PACKAGES";
                withBlock.MinValue = 1;
            }

            // This drops the last column, which with GestionRevision on is the revision column
            // PackageComposition added last, and replaces it with one bound to the shipment-level
            // revision fields. Adding any column after the revision column in PackageComposition
            // would make this remove the wrong one.
            if (Param.GestionRevision)
            {
                dgv.Columns.RemoveAt(dgv.Columns.Count - 1);
                // The replacement revision column is appended at the end, so it keeps the last
                // position the removed one had.
                var col_revision = SP_DataGridViewColumn.AddTextBoxColumn("REV_NAME", "REV_CODE");
                dgv.Columns.Add(col_revision);
            }

            // The search column is the relabelled department column, not the package mark used by
            // the package composition grid.
            dgv.SetColumnRecherche(col_depart);
        }

        /// <summary>
        /// Builds the package composition grid. ShipmentComposition reuses it and depends on the
        /// column names "PKG_QTY" and "PkgPartAvg", on the "DPS.DPS_NAME" column, and on the
        /// revision column being added last.
        /// </summary>
        internal static void PackageComposition(SP_DataGridView dgv, bool addProject = false, Project_Table projectTable = null)
        {

            // This status image is the first column, at index 0. ShipmentComposition relies on
            // that index when it rebinds it to SHP_NAME.
            var col_statut = SP_DataGridViewColumn.AddImageColumn("PKG_ID", SP_ImageColumnType.PackageStatus, true, ValvoNia.Base.Traduction.TradWord("header_Progress"));
            dgv.Columns.Add(col_statut);
            col_statut.Frozen = true;
            {
                SP_ImageColumn col_pkgicon;
                // The package icon column is only added when product management is on.
                if (ValvoNia.Base.Param.GestionProduit)
                {
                    // With product management on, the package icon comes second and is frozen,
                    // which pushes the project and mark columns one place right.
                    col_pkgicon = SP_DataGridViewColumn.AddImageColumn("ICON_MDL.PT_ICON", SP_ImageColumnType.Status, true, ValvoNia.Base.Traduction.TradWord("h_PackageIcon"));
                    col_pkgicon.Frozen = true;
                    dgv.Columns.Add(col_pkgicon);
                }
            }

            if (addProject)
            {
                DataGridViewColumn col_projectName;
                // With addProject true, the project name is frozen between the status images and
                // the package mark.
                col_projectName = SP_DataGridViewColumn.AddTextBoxColumn("Projects.PCT_NAME", "Projects.PCT_CODE");
                col_projectName.Frozen = true;
                dgv.Columns.Add(col_projectName);
            }

            // Mark, package type name and label are all frozen, so the frozen block ends at the
            // label column, which is also the search column.
            DataGridViewColumn col_mark = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_MARK", "PACKAGES.PKG_CODE");
            col_mark.Frozen = true;
            dgv.Columns.Add(col_mark);
            DataGridViewColumn col_packagetypename = SP_DataGridViewColumn.AddTextBoxColumn("PackageType.PT_NAME", "PackageType.PT_CODE");
            col_packagetypename.Frozen = true;
            dgv.Columns.Add(col_packagetypename);
            DataGridViewColumn col_libelle = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_NAME", "PKG_DISPLAY_NAME");
            col_libelle.Frozen = true;
            dgv.Columns.Add(col_libelle);
            // The Name "PKG_QTY" differs from the DataPropertyName "PACKAGES.PKG_QTY".
            // ShipmentComposition finds the column by that Name.
            var col_qte = new ElnoRa.IntegerInputColumn();
            col_qte.MinValue = 1;
            col_qte.Name = "PKG_QTY";
            col_qte.DataPropertyName = "PACKAGES.PKG_QTY";
            col_qte.HeaderText = Traduction.TradWord("h_Quantity");
            dgv.Columns.Add(col_qte);
            // Named and keyed "PkgPartAvg", hidden at first and bound to "PKG_MARK".
            // ShipmentComposition renames both to "ShpPartAvg".
            var col_progress = new ProgressMonitorColumn();
            col_progress.Name = "PkgPartAvg";
            col_progress.ProgressDataPropertyName = "PkgPartAvg";
            col_progress.DataPropertyName = "PKG_MARK";
            col_progress.HeaderText = Traduction.TradWord("Header_Progress");
            col_progress.Visible = false;
            dgv.Columns.Add(col_progress);
            DataGridViewColumn _col_PkgLang = SP_DataGridViewColumn.AddTextBoxColumn("Language.LNG_NAME", "Language.LNG_CODE");
            dgv.Columns.Add(_col_PkgLang);
            // The weight column is renamed and rebound to "PKG_WEIGHT", read-only, with the
            // mode-dependent header. The coefficient column follows it except in kg mode.
            SPTextBoxMesureColumn col_weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_WEIGHT", "PKG_DISPLAY_NAME");
            col_weight.VideSiZero = false;
            col_weight.Unite = Param.Unite;
            col_weight.Type = MeasurementType.Poids;
            col_weight.AffichageUnite = true;
            col_weight.ReadOnly = true;
            col_weight.Name = "PKG_WEIGHT";
            col_weight.DataPropertyName = "PKG_WEIGHT";
            col_weight.HeaderText = GetWeightHeader();
            dgv.Columns.Add(col_weight);
            AddCoeffColumn(dgv, "PKG_DISPLAY_NAME");
            // Width, length and height bind to unprefixed "PKG_" fields. The height links to the
            // package type code while the others link to the display name.
            SPTextBoxMesureColumn col_width = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_WIDTH", "PKG_DISPLAY_NAME");
            col_width.VideSiZero = false;
            col_width.Unite = Param.Unite;
            col_width.Type = MeasurementType.Distance;
            col_width.AffichageUnite = true;
            col_width.DataPropertyName = "PKG_WIDTH";
            dgv.Columns.Add(col_width);
            SPTextBoxMesureColumn col_length = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_LENGTH", "PKG_DISPLAY_NAME");
            col_length.VideSiZero = false;
            col_length.Unite = Param.Unite;
            col_length.Type = MeasurementType.Distance;
            col_length.AffichageUnite = true;
            col_length.DataPropertyName = "PKG_LENGTH";
            dgv.Columns.Add(col_length);
            SPTextBoxMesureColumn col_height = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_HEIGHT", "PackageType.PT_CODE");
            col_height.VideSiZero = false;
            col_height.Unite = Param.Unite;
            col_height.Type = MeasurementType.Distance;
            col_height.AffichageUnite = true;
            col_height.DataPropertyName = "PKG_HEIGHT";
            dgv.Columns.Add(col_height);
            // The sub-package and syracuse name columns pass an empty second argument.
            var col_ssPacks = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_SSPACKAGES", "");
            dgv.Columns.Add(col_ssPacks);
            DataGridViewColumn col_zonefabsyracuse = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_NAME_SYRACUSE", "");
            dgv.Columns.Add(col_zonefabsyracuse);
            SPTextBoxMesureColumn col_cubature = SP_DataGridViewColumn.AddTextBoxMesureColumn("PACKAGES.PKG_CUBATURE", "");
            col_cubature.VideSiZero = false;
            col_cubature.Unite = Param.Unite;
            col_cubature.Type = MeasurementType.Volume;
            col_cubature.AffichageUnite = true;
            dgv.Columns.Add(col_cubature);
            // The department column is created without an explicit Name. ShipmentComposition looks
            // it up under its first argument and relabels it.
            var col_nuop = SP_DataGridViewColumn.AddTextBoxColumn("DPS.DPS_NAME", "DPS.DPS_ID");
            dgv.Columns.Add(col_nuop);
            // Package and package type comments are tagged "Comment" and get their own translated
            // headers.
            DataGridViewColumn col_kgcomment = SP_DataGridViewColumn.AddTextBoxColumn("PACKAGES.PKG_COMMENT", "PACKAGES.PKG_CODE", true);
            col_kgcomment.HeaderText = Traduction.TradWord("Header_Comment");
            col_kgcomment.Tag = "Comment";
            dgv.Columns.Add(col_kgcomment);
            DataGridViewColumn col_ptcomment = SP_DataGridViewColumn.AddTextBoxColumn("PackageType.PT_COMMENT", "PackageType.PT_CODE", true);
            col_ptcomment.HeaderText = Traduction.TradWord("Header_PackageTypeComment");
            col_ptcomment.Tag = "Comment";
            dgv.Columns.Add(col_ptcomment);
            // Here the Function is assigned with no fallback, unlike Packages, and the grid flags
            // set after it make the grid non-editable with a saved layout.
            dgv.Function = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainShippingManager");
            dgv.AllowDrop = false;
            dgv.AllowUserToAddRows = false;
            // Rows can be deleted even though editing and adding are off.
            dgv.AllowUserToDeleteRows = true;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.SaveConfig = true;
            // The order, department order and project ID columns pass false as the third argument
            // and sit between the comments and the optional phase columns.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ORS.ORS_NAME", "ORS.ORS_ID", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DptsOrders.DORS_ID", "DptsOrders.DORS_NAME", false));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Projects.PCT_ID", "Projects.PCT_NAME", false));
            if (Param.bPhase)
            {
                // Phase and job lists are loaded in full through their factories each time the
                // grid is built with phases enabled.
                var col_phase = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Phase.PHA_NAME", "Phase.PHA_CODE", "Phase", NormeLin.Plm.Phase.Phase_Factory.GetAll());
                dgv.Columns.Add(col_phase);
                var col_job = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Job.JOB_NAME", "Job.JOB_CODE", "Job", NormeLin.Plm.Job.Job_Factory.GetAll());
                dgv.Columns.Add(col_job);
            }

            if (Param.GestionRevision)
            {
                DataGridViewColumn col_revision = SP_DataGridViewColumn.AddTextBoxColumn("Revision.REV_NAME", "Revision.REV_CODE");
                dgv.Columns.Add(col_revision);
            }

            // Only the progress column is registered in the hide menu, and the label column is the
            // search column.
            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { col_progress });
            dgv.SetColumnRecherche(col_libelle);
            dgv.ShowColumnContextMenu = true;
        }
        /// <summary>
        /// Builds the shipments grid. The flags add optional columns in a fixed order.
        /// CarriageShipments relies on the "SHP_WEIGHT" column existing.
        /// </summary>
        internal static void Shipments(SP_DataGridView dgv, bool showComments = true, bool setFunction = true, bool addProjectCol = true, bool addDetQty = false, bool shpChk = false, bool carSta = false, bool carNam = false)
        {
            // EditGrid is turned off before any column is added. With setFunction false, the
            // grid's existing Function is left as it was.
            dgv.EditGrid = false;
            SP_ImageColumn col_statut = SP_DataGridViewColumn.AddImageColumn("SHP_ID", SP_ImageColumnType.ShipmentStatus, true, Traduction.TradWord("header_Progress"));
            dgv.Columns.Add(col_statut);
            col_statut.Frozen = true;
            if (shpChk)
            {
                // The check image is frozen after the status column and before the optional
                // carriage status, so the frozen order matches the flag order.
                SP_ImageColumn col_check = SP_DataGridViewColumn.AddImageColumn("SHP_CHECK", SP_ImageColumnType.ShipmentCheckState, true, Traduction.TradWord("Header_Control"));
                dgv.Columns.Add(col_check);
                col_check.Frozen = true;
            }

            if (carSta)
            {
                // The carriage status column reuses the PackageInspection image type and the same
                // "Header_Control" header as the check column.
                SP_ImageColumn col_carStatus = SP_DataGridViewColumn.AddImageColumn("CAR_STATUS", SP_ImageColumnType.PackageInspection, true, Traduction.TradWord("Header_Control"));
                dgv.Columns.Add(col_carStatus);
                col_carStatus.Frozen = true;
            }

            // Quality inspection and shipment name are frozen, and the name is the column later
            // used for search.
            SP_ImageColumn col_inspection = SP_DataGridViewColumn.AddImageColumn("SHP_INSPECTION", SP_ImageColumnType.PackageInspection, true, Traduction.TradWord("Header_QualityCodeS"));
            dgv.Columns.Add(col_inspection);
            col_inspection.Frozen = true;
            DataGridViewColumn col_name = SP_DataGridViewColumn.AddTextBoxColumn("SHP_NAME", "SHIPMENT");
            dgv.Columns.Add(col_name);
            col_name.Frozen = true;
            if (carNam)
            {
                // Always added when carNam is set, before the project column.
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Vehicle.VEH_NAME", "Vehicle.VEH_CODE", true, true, true));
            }

            if (addProjectCol)
            {
                // With document management on, the attachment image is frozen ahead of the project
                // name. Freezing it also freezes any columns to its left.
                if (Param.ElectronicDocumentManagement)
                {
                    DataGridViewColumn col_edm = SP_DataGridViewColumn.AddImageColumn("Projects.PCT_EDM", SP_ImageColumnType.Attachment, true, Traduction.TradWord("Header_SpDocEdm"));
                    col_edm.Frozen = true;
                    dgv.Columns.Add(col_edm);
                }

                DataGridViewColumn col_project = SP_DataGridViewColumn.AddTextBoxColumn("Projects.PCT_NAME", "Projects.PCT_CODE");
                dgv.Columns.Add(col_project);
            }

            if (addDetQty)
            {
                // The detail quantity is frozen after being added. In a WinForms grid that also
                // freezes the columns before it, including the project column.
                DataGridViewColumn col_detQty = SP_DataGridViewColumn.AddTextBoxColumn("SHP_DET_QTY", "SHP_QTY");
                dgv.Columns.Add(col_detQty);
                col_detQty.Frozen = true;
            }

            // This weight column is found by name "SHP_WEIGHT" in CarriageShipments, so its
            // position depends on the flags above while its name must stay fixed.
            SPTextBoxMesureColumn col_weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("SHP_WEIGHT", "SHIPMENT");
            col_weight.VideSiZero = false;
            col_weight.Unite = Param.Unite;
            col_weight.Type = MeasurementType.Poids;
            col_weight.AffichageUnite = true;
            col_weight.HeaderText = GetWeightHeader();
            dgv.Columns.Add(col_weight);
            // Unitized weight and coefficient columns are only added in modes other than
            // kilograms.
            if (Param.ShpWeightType != WeightType.kg)
            {
                var col_UnitizedWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("SHP_MODULE_WEIGHT", "SHIPMENT");
                col_UnitizedWeight.VideSiZero = false;
                col_UnitizedWeight.Unite = Param.Unite;
                col_UnitizedWeight.Type = MeasurementType.Poids;
                col_UnitizedWeight.AffichageUnite = true;
                col_UnitizedWeight.HeaderText = Traduction.TradWord("Header_UnitizedWeight");
                col_UnitizedWeight.Visible = !(Param.ShpWeightType == WeightType.kg);
                dgv.Columns.Add(col_UnitizedWeight);
                var col_Coeff = SP_DataGridViewColumn.AddTextBoxMesureColumn("Coeff", "SHIPMENT");
                col_Coeff.HeaderText = GetWeightCoeffHeader();
                col_Coeff.VideSiZero = false;
                col_Coeff.Unite = Param.Unite;
                col_Coeff.Type = MeasurementType.Poids;
                col_Coeff.AffichageUnite = true;
                dgv.Columns.Add(col_Coeff);
            }

            SPTextBoxMesureColumn col_totalWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("SHP_TOTALWEIGHT", "SHIPMENT");
            col_totalWeight.HeaderText = Traduction.TradWord("Header_TotalWeight");
            col_totalWeight.VideSiZero = false;
            col_totalWeight.Unite = Param.Unite;
            col_totalWeight.Type = MeasurementType.Poids;
            col_totalWeight.AffichageUnite = true;
            dgv.Columns.Add(col_totalWeight);
            // Creation and departure dates share the culture format but carry no Tag, while
            // planned and delivery dates below are tagged "Date".
            var col_creation = SP_DataGridViewColumn.AddDateTimeColumn("SHP_DATE_CREATION", "SHIPMENT", true);
            col_creation.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_creation.HeaderText = Traduction.TradWord("Header_CreationDate");
            dgv.Columns.Add(col_creation);
            var col_departure = SP_DataGridViewColumn.AddDateTimeColumn("SHP_DATE_DEPARTURE", "SHIPMENT", true);
            col_departure.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_departure.HeaderText = Traduction.TradWord("Header_DepartureDate");
            dgv.Columns.Add(col_departure);
            var col_planned = SP_DataGridViewColumn.AddDateTimeColumn("SHP_DATE_PLANNED", "SHP_DATES", true);
            col_planned.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_planned.HeaderText = Traduction.TradWord("Header_PlannedDate");
            col_planned.Tag = "Date";
            dgv.Columns.Add(col_planned);
            var col_delivery = SP_DataGridViewColumn.AddDateTimeColumn("SHP_DATE_DELIVERY", "SHP_DELIVERY", true);
            col_delivery.CustomFormat = string.Format("d{0}MM{0}yyyy", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
            col_delivery.HeaderText = Traduction.TradWord("Header_DeliveryDate");
            col_delivery.Tag = "Date";
            dgv.Columns.Add(col_delivery);
            if (Param.ShipementDrawingInfo)
            {
                // The drawing column is read-only and bound to "DrawingInfo" rather than the
                // "SHP_DRAWING" field its header comes from.
                DataGridViewColumn col_drawing = SP_DataGridViewColumn.AddTextBoxColumn("SHP_DRAWING", "SHP_DATES");
                col_drawing.ReadOnly = true;
                col_drawing.HeaderText = Traduction.TradWord("Header_DrawingInfo");
                col_drawing.DataPropertyName = "DrawingInfo";
                dgv.Columns.Add(col_drawing);
            }

            if (Param.SubContracting)
            {
                // One subcontractor list feeds both the source and destination search columns.
                var sub = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetAllSrcDestSubContractor();
                DataGridViewColumn colSrc = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Supplier.SUP_NAME", "Supplier.SUP_CODE", "Supplier", sub);
                // Both columns are read-only and get distinct Names and data properties,
                // "SubcontractorSrc" and "SubcontractorDest", although they share one lookup list.
                colSrc.ReadOnly = true;
                colSrc.HeaderText = Traduction.TradWord("Header_SourceSubcontractor");
                colSrc.DataPropertyName = "SubcontractorSrc";
                colSrc.Name = "DbSubcontractorSrc";
                dgv.Columns.Add(colSrc);
                DataGridViewColumn colDest = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Supplier.SUP_NAME", "Supplier.SUP_CODE", "Supplier", sub);
                colDest.ReadOnly = true;
                colDest.HeaderText = Traduction.TradWord("Header_DestinationSubcontractor");
                colDest.DataPropertyName = "SubcontractorDest";
                colDest.Name = "DbSubcontractorDest";
                dgv.Columns.Add(colDest);
            }

            if (showComments)
            {
                // Each comment column is capped at SHP_CMT_LENGTH. With showComments false, the
                // HTML file column follows the optional subcontractor or drawing columns directly.
                var col_comment = SP_DataGridViewColumn.AddTextBoxColumn("SHP_COMMENT", "SHIPMENT");
                col_comment.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(col_comment);
                var col_comment2 = SP_DataGridViewColumn.AddTextBoxColumn("SHP_COMMENT2", "SHIPMENT");
                col_comment2.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(col_comment2);
                var col_comment3 = SP_DataGridViewColumn.AddTextBoxColumn("SHP_COMMENT3", "SHIPMENT");
                col_comment3.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(col_comment3);
            }

            DataGridViewColumn col_html = SP_DataGridViewColumn.AddTextBoxColumn("SHP_HTML_FILE", "SHIPMENT", true, false, false);
            dgv.Columns.Add(col_html);
            if (setFunction)
                dgv.Function = new Function(CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainShippingManager"));
            // Both ID columns link to "Projects.PCT_CODE" and pass true as the third argument.
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DptsOrders.DORS_ID", "Projects.PCT_CODE", true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Projects.PCT_ID", "Projects.PCT_CODE", true));
            dgv.SetColumnRecherche(col_name);
            dgv.ShowColumnContextMenu = true;
        }
        /// <summary>
        /// Builds the shipment status summary. It mirrors CarriageStatus with shipment fields and a
        /// "PROJECT" column instead of "ProjectInShipment".
        /// </summary>
        internal static void ShipmentStatus(ElnoRa.SP_DataGridView dgv)
        {
            var col_num = SP_DataGridViewColumn.AddTextBoxColumn("SHP_NAME", "SHP_ID");
            col_num.HeaderText = Traduction.TradWord("h_Shipment");
            dgv.Columns.Add(col_num);

            {
                DataGridViewColumn col = SP_DataGridViewColumn.AddTextBoxColumn("PROJECT", "SHP_ID");
                col.Width = 120;
                dgv.Columns.Add(col);
            }

            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FullShipmentWeight", "ShipmentWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ShipmentUnitizedWeight", "ShipmentWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurWeightStatus", "ShipmentWeight"));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CurPackageStatus", "CurPackageDate"));
            // The status column is bound to "StatStatus", paired with "RuleTolerance", and gets
            // the shared "h_Status" header.
            var col_statut = SP_DataGridViewColumn.AddTextBoxColumn("StatStatus", "RuleTolerance");
            col_statut.HeaderText = Traduction.TradWord("h_Status");
            dgv.Columns.Add(col_statut);
        }
        /// <summary>
        /// Builds the vehicle grid. The name search only offers the company's vehicles that are not
        /// tractors.
        /// </summary>
        internal static void Vehicles(SP_DataGridView dgv)
        {
            // The name search gets both a query limited to the current company's non-tractor
            // vehicles and a preloaded list of that company's vehicles. It is frozen and
            // registered for search below.
            DataGridViewColumn col_mark = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("VEH_NAME", "VEH_CODE", "Vehicle", Vehicle_Factory.sRequeteNoTractorForCompany(CurrentCompany.ID, null), Vehicle_Factory.GetByCpyId(CurrentCompany.ID, null), 0);
            col_mark.Frozen = true;
            dgv.Columns.Add(col_mark);
            // The vehicle class search is read-only and loads every class, so it only displays the
            // class here.
            var col_vtc = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("VEH_VTC_NAME", "VEH_VTC_CODE", "VTC_NAME", VehicleClass_Factory.GetAll(null));
            col_vtc.Width = 120;
            col_vtc.ReadOnly = true;
            dgv.Columns.Add(col_vtc);
            // Width and length are read-only text columns with fixed widths of 120 and 150.
            DataGridViewColumn col_width = SP_DataGridViewColumn.AddTextBoxColumn("VEH_WIDTH", "Vehicle");
            col_width.Width = 120;
            col_width.ReadOnly = true;
            dgv.Columns.Add(col_width);
            DataGridViewColumn col_length = SP_DataGridViewColumn.AddTextBoxColumn("VEH_LENGTH", "Vehicle");
            col_length.Width = 150;
            col_length.ReadOnly = true;
            dgv.Columns.Add(col_length);
            dgv.SetColumnRecherche(col_mark);
            // The Function is assigned after all columns and the search column are set.
            dgv.Function = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Ship.FormMainShippingManager");
        }
        /// <summary>
        /// Builds the subcontractor filter grid. The name column also shows the weight progress.
        /// </summary>
        internal static void SubcontractorFilter(SP_DataGridView dgv)
        {
            dgv.Function = Function.ReadOnlyFunction();
            DataGridViewColumn col_subcontractor = SP_DataGridViewColumn.AddTextBoxColumn("SUP_CODE", "SUP_ID");
            dgv.Columns.Add(col_subcontractor);
            // The subcontractor name is shown with its weight progress, keyed by
            // pmcSubcontractorWeightName for both Name and progress property.
            ProgressMonitorColumn col_supplier_name = new ProgressMonitorColumn();
            {
                var withBlock = col_supplier_name;
                withBlock.HeaderText = Traduction.TradWord("h_Subcontractor");
                withBlock.DataPropertyName = "SUP_NAME";
                withBlock.ProgressDataPropertyName = pmcSubcontractorWeightName;
                withBlock.Name = pmcSubcontractorWeightName;
            }

            dgv.Columns.Add(col_supplier_name);
            // The same filter flags as ProjectFilter, set after the two columns are added. No
            // search column is registered here.
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Builds the MEF filter grid. The company column is used for search.
        /// </summary>
        internal static void MefFilter(SP_DataGridView dgv)
        {
            dgv.Function = Function.ReadOnlyFunction();
            // The company column is frozen and registered for search before the MEF progress
            // column is added.
            DataGridViewColumn col_company = SP_DataGridViewColumn.AddTextBoxColumn("CPNY_ID", "CPY_SHORTNAME");
            col_company.Frozen = true;
            dgv.Columns.Add(col_company);
            dgv.SetColumnRecherche(col_company);
            ProgressMonitorColumn col_custom_name = new ProgressMonitorColumn();
            {
                var withBlock = col_custom_name;
                withBlock.HeaderText = Traduction.TradWord("h_Mef");
                withBlock.DataPropertyName = "MEF_NAME";
                withBlock.ProgressDataPropertyName = pmcMefWeightName;
                withBlock.Name = pmcMefWeightName;
            }

            dgv.Columns.Add(col_custom_name);
            // The customs number links to the company short name and has its own header.
            DataGridViewColumn col_cust_num = SP_DataGridViewColumn.AddTextBoxColumn("CUST_NUM", "CPY_SHORTNAME");
            col_cust_num.HeaderText = Traduction.TradWord("h_CustomNumber");
            dgv.Columns.Add(col_cust_num);
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Builds the customer filter grid with a weight progress bar per customer.
        /// </summary>
        internal static void CustomerFilter(SP_DataGridView dgv)
        {
            dgv.Function = Function.ReadOnlyFunction();
            // The company short name is the first column and is not frozen. The customer name
            // progress column is keyed by pmcCustomerWeightName.
            DataGridViewColumn col_company = SP_DataGridViewColumn.AddTextBoxColumn("CPNY_SHORTNAME", "CUS_CODE");
            dgv.Columns.Add(col_company);
            ProgressMonitorColumn col_customer_name = new ProgressMonitorColumn();
            {
                var withBlock = col_customer_name;
                withBlock.HeaderText = Traduction.TradWord("h_Customer");
                withBlock.DataPropertyName = "CUS_NAME";
                withBlock.ProgressDataPropertyName = pmcCustomerWeightName;
                withBlock.Name = pmcCustomerWeightName;
            }

            dgv.Columns.Add(col_customer_name);
            // Filtering, saved layout and the column menu are enabled after both columns exist, as
            // in the other filter grids.
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
        }
    }
}
