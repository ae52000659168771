using System;

/// <summary>
/// Pairs an element's index with a resource's index, both taken from their respective lists.
/// </summary>
internal struct ItemResourceIndex
{
	#region CONSTRUCTORS
	#endregion
	#region FIELDS
	/// <summary>
	/// Index dans la liste des éléments
	/// </summary>
	public int ItemIndex;
	/// <summary>
	/// Index dans la liste des ressources
	/// </summary>
	public int ResourceIndex;
	#endregion
}
