/*
 * Manages one grid line's subassembly and part data: expanding and collapsing subassembly or GUID
 * lines, keeping a subassembly's item rows at a requested count with their GUID link rows, and
 * building the Part_Row behind the line. CreatePartRow fills a new part from the parent row, the
 * line above or the table defaults, registers it in the part table, then calls CommitPartRow,
 * which hooks change events and calls InitGuid. AddOrInsertItemInSubAssemblyGuid calls AddGuid for
 * each new item. All of these work through _partViewTable, so AttachPartViewTable must run first;
 * _partRow, _guidList and _subAssemblyItemRows are the state they share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Cad;
using ValvoNia.Services;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Guid;
using NormeLin.Plm.SubAssembly_Item;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Row
    {
        #region Private Methods

        /// <summary>
        /// Pour afficher le contentu des pr sous les sommets des élements faisant partie des sous-ensembles
        /// </summary>
        private void ExpandRow(bool pIsExpand)
        {
            //si on est un sous ensemble alors il faut analyser tous les niveaux
            if (!RowIsSubAssembly && !RowHaveGUID)
                return;
            
            // The table does the actual expanding or collapsing; if that call throws, _isExpanded
            // keeps its previous value.
            if (pIsExpand)
                _partViewTable.Expand(this);
            else
                _partViewTable.Collapse(this);

            _isExpanded = pIsExpand;
        }

        /// <summary>
        /// Ajoute ou retire des éléments du sous-ensemble selon le nombre en paramètre
        /// </summary>
        private void AddOrInsertItemInSubAssemblyGuid(int pCount)
        {
            // The sign of pCount picks the action: 3 adds three item rows, -2 removes two, and 0
            // throws.
            if (pCount > 0)
            {

                for (int i = 0; i < pCount; i++)
                {
                    // Each new item copies PRE_ID, PRE_PLANE and PCE_ID from _subAssemblyRow, so
                    // it belongs to the same subassembly and part.
                    SubAssembly_Item_Row sar = new SubAssembly_Item_Row(_partViewTable.GetSubAssemblyItemTable().GetTable());

                    sar.PRE_ID = _subAssemblyRow.PRE_ID;
                    // Revision columns are stamped with the table's current revision only when
                    // revision management is on.
                    if (Param.GestionRevision)
                    {
                        sar.PREASSI_REV = _partViewTable.ComNbRev;
                        sar.ComNbRev = _partViewTable.ComNbRev;
                    }

                    sar.PRE_PLANE = _subAssemblyRow.PRE_PLANE;
                    sar.PCE_ID = _subAssemblyRow.PCE_ID;

                    _partViewTable.GetSubAssemblyItemTable().NewRow(sar);

                    //Garde coté grille
                    SubAssemblyItemRow sair = new SubAssemblyItemRow(sar);

                    // These are the same conditions AddGuid checks before it throws, so they must
                    // stay in step with it.
                    if (Param.GestionGuid)
                        if(HaveGuid)
                        AddGuid(sair);

                    _subAssemblyItemRows.Add(sair);
                }
            }
            else if (pCount < 0)
            {
                // For int.MinValue, Math.Abs throws OverflowException.
                pCount = (int)Math.Abs(pCount);

                // Sorting first means the rows removed are always the last ones in the list's sort
                // order.
                _subAssemblyItemRows.Sort();

                int a = 0;

                // The loop runs pCount times even after the list is empty. With two rows and
                // pCount -5, two rows are removed and three passes do nothing.
                while (a < pCount)
                {
                    if (_subAssemblyItemRows.Count > 0)
                    {
                        SubAssemblyItemRow sar = _subAssemblyItemRows[_subAssemblyItemRows.Count - 1];
                        _partViewTable.GetSubAssemblyItemTable().Remove(sar.Item);

                        if (Param.GestionGuid)
                            if (HaveGuid)
                            {
                                // Each link row is removed from both the GUID table and this row's
                                // _guidList. The item's own GuidList goes away with the item.
                                foreach (SubAssembly_Guid_Row sagr in sar.GuidList)
                                {
                                    _partViewTable.GetSubAssemblyGuidTable().Remove(sagr);
                                    _guidList.Remove(sagr);
                                }
                            }
                        // The wrapper leaves the local list only after its table rows are gone, so
                        // the next pass reads the new last element.
                        _subAssemblyItemRows.Remove(sar);
                    }
                    a++;
                }
            }
            else
            {
                // A count of zero is rejected rather than ignored.
                throw new ArgumentOutOfRangeException("Erreur AddOrInsertItemInSubAssemblyGuid");
            }
        }

        private void AddGuid(SubAssemblyItemRow pSimpleItemListRow)
        {
            if (Param.GestionGuid)
            {
                if (HaveGuid)
                {
                    // One link row is created per GUID of _parentRow, so a new item gets as many links as
                    // _parentRow holds.
                    if (_parentRow._guidList != null)
                    {
                        
                        // Each link copies KEYDI_ID and KEYRI_ID from one parent GUID and
                        // PREASSI_ID from the item. A parent holding three GUIDs gives three link
                        // rows, each added to the GUID table, to _guidList and to the item's
                        // GuidList.
                        foreach (KeyAss_Guid_Row odgr in _parentRow._guidList)
                        {
                            SubAssembly_Guid_Row sagr = null;
                           
                            sagr = new SubAssembly_Guid_Row(_partViewTable.GetSubAssemblyGuidTable().GetTable());
                            sagr.PREASSI_ID = pSimpleItemListRow.Item.PREASSI_ID;
                            sagr.KEYDI_ID = odgr.KEYDI_ID;
                            sagr.KEYRI_ID = odgr.KEYRI_ID;
                            if (Param.GestionRevision)
                            {
                                sagr.PREASSG_REV = _partViewTable.ComNbRev;
                                sagr.ComNbRev = _partViewTable.ComNbRev;
                            }
                            // When internal GUIDs are used, the internal GUID column starts at the
                            // string form of ProjectGuid.Null.
                            if (HaveInternalGuid)
                                sagr.PREASSG_GUID_INT = ProjectGuid.Null.ToString();
                            _partViewTable.GetSubAssemblyGuidTable().NewRow(sagr);

                            _guidList.Add(sagr);
                            pSimpleItemListRow.GuidList.Add(sagr);
                        }
                        // Returning here is the only path that avoids the exception below, even
                        // when the parent list is empty.
                        return;
                    }
                }
            }
            // Reached when GUID management is off, the row has no GUID or _parentRow has no GUID list;
            // callers are expected to check these first.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Each call adds one more subscription to the assembly row's PropertyChanged event.
        /// Nothing is subscribed when the table has no assembly row.
        /// </summary>
        private void AttachPartViewTable(PartView_Table pTable)
        {
            _partViewTable = pTable;
            if (_partViewTable.GetAssemblyRow() != null)
                _partViewTable.GetAssemblyRow().PropertyChanged += new PropertyChangedEventHandler(OnAssemblyPropertyChanged);
        }

        /// <summary>
        /// Permet de créer une ligne de type Part_Row à partir du la ligne courrante (de type PartView_Row)
        /// </summary>
        /// <param name="pCreateGui">permet de savoir si on demande l'ajout d'un Guid dans le système</param>
        private void CreatePartRow( bool pCreateGui)
        {
            NormeLin.Base.Project.Project_Row projectRow = null;
            
            int index;
            Profile_Row prRow;

            // The new part is built on the part table's underlying table and named from
            // _change_pce_nam_value.
            _partRow = new Part_Row(_partViewTable.GetPartTable().GetTable());
            _partRow.PCE_NAM = _change_pce_nam_value;

            PartView_Row parentRow = null;
            #region feuille

            // Lines inside a subassembly take their values from the parent side. Other lines use
            // the line above or the table defaults.
            if (RowIsPartOfSubAssembly)
            {
                // PCE_BOO_GUID is set to 2 only when the parent has a GUID; otherwise it keeps its
                // initial value.
                if (_parentRow.HaveGuid)
                    _partRow.PCE_BOO_GUID = 2;

                // Under a parent that is not PRS, the part inherits painting, treatment, profile,
                // material and type, ids and display names, from _parentRow.
                if (!ParentRow.RowIsPRS)
                {
                    _partRow.PNT_ID = _parentRow.PNT_ID;
                    _partRow[Part_Table.PNT_NOM] = _parentRow.GetPartRow()[Part_Table.PNT_NOM];
                    _partRow.TRT_ID = _parentRow.TRT_ID;
                    _partRow[Part_Table.TRT_NOM] = _parentRow.GetPartRow()[Part_Table.TRT_NOM];
                    _partRow.PRF_ID = _parentRow.PRF_ID;
                    _partRow[Part_Table.PRF_NAM] = _parentRow.GetPartRow()[Part_Table.PRF_NAM];
                    _partRow[Part_Table.PRF_CAT] = _parentRow.GetPartRow()[Part_Table.PRF_CAT];
                    _partRow.MAT_ID = _parentRow.MAT_ID;
                    _partRow[Part_Table.MAT_NOM] = _parentRow.GetPartRow()[Part_Table.MAT_NOM];
                    _partRow.PCE_TYP_ID = _parentRow.PCE_TYP_ID;
                    _partRow[Part_Table.PCE_TYP_NAM] = _parentRow.GetPartRow()[Part_Table.PCE_TYP_NAM];
                }
                else
                {
                    // Under a PRS parent, the source is the second-to-last entry of
                    // SubAssemblyRowCollection, and only if its PCE_NAM is neither DBNull nor
                    // null. With four entries, entry 2 is used. With one entry, nothing is copied.
                    index=ParentRow.SubAssemblyRowCollection.Count;
                    if (index > 1 && ParentRow.SubAssemblyRowCollection[index - 2].PCE_NAM != DBNull.Value && ParentRow.SubAssemblyRowCollection[index - 2].PCE_NAM != null)
                        parentRow = ParentRow.SubAssemblyRowCollection[index - 2];
                }
                if (parentRow != null)
                    BoO_Equals(parentRow);
            }

            #endregion
            #region Cas Standard

            else
            {
                if (_partViewTable.Count > 0)
                {
                    // This is the line directly above. For the first line the index is -1, which
                    // fails the bounds check, so the defaults are used. PRS lines never copy from
                    // above.
                    index = _partViewTable.IndexOf(this) - 1;
                    if (!RowIsPRS && index < _partViewTable.Count && index >= 0)
                    {
                        parentRow = _partViewTable[index];

                        // Virtual lines are never used as a source, so the defaults apply instead.
                        if (parentRow.RowIsVirtuelle)
                            parentRow = null;
                    }
                }

                // The defaults are also used when _rowIsProduct is set, even if a usable line exists above.
                if (parentRow == null || _rowIsProduct)
                {
                    // A default id of -1 means there is no default: profile and material are
                    // cleared to DBNull. Painting and treatment with -1 are simply left unset.
                    if (_partViewTable.GetDefaultValues().PrfId == -1)
                    {
                        _partRow.PRF_ID = DBNull.Value;
                        _partRow[Part_Table.PRF_NAM] = DBNull.Value;
                        _partRow[Part_Table.PRF_CAT] = DBNull.Value;

                    }
                    else
                    {
                        _partRow.PRF_ID = _partViewTable.GetDefaultValues().PrfId;
                        // The profile is read by id. Its name, A, PRS and category columns are
                        // copied so the grid can show them without another lookup.
                        prRow = (Profile_Factory.GetById((Int32) _partRow.PRF_ID)).GetFirst();
                        _partRow[Part_Table.PRF_NAM] = prRow.PRF_NAM;
                        _partRow[Part_Table.PRF_A] = prRow.PRF_A;
                        _partRow[Part_Table.PRF_PRS] = prRow.PRF_PRS;
                        _partRow[Part_Table.PRF_CAT] = prRow.PRF_CAT;
                    }

                    if (_partViewTable.GetDefaultValues().MatId == -1)
                    {
                        _partRow.MAT_ID = DBNull.Value;
                        _partRow[Part_Table.MAT_NOM] = DBNull.Value;
                    }
                    else
                    {
                        _partRow.MAT_ID = _partViewTable.GetDefaultValues().MatId;
                        _partRow[Part_Table.MAT_NOM] = Material_Factory.GetById((Int32) _partRow.MAT_ID).
                            GetFirst().MAT_NAM;
                    }

                    if (_partViewTable.GetDefaultValues().PntId != -1)
                    {
                        _partRow.PNT_ID = _partViewTable.GetDefaultValues().PntId;
                        _partRow[Part_Table.PNT_NOM] = Painting_Factory.GetById((Int32) _partRow.PNT_ID).GetFirst().PNT_NOM;
                    }

                    if (_partViewTable.GetDefaultValues().TrtId != -1)
                    {
                        _partRow.TRT_ID = _partViewTable.GetDefaultValues().TrtId;
                        _partRow[Part_Table.TRT_NOM] = Treatment_Factory.GetById((Int32) _partRow.TRT_ID).GetFirst().TRT_NOM;
                    }
                }
                else
                {
                    // The line above supplies every copied field through BoO_Equals.
                    BoO_Equals(parentRow);
                }
            }

            #endregion Cas Standard

            // The unit always comes from the table defaults, whichever branch ran above.
            _partRow.PCE_UNI = (int)_partViewTable.GetDefaultValues().PceUni;

            _partRow.COM_ID = _partViewTable.GetComId();
            // If the project lookup finds nothing, COM_ID is still set, but COM_NAM and COM_STD
            // stay unset.
            projectRow = Project_Factory.GetById(_partViewTable.GetComId(), null, false, false).GetFirst();

            if (projectRow != null)
            {
                _partRow.COM_NAM = projectRow.COM_NAM;
                _partRow.COM_STD = projectRow.COM_STD;
            }

            if (Param.GestionRevision)
            {
                _partRow.PCE_REV = _partViewTable.ComNbRev;
                _partRow.ComNbRev = _partViewTable.ComNbRev;                
            }

            // The row is added to the part table before CommitPartRow hooks events and creates
            // GUIDs, and the weight flag is set last.
            _partViewTable.GetPartTable().NewRow(_partRow);
            CommitPartRow(_partRow, pCreateGui);

            _partRow.NeedCalculateWeight = true;
        }
        /// <summary>
        /// Permet de réaliser toutes les opérations d'initialisation de Part_Row depuis PartView_Row
        /// </summary>
        private void BoO_Equals(PartView_Row prow)
        {
            // Nothing is copied when the source line has no part row, so the new part keeps
            // whatever was already set.
            if (prow.GetPartRow() != null)
            {
                _partRow.PRF_ID = prow.GetPartRow().PRF_ID;
                _partRow.MAT_ID = prow.GetPartRow().MAT_ID;
                _partRow.PNT_ID = prow.GetPartRow().PNT_ID;
                _partRow.TRT_ID = prow.GetPartRow().TRT_ID;
                _partRow.GRP_ID = prow.GetPartRow().GRP_ID;
                _partRow[Part_Table.MAT_NOM] = prow.GetPartRow()[Part_Table.MAT_NOM];
                _partRow[Part_Table.TRT_NOM] = prow.GetPartRow()[Part_Table.TRT_NOM];
                _partRow[Part_Table.PNT_NOM] = prow.GetPartRow()[Part_Table.PNT_NOM];
                _partRow[Part_Table.PRF_CAT] = prow.GetPartRow()[Part_Table.PRF_CAT];
                _partRow[Part_Table.PRF_DES] = prow.GetPartRow()[Part_Table.PRF_DES];
                _partRow[Part_Table.PRF_A] = prow.GetPartRow()[Part_Table.PRF_A];
                _partRow[Part_Table.PRF_PRS] = prow.GetPartRow()[Part_Table.PRF_PRS];
                _partRow[Part_Table.PRF_NAM] = prow.GetPartRow()[Part_Table.PRF_NAM];
                _partRow[Part_Table.PCE_TYP_NAM] = prow.GetPartRow()[Part_Table.PCE_TYP_NAM];
                // PRF_CAT ends up as the source value when the source row has that property, and
                // as 1 when it does not.
                if (prow.GetPartRow().ContainProperty(Part_Table.PRF_CAT))
                    _partRow[Part_Table.PRF_CAT] = prow.GetPartRow()[Part_Table.PRF_CAT];
                if (!prow.GetPartRow().ContainProperty(Part_Table.PRF_CAT)) 
                    _partRow[Part_Table.PRF_CAT] = 1;                
            }
        }
        /// <summary>
        /// Permet de rattacher la Part_Row nouvellement créée à la ligne courante
        /// </summary>
        /// <param name="pCreateGui">permet de savoir si on demande l'ajout d'un Guid dans le système</param>
        private void CommitPartRow(Part_Row prow, bool pCreateGui = false)
        {
            // This replaces any part row the line held before, and the handler is attached to the
            // new row only.
            _partRow = prow;
            // The handler is attached before InitGuid, so GUID changes made there also reach
            // OnPartPropertyChanged.
            _partRow.PropertyChanged += new PropertyChangedEventHandler(OnPartPropertyChanged);
            InitGuid(pCreateGui);

            // After InitGuid runs, a line with a GUID gets a new, empty _guidList in place of any
            // earlier list.
            if (HaveGuid)
                _guidList = new GuidList();
        }
        #endregion Private Methods
    }
}
