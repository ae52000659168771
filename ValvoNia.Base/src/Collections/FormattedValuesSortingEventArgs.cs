using System;

namespace ValvoNia.Base.Collections
{
	/// <summary>
	/// Provides data for deciding whether a column is sorted by its formatted values.
	/// </summary>
	public class FormattedValuesSortingEventArgs : EventArgs
	{

		#region Fields (2) 

		/// <summary>
		/// The column name is fixed at construction; only Enabled is changed by handlers.
		/// </summary>
		private string columnName;
		private bool enabled;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Creates the event data for a column.
		/// </summary>
		/// <param name="columnName"></param>
		public FormattedValuesSortingEventArgs(string columnName)
		{
			this.columnName = columnName;
		}

		#endregion Constructors 

		#region Properties (2) 

		/// <summary>
		/// The name of the column.
		/// </summary>
		public string ColumnName
		{
			get { return columnName; }
		}

		/// <summary>
		/// Whether sorting by formatted values is enabled.
		/// </summary>
		public bool Enabled
		{
			// Starts false, so a column is sorted by raw values unless a handler turns this on.
			get { return enabled; }
			set { enabled = value; }
		}

		#endregion Properties 
	}
}
