/*
 * Holds only a settable column name; the parameterless constructor leaves it null.
 */
namespace NormeLin
{
	public class LateLoadingInfo
	{
		public string ColumnName { get; set; }

		public LateLoadingInfo()
		{
		}
	}
}
