/*
 * Describes the PART_REV table to its base table by overriding two hooks. SetDescription names the
 * table, registers the ordinary columns and the four standard columns, and declares a composite
 * key. GoFactorySave hands the table to Part_Rev_Factory for writing. Rows are typed as
 * Part_Rev_Row.
 */
namespace NormeLin.Plm.Part_Rev
{
    public partial class Part_Rev_Table : Part.Part_Base_Table<Part_Rev_Row>
    {
        #region Constantes publiques

        /// <summary>
        /// Holds the same text that SetDescription assigns to nomTable, so the two must be changed
        /// together.
        /// </summary>
        public const string Name = "PART_REV";
        #endregion

        #region Constructeur
        /// <summary>
        /// Wraps an SP_DataTable that has already been filled, such as one returned by a factory
        /// query; the parameterless constructor starts with no data.
        /// </summary>
        public Part_Rev_Table(SP_DataTable dt) : base(dt) { }
        public Part_Rev_Table() : base() { }

        #endregion

        protected override void SetDescription()
        {
            nomTable = "PART_REV";
            // Left empty, so no single id column is named; rows are identified by the composite
            // key declared below.
            sChampId = "";
            // The declared array length must equal the number of names listed, or the code does
            // not compile. Adding a column means updating both the length and the list.
            base.CreateColumn(new string[32]
            {
                Part_Rev_Table.Key.COM_ID.ToString(),
                Part_Rev_Table.Key.PAR_ID.ToString(),
                Part_Rev_Table.Key.PAR_IND.ToString(),
                Part_Rev_Table.Key.PAR_LIB.ToString(),
                Part_Rev_Table.Key.NUM_POI_TGT.ToString(),
                Part_Rev_Table.Key.DAT_PNT.ToString(),
                Part_Rev_Table.Key.DES_PNT.ToString(),
                Part_Rev_Table.Key.STA_ID.ToString(),
                Part_Rev_Table.Key.AFF_ID.ToString(),
                Part_Rev_Table.Key.IND_PER.ToString(),
                Part_Rev_Table.Key.PAR_POS.ToString(),
                Part_Rev_Table.Key.NES_OBJ.ToString(),
                Part_Rev_Table.Key.NES_DORREVIK.ToString(),
                Part_Rev_Table.Key.SEQ_NUM.ToString(),
                Part_Rev_Table.Key.TAK_TIM.ToString(),
                Part_Rev_Table.Key.ITE_NUM.ToString(),
                Part_Rev_Table.Key.ITE_POS.ToString(),
                Part_Rev_Table.Key.CUS_NOM.ToString(),
                Part_Rev_Table.Key.CUS_ORD_NUM.ToString(),
                Part_Rev_Table.Key.PAR_FLA.ToString(),
                Part_Rev_Table.Key.BARCODE.ToString(),
                Part_Rev_Table.Key.ASS_COM_ID.ToString(),
                Part_Rev_Table.Key.ASS_PAR_ID.ToString(),
                Part_Rev_Table.Key.A.ToString(),
                Part_Rev_Table.Key.B.ToString(),
                Part_Rev_Table.Key.L.ToString(),
                Part_Rev_Table.Key.H.ToString(),
                Part_Rev_Table.Key.P.ToString(),
                Part_Rev_Table.Key.C.ToString(),
                Part_Rev_Table.Key.P3.ToString(),
                Part_Rev_Table.Key.SUR.ToString(),
                Part_Rev_Table.Key.POI.ToString()
            });
            // These four names are registered through CreateStandardColumn rather than
            // CreateColumn, so they are kept apart from the ordinary column list above.
            base.CreateStandardColumn(new string[4]
            {
                Part_Rev_Table.Key.CRE_DAT.ToString(),
                Part_Rev_Table.Key.CRE_USI.ToString(),
                Part_Rev_Table.Key.MOD_DAT.ToString(),
                Part_Rev_Table.Key.MOD_USI.ToString()
            });
            // The key is COM_ID plus PAR_ID, and both names already appear in the ordinary column
            // list.
            base.CreateKey(new string[2]
            {
                Part_Rev_Table.Key.COM_ID.ToString(),
                Part_Rev_Table.Key.PAR_ID.ToString()
            });
        }

        /// <summary>
        /// Saving is routed to Part_Rev_Factory.Save, which receives this whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Part_Rev_Factory.Save(this);
        }
    }
}
