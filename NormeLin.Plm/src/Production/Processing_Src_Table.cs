using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using System;
using System.Data;

namespace NormeLin.Plm.Production
{
    public partial class Processing_Src_Table : Table<Processing_Src_Row>
    {

        public Processing_Src_Table(SP_DataTable dt) : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(1213523);
            sChampId = "";
            CreateColumn(new string[] { lm.iwe(1213500) });
            CreateKey(new string[]{lm.iwe(1213448)
    ,lm.iwe(1213455)});
            CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            Processing_Src_Factory.Save(this);
        }

        /// <summary>
        /// Depth-first search over source links: true when pcs is a direct child of pcsSrc or found
        /// under any child. Stops at the first hit; a step already searched is not searched again,
        /// so a cycle in the links ends the search.
        /// </summary>
        public bool ProcessIsChildren(Int32 pcsSrc, Int32 pcs, System.Collections.Generic.HashSet<Int32> visited = null)
        {
            if (visited == null) visited = new System.Collections.Generic.HashSet<Int32>();
            if (!visited.Add(pcsSrc)) return false;
            DataRow[] rows = base.SelectDataRows(string.Format(lm.iwe(1213975), pcsSrc));
            Int32 i = 0;
            Boolean childExist = false;
            while (i < rows.Length && !childExist)
            {
                DataRow dr = rows[i];
                // Non-integer child ids compare as 0.
                childExist = dr[lm.iwe(1213980)].ToInt32(0) == pcs;
                if (!childExist) childExist = ProcessIsChildren(dr[lm.iwe(1213980)].ToInt32(0), pcs, visited);
                i++;
            }
            return childExist;
        }

    }
}
