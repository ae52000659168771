/*
 * Typed table of Tbl_Histo_Row that describes its own schema in SetDescription and routes saving
 * to Tbl_Histo_Factory, so a save goes through the factory's shared adapter.
 */
using NormeLin;


namespace NormeLin
{
    namespace Tbl_Histo
    {
        public class Tbl_Histo_Table : Table<Tbl_Histo_Row>
        {

            /// <summary>
            /// Separate from Tbl_Histo_Cst.sNomTable, which is the value SetDescription actually
            /// assigns to nomTable.
            /// </summary>
            public const string Name = "TBL_HISTO";

            #region Constructors
            /// <summary>Construisit une Tbl_Histo_Table à partir d'une SP_DataTable</summary>
            /// <param name="dt">La table servant de référentiel au métier</param>
            public Tbl_Histo_Table(SP_DataTable dt) : base(dt) { }
            public Tbl_Histo_Table() : base() { }
            #endregion

            #region régénérés

            /// <summary>
            /// Assigns nomTable and sChampId, then creates the columns, then the key on TBH_ID,
            /// then the standard columns, in that order.
            /// </summary>
            protected override void SetDescription()
            {
                nomTable = Tbl_Histo_Cst.sNomTable;
                sChampId = Tbl_Histo_Cst.sTBH_ID;
                CreateColumn();
                CreateKey(Tbl_Histo_Cst.sTBH_ID);
                CreateStandardColumn();
            }

            protected override void GoFactorySave()
            {
                Tbl_Histo_Factory.Save(this);
            }
            #endregion
        }
    }

}
