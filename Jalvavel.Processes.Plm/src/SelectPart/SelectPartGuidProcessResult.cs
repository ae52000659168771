/*
 * Holds the rebuilt part table after a run. The process sets it only when GUID rows exist, and the
 * table may then be empty.
 */
using ValvoNia.Base; 
 using NormeLin; 
 using NormeLin.Plm.Select_Part; 
namespace Jalvavel.Processes.Plm.SelectPart{ 
	/// <summary>Résultats pour le process SelectPartGuidProcess</summary> 
	public class SelectPartGuidProcessResult 
	{ 
		public SelectPartGuidProcessResult(Select_Part_Table siSelTable)
		{
			SelectPartTable = siSelTable;
		}

		public SelectPartGuidProcessResult() { }

		public Select_Part_Table SelectPartTable { get; set; }
	} 
}
