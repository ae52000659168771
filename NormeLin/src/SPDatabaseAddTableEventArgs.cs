using System;

namespace NormeLin
{
	/// <summary>
	/// Eventargs telling the reciever a new table has been opened in database.
	/// </summary>
	public class SPDatabaseAddTableEventArgs : EventArgs
	{
		//local var
		private SOLVEVAN_Table _newTbl;

		/// <summary>
		/// The tble that has been opened.
		/// </summary>
		public SOLVEVAN_Table Table
		{
			// This is the instance passed to the constructor, and it may be null.
			get { return this._newTbl; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tbl">The table that has been opened.</param>
		public SPDatabaseAddTableEventArgs(SOLVEVAN_Table tbl)
		{
			this._newTbl = tbl;
		}
	}
}
