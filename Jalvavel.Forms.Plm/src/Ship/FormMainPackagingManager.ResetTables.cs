/*
 * Manages actions of the main packaging form: it drops cached view tables and the current package
 * row, opens the package editor, trims quantity increases that exceed the remaining component
 * stock, handles double-clicks on detail grids, runs barcode scan input, and takes back the
 * quantity and weight contribution of a set of package detail rows. OpenFormPackage passes the
 * shared package tables and the current row to a FormPackageManager. It attaches
 * OnActValidateQtyEvent only while that modal editor is open, so quantity proposals are checked
 * against QTY_LFT of the part and assembly views. SuspendBindingNormeLinBase is set before the
 * editor and scanner dialogs are opened, and ScanningBarCodeInput clears it again in its finally
 * block.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using Traduction = ValvoNia.Base.Traduction;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageType;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Jalvavel.Forms.Plm.Ship.FormMainPackaging;
using static Jalvavel.Forms.Plm.Ship.FormPackageManager;
 
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        /// <summary>
        /// Clears the assembly, part and component view table fields so later code sees them as not
        /// loaded; the null checks do not change the outcome, since each field ends null either
        /// way.
        /// </summary>
        private void ResetTables()
        {
            if (_packageAssemblyViewTable != null) _packageAssemblyViewTable = null;
            if (_packagePartViewTable != null) _packagePartViewTable = null;
            if (_packageComponentViewTable != null) _packageComponentViewTable = null; 
        }
        private void ResetRow()
        {
            _currentPackageRow = null;
        }
        private void OpenFormPackage()
        {
            DateTime? minDate = null;
            // tsBtnCancel is tested twice: ForceUserToSave gets its chance to run first, and the
            // editor opens only if the button is disabled afterwards.
            if (form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }
            if (!form.tsBtnCancel.Enabled)
            {
                SuspendBindingNormeLinBase = true;
                // Both ids default to -1. For example, outside the MEF filter with _lastPosition
                // equal to 0, wsId stays -1.
                int id = -1, wsId = -1;
                if (this._filter == MainShippingFilter.MefFilter)
                {
                    id = this._currentElement.ID;
                    wsId = GetMefWsId();
                }
                else
                {
                    // Outside the MEF filter, _lastPosition becomes the workstation id only when
                    // it is positive.
                    int wsid = this._lastPosition;
                    {
                        if (wsid > 0)
                        {
                            wsId = wsid;
                        }
                    }
                }

                FormPackageManager fm = new FormPackageManager(id);
                fm.SetDroits(form.dgvPackages.Function);
                fm.PackageTable = _packageTable;
                fm.PackageRow = _currentPackageRow;
                fm.PackageTypeTable = _packageTypeTable;
                fm.FermetureSurAutreSaisie = true;
                fm.WsId = wsId;
                // The handler is removed after OpenModalManagedForm returns, so this validation
                // applies only while the editor is open.
                fm.ActValidateQtyEvent += OnActValidateQtyEvent; 
                 
                // Rows whose bound item is not a Package_Row become null entries in the list
                // instead of being skipped.
                var selectedRows = form.dgvPackages.SelectedRow.Cast<DataGridViewRow>().Select(row => row.DataBoundItem as Package_Row).ToList();

                // The date derived from the selected rows and the status table becomes the
                // earliest status date the editor accepts.
                minDate = SetDateTimeEmployee(selectedRows, _packageStatusTable); 
                fm.EarliestAllowedDateTimeForStatus = minDate;  
                OpenModalManagedForm(fm, false);
                fm.ActValidateQtyEvent -= OnActValidateQtyEvent; 
            }
        }
        /// <summary>
        /// Lowers a proposed package quantity by one when adding packages would use more of a
        /// component than is left.
        /// </summary>
        public void OnActValidateQtyEvent(ValidateQtyPkg valCls) 
        {//A utiliser sur l'evenement ActValidateQtyEvent;
            // A proposal of exactly 1, or no current package, is left unchanged.
            if (valCls.NewQty == 1 || this._currentPackageRow == null ) return;
            if (valCls.GetDelta() < 0) return;     // Il ne faut verifié la limite que a l'ajout d'element
            if (valCls.PkgDetTable == null)
            {
                // When the event carries no detail table and ValueOfDbAssigned is false, the
                // details are loaded and stored on valCls, so later steps read them from there.
                if (!valCls.ValueOfDbAssigned)
                {
                    valCls.PkgDetTable = getPackageDetTable(true);
                }
            }
            if(valCls.PkgDetTable != null  && valCls.PkgDetTable.Count > 0)
            {
                PackageDet_Table  pdetTable = valCls.PkgDetTable;
                int countPackQty;
                foreach (PackageDet_Row pDet in pdetTable)
                {
                    PackageComponentView_Row pCompV_Row = null;
                    // For example, a delta of 2 with PKG_DET_QTY 3 needs 6 units; if QTY_LFT is 5,
                    // NewQty drops by one.
                    countPackQty = valCls.GetDelta() * pDet.PKG_DET_QTY.ToInt32(0);
                    if (pDet.IsPart() && pdetTable.PartTable != null)
                    {
                        pCompV_Row = pdetTable.PartTable.FindRow(pDet.GetPartFilter(false));
                    }
                    else if (pDet.IsAssembly() && pdetTable.AssemblyTable != null)
                    {
                        pCompV_Row = pdetTable.AssemblyTable.FindRow(pDet.GetAssemblyFilter());
                    }
                    // Details with no matching view row, or that are neither a part nor an
                    // assembly, are not checked.
                    if (pCompV_Row != null)
                    {
                        if (countPackQty > pCompV_Row.QTY_LFT.ToInt32(0))
                        {
                            // Only one unit is removed, and the first shortage found ends the
                            // check.
                            valCls.NewQty--;
                            return;
                        }
                    }
                }
            }

        }
        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e = null)
        {
            // Acts only while tsBtnSave is disabled, and only for rows bound to an IDetRow.
            if(!this.form.tsBtnSave.Enabled)
            {
                var gridDetails = (ElnoRa.SP_DataGridView)sender;
                if(gridDetails.CurrentRow != null)
                {
                    if(gridDetails.CurrentRow.DataBoundItem != null)
                    {
                        if(gridDetails.CurrentRow.DataBoundItem is IDetRow)
                        {
                            // If the grid has no WSH_LIB column, ?. gives null, the comparison is
                            // false, and the else branch runs. This line reads e, so e must be
                            // supplied here.
                            if(e.ColumnIndex == gridDetails.Columns["WSH_LIB"]?.Index)
                            {
                                PackageComponentView_Row pCompView = gridDetails.CurrentRow.DataBoundItem as PackageComponentView_Row;
                                if (pCompView != null)
                                {
                                    // PCE_ID and DWG_ID fall back to 0, and ASS_ID and MEF_ID fall
                                    // back to -1, when they cannot be converted.
                                    DataTable t = QueriesFactory.GetPartLastWS(pCompView.IsAssembly(), pCompView.PCE_ID.ToInt32(0), pCompView.DWG_ID.ToInt32(0), pCompView.ASS_ID.ToInt32(-1), pCompView.MEF_ID.ToInt32(-1));
                                    if(t != null)
                                    {
                                        // Both the view and the dialog manager are disposed once
                                        // the history dialog closes.
                                        using (DataView dataViewSource = new DataView(t))
                                        using (FormInfoNextPreviousManager fm = new FormInfoNextPreviousManager(true))
                                        {
                                            fm.ShowAlternativeColName = true;
                                            fm.UseLargeIcon = false; 
                                            fm.Load();
                                            fm.Form.Font = this.form.Font;  
                                            fm.Title = Traduction.TradWord("Historique du: ") + pCompView.WS_LIB.ToString();
                                            fm.DataViewSource = dataViewSource;
                                            fm.ShowDialog();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                int mefId = 0;
                                // The row is kept in _lastDetRow after the handler returns.
                                _lastDetRow = gridDetails.CurrentRow.DataBoundItem as IDetRow;
                                // mefId carries the detail's PKG_DET_ID for package detail rows
                                // and stays 0 for any other IDetRow.
                                if (_lastDetRow is PackageDet_Row) mefId = (_lastDetRow as PackageDet_Row).PKG_DET_ID.ToInt32(0); 
                                ShipHelper.OpenDetRowForm(_lastDetRow, OpenModalManagedForm, mefId, canModifyComposition: true, isPackage: true);
                            }
                        }
                    }
                }
            }
        }
        private void ScanningBarCodeInput()  
        {
            FormShpScanningBarCodeManager fm = null;
            try
            {
                SuspendBindingNormeLinBase = true;
                // The component view table is passed only under the MEF filter; otherwise the
                // scanner gets null.
                fm = new FormShpScanningBarCodeManager(
                _projectTable, _currentPackageRow, _packageDetTable,
                _filter == MainShippingFilter.MefFilter ? _packageComponentViewTable : null);
                // GenerateWeeding receives the detail rows added while scanning.
                fm.AddDetRows += GenerateWeeding;
                fm.Load();
                // OK saves through SpDatabase with a null invoker; any other result undoes the
                // changes through Action_Cancel.
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    SpDatabase.Save((IDataBaseInvoker)null);
                }
                else
                {
                    Action_Cancel();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs after both outcomes: it detaches the handler, unchecks the toggle button
                // and lifts the binding suspension.
                if (fm != null) fm.AddDetRows -= GenerateWeeding;
                form.btnBarCodeInput.Checked = false;
                if (SuspendBindingNormeLinBase) SuspendBindingNormeLinBase = false;
            }
        }
        /// <summary>
        /// For each detail in m, takes its share back from the matching component view row and the
        /// opposite view table, and sums negated net and gross weights for pRow.
        /// </summary>
        private void SynchronizeQuantity(Package_Row pRow, PackageDet_Row[] m)
        {
            PackageDet_Row[] pkgDet;

            double totalWeight = 0;
            double totalWeightBrut = 0;

            if (m.Length > 0)
            {
              
                int i;
                // Holds the table on the other side of the detail, the part view for assemblies
                // and the assembly view for parts, and it is given to
                // UpdateTableAfterOperatiorOnPackage.
                PackageComponentView_Table PCompMain_tbl = null;
                PackageComponentView_Row pComRow;
                PackageDet_Row pDetRow;
                pkgDet = m;
                for (i = 0; i < pkgDet.Length; i++)
                {
                    pComRow = null;
                    pDetRow = pkgDet[i];
                    if (pDetRow.IsAssembly())
                    {
                        pComRow = _packageAssemblyViewTable.FindRow(pDetRow.GetAssemblyFilter());
                        PCompMain_tbl = _packagePartViewTable;
                    }
                    else
                    {
                        if (pDetRow.IsPartForSite()) //SITE
                        {
                            pComRow = _packageComponentViewTable2.FindRow(pDetRow.GetPartForSiteFilter());
                        }
                        else if(pDetRow.IsPart()) //PIECE
                        {
                            // Under the MEF filter, a loaded component view table is searched with
                            // GetPartFilter(true); otherwise the part view is searched with
                            // GetPartFilter(false).
                            if (_filter == MainShippingFilter.MefFilter)
                            {
                                if(_packageComponentViewTable != null)
                                {
                                    pComRow = _packageComponentViewTable.FindRow(pDetRow.GetPartFilter(true));
                                }
                                else
                                {
                                    pComRow = _packagePartViewTable.FindRow(pDetRow.GetPartFilter(false));
                                }
                            }
                            else
                            {
                                pComRow = _packagePartViewTable.FindRow(pDetRow.GetPartFilter(false));
                            }
                            PCompMain_tbl = _packageAssemblyViewTable;
                        }
                    }

                    if (pComRow != null)
                    {
                        // Uses _currentPackageRow rather than pRow. For example, a detail quantity
                        // of 3 with PKG_QTY 4 lowers PKG_DET_QTY by 12.
                        pComRow.PKG_DET_QTY = pComRow.PKG_DET_QTY.ToInt32(0) - (pDetRow.PKG_DET_QTY.ToInt32(0) * _currentPackageRow.PKG_QTY.ToInt32(0));
                        // The opposite table gets the negated per-package detail quantity, without
                        // the package multiplier.
                        UpdateTableAfterOperatiorOnPackage(PCompMain_tbl, pDetRow.DWG_ID.ToInt32(0), pDetRow.ASS_ID.ToInt32(0), pComRow.FAS_ID.ToInt32(0), pComRow.JOB_ID.ToInt32(0), (pDetRow.PKG_DET_QTY.ToInt32(0) * -1), -1);
                    }

                    // Weights are summed only when pRow is given, so with a null pRow both totals
                    // stay 0 and the update below is skipped.
                    if (pRow != null)
                    {

                        // For example, a detail quantity of 2 and a PDS of 7.5 add -15 to the net
                        // total. The gross total uses the view row's PDS_BRUT when a match was
                        // found, otherwise PDS.
                        double pkgDetQty = (pDetRow.PKG_DET_QTY.ToInt32(0) * -1) + 0;
                        totalWeight += (pkgDetQty) * pDetRow.PDS.ToDouble(0); ;

                        //Brut
                        totalWeightBrut += ((pkgDetQty) * (pComRow == null ? pDetRow.PDS.ToDouble(0) : pComRow.PDS_BRUT.ToDouble(0)));
                    }
                }


                // Gross is passed first, then net; when both totals are zero the package weight is
                // left untouched.
                if (totalWeight != 0 || totalWeightBrut != 0)
                {
                    pRow.UpdateWeight(totalWeightBrut, totalWeight);
                }

                // The reload flag is raised only when m had at least one detail.
                _reloadUiXml = true;
            }
        }
    }
}
