/*
 * Exposes one storage record's columns as untyped properties over the base row indexer. WSS_ID has
 * only a getter, so the id can be read but not set through this class, while WS_ID, STR_ID and
 * LOC_ID are writable.
 */
namespace NormeLin.Plm.Ws_Storage
{
    public class Ws_Storage_Row : NormeLin.Row
    {
        public object WSS_ID 
        {
            get { return this["WSS_ID"]; }
        }

        public object WS_ID 
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }
        
        public object STR_ID 
        {
            get { return this["STR_ID"]; }
            set { this["STR_ID"] = value; }
        }
        
        public object LOC_ID 
        {
            get { return this["LOC_ID"]; }
            set { this["LOC_ID"] = value; }
        }

        public Ws_Storage_Row(System.Data.DataRow dtRow):base(dtRow)
		{
		}

        public Ws_Storage_Row(System.Data.DataTable dt)
            : base(dt)
		{
		}
    }
}
