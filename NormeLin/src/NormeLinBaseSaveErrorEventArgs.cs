using System;

namespace NormeLin
{
	/// <summary>
	/// Eventargs class telling the receiver an exception occured during database operation.
	/// </summary>
	public class NormeLinBaseSaveErrorEventArgs : EventArgs
	{
		//local vars
		private string _message = "";
		private string _detail = "";
		private Exception _exc;

		/// <summary>
		/// Message of the error
		/// </summary>
		public string Message
		{
			get { return _message; }
		}

		/// <summary>
		/// detail message of the error (sql message).
		/// </summary>
		public string Detail
		{
			get { return _detail; }
		}

		/// <summary>
		/// Exception
		/// </summary>
		public Exception Exception
		{
			get { return _exc; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ex">Exception to transfer through event.</param>
		public NormeLinBaseSaveErrorEventArgs(Exception ex)
		{
			this._exc = ex;

			// Only SP_SQLDatabaseException carries an SQL detail; any other exception leaves
			// Detail null.
			if (ex is SP_SQLDatabaseException exception)
			{
				this._message = exception.Message;
				this._detail = exception.MessageDetail;
			}
			else
			{
				// A null Detail, instead of the empty default, is how a receiver can tell a
				// non-SQL error apart.
				this._detail = null; // To force cancel upper level commit in release memory mode.
				this._message = ex.Message;
			}
		}
	}
}
