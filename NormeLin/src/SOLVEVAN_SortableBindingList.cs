using ValvoNia.Base.Collections ;
namespace NormeLin
{
	/// <summary>
	/// interface SOLVEVAN_SortableBindingList
	/// </summary>
	public interface SOLVEVAN_SortableBindingList
	{
		/// <summary>
		/// Retourne le ISortableBindingList associé
		/// </summary>
		/// <returns></returns>
		ValvoNia.Base.Collections.ISortableBindingList GetBindingList();
	}
}
