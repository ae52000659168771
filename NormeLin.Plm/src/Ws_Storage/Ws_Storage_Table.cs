/*
 * Describes the storage table, with WSS_ID as its id and key, and saves through
 * Ws_Storage_Factory.
 */
namespace NormeLin.Plm.Ws_Storage
{
    public class Ws_Storage_Table : NormeLin.Table<Ws_Storage_Row>
    {
        public Ws_Storage_Table(NormeLin.SP_DataTable dt)
            : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = "Ws_LOCSTR";
            sChampId = "WSS_ID";
            CreateColumn("WS_ID", "STR_ID", "LOC_ID" );
            CreateKey("WSS_ID");
            CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            Ws_Storage_Factory.Save(this);
        }


        /// <summary>
        /// Builds a filter from the two ints, for example strId 3 and locId 7 give "STR_ID=3 AND
        /// LOC_ID=7". The first match is returned, or null when there is none or when the converted
        /// row is not a Ws_Storage_Row.
        /// </summary>
        public NormeLin.Plm.Ws_Storage.Ws_Storage_Row FindStrIdLocId(int strId, int locId)
        {
            System.Data.DataRow[] rows;
            rows = SelectDataRows("STR_ID=" + strId.ToString() + " AND " + "LOC_ID=" + locId.ToString());
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as NormeLin.Plm.Ws_Storage.Ws_Storage_Row;
            }
            return null;
        }
    }
}
