// A member of SP_Database that no piece holds: the question Jalvavel.Forms.Data's FormStandardManager (143) asks after
// ending the edits of its bindings, to know whether there is anything to save.
namespace NormeLin
{
	public partial class SP_Database
	{
		/// <summary>
		/// True when a row of one of the tables was added, modified or deleted since the last save.
		/// </summary>
		public bool Has_RowChanged()
		{
			return GetRowsChangedCount() > 0;
		}
	}
}
