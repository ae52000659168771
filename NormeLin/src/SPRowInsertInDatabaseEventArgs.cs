using System;
using System.Data;

namespace NormeLin
{
	/// <summary>
	/// Eventargs class telling the receiver that a new row has been inserted in database.
	/// </summary>
	public class SPRowInsertInDatabaseEventArgs : EventArgs
	{
		//local vars
		private object _row;
		/// <summary>
		/// Held next to the business object so receivers can use the generated DataRow directly.
		/// </summary>
		private DataRow _drRow;

		/// <summary>
		/// The row that has been inserted.
		/// </summary>
		public object Row
		{
			get { return this._row; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="obj">The row that is being inserted.</param>
		/// <param name="drRow">The datarow generated to be inserted in the database.</param>
		public SPRowInsertInDatabaseEventArgs(object obj, DataRow drRow)
		{
			// Both values are stored as given, and neither is checked for null.
			this._drRow = drRow;
			this._row = obj;
		}

		/// <summary>
		/// The datarow that has been inserted in database.
		/// </summary>
		public DataRow datarow
		{
			get { return this._drRow; }
		}
	}
}
