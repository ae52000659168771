/*
 * Handles the stock grid's binding-source events, button state and row selection for the explorer
 * control. When a stock row is added or becomes current, location, storage, profile and material
 * values are filled in from the location table and from a filter round trip. In that round trip,
 * OnFilterRequired builds candidate ids from the current row and the nestdet table, then lets
 * FilterRequired subscribers adjust them. The private handlers re-raise the public
 * BsStockCurrentChanged and BsStockListChanged events, so outside code sees the same changes. The
 * _ongoingFilter flag, set through SetReadOnly, is shared with UpdateButton and disables the
 * import and delete buttons.
 */
using System;
using ValvoNia.Base.Extensions;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Location;
using NormeLin.Base.Profile;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Enums.Nesting;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class DorrevikExplorer : SpUserControl, SOLVEVANReadOnly
    {
        private void OnBsStockAddingNew(object sender, EventArgs e)
        {
            // Works on the binding source's current row; any other current item is ignored.
            if (_bsNestdet.Current is StockViewRow svr)
            {
                if (svr.LOC_ID != DBNull.Value)
                {
                    // A location id with no matching location leaves the name and the storage
                    // untouched.
                    var loc = LocationTable.FindPrimaryKey(svr.LOC_ID);
                    if (loc != null)
                    {
                        svr.NestDorrevikRow.LOC_NAM = loc[Location_Table.Description.Fields.LOC_NAM];
                        // An existing storage is kept; only an empty STR_ID is filled from the
                        // location, together with its name.
                        if (svr.STR_ID == DBNull.Value)
                        {
                            svr.STR_ID = loc.STR_ID;
                            svr.NestDorrevikRow.STR_NAM = loc[NormeLin.Plm.Neststk.Neststk_Row.NestDorrevikCol.STR_NAM];
                        }
                    }
                }
                else
                {
                    // Clears the displayed location name when the row has no location.
                    svr.NestDorrevikRow.LOC_NAM = DBNull.Value;
                }
            }
        }

        private void OnBsStockCurrentChanged(object sender, EventArgs e)
        {
            if (_bsNestdet.Current is StockViewRow svr)
            {
                // With no storage on the row, the drawing column lists the company's locations
                // that have a storage; otherwise it lists only the locations of that storage.
                _colDrawingAssociated.Requete = svr.NestDorrevikRow.STR_ID == DBNull.Value
                    ? Location_Factory.GetRequestLocationWithStorageForCompany(CurrentCompany.ID)
                    : Location_Factory.GetRequestLocationForStorage(svr.NestDorrevikRow.STR_ID.ToInt32());
            }
        }

        private void OnBsStockListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only added items are completed, but every list change is still forwarded at the end.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
                if (_bsNestdet.List[e.NewIndex] is StockViewRow svr)
                {
                    {
                        FilterRequiredEventArgs args = null;

                        // This first round resolves the profile; an exception from
                        // OnFilterRequired propagates out of this handler.
                        args = new FilterRequiredEventArgs(FilteredItem.Profile, svr.PRF_ID, svr.MAT_ID, svr.TRT_ID);
                        OnFilterRequired(args);
                        // A value is applied only when the substitute collection has exactly one
                        // entry; the id then taken is the first entry of IdCollection.
                        if (args.GetIdCollectionSubstitute().Count == 1)
                        {
                            // creation des profils "substituts" aux yeux de la MEB :
                            // ex. un materiau prend une section de longueur et on doit les forcer a
                            // former des profils identiques 
                            
                            foreach (var id in args.IdCollection)
                            {
                                // PRF_ID comes, in order of preference, from the equivalence map,
                                // from the PLM stock profile lookup, or from the raw id.
                                if (args.IdEquivCollection.ContainsKey(id)) //l'id est substituable
                                    svr.PRF_ID = args.IdEquivCollection[id].ToInt32(-1);
                                else if (Stock.StockInterfaceHelper.HasPlmStock())
                                    svr.PRF_ID = _profiles.GetProfileForStock(id.ToInt32());
                                else
                                    svr.PRF_ID = id.ToInt32(-1); // ici on a deja un id de stockview retourne par la methode d'enumeration
                                
                                //raf pour permettre l'identification des profils réellement identidques
                                svr.PRF_ID_ORIGIN_PART = id.ToInt32(-1);
                                // Only the first id is used.
                                break;
                            }
                        }

                        // Material is resolved for plate nesting always, and for bar nesting only
                        // when the MebDistinctMaterial parameter is set.
                        if (mNestingType == NestingType.Plate ||
                            (mNestingType == NestingType.Bar && ValvoNia.Base.Param.MebDistinctMaterial))
                        {
                            // Materials are filtered with the original part profile id, not the
                            // substituted PRF_ID set above.
                            args = new FilterRequiredEventArgs(FilteredItem.Material, svr.PRF_ID_ORIGIN_PART, svr.MAT_ID,
                                svr.TRT_ID);
                            OnFilterRequired(args);
                            if (args.GetIdCollectionSubstitute().Count == 1)
                            {
                                foreach (var id in args.IdCollection)
                                {
                                    svr.MAT_ID = id.ToInt32(-1);
                                    break;
                                }
                            }
                        }
                    }
                }

            // Runs for every change type, so BsStockListChanged subscribers see an added row after
            // it has been completed.
            OnBsStockListChanged(e);
        }

        private void RaiseBsStockCurrentChanged(object sender, EventArgs e)
        {
            // Re-raises the binding source's current change as the control's public
            // BsStockCurrentChanged event.
            OnBsStockCurrentChanged();
        }

        protected virtual void OnDragStart()
        {
            DragStart?.Invoke(this, new EventArgs());
        }

        protected virtual void OnFilterRequired(FilterRequiredEventArgs e)
        {
            // Null args are checked first, then the missing table or current row.
            if (e == null)
                throw new ArgumentNullException();
            // The ids are computed from _bsNestdet.Current, not from any row passed in. Without a
            // nestdet table or a current StockViewRow, this throws.
            if (_nestdetTable == null || !(_bsNestdet.Current is StockViewRow svr))
                throw new InvalidOperationException();

            // Any other FilteredItem leaves IdCollection as the caller set it.
            if (e.FilteredItem == FilteredItem.Profile)
                e.IdCollection = svr.GetFilterId(_nestdetTable, NormeLin.Plm.Neststk.Neststk_Row.NestDorrevikCol.PRF_ID);
            else if (e.FilteredItem == FilteredItem.Material)
                e.IdCollection = svr.GetFilterId(_nestdetTable, NormeLin.Plm.Neststk.Neststk_Row.NestDorrevikCol.MAT_ID);
            else if (e.FilteredItem == FilteredItem.Treatment)
                e.IdCollection = svr.GetFilterId(_nestdetTable, NormeLin.Plm.Neststk.Neststk_Row.NestDorrevikCol.TRT_ID);

            // Subscribers run after the ids are filled and can change them; a null IdCollection
            // after they return throws.
            FilterRequired?.Invoke(this, e);

            if (e.IdCollection == null)
                throw new InvalidOperationException();
        }

        protected virtual void OnBsStockCurrentChanged()
        {
            BsStockCurrentChanged?.Invoke(this, new EventArgs());
        }

        protected virtual void OnBsStockListChanged(System.ComponentModel.ListChangedEventArgs e)
        {
            BsStockListChanged?.Invoke(this, e);
        }

        private StockViewRow[] GetSelectedStockViewRow()
        {
            // Rows not bound to a StockViewRow are skipped, so the array can be shorter than the
            // selection.
            return normeLinGridView1.SelectedRow.OfType<DataGridViewRow>()
                .Where(dgvr => dgvr.DataBoundItem != null && dgvr.DataBoundItem is StockViewRow)
                .Select(dgvr => (StockViewRow)dgvr.DataBoundItem)
                .ToArray();
        }

        private void UpdateButton()
        {
            var deleteButtonEnabled = true;
            var importedButtonEnabled = true;
            // While _ongoingFilter is set, both buttons are disabled and the per-row checks are
            // skipped.
            if (_ongoingFilter)
            {
                deleteButtonEnabled = false;
                importedButtonEnabled = false;
            }

            if (importedButtonEnabled)
            {
                if (normeLinGridView1.SelectedRow.Count > 0)
                {
                    foreach (DataGridViewRow dgvr in normeLinGridView1.SelectedRow)
                    {
                        if (dgvr.DataBoundItem is StockViewRow svr)
                        {
                            // Delete stays enabled only while each selected stock row is editable
                            // and either Virtual or of type None with NST_LCK 3. Because && binds
                            // tighter than ||, the lock test applies only to None. Example: one
                            // Virtual row and one None row with lock 2 disable delete.
                            deleteButtonEnabled = deleteButtonEnabled &&
                                                  (_allowEdit &&
                                                   (svr.NST_TYP.ToEnumType<StockType>() == StockType.Virtual ||
                                                    svr.NST_TYP.ToEnumType<StockType>() == StockType.None &&
                                                    svr.NST_LCK.ToInt32() == 3));
                            var cleImpEnabled = _allowEdit && svr.NST_CLEIMP.ToInt32() > 0;

                            // A row counts as imported when it has a positive link id, a file
                            // name, or an import origin of Imported.
                            var imported = svr.LNK_ID.ToInt32(-1) > 0 ||
                                           svr.NST_FILENAME != DBNull.Value ||
                                           svr.NST_IMP.ToInt32() > 0 &&
                                           svr.NST_IMP.ToEnumType<NestingStockImportOrigin>() == NestingStockImportOrigin.Imported;
                            if (imported || cleImpEnabled)
                                continue;
                            // One row that is neither imported nor CLEIMP-enabled disables import
                            // for the whole selection.
                            importedButtonEnabled = false;
                        }
                    }
                }
                else
                {
                    // An empty selection disables both buttons.
                    importedButtonEnabled = false;
                    deleteButtonEnabled = false;
                }
            }

            // buttonItem1 receives the import flag and buttonItem3 the delete flag.
            buttonItem1.Enabled = importedButtonEnabled;
            buttonItem3.Enabled = deleteButtonEnabled;
        }

        public void SetReadOnly(bool value)
        {
            // UpdateButton reads this flag, but this method does not call it, so the buttons
            // change only on its next call.
            _ongoingFilter = value;
            if (value)
            {
                // Entering read-only gives the grid a new Function; leaving read-only keeps the
                // current one.
                var function = new Function();
                normeLinGridView1.Function = function;
            }

            normeLinGridView1.SetReadOnly(value);
        }

        /// <summary>
        /// Initialise l'objet
        /// </summary>
        public void Initialize()
        {
            DesignTable();
        }

        /// <summary>
        /// selectionne les stocks egaux a l'id de nestst
        /// </summary>
        public void SelectNestDorrevik(int nstId)
        {
            StockViewRow srw = default;
            var minIndex = -1;
            // Every row is deselected first, so only rows of the given nesting stock stay
            // selected. Example: matches at rows 4 and 9 select both and scroll to row 4. No match
            // leaves nothing selected and the scroll position unchanged.
            foreach (DataGridViewRow row in normeLinGridView1.Rows)
            {
                if (row.Selected)
                    row.Selected = false; //deselectionne les lignes
                if (row.DataBoundItem == null)
                    continue;
                srw = row.DataBoundItem as StockViewRow;

                if (srw != null && srw.NestDorrevikRow.NST_ID.ToInt32() == nstId)
                {
                    row.Selected = true;
                    if (minIndex == -1 || row.Index < minIndex)
                        minIndex = row.Index;
                }
            }

            if (minIndex >= 0)
                normeLinGridView1.FirstDisplayedScrollingRowIndex = minIndex;
        }

        #region dispose

        protected override void Dispose(bool disposing)
        {
            // CustomDispose runs on both the Dispose and finalizer paths, before the designer
            // components are released.
            CustomDispose();
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
