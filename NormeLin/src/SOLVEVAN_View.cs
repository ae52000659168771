using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using ValvoNia.Base;

namespace NormeLin
{
	/// <summary>
	/// Interface SOLVEVAN_View
	/// </summary>
	public interface SOLVEVAN_View : IBindingList, IBindingListView, IDisposable
	{
		/// <summary>
		/// Evénement ajout de ligne
		/// </summary>
		event AddingNewEventHandler AddingNew;

		/// <summary>
		/// La table de donnée
		/// </summary>
		SOLVEVAN_Table Table { get; }

		/// <summary>
		/// Filtre de donnée
		/// </summary>
		string RowFilter { get; set; }

		/// <summary>
		/// Type de sélection des lignes visibles
		/// </summary>
		System.Data.DataViewRowState RowStateFilter { get; set; }
	}
}
