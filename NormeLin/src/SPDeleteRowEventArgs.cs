using System;
using System.Collections.Generic;

namespace NormeLin
{
	/// <summary>
	/// Eventargs telling the receiver that a row is about to delete.
	/// </summary>
	public class SPDeleteRowEventArgs : EventArgs
	{
		//local var
		private bool _cancel;

		/// <summary>
		/// This list is created with the object and is never replaced, so receivers add to it in
		/// place.
		/// </summary>
		private readonly List<Row> _additionalRows = new List<Row>();
		public List<Row> AdditionalRows { get{ return _additionalRows; } }

		/// <summary>
		/// Gets or sets wether or not delete is cancelled.
		/// </summary>
		public bool Cancel
		{
			// Receivers set this to true to stop the delete; it is false by default.
			get { return this._cancel; }
			set { this._cancel = value; }
		}

		private object _row;

		/// <summary>
		/// The row to be deleted or deleted.
		/// </summary>
		public object Row
		{
			get { return _row; }
			set { _row = value; }
		}

		private bool _additionnalRemoving;

		/// <summary>
		/// It can only be set through the constructor, so it stays fixed once the event has been
		/// raised.
		/// </summary>
		public bool AdditionnalRemoving
		{
			get { return _additionnalRemoving; }
			private set { _additionnalRemoving = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SPDeleteRowEventArgs()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Row">The row be deleted or deleted.</param>
		public SPDeleteRowEventArgs(object Row, bool additionnalRemoving = false)
		{
			AdditionnalRemoving = additionnalRemoving;
			_row = Row;
		}
	}
}
