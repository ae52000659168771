using System;

namespace NormeLin
{
	/// <summary>
	/// Receivers may replace Row, because the setter is public.
	/// </summary>
	public class RowAddedEventArgs : EventArgs 
	{
		private Row _row;

		/// <summary>
		/// The row that has been inserted.
		/// </summary>
		public Row Row
		{
			get { return _row; }
			set { _row = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Row">The row that is being inserted.</param>
		public RowAddedEventArgs(Row Row)
		{
			_row = Row;
		}
	}
}
