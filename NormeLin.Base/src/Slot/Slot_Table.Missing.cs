// Another version's member of Slot_Table, named by Jalvavel.Forms.Base's storage screen (FormStorageManager) for its slot
// grid's column data names: the table's name in a data set, joined to this version's Description.Name.
namespace NormeLin.Base.Slot
{
    public partial class Slot_Table
    {
        public const string DataSet_Name = Description.Name;
    }
}
