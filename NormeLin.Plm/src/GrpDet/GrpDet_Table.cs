using System;
using System.Data;
using NormeLin.Plm;

namespace NormeLin.Plm.GrpDet
{
    public class GrpDet_Table : Table<GrpDet_Row>
    {

        public GrpDet_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        /// <summary>
        /// récupère la capacité maximum du nom de la description.
        /// </summary>
        public int GDT_PRE_LENGTH
        {
            get
            {
                // This is the MaxLength of the column, which is -1 when no length limit is set.
                DataColumn col = this.GetTable().Columns["GDT_PRE"];
                return col.MaxLength;
            }
        }

        /// <summary>
        /// Création de la description de la table.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "GRP_DET";

            sChampId = "CAT_ID_ROUTG";// clé primaire

            CreateColumn(new string[] {
            "WS_DES","RCA_DES","CAT_DES", "GD_FORMAT", "GDT_AXE", "GDT_PRE",
             "GD_PANO_MOD", "GD_PANO_MOD_WS", "GDT_COEF_H", "GDT_COEF_A", "RCA_ID",
            });

            CreateKey(new string[] { "CAT_ID_ROUTG" });
            CreateStandardColumn(new string[] { "CPY_ID", "WS_ID", "CREA", "CREADT" });


        }

        protected override void GoFactorySave()
        {
            GrpDet_Factory.Save(this);
        }

        /// <summary>
        /// Find the matching row by the routing category and the prefix.
        /// These are the field(s) that define the key to this object.
        /// </summary>
        /// <param name="cat">The routing category.</param>
        /// <param name="pre">The prefix.</param>
        /// <returns></returns>
        public GrpDet_Row FindByCatAndPre(string cat, object pre)
        {
            // Quotes inside cat and pre are doubled so they cannot end the string literal.
            // pre is compared as text, since GDT_PRE is a text column.
            DataRow[] selectRows = SelectDataRows("CAT_ID_ROUTG = '" + ((cat != null) ? cat.Replace("'", "''") : null) + "' AND GDT_PRE = '" + ((pre != null) ? pre.ToString().Replace("'", "''") : null) + "'");
            if (selectRows.Length > 0)
            {
                // Only the first matching row is returned, or null when no row matches.
                return DataRowExtensions.ToSpRow(selectRows[0]) as GrpDet_Row;
            }

            return null;
        }
    }
}
