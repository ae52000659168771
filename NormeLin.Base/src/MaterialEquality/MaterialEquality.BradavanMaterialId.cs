/*
 * Builds groups of material ids that are linked, directly or through chains, by MAT_ID1/MAT_ID2
 * pairs in a MaterialEquality_Table. The constructor that takes an id expands from that single id
 * by repeated filtered queries on the table. ListFromTable instead splits a whole table into
 * groups in one pass over its rows. Each group's ids are kept in BradavanMaterialId, which exposes
 * the list itself, so callers can change its contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace NormeLin.Base.MaterialEquality
{
    public class MaterialEquality
    {

        private List<int> _bradavanMaterialId = new List<int>();
        /// <summary>
        /// Returns the same list instance on every read; ListFromTable and Rec fill it directly.
        /// </summary>
        public List<int> BradavanMaterialId => _bradavanMaterialId;
        private string _MatName = string.Empty;
        public string MatName
        {
            get
            {
                return _MatName;
            }
            set
            {
                _MatName = value;
            }
        }

        /// <summary>
        /// Starts an empty group; ListFromTable fills its id list afterwards.
        /// </summary>
        public MaterialEquality()
        {
        }

        public MaterialEquality(int @matId, MaterialEquality_Table materialEqualityTable)
        {
            Init(matId, materialEqualityTable);
        }

        /// <summary>
        /// Breadth-first closure: bradavan holds ids already expanded, BradavanMaterialId holds every id
        /// found, and the loop ends once each found id has been expanded.
        /// </summary>
        private void Init(int matId, MaterialEquality_Table materialEqualityTable)
        {
            List<int> bradavan = new List<int>();
            BradavanMaterialId.Add(matId);
            Rec(matId, materialEqualityTable);
            bradavan.Add(matId);
            while (BradavanMaterialId.Count > bradavan.Count)
            {
                // The for condition rereads Count, so ids appended by Rec are expanded in the same
                // pass. Example with rows (1,2) and (2,3): Rec(1) gives [1,2]. Then 2 is expanded
                // and Rec(2) appends 3, and 3 is expanded next and adds nothing. The list ends as
                // [1,2,3], equal in size to bradavan, and the while stops.
                for (int i = 0; i < BradavanMaterialId.Count; i++)
                {
                    if (bradavan.IndexOf(BradavanMaterialId[i]) >= 0) continue;
                    bradavan.Add(BradavanMaterialId[i]);
                    Rec(BradavanMaterialId[i], materialEqualityTable);
                }
            }
        }

        private void Rec(int matId,MaterialEquality_Table materialEquality)
        {
            // Matches every row where the id appears on either side of the pair.
            var rows = materialEquality.SelectDataRows("MAT_ID1=" + matId.ToString() + " OR MAT_ID2=" + matId .ToString());
            foreach (var row in rows)
            {
                int t = -1;
                // The partner is the column that does not hold matId. For a row pairing matId with
                // itself, t equals matId, which is already listed and is not added again.
                if(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["MAT_ID1"], 0) == matId)
                     t = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["MAT_ID2"], 0);
                else
                    t = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["MAT_ID1"], 0);

                // A partner that converts to zero or less is dropped, and the IndexOf check keeps
                // each id only once.
                if (t > 0 && BradavanMaterialId.IndexOf(t) < 0)
                    BradavanMaterialId.Add(t);
            }
        }





        /// <summary>
        /// Retourne une collection à partir d'une table.
        /// </summary>
        public static List<MaterialEquality> ListFromTable(MaterialEquality_Table sourceTable)
        {

            // Builds groups in a single pass over the rows. A row joins the first group that
            // shares an id with it, and any other group that the row links is merged into it.
            List<MaterialEquality> materialEqualityTableList = new List<MaterialEquality>();
            int mat1;
            int mat2;
            MaterialEquality materialEqualityTableRow;

            foreach (MaterialEquality_Row row in sourceTable)
            {
                mat1 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.MAT_ID1, 0);
                mat2 = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.MAT_ID2, 0);
                materialEqualityTableRow = materialEqualityTableList.Where(me => me.BradavanMaterialId.Any(m => m == mat1 || m == mat2)).FirstOrDefault();
                if (materialEqualityTableRow == null)
                {
                    materialEqualityTableRow = new MaterialEquality();
                    // A new group takes both ids as they are. A row pairing an id with itself
                    // stores it twice, and unlike Rec, ids of zero are not filtered here.
                    materialEqualityTableRow.BradavanMaterialId.AddRange(new int[] { mat1, mat2 });
                    materialEqualityTableList.Add(materialEqualityTableRow);
                }
                else
                {
                    if (!materialEqualityTableRow.BradavanMaterialId.Contains(mat1))
                    {
                        materialEqualityTableRow.BradavanMaterialId.Add(mat1);
                    }
                    if (!materialEqualityTableRow.BradavanMaterialId.Contains(mat2))
                    {
                        materialEqualityTableRow.BradavanMaterialId.Add(mat2);
                    }
                    // ToList takes a snapshot because the loop removes groups from
                    // materialEqualityTableList, which would otherwise break the running
                    // enumeration. Example: rows (1,2), (3,4), (2,3) first give groups [1,2] and
                    // [3,4]. The third row adds 3 to [1,2]; then [3,4] is merged in as [1,2,3,4]
                    // and removed.
                    foreach (MaterialEquality other in materialEqualityTableList.Where(me => me != materialEqualityTableRow && me.BradavanMaterialId.Any(m => m == mat1 || m == mat2)).ToList())
                    {
                        foreach (int id in other.BradavanMaterialId)
                        {
                            if (!materialEqualityTableRow.BradavanMaterialId.Contains(id))
                            {
                                materialEqualityTableRow.BradavanMaterialId.Add(id);
                            }
                        }
                        materialEqualityTableList.Remove(other);
                    }

                }
            }

            return materialEqualityTableList;
        }


    }
}
