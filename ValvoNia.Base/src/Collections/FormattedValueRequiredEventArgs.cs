using System;

namespace ValvoNia.Base.Collections
{
	/// <summary>
	/// Provides data for requesting the formatted value of a column.
	/// </summary>
	public class FormattedValueRequiredEventArgs : EventArgs
	{

		#region Fields (4) 

		/// <summary>
		/// Column name and raw value are fixed at construction; only Handle and FormattedValue are
		/// set by handlers.
		/// </summary>
		private string columnName;
		private object value;
		private bool handle;
		private string formattedValue;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Creates the event data for a column and its raw value.
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="value"></param>
		public FormattedValueRequiredEventArgs(string columnName, object value)
		{
			this.value = value;
			this.columnName = columnName;
		}

		#endregion Constructors 

		#region Properties (4) 

		/// <summary>
		/// The name of the column.
		/// </summary>
		public string ColumnName
		{
			get { return columnName; }
		}

		/// <summary>
		/// Whether the formatted value has been supplied.
		/// </summary>
		public bool Handle
		{
			// Starts false; a handler sets it when it supplies FormattedValue, so the raiser can
			// tell a supplied null from no answer.
			get { return handle; }
			set { handle = value; }
		}

		/// <summary>
		/// The formatted value of the column.
		/// </summary>
		public string FormattedValue
		{
			// Null until a handler assigns it.
			get { return formattedValue; }
			set { formattedValue = value; }
		}

		/// <summary>
		/// The raw value of the column.
		/// </summary>
		public object Value
		{
			get { return value; }
		}

		#endregion Properties 
	}
}
