/*
 * Reconciles a caller-supplied list of Painting_Strict items against the painting and
 * painting-strict tables. The constructor keys the painting table by PNT_NOM and the strict table
 * by PNS_NAM, then copies each matched strict row's PNT_ID onto the list items. The Add overloads,
 * AddAll and AddUnknown create painting rows for chosen items, remove those items from the list
 * and save the painting table. Validate succeeds only when every remaining item has a positive
 * PNT_ID; it then writes the name-to-id mappings to the strict table, saves it, and rekeys the
 * painting table by PNT_ID, so it belongs after the Add calls.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Painting;
using NormeLin.Base.Painting_Strict;
using Jalvavel.Processes.Plm.Import.Objects;
using System.Collections.Generic;
using System;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class PaintingStrictManager
    {
        private Painting_Table                              _paintingTable;
        private Painting_Strict_Table                       _paintingStrictTable;
        /// <summary>
        /// Caller-owned key list that this class only appends to: Add appends keys with id 0, and
        /// Validate appends keys carrying the real id.
        /// </summary>
        private List<Base_Key>                              _bradavanPaintingKey;
        /// <summary>
        /// Running total of painting rows created across every Add call on this instance.
        /// </summary>
        private Int32                                       _nbAdd;
        private SortableBindingList<Painting_Strict>        _paintingStrictList;

        public SortableBindingList<Painting_Strict> PaintingStrictList => _paintingStrictList;

        public int NbAdd => _nbAdd;

        public Painting_Table PaintingTable => _paintingTable;

        public PaintingStrictManager(Painting_Table paintingTable, List<Base_Key> bradavanPaintingKey, SortableBindingList<Painting_Strict> paintingStrictList)
        {
            _paintingTable      = paintingTable;

            ((NormeLin.Table<NormeLin.Base.Painting.Painting_Row>)_paintingTable).SetPrimaryKey(new string[]
            {
                nameof(NormeLin.Base.Painting.Painting_Row.PNT_NOM)
            });

            _paintingStrictTable      = NormeLin.Base.Painting_Strict.Painting_Strict_Factory.GetAll();

            ((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).SetPrimaryKey(new string[]
            {
                nameof(NormeLin.Base.Painting_Strict.Painting_Strict_Row.PNS_NAM)
            });

            _paintingStrictList      = paintingStrictList;
            _bradavanPaintingKey      = bradavanPaintingKey;

            // Items whose name has no strict row keep their PNT_ID unchanged, which is what
            // AddUnknown later tests for null or DBNull.
            foreach (var paintingStrict in _paintingStrictList)
            {
                var paintincStrictRow = ((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).FindPrimaryKey(paintingStrict.PNT_NOM);

                if (paintincStrictRow != null)
                    paintingStrict.PNT_ID = Convert.ToInt32(paintincStrictRow.PNT_ID);
            }
        }

        public void Add(Painting_Strict paintingStrict)
        {
            if (paintingStrict == null)
                throw new ArgumentNullException(nameof(paintingStrict));

            Add(new Painting_Strict[]
            {
                paintingStrict,
            });
        }

        public void Add(IEnumerable<Painting_Strict> paintingStrictList)
        {
            if (paintingStrictList == null)
                throw new ArgumentNullException(nameof(paintingStrictList));

            var deleteList = new List<Jalvavel.Processes.Plm.Import.Objects.Painting_Strict>();

            foreach (Painting_Strict paintingStrict in paintingStrictList)
            {
                // The lookup uses PntImp.PNT_NOM, while the constructor and Validate use the
                // item's own PNT_NOM.
                var psRow = ((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).FindPrimaryKey(paintingStrict.PntImp.PNT_NOM);

                // add to painting
                var newPntRow = new Painting_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Base.Painting.Painting_Row>)_paintingTable).GetTable());
                paintingStrict.PntImp.SetInRow(newPntRow);
                ((NormeLin.Table<NormeLin.Base.Painting.Painting_Row>)_paintingTable).NewRow(newPntRow);

                _bradavanPaintingKey.Add(new Base_Key(paintingStrict.PntImp.PNT_NOM, 0, null));

                _nbAdd++;

                // Any strict row already matching this name gets bDelete; the strict table itself
                // is saved only by Validate.
                if (psRow != null)
                    psRow.bDelete();

                deleteList.Add(paintingStrict);
            }

            // Removal is deferred until the loop ends because AddAll passes _paintingStrictList
            // itself, and removing during the foreach would change the collection being
            // enumerated.
            foreach (var del in deleteList)
            {
                _paintingStrictList.Remove(del);
            }

            Painting_Factory.Save(_paintingTable);
        }

        public void AddAll()
        {
            Add(_paintingStrictList);
        }

        public void AddUnknown()
        {
            // For example, with three items of which two matched in the constructor, one row is
            // added, NbAdd rises by one and the list shrinks to two.
            var list = new List<Painting_Strict>();

            foreach (Painting_Strict paintingStrict in _paintingStrictList)
            {
                if (paintingStrict.PNT_ID.IsNullOrDbNull())
                    list.Add(paintingStrict);
            }

            Add(list);
        }

        public bool Validate()
        {
            var validate = true;

            // The loop stops at the first item with a null, DBNull, zero or negative PNT_ID; an
            // empty list leaves validate true.
            for (Int32 i = 0; validate && i < _paintingStrictList.Count; i++)
            {
                validate = !_paintingStrictList[i].PNT_ID.IsNullOrDbNull() && Convert.ToInt32(_paintingStrictList[i].PNT_ID) > 0;
            }

            if (validate)
            {
                foreach (var paintingStrict in _paintingStrictList)
                {
                    Painting_Strict_Row psRow = ((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).FindPrimaryKey(paintingStrict.PNT_NOM);

                    // The strict row is updated only when its id differs, otherwise a new row maps
                    // PNS_NAM to the item's id.
                    if (psRow != null)
                    {
                        if (psRow.PNT_ID != paintingStrict.PNT_ID)
                            psRow.PNT_ID = paintingStrict.PNT_ID;
                    }

                    else
                    {
                        psRow = new Painting_Strict_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).GetTable());
                        psRow.PNS_NAM = paintingStrict.PNT_NOM;
                        psRow.PNT_ID = paintingStrict.PNT_ID;
                        ((NormeLin.Table<NormeLin.Base.Painting_Strict.Painting_Strict_Row>)_paintingStrictTable).NewRow(psRow);
                    }

                    _bradavanPaintingKey.Add(new Base_Key(paintingStrict.PNT_NOM, Convert.ToInt32(paintingStrict.PNT_ID), null));
                }
                // This is reached only when all items passed the check, so a failed Validate
                // writes nothing and leaves the painting table keyed by PNT_NOM.
                Painting_Strict_Factory.Save(_paintingStrictTable);
                ((NormeLin.Table<NormeLin.Base.Painting.Painting_Row>)_paintingTable).SetPrimaryKey(new string[]
                {
                    nameof(NormeLin.Base.Painting.Painting_Row.PNT_ID)
                });
                return true;
            }
            return false;
        }

    }
}
