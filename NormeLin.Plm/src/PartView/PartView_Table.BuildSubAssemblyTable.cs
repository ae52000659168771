/*
 * Manages a bindable, sortable list of part-view rows: it builds the subassembly child rows of a
 * part from the related data tables, shows or hides those children by inserting them right after
 * their parent or removing them, and creates, finds and filters rows. BuildSubAssemblyTable must
 * run on a row before Expand or Collapse can use its SubAssemblyRowCollection. Product-mode rows
 * live in the separate _products list, which NewRow and FindPceId both use, while the visible list
 * holds parts and any expanded children. Selection updates arrive through NeedUpdateSelection
 * handlers hooked by AddNeedUpdate and unhooked by DeleteNeedUpdate.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Guid;
using NormeLin.Plm.SubAssembly_Item;
using System;
using System.Collections.Generic;
using System.Linq;



namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Classe qui contient le model d'une chaîne d'assemblage
    /// </summary>
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region Méthode interne

        /// <summary>
        /// Créer les sous ensemble du productView en fonction de la ligne
        /// </summary>
        /// <param name="partViewRow"></param>
        internal void BuildSubAssemblyTable(PartView_Row partViewRow)
        {
            // The matching end log at the bottom is skipped when an exception is rethrown.
            ValvoNia.Base.Log.WriteLog(LogEventType.Start, $"Création du sous ensemble partId {partViewRow.PCE_ID}", "PPV0019", "");
            bool saveState = false;
            try
            {
                // Remembers whether list-changed events were on, so the finally block restores
                // them and raises a single Reset only when they were on at entry; a call made with
                // events already off stays silent.
                saveState = this.RaiseListChangedEvents;

                if (this.RaiseListChangedEvents)
                    this.RaiseListChangedEvents = false;



                if (_partViewTableSource.SubAssemblyTable != null) // Si on a bien une source SubAssemblyTable
                {
                    partViewRow.Expand = ATT.SEPARATOR; // On ajoute l'attribut expand

                    // The collection is created once per row; later builds reuse it after
                    // SP_ClearAffichage, and the new children are then added to it below.
                    if (partViewRow.SubAssemblyRowCollection == null)
                        partViewRow.SubAssemblyRowCollection = new SubAssemblyRowCollection(partViewRow);
                    else
                        partViewRow.SubAssemblyRowCollection.SP_ClearAffichage();


                    // Child subassembly rows are reached through this data relation; a part with
                    // none leaves the collection empty but still gets AllowNew and AllowRemove set
                    // below.
                    SubAssembly_Row[] subAss = partViewRow.GetPartRow().GetChildRows<SubAssembly_Row>("FK_BE_PRD_SUB_ASSEMBLY_PCE_ID");

                    for (int i = 0; i < subAss.Length; i++)
                    {
                        // Each subassembly row carries its own PCE_ID, looked up by primary key in
                        // the part table to give the view row its part data.
                        Part_Row partRow = _partViewTableSource.PartTable.FindPrimaryKey(subAss[i].PCE_ID);
                        
                        SubAssembly_Item_Row[] subAssItems = subAss[i].GetChildRows<SubAssembly_Item_Row>("FK_SUB_ASSEMBLY_ITEM_PCE_ID");

                        List<SubAssemblyItemRow> subItems = new List<SubAssemblyItemRow>();

                        for (int j = 0; j < subAssItems.Length; j++)
                        {
                            SubAssemblyItemRow newItem = new SubAssemblyItemRow(subAssItems[j]);

                            // GUID rows are attached to an item only when GUID management is on in
                            // Param; otherwise GuidList is left as the item was built.
                            if (Param.GestionGuid)
                            {
                                SubAssembly_Guid_Row[] subAssemblyGuidRows = subAssItems[j].GetChildRows<SubAssembly_Guid_Row>("FK_SUB_ASSEMBLY_GUIDNUMBERITEM_PCE_ID");

                                for (int k = 0; k < subAssemblyGuidRows.Length; k++)
                                {
                                    newItem.GuidList.Add(subAssemblyGuidRows[k]);
                                }
                            }

                            subItems.Add(newItem);
                        }

                        // After the row is built, a non-product row whose item count differs from
                        // PREASS_QTE is flagged: three item rows with PREASS_QTE 2 calls
                        // SetItemQuantityError, while three with 3 does not.
                        PartView_Row newSubAssRow = new PartView_Row(this, partViewRow, partRow, subAss[i], subItems, false);

                        // Check if quantity is same
                        if (!newSubAssRow.RowIsProduct)
                            if (subAssItems.Length != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(subAss[i].PREASS_QTE, 0))
                                newSubAssRow.SetItemQuantityError();

                        // Children are added in relation order, which is the order Expand later
                        // shows them under the parent.
                        partViewRow.SubAssemblyRowCollection.Add(newSubAssRow);
                    }

                    // Adding and removing are enabled only after the build loop, and only when a
                    // SubAssemblyTable source exists.
                    partViewRow.SubAssemblyRowCollection.AllowNew = true;
                    partViewRow.SubAssemblyRowCollection.AllowRemove = true;
                }
            }
            catch (Exception ex)
            {
                // Logs with the row's part id, then rethrows so the caller still sees the failure
                // while the finally block restores events.
                Log.WriteLog(ex, $"Erreur lors de la création du product view partId {partViewRow.PCE_ID}", "PPV0019", false);
                throw;
            }
            finally
            {
                if (saveState)
                {
                    this.RaiseListChangedEvents = saveState;
                    // One Reset stands in for the per-item notifications suppressed during the
                    // build, so bound views refresh once.
                    this.OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
                }
            }
            Log.WriteLog(LogEventType.End, $"Fin lors de la création du product view partId {partViewRow.PCE_ID}", "PPV0019", "");
        }


        /// <summary>
        /// Retire la ligne par l'objet lui même
        /// </summary>
        /// <param name="Row"></param>
        internal void SpRemove(PartView_Row Row)
        {
            // Removes by the row's current position through the base RemoveItem.
            base.RemoveItem(this.IndexOf(Row));
        }


        internal void Expand(PartView_Row Row)
        {
            // A row not in this list gives -1, which the indexer in the int overload rejects.
            Expand(this.IndexOf(Row));
        }

        internal void Expand(int index)
        {
            // Children are inserted only for a subassembly row whose trimmed Expand value equals
            // Field4.sBLANK; the DBNull and null tests come first so ToString is never called on
            // null.
            if (this[index].RowIsSubAssembly || this[index].RowHaveGUID)
            {
                if (this[index].Expand != System.DBNull.Value && this[index].Expand != null && this[index].Expand.ToString().Trim() == DB_SubAssemblyDataTable._SubAssemblyRow.ATTRIBUTES.Field4.sBLANK)
                {
                    if (this[index].RowIsSubAssembly)
                    {
                        // Walking backwards and always inserting at index + 1 keeps the order: for
                        // children A, B, C, C goes in first, then B above it, then A, giving
                        // parent, A, B, C. Inserting after the parent also keeps this[index] on
                        // the same parent each pass.
                        for (int j = this[index].SubAssemblyRowCollection.Count - 1; j >= 0; j--)
                        {
                            // Only children flagged as part of the subassembly are shown.
                            if (this[index].SubAssemblyRowCollection[j].RowIsPartOfSubAssembly)
                            {
                                this.Insert(index + 1, this[index].SubAssemblyRowCollection[j]);
                            }
                        }
                    }
                }
            }
        }

        internal void Collapse(int index)
        {
            // Mirrors Expand but requires the trimmed Expand value to equal Field4.sOPTIONEL.
            if (this[index].Expand != System.DBNull.Value && this[index].Expand != null && this[index].Expand.ToString().Trim() == DB_SubAssemblyDataTable._SubAssemblyRow.ATTRIBUTES.Field4.sOPTIONEL)
            {
                if (this[index].RowIsSubAssembly)
                {
                    // Children sit after the parent, so removing them never shifts the parent's
                    // index; the Contains check skips children not in the list, so IndexOf never
                    // yields -1 here.
                    for (int j = this[index].SubAssemblyRowCollection.Count - 1; j >= 0; j--)
                    {
                        if (this[index].SubAssemblyRowCollection[j].RowIsPartOfSubAssembly)
                        {
                            if (this.Contains(this[index].SubAssemblyRowCollection[j]))
                                base.RemoveItem(this.IndexOf(this[index].SubAssemblyRowCollection[j]));
                        }
                    }
                }
            }
        }

        internal void Collapse(PartView_Row Row)
        {
            Collapse(this.IndexOf(Row));
        }


        internal int GetComId()
        {
            return _comId;
        }
        internal int GetDwgId()
        {
            return _dwgId;
        }
        internal int GetAssId()
        {
            return _assId;
        }

        internal ProjectGuid GetAssGuId()
        {
            return _selectedAssGuid;
        }
        #endregion

        #region Méthode public

        public override string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Assigning the same filter again does nothing, so ApplyFilter runs only on a real
                // change.
                if (_filter != value)
                {
                    // Events stay off while ApplyFilter reworks the list and are switched on again
                    // afterwards.
                    this.RaiseListChangedEvents = false;

                    // Save the filter, regardless of whether filtering is supported
                    _filter = value;

                    ApplyFilter();

                    this.RaiseListChangedEvents = true;

                }
            }
        }

        /// <summary>
        /// Reports filtering as supported, so binding sources pass a filter string to the setter
        /// above.
        /// </summary>
        public override bool SupportsFiltering { get => true;}

        /// <summary>
        /// Ajoute les events lors d'un changement de selection
        /// </summary>
        public void AddNeedUpdate()
        {
            // Key-assembly, subassembly and assembly tables share one handler while the part table
            // gets its own; each source is hooked only if present.
            if (_partViewTableSource.KeyAssTable != null)
                _partViewTableSource.KeyAssTable.NeedUpdateSelection += PartView_Table_NeedUpdateSelection;
            if (_partViewTableSource.PartTable != null)
                _partViewTableSource.PartTable.NeedUpdateSelection += PartTable_NeedUpdateSelection;
            if (_partViewTableSource.SubAssemblyTable != null)
                _partViewTableSource.SubAssemblyTable.NeedUpdateSelection += PartView_Table_NeedUpdateSelection;
            if (_partViewTableSource.AssemblyTable != null)
                _partViewTableSource.AssemblyTable.NeedUpdateSelection += PartView_Table_NeedUpdateSelection;
        }
        /// <summary>
        /// Retire les events lors d'un changement de selection
        /// </summary>
        public void DeleteNeedUpdate()
        {
            // Unhooks the same handlers; since C# events accept the same handler more than once,
            // each AddNeedUpdate call needs its own DeleteNeedUpdate.
            if (_partViewTableSource.KeyAssTable != null)
                _partViewTableSource.KeyAssTable.NeedUpdateSelection -= PartView_Table_NeedUpdateSelection;
            if (_partViewTableSource.PartTable != null)
                _partViewTableSource.PartTable.NeedUpdateSelection -= PartTable_NeedUpdateSelection;
            if (_partViewTableSource.SubAssemblyTable != null)
                _partViewTableSource.SubAssemblyTable.NeedUpdateSelection -= PartView_Table_NeedUpdateSelection;
            if (_partViewTableSource.AssemblyTable != null)
                _partViewTableSource.AssemblyTable.NeedUpdateSelection -= PartView_Table_NeedUpdateSelection;

        }

        /// <summary>
        /// Retourne la DefaultValues courante
        /// </summary>
        public PartView_DefaultValues GetDefaultValues()
        {
            return _defaultValues;
        }

        /// <summary>
        /// Ajoute une nouvelle ligne dans la table de produit
        /// </summary>
        /// <param name="PCE_NAM"></param>
        /// <returns></returns>
        public PartView_Row NewRow(string PCE_NAM, bool forceProductMode)
        {
            // Index -1 means append to the end of the list.
            return NewRow(PCE_NAM, -1, forceProductMode);
        }

        /// <summary>
        /// Ajoute une nouvelle ligne dans le table de produit
        /// </summary>
        /// <param name="PCE_NAM"></param>
        /// <returns></returns>
        public PartView_Row NewRow(string PCE_NAM, int index, bool forceProductMode = false)
        {
            PartView_Row rtn = null;
            // The new row stays in _newRow on success and is reset to null whenever it is dropped.
            _newRow = new PartView_Row(this, forceProductMode);

            try
            {
                // Product-mode rows are kept in _products and never in this list, so they are not shown
                // or filtered with the parts.
                if (forceProductMode)
                    _products.Add(_newRow);
                else if (index == -1 || index == this.Count)
                    this.Add(_newRow);
                else
                    this.Insert(index, _newRow);


                // In product mode PCE_NAM must hold a number: int.Parse throws on anything else
                // and the catch removes the row. The row is then named aVrac and gets that number
                // as PRD_ID plus its product part name; otherwise the trimmed name is used, and a
                // null name throws into the same catch.
                int? nam = null;
                if (forceProductMode)
                    nam = int.Parse(PCE_NAM);

                _newRow.PCE_NAM = nam != null ? DB_PartDataTable._PartRow.Names.aVrac : PCE_NAM.Trim();
                if (nam != null)
                {
                    _newRow.PCE_NAM_NO_TEST = _newRow.GetProductPartName((int)nam);
                    _newRow.PRD_ID = nam;
                }
                // A row that turns out virtual after naming is taken back out of whichever list
                // received it, and null is returned.
                if (!_newRow.RowIsVirtuelle)
                {
                    rtn = _newRow;
                }
                else
                {
                    if (forceProductMode)
                        _products.Remove(_newRow);
                    else
                        this.Remove(_newRow);
                    _newRow = null;
                }
            }
            catch (Exception)
            {
                // Any failure, including Insert rejecting an index below -1 or above Count, undoes
                // the add; removing a row that never got into this list just returns false.
                if (forceProductMode)
                    _products.Remove(_newRow);
                else
                    this.Remove(_newRow);
                _newRow = null;
                rtn = null;
            }

            return rtn;
        }

        /// <summary>
        /// Retourne la première ligne de la catégorie sans ss ensemble
        /// </summary>
        public PartView_Row GetFirst()
        {
            // An empty list gives null rather than throwing.
            if (this.Count > 0)
                return this[0];

            return null;
        }

        /// <summary>
        /// Trouve la row contenant cette pce_id, soit une piece seulement, soit avec un ss ensemble
        /// </summary>
        public PartView_Row FindPceId(int PCE_ID, bool withSubassembly = false)
        {
            int i = 0;
            // The switch has only a default branch, so every id goes through the same search.
            switch (PCE_ID)
            {
                // gérer le cas d'un ss ensemble
                default:
                    for (i = 0; i < this.Count; i++)
                    {
                        // Without withSubassembly, child rows shown under an expanded subassembly
                        // are skipped, so a part that also appears as a child yields its own
                        // top-level row; with it, the first row in list order wins.
                        if (!withSubassembly)
                        {
                            if ((int)this[i].PCE_ID == PCE_ID && !this[i].RowIsPartOfSubAssembly)
                                return this[i];
                        }
                        else
                        {
                            if ((int)this[i].PCE_ID == PCE_ID)
                                return this[i];
                        }
                    }

                    // Product rows are searched only after the visible list and without the
                    // subassembly test; if neither holds the id, null is returned.
                    for (i = 0; i < _products.Count; i++)
                    {
                        if ((int)_products[i].PCE_ID == PCE_ID)
                            return _products[i];
                    }

                    break;
            }

            return null;
        }

        #endregion
    }
}
