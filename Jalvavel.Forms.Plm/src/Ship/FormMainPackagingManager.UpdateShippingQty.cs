/*
 * Applies a drag-and-drop of view rows, either assemblies or parts, to the current package. It
 * locks the rows, asks for a quantity where needed, and records the result as package detail rows,
 * updating the weights and the other component view. The list overload handles one row or many. A
 * single row is locked and passed to the drag overload, which may show the quantity dialog. That
 * overload then calls the box overload, which creates or increments the detail row and returns net
 * and gross weight. Larger selections go to addComponentsToPackage, or to a background worker
 * above 900 rows, and two helpers append clauses to a filter string passed by reference.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using Jalvavel.Forms.Data;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        // Méthode d'instance
        private bool UpdateShippingQty(List<PackageComponentView_Row> packageComponentViewRowArray, System.Windows.Forms.DragDropEffects effect, int qty = -1)
        {
            // The method returns the negation of this flag, so a true result means the drop was
            // applied.
            bool isCancelled = false;
            // An empty list leaves the flag false, so the method returns true without locking or
            // changing anything.
            if (packageComponentViewRowArray.Count > 0)
            {
                // This stays null for a single part, which skips the follow-up part step below.
                PackageComponentView_Row[] partRows = null;

                // Single selected line
                if (packageComponentViewRowArray.Count == 1)
                {
                    LockRequete lockRequest = null;

                    var currentRow = packageComponentViewRowArray[0];
                    // Assemblies and parts are locked with different messages and with lock
                    // requests built from ASS_ID or PCE_ID respectively.
                    if (currentRow.IsAssembly())
                    {
                        lockRequest = new LockRequete(Message_Manager.ShipDragAssemblies, Assembly_Factory.GetLockRequestFromAssemblyId(currentRow.ASS_ID.ToInt32()), this.form.Name);
                        // Collects this assembly's part rows from the part view table so they can
                        // be added after the assembly itself.
                        partRows = this._packagePartViewTable.Select("" + currentRow.DWG_ID.ToInt32() + "" + currentRow.ASS_ID.ToInt32() + "");
                    }
                    else
                    {
                        lockRequest = new LockRequete(Message_Manager.ShipDragParts, Part_Factory.GetLockRequestFromPartId(currentRow.PCE_ID.ToInt32()), this.form.Name);
                    }

                    // Add Lock Request
                    if (lockRequest != null && lockRequest.Add(true))
                    {
                        // Store Requete
                        this._genericLocks.Add(lockRequest);

                        // update shipping
                        isCancelled = UpdateShippingQty(packageComponentViewRowArray[0], effect, qty); // transferData

                        // The parts follow only if the assembly step was not cancelled and the
                        // assembly actually has part rows.
                        if (!isCancelled && partRows != null && partRows.Length > 0)
                        {
                            if (currentRow.QTY_LFT.ToInt32() > 0)
                            {
                                foreach (var partRow in partRows)
                                {
                                    // The assembly's PKG_DET_QTY has already been raised by the
                                    // call above, so the ratio reflects the new total. For
                                    // example, 3 packaged out of a QTY_DISPO of 6 gives 0.5, and
                                    // the box overload later scales each product part's box count
                                    // by it; the double cast keeps 3/6 from truncating to 0.
                                    partRow.AssemblyQtyRatio = (double)currentRow.PKG_DET_QTY.ToInt32() / currentRow.QTY_DISPO.ToInt32();
                                }
                            }
                            else if (partRows.Any(item => item.AssemblyQtyRatio > 0))
                            {
                                foreach (var partRow in partRows)
                                {
                                    // When nothing is left, any earlier ratio is cleared so the
                                    // parts fall back to their full remaining quantity.
                                    partRow.AssemblyQtyRatio = 0;
                                }
                            }

                            // This recursive call ignores its return value. One part goes through
                            // the single-row path again, with its own lock and possibly a dialog,
                            // while several go through the multi-row branch.
                            UpdateShippingQty(partRows.ToList(), effect);
                        }
                    }
                    else
                    {
                        // A lock that cannot be taken counts as a cancellation, so nothing is
                        // changed and the filter refresh is skipped.
                        isCancelled = true;
                    }
                }
                else if (packageComponentViewRowArray.Count > 1)
                {
                    string strMessage = "";
                    string strLockRequest = "";

                    // The first row alone decides whether the whole selection is locked as
                    // assemblies or as parts.
                    if (packageComponentViewRowArray[0] != null)
                    {
                        if (packageComponentViewRowArray[0].IsAssembly())
                        {
                            strMessage = Message_Manager.ShipDragAssemblies;

                            // Every selected ASS_ID goes into one combined lock request rather
                            // than one lock per row.
                            var bradavanOfAssID = new List<Int32>();
                            foreach (var item in packageComponentViewRowArray)
                            {
                                bradavanOfAssID.Add(item.ASS_ID.ToInt32());
                            }

                            strLockRequest = Assembly_Factory.GetLockRequestFromAssembliesIds(bradavanOfAssID);
                        }
                        else
                        {
                            strMessage = Message_Manager.ShipDragParts;

                            List<Int32> res = new List<int>();
                            foreach (var item in packageComponentViewRowArray)
                            {
                                res.Add(item.PCE_ID.ToInt32());
                            }

                            strLockRequest = Part_Factory.GetLockRequestFromPartIds(res);
                        }
                    }

                    // Above 900 rows the work is handed to the bgwfAddToCompo worker as a tuple.
                    // The flag is set so this call returns false and skips the refresh, because
                    // the worker has not finished when the method returns.
                    if (packageComponentViewRowArray.Count > 900)
                    {
                        addLog();
                        this.form.bgwfAddToCompo.RunWorkerAsync(Tuple.Create(packageComponentViewRowArray, strMessage, strLockRequest));
                        isCancelled = true;
                    }
                    else
                    {
                        // Smaller selections are added synchronously, and the result of
                        // addComponentsToPackage is used directly as the cancel flag.
                        isCancelled = addComponentsToPackage(packageComponentViewRowArray, strMessage, strLockRequest, false);
                    }
                }
                else
                {
                    isCancelled = true;
                }

                if (!isCancelled)
                {
                    // The filtered item list is refreshed only after a change was actually
                    // applied.
                    FormPackageManager_ItemFilterListChanged();
                }
            }

            return !isCancelled;
        }

        // 1 selectionné
        private bool UpdateShippingQty(PackageComponentView_Row packageComponentViewRow, System.Windows.Forms.DragDropEffects effect, int shippingQty = -1)
        {
            // Unlike the list overload, this one returns the cancel flag itself, so true means
            // cancelled.
            bool isCancelled = false;
            // A null row returns false. Otherwise a shippingQty of -1 is replaced by the row's
            // whole remaining quantity, QTY_LFT.
            if (packageComponentViewRow != null)
            {
                // shippingQty = -1 incrmentalis et pas de boite
                if (shippingQty == -1)
                {
                    //Change 28/03/2015 - La procédure de attachToShip est effectué aprés application du filter sur la vue
                    //  --> Les quantype sont contenu dans l'infra on peut y accédere directement
                    shippingQty = packageComponentViewRow.QTY_LFT.ToInt32();
                }

                // The quantity dialog appears only for a Move of more than one unit; a copy or a
                // single unit goes through as it is.
                if (shippingQty > 1 && effect == System.Windows.Forms.DragDropEffects.Move)
                {
                    // This is the number of whole packages the quantity fills, using integer
                    // division. For example, 10 units with a PKG_QTY of 4 gives 2.
                    int boxQty = shippingQty / this._currentPackageRow.PKG_QTY.ToInt32();
                    // For product rows, -1 is passed to the dialog instead of the box count.
                    if (packageComponentViewRow.BOO_PRODUCT.ToInt32(-1) == 1)
                    {
                        // Le produit est  interchangeable on ne bloque pas
                        boxQty = -1;
                    }

                    FormShpSetQuantity formShpSetQuantity = new FormShpSetQuantity(packageComponentViewRow, shippingQty, boxQty);
                    formShpSetQuantity.MinValue = 1;
                    if (formShpSetQuantity.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The dialog value is counted in boxes and converted back to units, so 3
                        // boxes times a PKG_QTY of 4 gives 12 units.
                        shippingQty = formShpSetQuantity.Quantity * this._currentPackageRow.PKG_QTY.ToInt32(); ;
                    }
                    else
                    {
                        isCancelled = true;

                    }
                }
                if (!isCancelled)
                {
                    // Units are divided back into boxes, and any remainder is dropped: 10 units
                    // with a PKG_QTY of 4 become 2 boxes. PKG_QTY must be non-zero here, since
                    // integer division by zero throws.
                    Tuple<double, double> d = UpdateShippingQty(packageComponentViewRow, shippingQty / this._currentPackageRow.PKG_QTY.ToInt32());
                    // The package weight changes only when either total is non-zero; UpdateWeight
                    // receives the gross value first and the net value second.
                    if (d.Item1 != 0 || d.Item2 != 0)
                    {
                        this._currentPackageRow.UpdateWeight(d.Item2, d.Item1);
                    }
                }
            }

            return isCancelled;

        }

        // Méthode d'instance
        private Tuple<double, double> UpdateShippingQty(PackageComponentView_Row packageComponentViewRow, int nbBox = -1)
        {
            // The method returns the net weight as Item1 and the gross weight as Item2, both zero
            // for a null row.
            double totalWeight = 0;
            double totalWeightBrut = 0;
            if (packageComponentViewRow != null)
            {
                // A box count of -1 means all remaining units in whole boxes. A product with a
                // ratio is then scaled and rounded up, so 5 boxes at 0.5 gives 2.5 and then 3.
                if (nbBox == -1)
                {
                    nbBox = packageComponentViewRow.QTY_LFT.ToInt32() / this._currentPackageRow.PKG_QTY.ToInt32();
                    if (packageComponentViewRow.IsProduct())
                    {
                        if (packageComponentViewRow.AssemblyQtyRatio > 0)
                        {
                            nbBox = (Int32)Math.Ceiling(nbBox * packageComponentViewRow.AssemblyQtyRatio);
                        }
                    }
                }

                Int32 pkgId = this._currentPackageRow.PKG_ID.ToInt32();

                PackageDet_Row packageDetRow = null;
                // Dropping an assembly looks up its existing detail row and sets PKG_CMP to 2.
                if (packageComponentViewRow.IsAssembly())
                {
                    packageDetRow = this._packageDetTable.FindRow(packageComponentViewRow.GetAssemblyFilter());

                    if (this._currentPackageRow.PKG_CMP.ToInt32() != 2)
                    {
                        this._currentPackageRow.PKG_CMP = 2;
                    }

                    // The added units, boxes times PKG_QTY, are applied to the matching part view
                    // rows so that view stays in step with the package.
                    UpdateTableAfterOperatiorOnPackage(this._packagePartViewTable, packageComponentViewRow.DWG_ID.ToInt32(), packageComponentViewRow.ASS_ID.ToInt32(), packageComponentViewRow.FAS_ID.ToInt32(), packageComponentViewRow.JOB_ID.ToInt32(), nbBox * this._currentPackageRow.PKG_QTY.ToInt32(), -1);
                }
                else
                {
                    // Site parts only look up their detail row; they leave PKG_CMP and the
                    // assembly view untouched.
                    if (packageComponentViewRow.IsPartForSite())
                    {
                        packageDetRow = this._packageDetTable.FindRow(packageComponentViewRow.GetPartForSiteFilter());
                    }
                    else if (packageComponentViewRow.IsPart())
                    {
                        packageDetRow = this._packageDetTable.FindRow(packageComponentViewRow.GetPartFilter());

                        // Si compose produit
                        if (this._currentPackageRow.PKG_CMP.ToInt32() != 1)
                        {
                            // Part drops record 1 here, just as the assembly branch records 2.
                            this._currentPackageRow.PKG_CMP = 1;
                        }

                        // The assembly view is updated unless the part is a product whose assembly
                        // already has a detail row in this package.
                        if (!packageComponentViewRow.IsProduct() || this._packageDetTable.FindAss(packageComponentViewRow.DWG_ID.ToInt32(), packageComponentViewRow.ASS_ID.ToInt32(), -1, -1) == null)
                        {
                            UpdateTableAfterOperatiorOnPackage(this._packageAssemblyViewTable, packageComponentViewRow.DWG_ID.ToInt32(), packageComponentViewRow.ASS_ID.ToInt32(), packageComponentViewRow.FAS_ID.ToInt32(), packageComponentViewRow.JOB_ID.ToInt32(), nbBox * this._currentPackageRow.PKG_QTY.ToInt32(), -1);
                        }
                    }
                }

                // With no matching detail row, a new one is built from the view row's identifiers
                // and names.
                if (packageDetRow == null)
                {
                    packageDetRow = new PackageDet_Row(this._packageDetTable.GetTable());
                    // When the package has a workshop id above 0, the detail row's WS_ID is left
                    // as DBNull; otherwise the row's own workshop is copied.
                    if (this._currentPackageRow.WS_ID.ToInt32() > 0)
                    {
                        packageDetRow.WS_ID = DBNull.Value;
                    }
                    else
                    {
                        packageDetRow.WS_ID = packageComponentViewRow.WS_ID;
                    }
                    packageDetRow.MEF_ID = packageComponentViewRow.MEF_ID;
                    packageDetRow.MEF_NAM = packageComponentViewRow.MEF_NAM;
                    packageDetRow.LMF_ID = packageComponentViewRow.LMF_ID;
                    packageDetRow.PCE_ID = packageComponentViewRow.PCE_ID;
                    packageDetRow.ASS_ID = packageComponentViewRow.ASS_ID.ToInt32();
                    packageDetRow.DWG_NAM = packageComponentViewRow.DWG_NAM.ToStringValue();
                    packageDetRow.FAS_ID = packageComponentViewRow.FAS_ID;
                    packageDetRow.PCE_NAM = packageComponentViewRow.PCE_NAM.ToStringValue();
                    packageDetRow.BOO_PRODUCT = packageComponentViewRow.BOO_PRODUCT;
                    packageDetRow.PKG_DET_REV = packageComponentViewRow.REVISION.ToInt32();
                    // The detail row counts boxes, whereas the view row's PKG_DET_QTY below counts
                    // units.
                    packageDetRow.PKG_DET_QTY = nbBox;
                    packageDetRow.DWG_ID = packageComponentViewRow.DWG_ID.ToInt32();
                    packageDetRow.PKG_ID = pkgId;
                    packageDetRow.PKG_STA = 0;
                    packageDetRow.JOB_ID = packageComponentViewRow.JOB_ID;
                    packageDetRow.ASS_NAM = packageComponentViewRow.ASS_NAM.ToStringValue();
                    // The progress monitor is copied onto the new row only while btnProduction is
                    // checked.
                    if (this.form.btnProduction.Checked)
                    {
                        packageDetRow.ProgressMonitor = ElnoRa.Data.Alridex.ShippingProgressMonitorManager.Copy(packageComponentViewRow.ProgressMonitor, null, "");
                    }
                    this._packageDetTable.NewRow(packageDetRow);
                }
                else
                {
                    // An existing detail row is incremented by the box count, so repeated drops
                    // accumulate on one row.
                    packageDetRow.PKG_DET_QTY = packageDetRow.PKG_DET_QTY.ToInt32() + nbBox;
                }

                // The view row grows in units; for example, 3 boxes with a PKG_QTY of 4 add 12.
                packageComponentViewRow.PKG_DET_QTY = packageComponentViewRow.PKG_DET_QTY.ToInt32() + (nbBox * this._currentPackageRow.PKG_QTY.ToInt32());

                // Weights are the per-row PDS values multiplied by the box count, not by the
                // units; a missing PDS counts as 0.
                totalWeight = nbBox * packageComponentViewRow.PDS.ToDouble(0);
                totalWeightBrut = nbBox * packageComponentViewRow.PDS_BRUT.ToDouble();
            }

            return new Tuple<double, double>(totalWeight, totalWeightBrut);
        }

        /// <summary>
        /// Fonction privée mettant à jour le filtre
        /// </summary>
        /// <param name="strWhere"></param>
        private void UpdateFilter(ref string strWhere)
        {
            MainShippingFilter internalFilter = default(MainShippingFilter);
            string strWorkShop = "";
            string strMef = "";

            // Only when an element is current is its ID taken as the MEF id for the clause.
            if (this._currentElement != Element.Null)
            {
                int mefId = this._currentElement.ID;
                strMef = mefId.ToString();
                internalFilter = this._filter;

                if (internalFilter == default(MainShippingFilter))
                {
                    strWorkShop = "";
                }
                else if (internalFilter == MainShippingFilter.MefFilter)
                {
                    strWorkShop = "";
                }
            }

            if (!string.IsNullOrWhiteSpace(strWorkShop) && !string.IsNullOrWhiteSpace(strMef))
            {
                if (!string.IsNullOrWhiteSpace(strWhere))
                {
                    strWhere += " And (";
                }
                strWhere += string.Format(" (WS_ID = {0} Or MEF_ID = {1})", strWorkShop, strMef);
            }
        }

        /// <summary>
        /// Fonction privée mettant à jour le filtre
        /// </summary>
        /// <param name="strWhere"></param>
        private void UpdateExplorerFilter(ref string strWhere)
        {
            // Clauses are gathered here first and joined once at the end.
            List<string> bradavanOfStrWhere = new List<string>();

            if (this.form.shipExplorer.SelectedNode != null)
            {
                // Only a FilterComponentNode contributes a clause: its FilterName, followed by the
                // session result text and the FilterId when that id is above 0.
                if (this.form.shipExplorer.SelectedNode is FilterComponentNode)
                {
                    FilterComponentNode levelComponentNode = (FilterComponentNode)this.form.shipExplorer.SelectedNode;

                    string item = "";
                    if (levelComponentNode.FilterId > 0)
                    {
                        item = Jalvavel.Forms.Plm.Ship.Message_Manager.ShipFilterSessionResult + levelComponentNode.FilterId;
                    }
                    bradavanOfStrWhere.Add(string.Format("{0} {1}", levelComponentNode.FilterName, item));
                }
            }

            // The workshop and MEF clauses apply only on the composition tab, and only when a
            // package is current.
            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition)
            {
                if (this._currentPackageRow != null)
                {
                    if (this._currentPackageRow.IsSitePackage())
                    {
                        // Site packages under the default filter restrict the list to the
                        // package's own WS_ID.
                        if (this._filter == default(MainShippingFilter))
                        {
                            bradavanOfStrWhere.Add(Jalvavel.Forms.Plm.Ship.Message_Manager.ShipFilterWorkshop + this._currentPackageRow.WS_ID.ToInt32());
                        }
                    }

                    if (this._filter == MainShippingFilter.MefFilter)
                    {
                        // The MEF filter uses the package's COM_ID as its value.
                        bradavanOfStrWhere.Add(string.Format("{0} {1}", Jalvavel.Forms.Plm.Ship.Message_Manager.ShipFilterMef, this._currentPackageRow.COM_ID));
                    }
                }
            }
            // With no clauses, strWhere is left untouched. Otherwise " And" is added after any
            // existing text, and the clauses are joined with " And".
            if (bradavanOfStrWhere.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(strWhere))
                {
                    strWhere += " And";
                }
                strWhere += string.Join(" And", bradavanOfStrWhere.ToArray());
            }
        }
    }
}
