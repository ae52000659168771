// Written from its one caller (Jalvavel.Forms.Base's FormStorageManager, which names its slot grid's state column
// "<DataSet_Name>.SST_ID"): the slot-state table of another version is in no part, and this version's slot view holds no
// state; only the name the caller reads is here. Its value is chosen (its own name).
namespace NormeLin.Base.Slot
{
    public static class SlotState_Table
    {
        public const string DataSet_Name = "SlotState";
    }
}
