/*
 * Handles a package status button click and the filter helpers of the packaging screen.
 * StatusBtnClickDelegator checks the selected package rows and may ask for confirmation. It then
 * reloads their status table into SpDatabase and finds the latest recorded status or shipment date
 * with SetDateTimeEmployee. That date is the bound for the FormSetEmp dialog, and each row is
 * updated only when the dialog returns OK. The filter methods build one component filter string
 * and reapply it to the assembly view and the current component view before the grids are
 * refreshed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentStatus;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Event delegator

        /// <summary>
        /// Changes the selected packages to the clicked status after any confirmation and an
        /// employee/date dialog.
        /// </summary>
        private void StatusBtnClickDelegator(PackageStatus packageStatus)
        {
            // Clicks are ignored while tsBtnCancel is enabled.
            if (this.Form.tsBtnCancel.Enabled)
                return;
              
            var selectedPkgRows = this.Form.dgvPackages.SelectedRow.Cast<DataGridViewRow>().Select(row => row.DataBoundItem as Package_Row).ToList();

            if (selectedPkgRows.Count <= 0)
                return;

            var strPacketNameConcat = "";
            var messageImage = SP_Message_Image.Question;
            var isInvalidRow = false;
            var dialogResult = DialogResult.None;

            // One package that IsInvalid is enough to force the confirmation prompt and switch its
            // icon to a warning.
            if (selectedPkgRows.Any(pkgRow => pkgRow.IsInvalid()))
            {
                isInvalidRow = true;
                strPacketNameConcat = Traduction.TradWord("Warning: Package must have a component(s) !") + Environment.NewLine;
                messageImage = SP_Message_Image.Warning;
            }

            // Ready always prompts. Started goes ahead without a prompt unless a row is invalid.
            // Any other status with no invalid rows leaves dialogResult at None, so the method
            // returns at the Yes check.
            if (packageStatus == PackageStatus.Ready)
            {
                isInvalidRow = true;
                strPacketNameConcat += Traduction.TradWord("Warning: Package(s) not Closed") + StatusBtnTraduction(PackageStatus.Planned) + Environment.NewLine;
            }
            else if (packageStatus == PackageStatus.Started)
            {
                dialogResult = DialogResult.Yes;
            }

            if (isInvalidRow)
            {
                dialogResult = ElnoRa.MessageBox.Show(strPacketNameConcat, Traduction.TradWord("Restart Status"), messageImage, MessageBoxButtons.YesNo);
            }

            if (dialogResult != DialogResult.Yes)
                return;

            // Unregisters the previous status table before a new one is loaded, so SpDatabase only
            // holds the table for the current selection.
            if (this._packageStatusTable != null)
            {
                if (SpDatabase.Contains(this._packageStatusTable))
                {
                    SpDatabase.Remove(this._packageStatusTable);
                }
            }

            //Reset package status
            this._packageStatusTable = PackageStatus_Factory.GetByPkgIds(selectedPkgRows.Select(pkgRow => pkgRow.PKG_ID.ToInt32()).ToList());

            SpDatabase.Add(this._packageStatusTable);

            // Passes the freshly loaded table, so SetDateTimeEmployee filters it instead of
            // querying again.
            var dateTimeEmp = SetDateTimeEmployee(selectedPkgRows, this._packageStatusTable);

            var dateTimeNow = DateTime.Now;
            // Picks the later of now and dateTimeEmp. With dateTimeEmp at 10:00 and now at 09:00
            // the result is 10:00. With dateTimeEmp null the comparison is now > now, which is
            // false, so maxDT becomes null and the next line replaces it with now.
            var maxDT = (dateTimeNow > (dateTimeEmp ?? dateTimeNow)) ? (DateTime?)DateTime.Now : dateTimeEmp;
            maxDT = maxDT ?? DateTime.Now;

            using (var formSetEmp = new FormSetEmp(dateTimeEmp, (DateTime?)null, maxDT, false, true))
            {
                if (formSetEmp.ShowDialog() == DialogResult.OK)
                { 
                    // Rows are updated only when the dialog returns OK, and each one gets the
                    // values chosen in the same formSetEmp.
                    selectedPkgRows.ForEach(mefRow => UpdatePackageRowStatus(mefRow, formSetEmp));
                }
            }
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Maps a status to the suffix that names the next step, then passes it through Traduction.
        /// Any status other than Planned, Ready or Started throws.
        /// </summary>
        private string StatusBtnTraduction(PackageStatus shippingStatus)
        {
            var label = "";
            switch (shippingStatus)
            {
                case PackageStatus.Planned:
                    label = "";
                    break;
                case PackageStatus.Ready:
                    label = " >> Started";
                    break;
                case PackageStatus.Started:
                    label = " >> Closed";
                    break;
                default:
                    throw new Exception(string.Format("Package status '{0}', not supported...", shippingStatus));
            }
            return Traduction.TradWord(label);
        }

        /// <summary>
        /// Returns the latest date found among the package status rows and the status rows of
        /// shipments holding these packages, or null when there is none. Any exception is logged
        /// and the date found so far is returned.
        /// </summary>
        private DateTime? SetDateTimeEmployee(List<Package_Row> selectedPkgRows, PackageStatus_Table bsPackageStatus)
        {
            DateTime? dateTimeEmp = null;
            try
            {
                if (selectedPkgRows.Count == 0)
                    return dateTimeEmp;    
                
                // Joins the package ids as quoted values, so ids 5 and 8 give "'5', '8'". This is
                // the filter passed to SelectDataRows.
                var strInFilter = string.Join(", ", selectedPkgRows.Select(pkgRow => $"'{pkgRow.PKG_ID}'"));
                // Builds a sort on PKS_DAT with SortOrder.Descending, so the first row found has
                // the newest package status date.
                var strDescFilter = string.Format("{0} {1}",nameof(PackageStatus_Row.PKS_DAT),SortOrder.Descending);

                // Loads the status table itself when the caller passes null.
                if (bsPackageStatus == null)
                {
                    bsPackageStatus = PackageStatus_Factory.GetByPkgIds(selectedPkgRows.Select(pkgRow => pkgRow.PKG_ID.ToInt32()).ToList());
                }
                var findPackageStatusRows = bsPackageStatus.SelectDataRows(strInFilter, strDescFilter);    
                
                if (findPackageStatusRows.Length > 0)
                {
                    var readyDate = findPackageStatusRows[0].ToSpRow<PackageStatus_Row>().PKS_DAT.ToDateTime();
                    dateTimeEmp = readyDate;
                }

                var findShpmentsRows = Shipment_Factory.GetShipmentByPkgIds(selectedPkgRows.Select(selectedRow => selectedRow.PKG_ID.ToInt32()).ToList()).SelectDataRows().ToSpRow<Shipment_Row>();
                // Without shipments, only the package status date can count.
                if (findShpmentsRows.Length == 0)
                    return dateTimeEmp;

                var shipmentStatusTable = ShipmentStatus_Factory.GetByShpIds(findShpmentsRows.Select(shpRow => shpRow.SHP_ID.ToInt32()).ToList());

                var shipmentStatusRows = shipmentStatusTable.OrderByDescending(shipmentStatusRow => shipmentStatusRow.SHS_DAT.ToDateTime()).ToList();
                if (shipmentStatusRows.Count > 0)
                {
                    DateTime maxDate = shipmentStatusRows.First().SHS_DAT.ToDateTime();
                    // A comparison against a null DateTime? is false, so the explicit null check
                    // lets the first shipment date be used when no package date was found.
                    if (maxDate > dateTimeEmp || dateTimeEmp == null)
                    {
                        dateTimeEmp = maxDate;
                    }
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Error at set dateTime employee: " + ex.Message);
            }

            return dateTimeEmp;
        }

        /// <summary>
        /// Gives how many parent packages the remaining quantity of the selected composition
        /// component can fill. Returns 0 without a current detail row or a matching view row.
        /// </summary>
        private int CalcParentRowCountForPart()
        {
            if (_currentPackageDetRow == null)
                return 0;

            var selectedPackageDetRow = this.Form.dgvComposition.CurrentRow.DataBoundItem as PackageDet_Row;

            PackageComponentView_Row viewMainComponentRow = null;

            // Parts and assemblies are looked up in different view tables, each with its own
            // filter, and only when that table is loaded.
            if (selectedPackageDetRow.IsPart() && _packageDetTable.PartTable != null)
            {
                viewMainComponentRow = _packageDetTable.PartTable.FindRow(selectedPackageDetRow.GetPartFilter());
            }
            else if (selectedPackageDetRow.IsAssembly() && _packageDetTable.AssemblyTable != null)
            {
                viewMainComponentRow = _packageDetTable.AssemblyTable.FindRow(selectedPackageDetRow.GetAssemblyFilter());
            }

            int totalPkgCmp = 0;

            if (viewMainComponentRow != null)
            {
                // Integer division, so a QTY_LFT of 7 with a PKG_QTY of 2 gives 3 and the
                // remainder is dropped.
                totalPkgCmp = viewMainComponentRow.QTY_LFT.ToInt32() / this._currentPackageRow.PKG_QTY.ToInt32();
            }

            return totalPkgCmp;
        }

        /// <summary>
        /// Reapplies the filters after the filter list changes, then refreshes both grids for the
        /// current package.
        /// </summary>
        private void FormPackageManager_ItemFilterListChanged()
        {
            SetFilterRootQtyTable();
            SetFilterPackageComponenetViewTable();

            if (_currentPackageRow != null)
            {
                if (_packageDetTable != null)
                {
                    // An empty detail table after filtering means the current package has no
                    // components left, so PKG_CMP is set to 0.
                    if (_packageDetTable.Count == 0)
                    {
                        _currentPackageRow.PKG_CMP = 0;
                    }
                }

                this.Form.dgvPackages.Refresh();
                RefreshDGVPackageComposition();
            }
        }

        private void SetFilterRootQtyTable()
        {            
            if (_packageAssemblyViewTable == null)
                return;

            // The assembly view is left unfiltered while MefFilter is active.
            if (_filter == MainShippingFilter.MefFilter)
                return;
            
            string strComponentFilter = GetAllComponentFilter();

            // Setting the same filter again might not trigger filtering, so DoFilterAndSort forces
            // the view to be evaluated again with the unchanged string.
            if (_packageAssemblyViewTable.Filter != strComponentFilter)
            {
                _packageAssemblyViewTable.Filter = strComponentFilter;
            }
            else
            {
                _packageAssemblyViewTable.DoFilterAndSort();
            }

            SetFilterComponentQty();
        }

        /// <summary>
        /// Applies the shared component filter to the current component view the same way, then
        /// updates the fab job detail filter. Does nothing when no view is current.
        /// </summary>
        private void SetFilterPackageComponenetViewTable()
        {
            var packageComponentViewTable = getCurrentComponentView();

            if (packageComponentViewTable == null)
                return;

            string strFilter = GetAllComponentFilter();

            if (packageComponentViewTable.Filter != strFilter)
            {
                packageComponentViewTable.Filter = strFilter;
            }
            else
            {
                packageComponentViewTable.DoFilterAndSort();
            }

            SetFilterPackageDetailFabJobTable();
        }

        /// <summary>
        /// Returns the binding source for the active filter mode and sets filterColumn to the
        /// column it filters on. AnyFilter returns null for both, and an unlisted mode returns null
        /// without changing filterColumn.
        /// </summary>
        private BindingSource GetFilterBindingSource(ref string filterColumn)
        {
            switch (_filter)
            {
                case MainShippingFilter.AnyFilter:
                    filterColumn = null;
                    return null;
                case MainShippingFilter.ProjectFilter:
                    filterColumn = nameof(PackageComponentView_Row.COM_ID);
                    return this.Form.bsProject;
                case MainShippingFilter.MefFilter:
                    filterColumn = nameof(PackageComponentView_Row.JOB_ID);
                    return this.Form.bsFabJobTable;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Starts from an empty string and lets AddProjectFilter and then AddMefFilter add their
        /// conditions through the ref argument.
        /// </summary>
        private string GetPackageFilter()
        {
            string strFilter = "";

            AddProjectFilter(ref strFilter);
            AddMefFilter(ref strFilter);

            return strFilter;
        }

        private string GetAllComponentFilter()
        {
            string strComponentFilter = "";

            AddProjectFilter(ref strComponentFilter);
            AddMefFilter(ref strComponentFilter);

            return strComponentFilter;
        }

        #endregion
    }
}
