/*
 * Wraps the supplier-tool data as a typed table keyed by the reference and use-for column pair. It
 * saves itself through Supplier_Tool_Factory and can list the supplier ids of rows marked for
 * deletion.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Linq;

namespace NormeLin.Base.Supplier_Tool
{
    public class Supplier_Tool_Table : Table<Supplier_Tool_Row>
    {
        /// <summary>
        /// Constructeur à partir d'un datatable.
        /// </summary>
        /// <param name="dt"></param>
        public Supplier_Tool_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>
        /// Constructeur depuis zéro.
        /// </summary>
        public Supplier_Tool_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = DB.TABLE_SUPPLIER_TOOL;
            base.CreateStandardColumn(DB.CRE_UTI, DB.CRE_DAT, DB.BRADAVAN_UTI, DB.BRADAVAN_DAT);
            base.CreateKey(DB.SUP_TOL_REF, DB.SUP_TOL_USE_FOR);
            base.CreateColumn();
        }

        protected override void GoFactorySave()
        {
            Supplier_Tool_Factory.Save(this, null);
        }

        /// <summary>
        /// Retourne tous les fournisseurs devant être supprimés dans la table SUPPLIER_TOOL.
        /// </summary>
        /// <returns></returns>
        public List<int> GetListSupIdForDeletedRow()
        {
            // A HashSet drops duplicates, so three deleted rows sharing supplier 7 yield a single
            // 7. When GetDelete returns null, the list comes back empty.
            var result = new HashSet<int>();

            if (GetDelete() != null)
            {
                foreach (DataRow row in GetDelete().Rows)
                {
                    // Deleted rows are read through their Original version, since ADO.NET keeps no
                    // current values for a deleted DataRow.
                    var sup_id = GetColumnValue(row, DB.SUP_ID, DataRowVersion.Original).ToInt32();
                    result.Add(sup_id);
                }
            }
            return result.ToList();
        }
    }
}
